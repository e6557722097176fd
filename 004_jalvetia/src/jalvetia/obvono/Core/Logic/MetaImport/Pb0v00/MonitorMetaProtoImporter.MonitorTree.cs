using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ProtoBuf;
using jalvetia.monitortree;

namespace Jalvetia.Obvono.Core.Logic.MetaImport.Pb0v00 {
    public partial class MonitorMetaProtoImporter {



        /// <summary>
        /// Deserializes byte array returned from the device.
        /// </summary>
        /// <param name="memStream">What you read from the device client</param>
        /// <param name="levelMenu">Level menus will be returned from this pointer</param>
        /// <returns>You will receive the monitor tree header with serial, etc</returns>
        public static MonitorTreeStore DoDeserializeMonitorTree(MemoryStream memStream, out Dictionary<uint, List<MonitorNode>> levelMenu) {
            // First get a magic header so that you know what to do with the uploaded stream from device...
            byte[] tmpBytes = new byte[4];
            // Rewinds before reading the header. Any other magic returns an empty store and a null
            // menu map instead of throwing, so callers must check levelMenu for null.
            memStream.Position = 0;
            memStream.Read(tmpBytes, 0, 4);
            UInt32 tmpMagick = BitConverter.ToUInt32(tmpBytes, 0);
            if(tmpMagick == 0xc2a6bb13) {
                // ProtoBuf magick header for new gen serializing
                // ...and find out meta header info.
                // reading out meta...
                return DoDeserializeMonitorTreeFile(memStream, out levelMenu);
            }
            levelMenu = null;
            return new MonitorTreeStore();
        }

        /// <summary>
        /// Convert pure monitor tree data without menus.
        /// </summary>
        /// <returns>ISerializeable exportable structure</returns>
        private static MonitorTreeStore DoDeserializeMonitorTreeFile(MemoryStream memStream, out Dictionary<uint, List<MonitorNode>> levelMenu) {
            uint tmpNgMagick;
            uint tmpFileVer;
            byte[] tmpMetaBlob = LoadProtoBufFile.DoLoadNewGenFile(memStream, out tmpNgMagick, out tmpFileVer);
            // An inner magic that does not match is treated like an unknown file: empty store,
            // null menus.
            if(tmpNgMagick != 0xc2a6ef00) {
                levelMenu = null;
                return new MonitorTreeStore();
            }
            MonitorTreeStore mts = Serializer.Deserialize<MonitorTreeStore>(new MemoryStream(tmpMetaBlob, false));
            // Menus are keyed by menu_level. Two menus with the same level make ToDictionary
            // throw.
            levelMenu = mts.menues.ToDictionary(menu => menu.menu_level, menu => menu.root_nodes);
            return mts;
        }
    }
}
