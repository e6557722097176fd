/*
 * Each test writes a sample project with RcSamples, runs rc commands on it through a TestHost,
 * saves, exports or converts it to another format, and then compares what rc load or rc import
 * prints before and after. The comparison goes through Body, which cuts off the path at the start
 * of the output so that files with different names can be compared. Some tests also read the
 * written files directly: their text lines, the folder tree, the CSV trace, or the protobuf
 * through ProtoBuf. Commands in one host act on the project loaded last, so save, export and pb
 * only work after a load or import.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using belviVel;
using Jalvetia.RemoteControl;
using ProtoBuf;
using Xunit;

namespace Obvono.Tests.RemoteControl
{
    /// <summary>
    /// Remote-control projects through the rc command, one round trip per format.
    /// </summary>
    public class RemoteControlCommandTests
    {
        /// <summary>
        /// The lines rc load prints for the two functions of the sample's Main screen; Mute's code
        /// lists two parts separated by a semicolon.
        /// </summary>
        private const string Power = "Power (RC5 36.00 kHz 1 frames)";
        private const string Mute = "Mute (Unknown 38.00 kHz 1 frames; Unknown 38.00 kHz 1 frames)";

        /// <summary>
        /// The project as rc load shows it, without the file name that starts the first line.
        /// </summary>
        private static string Body(string output)
        {
            // Without this check, two failed commands would print matching error texts and a round
            // trip would still pass.
            Assert.DoesNotContain("Error", output);
            // The text is kept from the first colon on, so "/tmp/a.rcx: 4 entries" becomes ": 4
            // entries"; output with no colon makes Substring(-1) throw, which fails the test.
            return output.Substring(output.IndexOf(':'));
        }

        [Fact]
        public void RcxProjectRoundTrip()
        {
            using (var host = new TestHost())
            {
                // SaveProject returns the path of the written sample, and that path is passed to
                // rc load.
                string shown = host.Run("rc load " + RcSamples.SaveProject(host, "a.rcx"));
                // rc save writes the project loaded last; the .rcx extension selects the general
                // XML.
                host.Run("rc save " + host.PathOf("b.rcx"));

                // The summary line counts the sample: one menu and three screens, 12 functions, 4
                // codes.
                Assert.StartsWith(host.PathOf("a.rcx") + ": 4 entries (1 menus, 3 screens), 12 functions, 4 codes", shown);
                // The deeper indent places Main below the menu. Power and Mute follow in the order
                // they were saved.
                Assert.Contains("    Main [type 5] \"Television\": " + Power + ", " + Mute + Environment.NewLine, shown);
                // A function that has no code prints as empty parentheses.
                Assert.Contains("  Light [type 1]: On (Unknown 38.00 kHz 1 frames), Off ()", shown);
                Assert.Equal(Body(shown), Body(host.Run("rc load " + host.PathOf("b.rcx"))));
            }
        }

        /// <summary>
        /// Runs once for each text menu format, with the heading line and FileVersion line that
        /// format's file has to contain.
        /// </summary>
        [Theory]
        [InlineData("m.irm", "Menu:", "FileVersion=1")]
        [InlineData("m.rcm", "Entry:", "FileVersion=102")]
        public void TextMenuRoundTrip(string name, string heading, string version)
        {
            using (var host = new TestHost())
            {
                string shown = host.Run("rc load " + RcSamples.SaveProject(host, "a.rcx"));
                host.Run("rc save " + host.PathOf(name));

                string[] lines = File.ReadAllLines(host.PathOf(name));
                // The version must match a whole line. The heading is compared after trimming,
                // because it may be indented in the file.
                Assert.Contains(version, lines);
                Assert.Contains(heading, lines.Select(l => l.Trim()));
                Assert.Equal(Body(shown), Body(host.Run("rc load " + host.PathOf(name))));
            }
        }

        [Fact]
        public void AScreenOfTypeTwentyKeepsItsTitleSubTitleAndLabelsInATextMenu()
        {
            using (var host = new TestHost())
            {
                // A type 20 screen with a title and a SubTitle, built in memory rather than taken
                // from RcSamples.
                var keys = new Entry("Keys", 20, "Living room") { SubTitle = "Sofa" };
                keys.Functions.Add(new Function { Label = "Power" });
                keys.Functions.Add(new Function { Label = "Mute" });
                new Project(new ObservableCollection<Entry> { keys }, true).Save(host.PathOf("k.rcx"));
                string shown = host.Run("rc load " + host.PathOf("k.rcx"));
                // The .rcm extension selects the text menu format.
                host.Run("rc save " + host.PathOf("k.rcm"));

                Assert.Contains("  Keys [type 20] \"Living room\": Power (), Mute ()", shown);
                Assert.Equal(Body(shown), Body(host.Run("rc load " + host.PathOf("k.rcm"))));
                // rc load does not print the SubTitle (see the expected line above), so it is
                // checked on a Project read straight from the .rcm file.
                Assert.Equal("Sofa", new Project(host.PathOf("k.rcm")).Entries[0].SubTitle);
            }
        }

        [Fact]
        public void FolderOfIrcFilesRoundTrip()
        {
            using (var host = new TestHost())
            {
                host.Run("rc load " + RcSamples.SaveProject(host, "a.rcx"));
                // A path with no extension is written as a folder tree rather than a single file.
                host.Run("rc save " + host.PathOf("codes"));

                // Each function that has a code gets an .IRC and an .XRF file under its menu and
                // screen folders.
                Assert.True(File.Exists(host.PathOf("codes/TV/Main/Power.IRC")));
                Assert.True(File.Exists(host.PathOf("codes/TV/Main/Power.XRF")));
                // No folder is expected for Digits, whose functions all show no code in the import
                // listings.
                Assert.False(Directory.Exists(host.PathOf("codes/Digits")));
                string shown = host.Run("rc load " + host.PathOf("codes"));
                // Every folder reads back as a menu; functions come in file-name order.
                Assert.Contains("    Main [type 9]: " + Mute + ", " + Power + Environment.NewLine, shown);
                // Off now comes before On because functions are read back in file-name order.
                Assert.Contains("  Light [type 9]: Off (), On (Unknown 38.00 kHz 1 frames)", shown);
            }
        }

        [Fact]
        public void FunctionSavedAsIrcWithItsCsvTraceAndReadBack()
        {
            using (var host = new TestHost())
            {
                host.Run("rc load " + RcSamples.SaveProject(host, "a.rcx"));
                // With a function label and a path, rc function writes that function's code to the
                // file.
                host.Run("rc function Power " + host.PathOf("p.irc"));

                string[] irc = File.ReadAllLines(host.PathOf("p.irc"));
                // The file opens with a fixed header block. The lines checked below follow the
                // code lines.
                Assert.Equal(new[] { "SingleCode:", "{", "Type=IR Single Code", "FileVersion=1" }, irc.Take(4));
                // The trailing code slots stay empty, and the block closes with a brace.
                Assert.Equal(new[] { "IRCode_2=", "IRCode_3=", "}" }, irc.Skip(7).Take(3));
                // The CSV trace is written next to the .irc with the same base name.
                string[] csv = File.ReadAllLines(host.PathOf("p.CSV"));
                Assert.Equal("Code;Frame;Time;X-Axis [us];Signal (log.)", csv[0]);
                // Every timing of the frame, then the frame pause, on the time axis.
                Assert.Equal(";;0;" + RcSamples.Rc5Times.Sum() + ";0", csv.Last());
                // With only a path, rc function reads the file back, names it after the file stem
                // "p" and prints the same RC5 code.
                Assert.StartsWith("p: (RC5 36.00 kHz 1 frames)", host.Run("rc function " + host.PathOf("p.irc")));
            }
        }

        [Fact]
        public void CpfProgramFileIsReadAndSavedAsXml()
        {
            using (var host = new TestHost())
            {
                // SaveCpf writes a .cpf sample; with 0x56 it loads, while the refusal test shows
                // that 0x57 does not.
                string shown = host.Run("rc load " + RcSamples.SaveCpf(host, "p.cpf", 0x56));

                Assert.Contains(": 3 entries (1 menus, 2 screens), 8 functions, 4 codes", shown);
                // From the .cpf, Main carries four functions without codes after Power and Mute.
                Assert.Contains("    Main [type 5] \"Television\": " + Power + ", " + Mute + ",  (),  (),  (),  ()", shown);
                Assert.Contains("  Light [type 1]: On (Unknown 38.00 kHz 1 frames), Off ()", shown);
                // Saving the .cpf project as .rcx has to keep the same listing.
                host.Run("rc save " + host.PathOf("p.rcx"));
                Assert.Equal(Body(shown), Body(host.Run("rc load " + host.PathOf("p.rcx"))));
            }
        }

        [Fact]
        public void AScreenInACpfSubmenuHangsBelowItsMenu()
        {
            using (var host = new TestHost())
            {
                // A Project built from the path directly, without the rc command, so the entry
                // tree can be inspected.
                ObservableCollection<Entry> entries = new Project(RcSamples.SaveCpf(host, "p.cpf", 0x56)).Entries;

                Assert.Same(entries[0], entries[0].Entries[0].Parent);
                // The menu with one level of children reports MaxLevel 2, and a top-level screen
                // reports Level 1.
                Assert.Equal(2, entries[0].MaxLevel());
                Assert.Equal(1, entries[1].Level);
            }
        }

        [Fact]
        public void FilesThatAreNoProjectAreRefused()
        {
            using (var host = new TestHost())
            {
                // Starts like a text project but never closes, so it must be refused rather than
                // partly read.
                File.WriteAllText(host.PathOf("notes.txt"), "Project:\n{\nnothing else\n");
                Directory.CreateDirectory(host.PathOf("empty"));
                string cpf = RcSamples.SaveCpf(host, "other.cpf", 0x57);

                foreach (string file in new[] { host.PathOf("notes.txt"), host.PathOf("empty"), cpf })
                {
                    // The exact message, including the trailing newline, is expected for a broken
                    // text file, an empty folder and an unsupported .cpf.
                    Assert.Equal("Error: '" + file + "' is not a remote-control project." + Environment.NewLine, host.Run("rc load " + file));
                }
                // The refused loads leave no project behind, so save has nothing to write.
                Assert.StartsWith("Error: No project loaded", host.Run("rc save " + host.PathOf("x.rcx")));
            }
        }

        [Fact]
        public void HandsetImportPadsOnlyScreensOfUpToSixKeysAndExportRoundTrips()
        {
            using (var host = new TestHost())
            {
                host.Run("rc load " + RcSamples.SaveProject(host, "a.rcx"));
                host.Run("rc save " + host.PathOf("a.rcm"));
                // rc import turns the text menu into handset screens, all of type 20.
                string imported = host.Run("rc import " + host.PathOf("a.rcm"));

                // Main, which has two functions, is padded with empty keys up to six.
                Assert.Contains("    Main [type 20] \"Television\": " + Power + ", " + Mute + ",  (),  (),  (),  ()", imported);
                // Digits already has eight keys, so no empty keys are added.
                Assert.Contains("  Digits [type 20] \"Numbers\": 1 (), 2 (), 3 (), 4 (), 5 (), 6 (), 7 (), 8 ()" + Environment.NewLine, imported);
                Assert.Contains("  Light [type 20]: On (Unknown 38.00 kHz 1 frames), Off (),  (),  (),  (),  ()", imported);
                host.Run("rc export " + host.PathOf("h.xrp"));
                // The second line of the file has to start with the handset project element.
                Assert.StartsWith("<X1RemoteControlProject", File.ReadLines(host.PathOf("h.xrp")).ElementAt(1));
                // Importing the exported .xrp gives the same listing as the first import.
                Assert.Equal(Body(imported), Body(host.Run("rc import " + host.PathOf("h.xrp"))));
            }
        }

        [Fact]
        public void HandsetProjectToIrProtobufAndBack()
        {
            using (var host = new TestHost())
            {
                host.Run("rc load " + RcSamples.SaveProject(host, "a.rcx"));
                host.Run("rc save " + host.PathOf("a.rcm"));
                string imported = host.Run("rc import " + host.PathOf("a.rcm"));
                // rc pb converts the imported project, writes menu.pb and prints a summary
                // followed by the read-back listing.
                string converted = host.Run("rc pb " + host.PathOf("menu.pb"));

                // One code set per screen, counted up from 0x8FA00001.
                Assert.StartsWith("IR protobuf: 3 screens, code sets 0x8FA00002 0x8FA00003 0x8FA00004, 3 codes;", converted);
                // The file is deserialized directly to check the written message and not only the
                // printout.
                using (FileStream file = File.OpenRead(host.PathOf("menu.pb")))
                {
                    IRConfiguration configuration = Serializer.Deserialize<IRConfiguration>(file);
                    Assert.Equal(new uint[] { 20, 20, 20 }, configuration.irScreens.Select(s => s.screenType));
                    // The second screen is expected to span two pages of the six-button layout.
                    Assert.Equal(2, configuration.irScreens[1].screen6Button.pages.Count);
                }
                // Everything after the first newline is the read-back listing.
                string back = converted.Substring(converted.IndexOf(Environment.NewLine) + Environment.NewLine.Length);
                Assert.StartsWith("read back: ", back);
                Assert.Equal(Body(imported), Body(back));
            }
        }

        /// <summary>
        /// rc pb converts any project as rc import does (a folder, type 9 with functions, becomes a six-key screen; a
        /// tractor screen, type 12, is left out) and reads it back from the written menu and code sets.
        /// </summary>
        [Fact]
        public void IrProtobufConvertsAnyProjectAsImportDoesAndReadsBackTheWrittenCodeSets()
        {
            using (var host = new TestHost())
            {
                // This time no import is run before rc pb, so pb has to convert the loaded project
                // itself.
                host.Run("rc load " + RcSamples.SaveProject(host, "a.rcx"));
                host.Run("rc save " + host.PathOf("a.rcm"));
                host.Run("rc save " + host.PathOf("codes"));
                string converted = host.Run("rc pb " + host.PathOf("menu.pb"));

                // The pb read-back must match what rc import shows for the same project.
                Assert.Equal(Body(host.Run("rc import " + host.PathOf("a.rcm"))), Body(converted.Substring(converted.IndexOf("read back"))));
                // Main's code set: the screen that uses it, Power and Mute.
                Assert.Equal(new[] { "1.pb", "2.pb", "screen.pb" }, Directory.GetFiles(host.PathOf("menu.codes/8FA00002")).Select(Path.GetFileName).OrderBy(n => n));
                // Loading the folder tree gives type 9 folders, which pb turns into padded six-key
                // screens.
                host.Run("rc load " + host.PathOf("codes"));
                string folder = host.Run("rc pb " + host.PathOf("folder.pb"));
                // Mute stays before Power, as the file-name order gave it.
                Assert.Contains("    Main [type 20]: " + Mute + ", " + Power + ",  (),  (),  (),  ()" + Environment.NewLine, folder.Substring(folder.IndexOf("read back")));

                // A project holding only a tractor screen, built in memory.
                var tractor = new Entry("Tractor", EntryType.Tractor);
                tractor.Functions.Add(new Function { Label = "Lift" });
                new Project(new ObservableCollection<Entry> { tractor }, true).Save(host.PathOf("t.rcx"));
                host.Run("rc load " + host.PathOf("t.rcx"));
                // The tractor screen is left out, so the read-back is completely empty.
                Assert.EndsWith("read back: 0 entries (0 menus, 0 screens), 0 functions, 0 codes" + Environment.NewLine, host.Run("rc pb " + host.PathOf("t.pb")));
            }
        }

        [Fact]
        public void ImportedProjectIsSavedInTheGeneralTypes()
        {
            using (var host = new TestHost())
            {
                host.Run("rc load " + RcSamples.SaveProject(host, "a.rcx"));
                host.Run("rc save " + host.PathOf("a.rcm"));
                // After import, the project is saved in both text formats.
                host.Run("rc import " + host.PathOf("a.rcm"));
                host.Run("rc save " + host.PathOf("b.rcm"));
                host.Run("rc save " + host.PathOf("b.irm"));

                foreach (string name in new[] { "b.rcm", "b.irm" })
                {
                    string shown = host.Run("rc load " + host.PathOf(name));
                    // Light, type 1 in the sample and type 20 after import, is saved as type 5.
                    Assert.Contains("  Light [type 5]: On (Unknown 38.00 kHz 1 frames), Off ()" + Environment.NewLine, shown);
                    Assert.Contains("    Main [type 5] \"Television\": " + Power + ", " + Mute + Environment.NewLine, shown);
                }
            }
        }

        /// <summary>
        /// .XRP is written as the handset's XML and .RCX as the general XML by save and export alike; .CPF is refused.
        /// </summary>
        [Fact]
        public void EachProjectExtensionGetsItsOwnFormat()
        {
            using (var host = new TestHost())
            {
                host.Run("rc load " + RcSamples.SaveProject(host, "a.rcx"));
                host.Run("rc save " + host.PathOf("a.rcm"));
                // .xrp takes the handset XML through save as well.
                host.Run("rc save " + host.PathOf("h.xrp"));
                string imported = host.Run("rc import " + host.PathOf("h.xrp"));
                // .rcx takes the general XML through export as well.
                host.Run("rc export " + host.PathOf("b.rcx"));

                Assert.Equal(Body(host.Run("rc import " + host.PathOf("a.rcm"))), Body(imported));
                // In the general XML, Main keeps the empty keys that import added.
                Assert.Contains("    Main [type 5] \"Television\": " + Power + ", " + Mute + ",  (),", Body(host.Run("rc load " + host.PathOf("b.rcx"))));
                Assert.StartsWith("Error: .CPF files are read only", host.Run("rc export " + host.PathOf("b.cpf")));
                // rc function refuses a project file because it holds no single IR code.
                Assert.Equal("Error: '" + host.PathOf("b.rcx") + "' holds no IR code." + Environment.NewLine, host.Run("rc function " + host.PathOf("b.rcx")));
            }
        }
    }
}
