// Part of the stand-in for the wheelchair electronics (the simulated X1 system): the builder of the sample
// system's device files (stubs/sample-system), in the formats the program reads from a real system.

using System;
using System.IO;
using Jalvetia.Edes.Output;

namespace Obvono.SampleSystemBuilder
{
    /// <summary>
    /// Writes the sample system's device files into the file store of a node folder of a simulated
    /// system (meta, texts, help texts, menu, monitors, error history, system functions) and its longer Gobex
    /// values (seat configuration, MIO mapping, battery statistics, IR configuration) into the
    /// node's gobex folder: SampleSystemBuilder.exe stubs/sample-system/02-master
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("Usage: SampleSystemBuilder <node folder>");
                return 1;
            }
            string meta = Path.Combine(args[0], "files", "system");
            Directory.CreateDirectory(meta);
            File.WriteAllBytes(Path.Combine(meta, "params.pb"), SampleSystem.MetaFile());
            File.WriteAllBytes(Path.Combine(meta, "txt_dflt.pb"), SampleSystem.TextFile());
            File.WriteAllBytes(Path.Combine(meta, "hlp_dflt.pb"), SampleHelpTexts.HelpFile());
            File.WriteAllBytes(Path.Combine(meta, "menu.pb"), SampleSystem.MenuFile());
            File.WriteAllBytes(Path.Combine(meta, "monmeta.pb"), SampleSystem.MonitorMetaFile());
            File.WriteAllBytes(Path.Combine(meta, "montree.pb"), SampleSystem.MonitorTreeFile());
            foreach (var file in SampleSeatSystem.Files())
            {
                File.WriteAllBytes(Path.Combine(args[0], "files", file.Key), file.Value);
            }
            string values = Path.Combine(args[0], "gobex");
            Directory.CreateDirectory(values);
            foreach (uint guid in new[] { (uint)Guids.GUID_PS_SEAT_CONFIGURATION, (uint)Guids.GUID_PS_MIO_MAPPING, (uint)Guids.GUID_PS_BATTERY_STATISTIC, (uint)Guids.GUID_PS_IR_CONFIGURATION })
            {
                File.WriteAllBytes(Path.Combine(values, "0x" + guid.ToString("X8") + ".bin"), SampleSeatSystem.GobexValues()[guid]);
            }
            Console.WriteLine("Device files written to " + meta + ", byte arrays to " + values);
            return 0;
        }
    }
}
