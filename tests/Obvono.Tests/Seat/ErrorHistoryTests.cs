/*
 * Drives the "errors" command against the seat host's simulated system, and checks
 * X1ErrorMessageHandler and X1FormatException directly. The history is read from the error file
 * named by the ErrorDataPathGuid value, printed newest first, and saved as one protobuf
 * ExceptionHistory message. "errors load" reads a record file from disk. The reader tests build
 * error files from SampleSeatSystem records and corrupt single values or bytes, to show how a
 * registered OnReadError handler changes what the reader returns.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using jalvetia.ex1.logicalMaster.errorHandling;
using Jalvetia.Obvono.Core.Logic.ExceptionHandler;
using ProtoBuf;
using Obvono.App;
using Xunit;
using Exception = jalvetia.ex1.logicalMaster.errorHandling.Exception;
using Obvono.SampleSystemBuilder;

namespace Obvono.Tests.Seat
{
    /// <summary>
    /// The error history read from the system, printed as a table, saved and loaded; the reader's
    /// rules for bad records with and without an OnReadError handler.
    /// </summary>
    public class ErrorHistoryTests
    {
        [Fact]
        public void ErrorsPrintsTheHistoryNewestFirstAndSavesItAsOneMessage()
        {
            using (TestHost host = SeatHost.Start(out TestGobexHandler gobex))
            {
                // Carriage returns are removed so the split behaves the same for "\r\n" and "\n"
                // output.
                string[] lines = host.Run("errors").Replace("\r", "").Split('\n');
                Assert.StartsWith("Timestamp          ID          ID (HEX)    Display#", lines[0]);
                // The 2022 entry is printed before the 2021 entry, so rows run newest first.
                Assert.Equal("01/20/2022 23:59:58  33554435   02000003           3  ANOMALY      45    210417   2147549200    7", lines[2]);
                Assert.Equal("06/01/2021 08:15:03  2181103621   82010005           5  DEFECT      112    210417   2147549200    2315255809, 2315255810", lines[4]);

                string saved = host.PathOf("history.pb");
                // The saved ids run in the same order as the printed rows.
                Assert.Contains("Saved 3 errors", host.Run("errors save " + saved));
                ExceptionHistory history = Serializer.Deserialize<ExceptionHistory>(new MemoryStream(File.ReadAllBytes(saved)));
                Assert.Equal(new uint[] { 0x02000003, 0x02020011, 0x82010005 }, history.exception.Select(e => e.id));
                // An existing file is not overwritten; the command reports it instead.
                Assert.Contains("exists", host.Run("errors save " + saved));
                // A path in a missing directory gives an error message instead of an exception
                // escaping the command.
                Assert.StartsWith("Error: The history could not be written to", host.Run("errors save " + host.PathOf("no/such/history.pb")));

                string device = host.PathOf("exceptions.bin");
                File.WriteAllBytes(device, gobex.Files[SampleSeatSystem.ErrorFilePath]);
                // The raw error file copied from the simulated system loads as a record file.
                Assert.Contains("ERROR      2311", host.Run("errors load " + device));
                // a saved history is no record file: its first byte is no record magic
                Assert.Contains("read error 2 (not a record of an error file)", host.Run("errors load " + saved));
                File.WriteAllBytes(device, new byte[] { 0xEC, 0x01 });
                // Two bytes are not enough for a record, and they give the same read error 2 as
                // the protobuf file.
                Assert.Contains("read error 2 (not a record of an error file)", host.Run("errors load " + device));

                // The path value is zero-terminated like the other string values. A path absent
                // from the system's files makes the command report it missing.
                gobex.Values[SeatCommands.ErrorDataPathGuid] = Encoding.UTF8.GetBytes("system/none.bin\0");
                Assert.StartsWith("Error: The system's error history file system/none.bin does not exist.", host.Run("errors"));
            }
        }

        [Fact]
        public void BadRecordsStopTheReaderOnlyWhenAHandlerListens()
        {
            List<Exception> errors = SampleSeatSystem.Errors();
            var unmarked = SampleSeatSystem.Errors()[1];
            // A magic number of 1 leaves this middle record unmarked, while the records on either
            // side keep their magic.
            unmarked.magicNumber = 1;
            byte[] withUnmarked = SampleSeatSystem.ErrorFile(new[] { errors[0], unmarked, errors[2] });
            byte[] badMagic = SampleSeatSystem.ErrorFile(errors.Take(2));
            // The length of a one-record file is the offset where the second record begins, so
            // this overwrites the second record's first byte, its record magic.
            badMagic[SampleSeatSystem.ErrorFile(errors.Take(1)).Length] = 0xED;

            var reported = new List<int>();
            var listened = new X1ErrorMessageHandler();
            listened.OnReadError += (code, file) => reported.Add(code);
            // stopped: what was read so far comes back in file order
            Assert.Equal(new[] { errors[0].id }, listened.GetExceptionData(withUnmarked, "e").Select(e => e.id));
            Assert.Equal(new[] { errors[0].id }, listened.GetExceptionData(badMagic, "e").Select(e => e.id));
            // The handler heard one code per stopped read, in the order of the two calls.
            Assert.Equal(new[] { X1ErrorMessageHandler.ERROR_MAGIC_NUMBER, X1ErrorMessageHandler.ERROR_FILEMAGIC }, reported);

            // unheard: an unmarked entry is skipped, a bad record magic is read on
            var unheard = new X1ErrorMessageHandler();
            // Without a handler the results come back in reverse file order: file order 0, 1, 2
            // becomes 2, 0 once the unmarked entry is dropped.
            Assert.Equal(new[] { errors[2].id, errors[0].id }, unheard.GetExceptionData(withUnmarked, "e").Select(e => e.id));
            Assert.Equal(new[] { errors[1].id, errors[0].id }, unheard.GetExceptionData(badMagic, "e").Select(e => e.id));

            byte[] broken = SampleSeatSystem.ErrorFile(errors.Take(1));
            // Overwriting byte 4 of a one-record file makes deserialization fail. Nothing is
            // returned, and the handler hears ERROR_DESERIALIZE.
            broken[4] = 0xFF;
            Assert.Empty(listened.GetExceptionData(broken, "e"));
            Assert.Equal(X1ErrorMessageHandler.ERROR_DESERIALIZE, reported.Last());
        }

        [Fact]
        public void FormatsTheErrorClassFromTheIdAndJoinsTheAdditionalInfo()
        {
            // The class follows the second-highest byte of the id: 0x00 to 0x04 give the five
            // named classes and 0x05 gives UNKNOWN. 0x82010005 prints DEFECT like 0x02010002, so
            // the top bit does not change the class.
            Assert.Equal(new[] { "ANOMALY", "DEFECT", "ERROR", "FAULT", "FAILURE", "UNKNOWN", "DEFECT" },
                new uint[] { 0x02000001, 0x02010002, 0x02020003, 0x02030004, 0x02040005, 0x02050006, 0x82010005 }.Select(X1FormatException.PrintId));
            Assert.Equal("1, 22, 333", X1FormatException.PrintAdditionalInfo(new List<uint> { 1, 22, 333 }));
            // An empty list joins to an empty string, with no leftover separator.
            Assert.Equal("", X1FormatException.PrintAdditionalInfo(new List<uint>()));
        }
    }
}
