/*
 * Holds an infrared remote code (a repetition count, a carrier frequency in hundredths, a frame
 * pause and a list of frames of timings) and converts it to and from a compact hex text. The
 * string constructor decodes that text through ParseCode and GetByteValues, and HexString encodes
 * it again through ToHexString; both go low byte first and scale times by HexTimeFactor. Type is
 * detected lazily by GetCodeType on first read, which also sets Toggle from the frequency's last
 * digit, and HexString writes Toggle back into that digit. The XML attributes and ShouldSerialize
 * methods decide how XmlSerializer stores the code.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace Jalvetia.RemoteControl
{
    [Serializable]
    public class Code
    {
        /// <summary>
        /// Times are divided by 0.8 before being written as hex and multiplied by 0.8 after being
        /// read: 800 is written as 1000 (hex E803, low byte first), and 1000 read back gives 800.
        /// </summary>
        private const double HexTimeFactor = 0.8;
        /// <summary>
        /// Written in place of a repetition of 0, for the whole code and for each frame, and read
        /// back as 0.
        /// </summary>
        private const int Ne50 = 255;
        private const int N = 0;
        /// <summary>
        /// Lower bound that ParseCode gives FramePause unless some frame carried the repetition
        /// byte Ne50.
        /// </summary>
        private const int MinFramePause = 280000;

        /// <summary>
        /// Stays null until Type is first read or set; once it is filled, later changes to Frames
        /// or Frequency no longer change Type.
        /// </summary>
        private CodeType? _type;

        public Code()
        {
            Frames = new List<Frame>();
            _type = null;
            // XmlSerializer builds objects through this constructor, and Toggle is only written
            // when it is false, so true has to be the default.
            Toggle = true;
        }

        public Code(uint repetition, uint frequency, uint pause, List<Frame> frames = null)
            : this()
        {
            Repetition = (int)repetition;
            Frequency = (int)frequency;
            FramePause = (int)pause;
            if (frames != null)
                Frames.AddRange(frames);
        }

        public Code(string data)
            : this()
        {
            // Empty text keeps the defaults; the result of ParseCode is not checked, so text that
            // is too short also yields an empty code.
            if (data.Length > 0)
            {
                ParseCode(data);
            }
        }

        [XmlIgnore]
        public int Repetition { get; set; }

        [XmlAttribute("Repetition")]
        public string RepetitionString
        {
            // A repetition of 0 is shown as "N", and "N" parses back to 0; any other text goes
            // through int.Parse, which throws if it is not an integer.
            get => Repetition == 0 ? "N" : Repetition.ToString();
            set => Repetition = "N".Equals(value) ? 0 : int.Parse(value);
        }

        [XmlIgnore]
        public int Frequency { get; set; }

        [XmlAttribute("Frequency")]
        public string FrequencyString
        {
            // Frequency is kept in hundredths, so 3600 is written as "36.00" and "36.00" reads
            // back as 3600; the int cast truncates any further decimals.
            get => (Math.Round(Frequency / 100.0, 2)).ToString("00.00", CultureInfo.InvariantCulture);
            set => Frequency = (int)(double.Parse(value, CultureInfo.InvariantCulture) * 100.0);
        }

        [XmlAttribute]
        public int FramePause { get; set; }

        [XmlElement("Frame")]
        public List<Frame> Frames { get; set; }

        [XmlAttribute]
        public CodeType Type
        {
            get
            {
                // Detection runs only once, on first read, and may also set Toggle, so reading
                // Type can change Toggle.
                if (_type == null)
                    _type = GetCodeType();
                return (CodeType)_type;
            }
            set => _type = value;
        }

        [XmlAttribute]
        public bool Toggle { get; set; }

        [XmlIgnore]
        public string HexString
        {
            get
            {
                var freq = Frequency;
                // For a detected RC5 or RC6 code the toggle flag travels in the frequency's last
                // digit, which GetCodeType reads back as Frequency % 10 == 0: with Toggle set,
                // 3604 becomes 3600; without it, 3600 becomes 3601.
                if (Type != CodeType.Unknown)
                {
                    if (Toggle)
                    {
                        freq = (int)Math.Round(Frequency / 10.0, 0) * 10;
                    }
                    else
                    {
                        if (freq % 10 == 0)
                            freq++;
                    }
                }
                // The header holds a repetition byte (Ne50 for 0), two frequency bytes and one
                // frame count byte, 8 hex characters in all, which match the offsets ParseCode
                // reads.
                var data = ToHexString(Repetition == 0 ? Ne50 : Repetition) + ToHexString(freq, 2) + ToHexString(Frames.Count);
                // Counts timings, not characters, so each frame descriptor gives the index of its
                // first timing in the shared timings block.
                var timeOffsetCounter = 0;
                var timingsString = string.Empty;
                foreach (var frame in Frames)
                {
                    var timingsLength = frame.Times.Count;
                    var frameDuration = 0;
                    foreach (var time in frame.Times)
                    {
                        // Each timing is scaled and capped at 65535 to fit two bytes, while
                        // frameDuration adds up the unscaled, uncapped values; ParseCode uses that
                        // sum to restore a capped last timing.
                        var itime = (int)Math.Round(time / HexTimeFactor);
                        timingsString += ToHexString(itime > 65535 ? 65535 : itime, 2);
                        frameDuration += time;
                    }
                    // Each descriptor is 8 bytes (16 hex characters): timing offset (2), timing
                    // count (1), repetition (1) and scaled duration (4). All descriptors come
                    // before all timings.
                    data += ToHexString(timeOffsetCounter, 2) + ToHexString(timingsLength) +
                           ToHexString(frame.Repetition == 0 ? Ne50 : frame.Repetition) +
                           ToHexString((int)Math.Round(frameDuration / HexTimeFactor), 4);
                    timeOffsetCounter += timingsLength;
                }
                return data + timingsString;
            }
        }

        /// <summary>
        /// XmlSerializer calls this by naming convention and leaves Type out when it is Unknown;
        /// because it reads Type, it can trigger detection.
        /// </summary>
        public bool ShouldSerializeType()
        {
            return Type != CodeType.Unknown;
        }

        /// <summary>
        /// Toggle is true after construction, so it is written only when it is false, and only for
        /// the two types that use it.
        /// </summary>
        public bool ShouldSerializeToggle()
        {
            return (Type == CodeType.RC5 || Type == CodeType.RC6) && !Toggle;
        }

        private string ToHexString(int value, int len = 1)
        {
            // Writes bytes low byte first, two uppercase hex digits each: 3600 with len 2 gives 16
            // and then 14, that is "100E". Bits above len bytes are dropped.
            var result = (value % 256).ToString("X2");
            for (var i = 1; i < len; i++)
            {
                value /= 256;
                result += (value % 256).ToString("X2");
            }
            return result;
        }

        private bool ParseCode(string data)
        {
            // Drops the first 13 characters, which include the prefix.
            if (data.StartsWith("IRCode_") && data.Length > 13)
            {
                data = data.Substring(13);
            }
            // Text of 30 characters or fewer is not parsed and false is returned, which leaves the
            // code empty.
            if (data.Length > 30)
            {
                Repetition = GetByteValues(data, 0);
                if (Repetition == Ne50)
                {
                    Repetition = 0;
                }
                // Offsets are in hex characters: repetition at 0, frequency (2 bytes) at 2, frame
                // count at 6, and frame descriptors from 8.
                Frequency = GetByteValues(data, 2, 2);
                var framesCount = GetByteValues(data, 6);
                var timingsStart = 8;
                var framesWoR = false;
                for (var i = 0; i < framesCount; i++)
                {
                    // Each descriptor is 16 characters. The stored timing offset at pos is not
                    // read, because timingsStart tracks the position itself. The count is at
                    // pos+4, the repetition at pos+6 and the duration at pos+8.
                    var pos = 8 + i * 16;
                    // Each timing takes four hex characters, so a count of 3 means 12 characters.
                    var timingsLength = GetByteValues(data, pos + 4) * 4;
                    var frameRepetition = (GetByteValues(data, pos + 6));
                    if (frameRepetition == Ne50)
                    {
                        framesWoR = true;
                        frameRepetition = 0;
                    }
                    var frameRemains = (int)Math.Round(GetByteValues(data, pos + 8, 4) * HexTimeFactor);

                    var frame = new Frame((uint)frameRepetition);

                    // The timings block starts after all descriptors; with 2 frames it starts at 8
                    // + 32 = 40, and timingsStart adds on each earlier frame's length.
                    var timings = data.Substring(timingsStart + framesCount * 16, timingsLength);
                    for (var j = 0; j < timings.Length; j += 4)
                    {
                        var time = (int)Math.Round(GetByteValues(timings, j, 2) * HexTimeFactor);
                        // All timings but the last are subtracted from the frame length; a larger
                        // remainder restores a last timing that was capped at 65535.
                        if (j < timings.Length - 4)
                            frameRemains -= time;
                        frame.Times.Add((int)time);
                    }
                    var lastTiming = frame.Times.Count - 1;
                    if (frameRemains > frame.Times[lastTiming])
                        frame.Times[lastTiming] = frameRemains;

                    Frames.Add(frame);

                    timingsStart += timingsLength;
                }
                // FramePause is not part of the hex text, so it is 0 here and becomes
                // MinFramePause unless some frame carried Ne50.
                if (FramePause < MinFramePause && !framesWoR)
                    FramePause = MinFramePause;
                return true;
            }
            return false;
        }

        private int GetByteValues(string data, int pos, int len = 1)
        {
            // Reads two hex characters per byte, low byte first, as the inverse of ToHexString:
            // "100E" with len 2 gives 16 + 14 * 256 = 3600.
            int result = (Convert.ToInt16(data.Substring(pos, 2), 16));
            var factor = 256;
            for (var j = 1; j < len; j++)
            {
                result += (Convert.ToInt16(data.Substring(pos + j * 2, 2), 16) * factor);
                factor *= 256;
            }
            return result;
        }

        //Philips RC-6 / RC-5
        private CodeType GetCodeType()
        {
            // Only codes with exactly one frame that has timings are classified; every other code
            // is Unknown.
            var sFrame = Frames.Count > 0 ? Frames[0] : null;
            if (Frames.Count == 1 && sFrame.Times.Count > 0)
            {
                var frameLen = sFrame.Times.Count;
                var t1 = sFrame.Times[0];
                var time = t1;
                // Frequency is in hundredths, so this accepts 35.51 to 36.49 and exactly 35.00.
                if ((Frequency > 3550 && Frequency < 3650) || (Frequency == 3500))
                {
                    bool rc5 = (t1 >= 800 && t1 <= 960); // 2 x 800us pause after the start bit
                    bool rc6 = (t1 > 2600 && t1 < 2760); // 6 x 444us pulses for a leader
                    // The first timing chooses between the RC5 and RC6 checks. The loop covers
                    // timings 1 through the second-to-last, so the last timing is neither checked
                    // nor added to time, which is a running sum starting with the first timing.
                    for (int i = 1; i < frameLen - 1; i++)
                    {
                        t1 = sFrame.Times[i];
                        time += t1;
                        if (rc5 == true)
                        {
                            // All RC-5 relevant timings are 1 x 888us or 2 x 888us
                            if (t1 < 800 || t1 > 1920 || (t1 > 960 && t1 < 1600))
                            {
                                return CodeType.Unknown;
                            }
                        }
                        else if (rc6 == true)
                        {
                            // 1st: 6 x 444us for leader, 2nd: 2666us after leader + manchesterbit, 3th: 2 x 444 after start bit
                            if (i == 1) //leader
                            {
                                // At this point time is the sum of the first two timings.
                                if (time < 3468 || time > 3628)
                                {
                                    return CodeType.Unknown;
                                }
                            }
                            else if (i == 2) //startingbit
                            {
                                if (time < 3940 || time > 4100)
                                {
                                    return CodeType.Unknown;
                                }
                            }
                            else
                            {
                                //all other relevante timings are 1 x 444us, 2 x 444us, 3 x 444us, 4 x 444us, or 1333us mode bit
                                if (t1 < 400 || t1 > 960 || (t1 > 480 && t1 < 800))
                                {
                                    //however the mode bit can be longer
                                    if (time < 6400 || time > 9600 || t1 < 1240 || t1 > 1400)
                                    {
                                        return CodeType.Unknown;
                                    }
                                }
                            }
                        }
                    }
                    // Toggle is set from the frequency's last digit before the count and length
                    // checks, so it changes even when the code ends up Unknown.
                    if (time >= 22400)
                    {
                        Toggle = (Frequency % 10 == 0);
                        if (rc5 && frameLen >= 15 && frameLen <= 28 && time <= 24960)
                        {
                            return CodeType.RC5;
                        }
                        if (rc6 && frameLen >= 24 && frameLen <= 45 && time <= 23600)
                        {
                            return CodeType.RC6;
                        }
                    }
                }
            }
            return CodeType.Unknown;
        }
    }
}
