/*
 * Exercises JalvetiaSdoFiletransferCommand against node 2's file-transfer object on a
 * SimulatedBus. Each operation builds a command with the Command helper, sets the values that
 * operation reads (mode, size, content, new name or seek argument), then calls it. OpenFile comes
 * before reads, writes, seeks and tells, and CloseFile comes after. Results are checked through
 * the command's value properties and through the files on disk under the bus folder. For writes, a
 * DataWrites wrapper also records each data-block size.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GalviTix.CanOpen;
using Obvono.Stubs;
using X1FileExplorerLib;
using Xunit;

namespace Obvono.Tests.Can
{
    /// <summary>
    /// JalvetiaSdoFiletransferCommand on object 0x2004 of the logical master (node 2), whose file store holds
    /// /meta/params.txt (50 bytes).
    /// </summary>
    public class FiletransferTests
    {
        /// <summary>
        /// Names are sent as UTF-8 with a trailing zero byte. The find buffer is sized for one
        /// file-info item plus the longest complete path, the room FileInfoObject reads an entry
        /// from.
        /// </summary>
        private static JalvetiaSdoFiletransferCommand Command(SdoSession session, string name)
        {
            var command = new JalvetiaSdoFiletransferCommand(session, 0x2004);
            command.FilenameData = Encoding.UTF8.GetBytes(name + "\0");
            command.FindDataBuffer = new byte[V3Constants.CCU_FL_FILEINFO_ITEM_SIZE_V2 + V3Constants.CCU_FL_MAX_COMPLETE_PATH_SIZE];
            return command;
        }

        [Fact]
        public void FileWrittenInSectorsIsListedAndReadBack()
        {
            using (var bus = new SimulatedBus())
            {
                // The node's handler for 0x2004 is replaced by a file-transfer object on the
                // node's file folder, wrapped so that every data block written is recorded.
                var writes = new DataWrites(new FileTransferObject(Path.Combine(bus.Folder, "02-master", "files")));
                bus.System.FindNode(2).SetHandler(0x2004, writes);
                SdoSession master = bus.Open(2);
                // The 1300 bytes follow a shifting pattern, so a misplaced sector would change the
                // content read back.
                byte[] content = Enumerable.Range(0, 1300).Select(i => (byte)(i * 7)).ToArray();

                var write = Command(master, "/meta/big.bin");
                write.ArgumentValue = (uint)FiletransferArgument.WriteMode;
                Assert.True(write.OpenFile());
                // The size is set after OpenFile and before the sector write, which sends
                // FileContentData in blocks.
                write.SizeValue = (uint)content.Length;
                write.FileContentData = content;
                Assert.True(write.WriteFileBySectorCmd());
                Assert.True(write.CloseFile());
                // The 1300 bytes go out as two full 512-byte sectors and a remainder: 512 + 512 +
                // 276 = 1300.
                Assert.Equal(new[] { 512, 512, 276 }, writes.Sizes);

                var find = Command(master, "/meta");
                var listed = new List<string>();
                // FindFirst starts the search and FindNext continues it. Each FindOk leaves one
                // entry in FindDataBuffer, and any other state ends the loop.
                for (FindState state = find.FindFirst(); state == FindState.FindOk; state = find.FindNext())
                {
                    var info = new FileInfoObject(find.FindDataBuffer);
                    listed.Add(info.Name + ":" + info.Size);
                }
                // The new file is listed alongside the 50-byte params.txt, in this order.
                Assert.Equal(new[] { "big.bin:1300", "params.txt:50" }, listed);

                var read = Command(master, "/meta/big.bin");
                read.ArgumentValue = (uint)FiletransferArgument.ReadMode;
                Assert.True(read.OpenFile());
                // After opening for reading, SizeValue holds the file's size. Here it sizes the
                // buffer that the single block read fills.
                read.FileContentData = new byte[read.SizeValue.Value];
                Assert.True(read.ReadFileOneBlock());
                Assert.True(read.CloseFile());
                Assert.Equal(content, read.FileContentData);
            }
        }

        [Fact]
        public void DirectoryIsMadeFileRenamedIntoItDeletedAndDirectoryRemoved()
        {
            using (var bus = new SimulatedBus())
            {
                SdoSession master = bus.Open(2);
                Assert.True(Command(master, "/logs").MakeDirectory());
                var directory = Command(master, "/logs");
                Assert.True(directory.IsDirectoryExisting());
                // IsDirectoryExisting returns true when the query succeeds. Whether the directory
                // exists is read from StatusValue, which is FileExists here.
                Assert.Equal((uint)FiletransferStatus.FileExists, directory.StatusValue);

                var rename = Command(master, "/meta/params.txt");
                // The new name is a full path, so the rename also moves the file into /logs.
                rename.NewFilenameData = Encoding.UTF8.GetBytes("/logs/p.txt\0");
                Assert.True(rename.RenameFile());
                var moved = Command(master, "/logs/p.txt");
                Assert.True(moved.IsFileExisting());
                Assert.Equal((uint)FiletransferStatus.Existing, moved.StatusValue);
                var old = Command(master, "/meta/params.txt");
                // IsFileExisting is true for the old name as well, because its result reports the
                // query, not the file; StatusValue gives NotExisting.
                Assert.True(old.IsFileExisting());
                Assert.Equal((uint)FiletransferStatus.NotExisting, old.StatusValue);

                Assert.True(Command(master, "/logs/p.txt").DeleteFile());
                // The directory can be removed once its only file is deleted. Its folder is then
                // gone from the node's store on disk.
                Assert.True(Command(master, "/logs").RemoveDirectory());
                Assert.False(Directory.Exists(Path.Combine(bus.Folder, "02-master", "files", "logs")));
            }
        }

        [Fact]
        public void FindCloseIsTrueOnlyWhenTheDeviceAnswersDataFound()
        {
            using (var bus = new SimulatedBus())
            {
                var find = Command(bus.Open(2), "/meta");
                Assert.Equal(FindState.FindOk, find.FindFirst());
                // The first close succeeds because the device still has an open search and answers
                // data found.
                Assert.True(find.FindClose());
                // The search is closed now: the device answers NoDataFound.
                Assert.False(find.FindClose());
            }
        }

        [Fact]
        public void SeekArgumentCarriesOriginInTheTopBitsAndOffsetBelow()
        {
            using (var bus = new SimulatedBus())
            {
                var file = Command(bus.Open(2), "/meta/params.txt");
                file.ArgumentValue = (uint)FiletransferArgument.ReadMode;
                Assert.True(file.OpenFile());
                // The argument keeps the origin in bits 30 and up and the offset below. Origin 0
                // moves to offset 10, then origin 1 moves 5 further.
                foreach (uint argument in new[] { 0u << 30 | 10, 1u << 30 | 5 })
                {
                    file.ArgumentValue = argument;
                    Assert.True(file.SeekFile());
                }
                Assert.True(file.TellFile());
                // Tell reports 10 + 5 = 15, showing that origin 1 counts from the current
                // position.
                Assert.Equal(15u, file.ArgumentValue);

                // Origin 2 with offset 0 moves to the end, so Tell reports the 50-byte file size.
                file.ArgumentValue = 2u << 30;
                Assert.True(file.SeekFile());
                Assert.True(file.TellFile());
                Assert.Equal(50u, file.ArgumentValue);
                Assert.True(file.CloseFile());
            }
        }
    }
}
