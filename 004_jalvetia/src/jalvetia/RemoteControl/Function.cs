/*
 * One remote-control button: a label, a list of IR codes and a repetition flag. Load and Save
 * choose the format by extension: .IRC files in any case use a line-based text format with
 * IRCode_1 to IRCode_3, and anything else goes through Xml. HexStrings renders codes in the same
 * chained record layout that CPF.GetFunction reads from program files. Save can also write a CSV
 * timing trace beside the target file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections.ObjectModel;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace Jalvetia.RemoteControl
{
    [XmlType("RemoteControlFunction")]
    [Serializable]
    public class Function
    {
        public Function()
        {
            Label = string.Empty;
            Codes = new ObservableCollection<Code>();
        }

        public Function(string path)
            : this()
        {
            Load(path);
        }

        [XmlAttribute]
        public string Label { get; set; }

        [XmlElement("Code")]
        public ObservableCollection<Code> Codes { get; set; }

        [XmlAttribute]
        public bool Repetition { get; set; }

        [XmlIgnore]
        public bool HasCode
        {
            get
            {
                return (Codes.Count > 0) ? true : false;
            }
        }

        [XmlIgnore]
        public List<string> HexStrings
        {
            get
            {
                List<string> hexStrings = new List<string>();
                int count = 1;
                foreach (Code code in Codes)
                {
                    // Each record is its own index, then the next index or FF for the last, then
                    // the code hex. For example, two codes give "0001…" and "01FF…".
                    string hex = (count < Codes.Count) ? count.ToString("X2") : "FF";
                    hexStrings.Add((count - 1).ToString("X2") + hex + code.HexString);
                    count++;
                }
                return hexStrings;
            }
        }

        public bool ShouldSerializeRepetition()
        {
            // XmlSerializer writes the Repetition attribute only when there is more than one code.
            return (Codes.Count > 1) ? true : false;
        }

        public void Load(string path)
        {
            if (UseXml(path))
            {
                // Copies values into this instance rather than replacing it, so references held
                // elsewhere stay valid. The Code objects themselves are shared with the loaded
                // Function.
                Function function = (Function)Xml.Read(path, GetType());
                Label = function.Label;
                Repetition = function.Repetition;
                Codes.Clear();
                foreach (Code code in function.Codes)
                {
                    Codes.Add(code);
                }
            }
            else
            {
                Parse(path);
            }
        }

        public void Save(string path, int version = 1, bool csv = false)
        {
            // save ircs
            if (UseXml(path))
            {
                Xml.Write(path, this);
            }
            else
            {
                // These header lines match what Parse checks. Date uses the local time and format.
                List<string> lines = new List<string>
                {
                    "SingleCode:",
                    "{",
                    "Type=IR Single Code",
                    $"FileVersion={version}",
                    "IRCodeFormatVersion=1",
                    $"Date={DateTime.Now}"
                };
                List<string> hexStrings = HexStrings;
                const string ircode = "IRCode_";
                for (int i = 1; i <= Codes.Count; i++)
                {
                    lines.Add(ircode + i + "=" + hexStrings[i - 1]);
                }
                // Pads the file with empty IRCode lines up to the third, so a function with fewer
                // codes still has the three lines Parse expects.
                for (int i = Codes.Count + 1; i <= 3; i++)
                {
                    lines.Add(ircode + i + "=");
                }
                // The embedded line break, plus the one WriteAllLines adds, leaves an empty line
                // after the brace. Parse only checks the first ten lines.
                lines.Add("}\r\n");
                File.WriteAllLines(path, lines.ToArray());
            }

            // save csv
            if (csv)
            {
                // The first rows start the trace at time 0 and step from level 0 to 1.
                List<string> records = new List<string>
                {
                    "Code;Frame;Time;X-Axis [us];Signal (log.)",
                    "1;1;;0;0",
                    ";;;0;1"
                };
                int total = 0;
                // The level carries across frames and codes, so a frame with an odd number of
                // times starts the next frame low.
                bool hi = true;
                int codeCount = 1;
                foreach (Code code in Codes)
                {
                    int frameCount = 1;
                    foreach (Frame frame in code.Frames)
                    {
                        int timeCount = 1;
                        foreach (int time in frame.Times)
                        {
                            total += time;
                            // Each duration adds a point at its end time, then a vertical step
                            // when more times follow. For example, 9000 and 4500 give the rows
                            // 9000 at 1, 9000 at 0, and 13500 at 0.
                            records.Add($"{codeCount};{frameCount};{time};{total};{(hi ? "1" : "0")}");
                            hi = !hi;
                            if (timeCount < frame.Times.Count)
                            {
                                records.Add($";;;{total};{(hi ? "1" : "0")}");
                                timeCount++;
                            }
                        }
                        // The frame pause is added at level 0 after each frame's durations.
                        total += code.FramePause;
                        records.Add($";;{code.FramePause};{total};0");
                        if (frameCount < code.Frames.Count)
                        {
                            // The marker heights 1.2 between frames and 1.4 between codes make the
                            // boundaries visible in the plot.
                            records.Add($";;;{total};1.2");
                            records.Add($";;;{total};1");
                            frameCount++;
                        }
                    }
                    if (codeCount < Codes.Count)
                    {
                        records.Add($";;;{total};1.4");
                        records.Add($";;;{total};1");
                        codeCount++;
                    }
                }
                File.WriteAllLines(Path.ChangeExtension(path, "CSV"), records.ToArray());
            }
        }

        private bool UseXml(string path)
        {
            string ext = Path.GetExtension(path);
            // Only an extension equal to ".IRC" in any case selects the text format. No extension,
            // or any other extension, means XML.
            return (ext.Length <= 0) || !(ext.ToUpper().Equals(".IRC"));
        }

        private void Parse(string path)
        {
            // A label already set, for example by an earlier load, is kept; otherwise the file
            // name is used.
            if (string.IsNullOrEmpty(Label))
            {
                Label = Path.GetFileNameWithoutExtension(path);
            }
            string[] lines = File.ReadAllLines(path);
            // Requires exactly this ten-line layout with FileVersion=1. A file that doesn't match
            // leaves Codes unchanged without an error.
            if ((lines.Length >= 10) &&
                lines[0].Equals("SingleCode:") &&
                lines[1].Equals("{") &&
                lines[2].Equals("Type=IR Single Code") &&
                lines[3].Equals("FileVersion=1") &&
                lines[4].Equals("IRCodeFormatVersion=1") &&
                lines[5].StartsWith("Date=") &&
                lines[6].StartsWith("IRCode_1=") &&
                lines[7].StartsWith("IRCode_2=") &&
                lines[8].StartsWith("IRCode_3=") &&
                lines[9].Equals("}"))
            {
                for (int i = 6; i <= 8; i++)
                {
                    // The whole line, including the "IRCode_n=" prefix, goes to Code. Only codes
                    // with a positive Frequency are kept.
                    Code code = new Code(lines[i]);
                    if (code.Frequency > 0)
                    {
                        Codes.Add(code);
                    }
                }
            }
        }

        /// <summary>
        /// A deep copy through BinaryFormatter, so the clone shares no Code objects with the
        /// original.
        /// </summary>
        public Function Clone()
        {
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, this);
            stream.Seek(0, SeekOrigin.Begin);
            return (Function)formatter.Deserialize(stream);
        }
    }
}
