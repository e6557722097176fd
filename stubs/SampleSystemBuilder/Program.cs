using System;
using System.IO;

namespace Obvono.SampleSystemBuilder
{
    /// <summary>
    /// Writes the sample system's device files into the file store of a node folder of a simulated
    /// system: SampleSystemBuilder.exe stubs/sample-system/02-master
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
            File.WriteAllBytes(Path.Combine(meta, "menu.pb"), SampleSystem.MenuFile());
            File.WriteAllBytes(Path.Combine(meta, "monmeta.pb"), SampleSystem.MonitorMetaFile());
            File.WriteAllBytes(Path.Combine(meta, "montree.pb"), SampleSystem.MonitorTreeFile());
            Console.WriteLine("Device files written to " + meta);
            return 0;
        }
    }
}
