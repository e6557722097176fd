/*
 * Decodes one raw file-information record into a directory-or-file type, a 64-bit size and a name.
 * BitConverter reads the fixed fields at fixed offsets: a 32-bit type at 0, three 64-bit values at
 * 4, 12 and 20 that are read but not kept, and the size at 28. The name starts at the offset given
 * by V3Constants.CCU_FL_FILEINFO_ITEM_SIZE_V2.
 */
using System;
using System.Text;
using GalviTix.CanOpen;
namespace X1FileExplorerLib
{
    public class FileInfoObject
    {  // File Header Structure

        public enum EFileInfoObjectType : UInt32
        {
            E_DIRECTORY = 0,
            E_FILE = 1
        }

        // Public Variables
        public EFileInfoObjectType Type { get; private set; }
        public UInt64 Size { get; private set; }
        public String Name { get; private set; }

        // Private Constants
        private const UInt32 DirectoryType = 0x00000010;
        private const UInt32 FileType = 0x00000020;

        public FileInfoObject(Byte[] rawData)
        {
            Boolean success = true;

            // Extract header data

            UInt32 type = BitConverter.ToUInt32(rawData, 0);

            // Skip created
            UInt64 created = BitConverter.ToUInt64(rawData, 4);

            // Skip modified
            UInt64 modified = BitConverter.ToUInt64(rawData, 12);

            // Skip accessed
            UInt64 accessed = BitConverter.ToUInt64(rawData, 20);

            // Extract size
            UInt64 size = BitConverter.ToUInt64(rawData, 28);

            // Extract name
            String name = String.Empty;
            UInt32 nameStart = (UInt32)V3Constants.CCU_FL_FILEINFO_ITEM_SIZE_V2;
            UInt32 endIdx = nameStart;
            Byte currentByte = 0xFF;
            // The index moves forward before each read, so the byte at nameStart joins the name
            // without being tested for zero. The scan stops at the first zero after it, or at the
            // last array index, whose byte is then left out. A record of at most nameStart + 1
            // bytes gives an empty name.
            while (currentByte != 0 && endIdx < (rawData.Length - 1))
            {
                ++endIdx;
                currentByte = rawData[endIdx];
            }

            if ((endIdx - nameStart) > 0)
            {
                UInt32 nameLength = endIdx - nameStart;
                Byte[] nameBytes = new Byte[nameLength];
                Array.Copy(rawData, nameStart, nameBytes, 0, nameLength);
                name = Encoding.UTF8.GetString(nameBytes);
            }

            if (success)
            {
                // Only the wire value 0x10 maps to E_DIRECTORY; any other type value, not just
                // 0x20, is taken as a file.
                if (DirectoryType == type)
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
