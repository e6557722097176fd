/*
 * Registers the "rc" shell command, which keeps one remote-control project in a local captured by
 * the command's handler and acts on it by verb. load and import replace that project. save and
 * export write it either through Project.Save or through X1Project.Export, chosen by verb, project
 * kind and extension. pb converts it to the handset's IR protobuf files and reads them back for
 * display, and function saves one labelled function or prints a function file's codes. Every verb
 * but import, load and the one-argument function form needs a project from an earlier load or
 * import; the private helpers walk and print the entry tree recursively.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using belviVel;
using Jalvetia.Obvono.Core.Logic.MetaExport;
using Jalvetia.Obvono.Core.Logic.RemoteControl;
using Jalvetia.RemoteControl;
using ProtoBuf;

namespace Obvono.App
{
    /// <summary>
    /// Remote-control (IR) projects and functions, the handset's project (.XRP) and its IR protobuf.
    /// </summary>
    public static class RemoteControlCommands
    {
        public static void Register(Shell shell)
        {
            const string usage = "rc load|save|import|export|pb <file>";
            const string full = usage + ", rc function [<label>] <file.irc>";
            // Shared by every later call of the command, so a project loaded once stays current
            // until the next load or import succeeds.
            Project project = null;
            shell.Register("rc", usage, "remote-control projects (.RCX .CPF .IRM .RCM, folder of .IRC; handset .XRP); rc function [<label>] <file.irc>", args =>
            {
                string verb = Shell.Arg(args, 0, full);
                // With more than two arguments the file is the third one, as in "rc function Power
                // a.irc" (label Power, file a.irc); otherwise it is the second.
                string file = Shell.Arg(args, args.Length > 2 ? 2 : 1, full);
                switch (verb)
                {
                    case "load":
                        // The project is loaded into a local and only assigned after Load
                        // succeeds, so a file that fails keeps the earlier project current.
                        var loaded = new Project();
                        if (!loaded.Load(file)) throw new InvalidDataException(string.Format("'{0}' is not a remote-control project.", file));
                        project = loaded;
                        Show(shell.Output, file, project.Entries);
                        break;
                    case "import":
                        var entries = new ObservableCollection<Entry>();
                        if (!X1Project.Import(entries, file)) throw new InvalidDataException(string.Format("'{0}' is not a remote-control project.", file));
                        project = new X1Project(entries, true);
                        Show(shell.Output, file, project.Entries);
                        break;
                    case "save":
                    case "export":
                        // The check comes first, so neither save nor export writes anything for a
                        // .CPF target.
                        if (".CPF".Equals(Path.GetExtension(file), StringComparison.OrdinalIgnoreCase))
                        {
                            throw new NotSupportedException(".CPF files are read only: the program has no writer for them.");
                        }
                        // An export, an imported project and the handset's .XRP go through X1Project.Export, which
                        // converts the handset's types to the general ones for every other extension.
                        if (verb == "export" || Loaded(project) is X1Project || ".XRP".Equals(Path.GetExtension(file), StringComparison.OrdinalIgnoreCase))
                        {
                            // Version(file) picks the format by the target's extension, so an .RCM
                            // target gets format 102.
                            X1Project.Export(project.Entries, file, false, Version(file));
                        }
                        else
                        {
                            project.Save(file, false, Version(file));
                        }
                        Startup.Info(verb == "save" ? "Project saved to {0}" : "Handset project exported to {0}", file);
                        break;
                    case "pb":
                        ConvertPB(shell.Output, Loaded(project).Entries, file);
                        break;
                    case "function":
                        // Three arguments select the labelled form that saves a function from the
                        // project; two select the form that reads a function file without any
                        // project.
                        if (args.Length > 2)
                        {
                            string label = args[1];
                            // AllEntries searches nested entries as well as top-level ones; empty
                            // function slots are skipped and, where labels repeat, the first in
                            // depth-first order wins.
                            Function function = AllEntries(Loaded(project).Entries).SelectMany(e => e.Functions)
                                .FirstOrDefault(f => f != null && f.Label == label);
                            if (function == null) throw new ArgumentException(string.Format("No function '{0}' in the project.", label));
                            function.Save(file, 1, true);
                            Startup.Info("Function {0} saved to {1} with its trace {2}", label, file, Path.ChangeExtension(file, "CSV"));
                        }
                        else
                        {
                            var function = new Function();
                            // Function.Load reads any file but an .IRC as XML; one that is no function XML holds no code.
                            try { function.Load(file); } catch (Exception) when (File.Exists(file)) { }
                            if (!function.HasCode) throw new InvalidDataException(string.Format("'{0}' holds no IR code.", file));
                            shell.Output.WriteLine("{0}: {1}", function.Label, Describe(function));
                            foreach (Code code in function.Codes)
                            {
                                shell.Output.WriteLine("  {0}", code.HexString);
                            }
                        }
                        break;
                    default:
                        throw new ArgumentException("Usage: " + full);
                }
            });
        }

        /// <summary>
        /// Converts the project to the handset's IR protobuf and, once converted, writes its menu configuration to the
        /// file and each code set to a folder named after its id in the folder &lt;name&gt;.codes: the screen that uses
        /// it (screen.pb) and its codes (&lt;code id&gt;.pb). Shows the project read back from the written files.
        /// </summary>
        private static void ConvertPB(TextWriter output, ObservableCollection<Entry> entries, string file)
        {
            var configuration = new IRConfiguration();
            var codeSets = new List<IRCodeSet>();
            // ConvertPB fills the empty configuration and code-set list; nothing is written when
            // it reports failure.
            if (!X1Project.ConvertPB(entries, configuration, codeSets)) throw new InvalidDataException("The project could not be converted to the IR protobuf.");
            InfraredExporter.SerializeIrMenuConfig(configuration, out MemoryStream stream);
            File.WriteAllBytes(file, stream.ToArray());
            // The code-set folder sits beside the target with the extension "codes", e.g. menu.pb
            // gives menu.codes.
            string folder = Path.ChangeExtension(file, "codes");
            foreach (IRScreen screen in configuration.irScreens)
            {
                // Each screen's folder is its code-set id as eight hex digits, e.g. 0x1A gives
                // "0000001A"; CreateDirectory also returns a folder that already exists.
                string set = Directory.CreateDirectory(Path.Combine(folder, screen.irCodeSetId.ToString("X8"))).FullName;
                InfraredExporter.SerializeIrScreen(screen, out MemoryStream screenStream);
                File.WriteAllBytes(Path.Combine(set, "screen.pb"), screenStream.ToArray());
                // Single throws unless exactly one converted code set carries the screen's id.
                foreach (IRCode code in codeSets.Single(s => s.id == screen.irCodeSetId).irCode)
                {
                    InfraredExporter.SerializeIrCodeConfig(code, out MemoryStream codeStream);
                    File.WriteAllBytes(Path.Combine(set, code.id + ".pb"), codeStream.ToArray());
                }
            }
            output.WriteLine("IR protobuf: {0} screens, code sets {1}, {2} codes; menu configuration of {3} bytes written to {4}, code sets to {5}",
                configuration.irScreens.Count, string.Join(" ", codeSets.Select(s => "0x" + s.id.ToString("X8"))),
                codeSets.Sum(s => s.irCode.Count), stream.Length, file, folder);

            // The read-back takes every subfolder present in the folder, not only those written
            // just now; a missing folder gives no code sets.
            var readSets = new List<IRCodeSet>();
            foreach (string set in Directory.Exists(folder) ? Directory.GetDirectories(folder) : new string[0])
            {
                // The set's id comes from its screen.pb and every other file in the folder is read
                // as one code.
                var codeSet = new IRCodeSet { id = Read<IRScreen>(Path.Combine(set, "screen.pb")).irCodeSetId };
                codeSet.irCode.AddRange(Directory.GetFiles(set).Where(f => Path.GetFileName(f) != "screen.pb").Select(Read<IRCode>));
                readSets.Add(codeSet);
            }
            var back = new ObservableCollection<Entry>();
            // UnconvertPB's result only changes the label printed above the read-back tree.
            bool ok = X1Project.UnconvertPB(back, Read<IRConfiguration>(file), readSets);
            Show(output, ok ? "read back" : "read back (codes missing)", back);
        }

        private static T Read<T>(string file)
        {
            using (FileStream input = File.OpenRead(file))
            {
                return Serializer.Deserialize<T>(input);
            }
        }

        /// <summary>
        /// Guards every verb that works on the current project.
        /// </summary>
        private static Project Loaded(Project project)
        {
            if (project == null) throw new InvalidOperationException("No project loaded; use rc load or rc import first.");
            return project;
        }

        /// <summary>
        /// Text menus named .RCM are written in format 102 (entries with icons), the others in format 1.
        /// </summary>
        private static int Version(string file)
        {
            return ".RCM".Equals(Path.GetExtension(file), StringComparison.OrdinalIgnoreCase) ? 102 : 1;
        }

        /// <summary>
        /// The entry count includes nested entries through AllEntries, while the menu and screen
        /// counts sum NodesCount and ScreensCount over the top-level entries only.
        /// </summary>
        private static void Show(TextWriter output, string name, ObservableCollection<Entry> entries)
        {
            List<Function> functions = AllEntries(entries).SelectMany(e => e.Functions).Where(f => f != null).ToList();
            output.WriteLine("{0}: {1} entries ({2} menus, {3} screens), {4} functions, {5} codes", name,
                AllEntries(entries).Count(), entries.Sum(e => e.NodesCount()), entries.Sum(e => e.ScreensCount()),
                functions.Count, functions.Sum(f => f.Codes.Count));
            ShowEntries(output, entries, 1);
        }

        /// <summary>
        /// Indents two spaces per level, starting at two for top-level entries, and prints an empty
        /// function slot as "-".
        /// </summary>
        private static void ShowEntries(TextWriter output, IEnumerable<Entry> entries, int depth)
        {
            foreach (Entry entry in entries)
            {
                string title = string.IsNullOrEmpty(entry.Title) ? string.Empty : " \"" + entry.Title + "\"";
                string functions = string.Join(", ", entry.Functions.Select(f => f == null ? "-" : f.Label + " " + Describe(f)));
                output.WriteLine("{0}{1} [type {2}]{3}{4}{5}", new string(' ', 2 * depth), entry.Name, entry.Type, title,
                    functions.Length > 0 ? ": " : string.Empty, functions);
                ShowEntries(output, entry.Entries, depth + 1);
            }
        }

        private static string Describe(Function function)
        {
            return "(" + string.Join("; ", function.Codes.Select(c => string.Format("{0} {1} kHz {2} frames", c.Type, c.FrequencyString, c.Frames.Count))) + ")";
        }

        /// <summary>
        /// Yields each entry before its children, depth first, lazily on each enumeration.
        /// </summary>
        private static IEnumerable<Entry> AllEntries(IEnumerable<Entry> entries)
        {
            foreach (Entry entry in entries)
            {
                yield return entry;
                foreach (Entry child in AllEntries(entry.Entries)) yield return child;
            }
        }
    }
}
