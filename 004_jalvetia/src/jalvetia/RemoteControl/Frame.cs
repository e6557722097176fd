/*
 * One IR frame: a repetition count plus alternating pulse durations. Both are stored as ints and
 * exposed to XmlSerializer as the string attributes Repetition and Times.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvetia.RemoteControl
{
    [Serializable]
    public class Frame
    {
        public Frame()
        {
            Times = new List<int>();
        }

        public Frame(uint rep, List<uint> times = null)
            : this()
        {
            // The uint arguments are cast to int.
            Repetition = (int)rep;
            if (times != null)
            {
                for (int i = 0; i < times.Count; i++)
                {
                    Times.Add((int)times[i]);
                }
            }
        }

        [XmlIgnore]
        public int Repetition { get; set; }

        [XmlAttribute("Repetition")]
        public string RepetitionString
        {
            get
            {
                // Repetition 0 is written as "N", and "N" reads back as 0. Any other text must be
                // a decimal number, or int.Parse throws.
                return Repetition == 0 ? "N" : Repetition.ToString();
            }
            set
            {
                Repetition = "N".Equals(value) ? 0 : int.Parse(value);
            }
        }

        [XmlIgnore]
        public List<int> Times { get; set; }

        [XmlAttribute("Times")]
        public string TimesString
        {
            get
            {
                // Times alternate between pairs joined by "," and pairs separated by ";":
                // 9000,4500;560,560 for four values; an empty list gives null.
                string str = Times.Count > 0 ? Times[0].ToString() : "";
                for (int i = 1; i < Times.Count; i++)
                {
                    str += (i % 2 == 1) ? "," : ";";
                    str += Times[i];
                }
                // Returning null makes XmlSerializer leave the attribute out.
                return str.Length > 0 ? str : null;
            }
            set
            {
                char[] split = new[] { ',', ';' };
                Times = new List<int>();
                // Both separators are treated alike, so pairing isn't checked: "9000;4500,560"
                // parses to three values. An empty attribute makes int.Parse throw
                // FormatException.
                foreach (string time in value.Split(split))
                {
                    Times.Add(int.Parse(time));
                }
            }
        }
    }
}
