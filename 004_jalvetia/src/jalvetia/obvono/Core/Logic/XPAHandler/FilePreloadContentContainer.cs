/*
 * Saves and restores the preloaded file streams held in the static FilePreloadContentProvider.
 * CreateContainer copies every provider field into a new container and returns the result of
 * DeepClone on it, not the container that holds the provider's references.
 * SetToPreloadContentProvider runs DeepClone on itself first and assigns the clone's fields back
 * to the provider. Together the two methods let the provider's content be captured and later put
 * back.
 */
using System.Collections.Generic;
using System.IO;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Core.Extensions.XpaHandler;

namespace Jalvetia.Obvono.Core.Logic.XPAHandler;

/// <summary>
/// Mirrors the provider's stream members field for field. A field added on either side must be
/// added to both methods, or it is neither captured nor restored.
/// </summary>
public class FilePreloadContentContainer
{
    public MemoryStream? TextStream;
    public MemoryStream? HelpStream;
    public MemoryStream? DefaultTextStream;
    public MemoryStream? DefaultHelpStream;
    /// <summary>
    /// Per-language streams keyed by ELanguage. A key may map to null.
    /// </summary>
    public Dictionary<ELanguage, MemoryStream?>? AdditionalTextStreams;
    public Dictionary<ELanguage, MemoryStream?>? AdditionalHelpStreams;
    public List<ELanguage>? AdditionalLanguages;
    public MemoryStream? MenuTreeStream;
    public MemoryStream? MonitorTreeStream;
    public MemoryStream? MetaDataStream;
    public MemoryStream? MetaMonitorDataStream;
    public MemoryStream? SeatPresetsStream;
    public MemoryStream? SystemFunctionStream;
    public MemoryStream? XfwListStream;

    /// <summary>
    /// Captures the provider's current references, including nulls, in the same order as
    /// SetToPreloadContentProvider assigns them back.
    /// </summary>
    public static FilePreloadContentContainer CreateContainer()
    {
        var container = new FilePreloadContentContainer
        {
            TextStream = FilePreloadContentProvider.TextStream,
            HelpStream = FilePreloadContentProvider.HelpStream,
            DefaultTextStream = FilePreloadContentProvider.DefaultTextStream,
            DefaultHelpStream = FilePreloadContentProvider.DefaultHelpStream,
            AdditionalTextStreams = FilePreloadContentProvider.AdditionalTextStreams,
            AdditionalHelpStreams = FilePreloadContentProvider.AdditionalHelpStreams,
            AdditionalLanguages = FilePreloadContentProvider.AdditionalLanguages,
            MenuTreeStream = FilePreloadContentProvider.MenuTreeStream,
            MonitorTreeStream = FilePreloadContentProvider.MonitorTreeStream,
            MetaDataStream = FilePreloadContentProvider.MetaDataStream,
            MetaMonitorDataStream = FilePreloadContentProvider.MetaMonitorDataStream,
            SeatPresetsStream = FilePreloadContentProvider.SeatPresetsStream,
            SystemFunctionStream = FilePreloadContentProvider.SystemFunctionStream,
            XfwListStream = FilePreloadContentProvider.XfwListStream
        };

        return container.DeepClone();
    }

    /// <summary>
    /// Overwrites every provider field, and writes null wherever this container's field is null.
    /// </summary>
    public void SetToPreloadContentProvider()
    {
        var deep = this.DeepClone();
        FilePreloadContentProvider.TextStream = deep.TextStream;
        FilePreloadContentProvider.HelpStream = deep.HelpStream;
        FilePreloadContentProvider.DefaultTextStream = deep.DefaultTextStream;
        FilePreloadContentProvider.DefaultHelpStream = deep.DefaultHelpStream;
        FilePreloadContentProvider.AdditionalTextStreams = deep.AdditionalTextStreams;
        FilePreloadContentProvider.AdditionalHelpStreams = deep.AdditionalHelpStreams;
        FilePreloadContentProvider.AdditionalLanguages = deep.AdditionalLanguages;
        FilePreloadContentProvider.MenuTreeStream = deep.MenuTreeStream;
        FilePreloadContentProvider.MonitorTreeStream = deep.MonitorTreeStream;
        FilePreloadContentProvider.MetaDataStream = deep.MetaDataStream;
        FilePreloadContentProvider.MetaMonitorDataStream = deep.MetaMonitorDataStream;
        FilePreloadContentProvider.SeatPresetsStream = deep.SeatPresetsStream;
        FilePreloadContentProvider.SystemFunctionStream = deep.SystemFunctionStream;
        FilePreloadContentProvider.XfwListStream = deep.XfwListStream;
    }
}
