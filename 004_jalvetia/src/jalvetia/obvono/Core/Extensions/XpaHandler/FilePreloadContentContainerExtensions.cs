using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Core.Logic.XPAHandler;

namespace Jalvetia.Obvono.Core.Extensions.XpaHandler
{
    /// <summary>
    /// Copies of a preload content container that share no stream or collection with it.
    /// </summary>
    public static class FilePreloadContentContainerExtensions
    {
        /// <summary>
        /// Every stream becomes a new stream over a copy of its bytes (null stays null); the
        /// dictionaries and the language list are new as well.
        /// </summary>
        public static FilePreloadContentContainer DeepClone(this FilePreloadContentContainer container)
        {
            return new FilePreloadContentContainer
            {
                TextStream = Copy(container.TextStream),
                HelpStream = Copy(container.HelpStream),
                DefaultTextStream = Copy(container.DefaultTextStream),
                DefaultHelpStream = Copy(container.DefaultHelpStream),
                AdditionalTextStreams = Copy(container.AdditionalTextStreams),
                AdditionalHelpStreams = Copy(container.AdditionalHelpStreams),
                AdditionalLanguages = container.AdditionalLanguages?.ToList(),
                MenuTreeStream = Copy(container.MenuTreeStream),
                MonitorTreeStream = Copy(container.MonitorTreeStream),
                MetaDataStream = Copy(container.MetaDataStream),
                MetaMonitorDataStream = Copy(container.MetaMonitorDataStream),
                SeatPresetsStream = Copy(container.SeatPresetsStream),
                SystemFunctionStream = Copy(container.SystemFunctionStream),
                XfwListStream = Copy(container.XfwListStream)
            };
        }

        private static MemoryStream Copy(MemoryStream stream)
        {
            return stream == null ? null : new MemoryStream(stream.ToArray());
        }

        private static Dictionary<ELanguage, MemoryStream> Copy(Dictionary<ELanguage, MemoryStream> streams)
        {
            return streams?.ToDictionary(pair => pair.Key, pair => Copy(pair.Value));
        }
    }
}
