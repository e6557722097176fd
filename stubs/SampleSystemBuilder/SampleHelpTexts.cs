// Part of the stand-in for the wheelchair electronics (the simulated X1 system): the builder of the sample
// system's device files (stubs/sample-system), in the formats the program reads from a real system.

using System.Collections.Generic;
using jalvetia.x1meta;
using jalvetia.x1metav00;
using Jalvetia.Obvono.Core.Logic;

namespace Obvono.SampleSystemBuilder
{
    /// <summary>
    /// The sample system's help texts: help text GUIDs (UID type 0x03EA, help text) on parameters of
    /// the meta file, and the help file, which has the format of the text file.
    /// </summary>
    public static class SampleHelpTexts
    {
        public static readonly Dictionary<uint, string> Texts = new Dictionary<uint, string>
        {
            { 0x83EA0001, "The highest speed the chair drives, in percent; it stays between the min speed and the speed limit." },
            { 0x83EA0005, "Indoor drives gently, Outdoor at full speed, Kerb with the power to climb kerbs." }
        };

        private static readonly Dictionary<uint, uint> HelpOfParameter = new Dictionary<uint, uint>
        {
            { SampleSystem.MaxSpeed, 0x83EA0001 }, { SampleSystem.DriveMode, 0x83EA0005 }
        };

        /// <summary>
        /// Gives the parameters of the store their help text GUIDs.
        /// </summary>
        public static void AddHelpTextGuids(X1MetaStore store)
        {
            foreach (X1MetaParamInstance instance in store.param_instances)
            {
                if (HelpOfParameter.TryGetValue(instance.inst_guid, out uint help)) instance.help_txt_guid = help;
            }
        }

        public static byte[] HelpFile()
        {
            var store = new X1DraftGuidToTextStore { magic = Magic.ProtoTextsMagic, major_version = 0, minor_version = SampleSystem.MinorVersion, language = "dflt" };
            foreach (var text in Texts)
            {
                store.g2t.Add(new X1DraftGuidToText { guid = text.Key, text = text.Value });
            }
            return NewGenFile.Write((uint)Magic.TextMagic.TextMagicV1, Magic.ProtoTextsMagic, store);
        }
    }
}
