/*
 * Rewinds the stream, compares its first four bytes with a fixed outer magic, lets
 * LoadProtoBufFile unwrap the payload and deserializes it with protobuf-net. A null stream or a
 * different outer magic returns null, while a wrong inner magic throws ArgumentException.
 */
using System;
using System.IO;
using Jalvetia.Obvono.Core.Logic.MetaImport;
using jalvetia.systemfunctions;

namespace Jalvetia.Obvono.Core.Logic.MetaImport.Pb0v00 {
	public class SystemFunctionsProtoImporter	{
		public static SystemFunctionData DoDeserializeSystemFunctionProtoFile(MemoryStream aStream) {
			SystemFunctionData aSystemFunctionData = null;
			byte[] aDwordBuffer = new byte[4];
			if (null != aStream) {
				aStream.Position = 0;
				aStream.Read(aDwordBuffer, 0, 4);
				UInt32 magic = BitConverter.ToUInt32(aDwordBuffer, 0);
				if (magic == 0xc7a6cc38) {
					uint protoMagic;
					uint fileVersion;
					aDwordBuffer = LoadProtoBufFile.DoLoadNewGenFile(aStream, out protoMagic, out fileVersion );
					if (protoMagic != 0xc7a6cc30) {
						throw new ArgumentException("proto-magic field invalid!");
					}
					aSystemFunctionData = ProtoBuf.Serializer.Deserialize<jalvetia.systemfunctions.SystemFunctionData>(new System.IO.MemoryStream(aDwordBuffer, false));
				}
			}
			return aSystemFunctionData;
		}
	}	
}
