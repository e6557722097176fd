/*
 * Covers how a Code turns into its hex string and back, and how RC5 and RC6 are recognised from a
 * frame's timings and the carrier frequency. Codes are built with RcSamples.Code, which wraps one
 * Frame with the given repetition and timings. A Function holding codes is also saved as XML and
 * read back to check that its repetition and an empty frame survive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvetia.RemoteControl;
using Xunit;

namespace Obvono.Tests.RemoteControl
{
    /// <summary>
    /// Rules of an infrared code: its hex form and the RC5/RC6 recognition.
    /// </summary>
    public class CodeRuleTests
    {
        [Theory]
        [InlineData(1, 280000)]
        [InlineData(0, 0)]
        public void HexFormRoundTripsAndForcesTheFramePauseUnlessAFrameRepeatsEndlessly(int frameRepetition, int pause)
        {
            // With a frame repetition of 1, the parsed code gets a frame pause of 280000; with 0
            // (an endlessly repeating frame) it keeps 0.
            Code code = RcSamples.Code(3800, frameRepetition, RcSamples.NecTimes);

            var parsed = new Code(code.HexString);

            Assert.Equal(1, parsed.Repetition);
            Assert.Equal(3800, parsed.Frequency);
            Assert.Equal(frameRepetition, parsed.Frames.Single().Repetition);
            Assert.Equal(RcSamples.NecTimes, parsed.Frames[0].Times);
            Assert.Equal(pause, parsed.FramePause);
        }

        /// <summary>
        /// A parsed code (frame pause forced, last RC5 timing capped in its hex form) is written and read back unchanged.
        /// </summary>
        [Fact]
        public void ACodeReadBackEqualsTheCodeWritten()
        {
            // Parsing once first yields the normalised form (forced pause, capped last RC5
            // timing), so the round trip below compares like with like.
            var code = new Code(RcSamples.Code(3600, 1, RcSamples.Rc5Times).HexString);

            var back = new Code(code.HexString);

            Assert.Equal(code.HexString, back.HexString);
            Assert.Equal(RcSamples.Rc5Times, back.Frames[0].Times);
            Assert.Equal(code.FramePause, back.FramePause);
        }

        [Fact]
        public void ToggleOffTravelsInTheLastFrequencyDigit()
        {
            Code code = RcSamples.Code(3600, 1, RcSamples.Rc5Times);
            // The type is classified on first use, which also sets Toggle from the frequency.
            Assert.Equal(CodeType.RC5, code.Type);
            code.Toggle = false;

            var parsed = new Code(code.HexString);

            // Turning the toggle off moves 3600 to 3601. That value is still inside the RC5
            // carrier window, so the type and the cleared toggle both come back.
            Assert.Equal(3601, parsed.Frequency);
            Assert.Equal(CodeType.RC5, parsed.Type);
            Assert.False(parsed.Toggle);
        }

        [Fact]
        public void FunctionReadFromXmlKeepsItsRepetition()
        {
            // A unique temporary name keeps parallel or repeated runs from sharing the file.
            string file = Path.Combine(Path.GetTempPath(), "obvono-" + Guid.NewGuid().ToString("N") + ".xml");
            var written = new Function { Label = "Mute", Repetition = true };
            written.Codes.Add(RcSamples.Code(3800, 2, RcSamples.NecTimes));
            // Two codes whose frames repeat 2 and 1 times; only the function's own Repetition flag
            // is checked after reading.
            written.Codes.Add(RcSamples.Code(3800, 1, RcSamples.NecTimes));
            written.Save(file);

            var read = new Function(file);
            File.Delete(file);

            Assert.True(read.Repetition);
        }

        [Fact]
        public void AFrameWithoutTimesIsWrittenAsXmlAndReadBack()
        {
            string file = Path.Combine(Path.GetTempPath(), "obvono-" + Guid.NewGuid().ToString("N") + ".xml");
            var written = new Function { Label = "Empty" };
            // no type set: writing classifies the code first
            written.Codes.Add(new Code(1, 3800, 0, new List<Frame> { new Frame() }));
            written.Save(file);

            var read = new Function(file);
            File.Delete(file);

            Assert.Empty(read.Codes.Single().Frames.Single().Times);
        }

        /// <summary>
        /// RC5 timings sum to 889 + 7×1778 + 11×889 = 23114 before the trailing pause. Setting
        /// indices 8 to 10 to 1778 adds 3×889 and gives 25781, above 24960. A 1200 fits neither bit
        /// window. 3500 is the exact-35 kHz case, and 3650 is the exclusive upper bound. RC6 sums
        /// to 22644, and changing the start bit timing at index 1 to 1000 breaks it.
        /// </summary>
        public static TheoryData<int[], int, CodeType> Classified => new TheoryData<int[], int, CodeType>
        {
            { RcSamples.Rc5Times, 3600, CodeType.RC5 },
            { RcSamples.Rc5Times, 3500, CodeType.RC5 },
            { RcSamples.Rc5Times, 3650, CodeType.Unknown },
            { RcSamples.Rc5Times.Select((t, i) => i == 5 ? 1200 : t).ToArray(), 3600, CodeType.Unknown },
            { RcSamples.Rc5Times.Select((t, i) => i >= 8 && i <= 10 ? 1778 : t).ToArray(), 3600, CodeType.Unknown },
            { RcSamples.Rc6Times, 3600, CodeType.RC6 },
            { RcSamples.Rc6Times.Select((t, i) => i == 1 ? 1000 : t).ToArray(), 3600, CodeType.Unknown },
        };

        /// <summary>
        /// Carrier 35.5-36.5 kHz exclusive or exactly 35 kHz; RC5 timings of 800-960 or 1600-1920 us totalling
        /// 22400-24960; RC6 leader and start bit windows totalling 22400-23600.
        /// </summary>
        [Theory]
        [MemberData(nameof(Classified))]
        public void Rc5AndRc6AreRecognisedWithinTheirThresholds(int[] times, int frequency, CodeType type)
        {
            // Reading Type classifies the freshly built code from its frequency and times.
            Assert.Equal(type, RcSamples.Code(frequency, 1, times).Type);
        }
    }
}
