using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Jalvetia.RemoteControl;

namespace Obvono.Tests.RemoteControl
{
    /// <summary>
    /// Small remote-control inputs: codes and a project built with the code's own classes, and a CPF file
    /// (the code has no CPF writer) laid out as CPF.ParseIR reads it.
    /// </summary>
    internal static class RcSamples
    {
        /// <summary>
        /// An RC5 frame: 889 us start pause, 18 timings of one or two bit halves, then the trailing pause.
        /// </summary>
        public static int[] Rc5Times => new[] { 889 }.Concat(Enumerable.Repeat(1778, 7)).Concat(Enumerable.Repeat(889, 11)).Concat(new[] { 89000 }).ToArray();

        /// <summary>
        /// An RC6 frame: leader, start bit, 26 timings of one or two 444 us units, then the trailing pause.
        /// </summary>
        public static int[] Rc6Times => new[] { 2664, 888, 444 }.Concat(Enumerable.Repeat(888, 16)).Concat(Enumerable.Repeat(444, 10)).Concat(new[] { 89000 }).ToArray();

        public static int[] NecTimes => new[] { 9000, 4500, 560, 560, 560, 1690, 560, 40000 };

        public static Code Code(int frequency, int frameRepetition, params int[] times)
        {
            var frame = new Frame((uint)frameRepetition, times.Select(t => (uint)t).ToList());
            return new Code(1, (uint)frequency, 0, new List<Frame> { frame });
        }

        private static Function Function(string label, params Code[] codes)
        {
            var function = new Function { Label = label };
            foreach (Code code in codes) function.Codes.Add(code);
            return function;
        }

        /// <summary>
        /// TV (menu) > Main (6 keys: Power RC5, Mute two codes), Digits (12 keys, eight without code) and
        /// Light (2 keys: On with a code, Off without).
        /// </summary>
        public static string SaveProject(TestHost host, string name)
        {
            var tv = new Entry("TV", EntryType.Menu);
            var main = new Entry("Main", EntryType.KeyField6, "Television", tv);
            main.Functions.Add(Function("Power", Code(3600, 1, Rc5Times)));
            main.Functions.Add(Function("Mute", Code(3800, 2, NecTimes), Code(3800, 1, NecTimes)));
            tv.Entries.Add(main);
            var digits = new Entry("Digits", EntryType.KeyField12, "Numbers");
            for (int i = 1; i <= 8; i++) digits.Functions.Add(Function(i.ToString()));
            var light = new Entry("Light", EntryType.Standard2);
            light.Functions.Add(Function("On", Code(3800, 1, NecTimes)));
            light.Functions.Add(Function("Off"));
            var project = new Project(new System.Collections.ObjectModel.ObservableCollection<Entry> { tv, digits, light }, true);
            string path = host.PathOf(name);
            project.Save(path);
            return path;
        }

        /// <summary>
        /// A version-1 CPF: TV (menu) > Main (K6: Power RC5, Mute two chained codes), Light (S2: On, Off);
        /// the device record carries deviceType.
        /// </summary>
        public static string SaveCpf(TestHost host, string name, byte deviceType)
        {
            var codes = new List<byte>();
            codes.AddRange(Words(4));
            var ends = new List<int>();
            var chain = new[] { (Code(3600, 1, Rc5Times), 0xFF), (Code(3800, 2, NecTimes), 2), (Code(3800, 1, NecTimes), 0xFF), (Code(3800, 1, NecTimes), 0xFF) };
            var bodies = new List<byte>();
            for (int i = 0; i < chain.Length; i++)
            {
                bodies.Add((byte)i);
                bodies.Add((byte)chain[i].Item2);
                bodies.AddRange(Hex(chain[i].Item1.HexString));
                ends.Add(bodies.Count / 2);
            }
            codes.AddRange(Words(0).Concat(Words(ends.Take(3).ToArray())));
            codes.AddRange(bodies);

            byte[] texts = Block(new[] { "TV", "Main", "Light", "Television", "Power", "Mute", "On", "Off" }
                .Select(t => { byte[] b = Encoding.ASCII.GetBytes(t + "\0"); return b.Length % 2 == 0 ? b : b.Concat(new byte[1]).ToArray(); }));
            byte[] screens = Block(new[]
            {
                Words(EntryType.KeyField6, 3, 4, 5, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF).Concat(new byte[] { 0, 1, 0xFF, 0xFF, 0xFF, 0xFF }).ToArray(),
                Words(EntryType.Standard2, 6, 7).Concat(new byte[] { 3, 0xFF }).ToArray(),
            });
            byte[] menu = Words(2, 1, 0, 0xFFFF, 0xFFFF, 0xFFFF, 1, 0, 0xFFFF, 0xFFFF, 2, 1, 0).ToArray();

            var dcd = new byte[8188];
            int at = 34;
            var header = new List<int> { 0x1A };
            foreach (var block in new[] { (0x200, menu), (0x201, screens), (0x202, texts) })
            {
                header.AddRange(new[] { block.Item1, 0, block.Item2.Length, at });
                block.Item2.CopyTo(dcd, at);
                at += block.Item2.Length;
            }
            Words(header.ToArray()).ToArray().CopyTo(dcd, 0);

            var file = new List<byte>();
            file.AddRange(Encoding.ASCII.GetBytes("\u0012Jalvetia File Format1314_PCPS_PROGRAM_FILE Devs   Dev0 DT "));
            file.Add(deviceType);
            file.AddRange(Encoding.ASCII.GetBytes(" DSL DATA "));
            file.AddRange(Words(codes.Count, 0, 0, 0));
            file.AddRange(codes);
            file.AddRange(Encoding.ASCII.GetBytes(" DCD CD         "));
            file.AddRange(dcd);
            string path = host.PathOf(name);
            File.WriteAllBytes(path, file.ToArray());
            return path;
        }

        /// <summary>
        /// A CPF list block: count, offsets in 16-bit words, the items and two closing bytes.
        /// </summary>
        private static byte[] Block(IEnumerable<byte[]> items)
        {
            List<byte[]> list = items.ToList();
            var offsets = new List<int>();
            int offset = 0;
            foreach (byte[] item in list)
            {
                offsets.Add(offset / 2);
                offset += item.Length;
            }
            return Words(list.Count).Concat(Words(offsets.ToArray())).Concat(list.SelectMany(i => i)).Concat(new byte[2]).ToArray();
        }

        private static IEnumerable<byte> Words(params int[] values)
        {
            return values.SelectMany(v => new[] { (byte)v, (byte)(v >> 8) });
        }

        private static IEnumerable<byte> Hex(string hex)
        {
            return Enumerable.Range(0, hex.Length / 2).Select(i => System.Convert.ToByte(hex.Substring(2 * i, 2), 16));
        }
    }
}
