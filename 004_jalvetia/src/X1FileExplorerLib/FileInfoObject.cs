/*
 * Parses one raw binary file record into a type, a size and a name. The record holds a 4-byte
 * attribute at offset 0, three 8-byte values at 4, 12 and 20, a 64-bit size at 28, and a
 * zero-terminated UTF-8 name from offset 36. All values are read in machine byte order, and arrays
 * shorter than 36 bytes make BitConverter throw.
 */
using System;
using System.Text;

namespace X1FileExplorerLib
{
    public class FileInfoObject
    {
        private const uint DirectoryType = 0x00000010;
        private const uint FileType = 0x00000020;

        public enum EFileInfoObjectType : uint
        {
            E_DIRECTORY,
            E_FILE
        }

        public EFileInfoObjectType Type { get; private set; }
        public UInt64 Size { get; private set; }
        public string Name { get; private set; }

        public FileInfoObject(byte[] rawData)
        {
            Boolean dataIsValid = true;

            UInt32 attribute = BitConverter.ToUInt32(rawData, 0);
            UInt64 creationTime = BitConverter.ToUInt64(rawData, 4);
            UInt64 lastAccessTime = BitConverter.ToUInt64(rawData, 12);
            UInt64 lastWriteTime = BitConverter.ToUInt64(rawData, 20);
            UInt64 size = BitConverter.ToUInt64(rawData, 28);

            string name = string.Empty;

            UInt32 i = 36;
            UInt32 j = i;
            // The scan starts from the sentinel 0xFF and reads a new byte after each step. For
            // "AB" then a zero at 36..38, j stops at 38, giving a 2-byte name. Without a zero
            // byte, the scan stops at the last index, which is left out of the name.
            for (Byte b = 0XFF; (b != 0X00) && (j < rawData.Length - 1); ++j, b = rawData[j]) ;

            if ((j - i) > 0)
            {
                UInt32 numBytesInName = j - i;
                byte[] nameBytes = new byte[numBytesInName];

                Array.Copy(rawData, i, nameBytes, 0, numBytesInName);

                name = Encoding.UTF8.GetString(nameBytes);
            }


            if (dataIsValid)
            {
                // Only an attribute exactly equal to 0x10 counts as a directory; any other value,
                // including combined flags, gives E_FILE.
                if (DirectoryType == attribute)
                {
                    Type = EFileInfoObjectType.E_DIRECTORY;
                }
                else
                {
                    Type = EFileInfoObjectType.E_FILE;
                }

                Size = size;
                Name = name;
            }
        }

    }
}
