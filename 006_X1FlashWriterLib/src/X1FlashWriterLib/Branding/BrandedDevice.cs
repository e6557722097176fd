/*
 * Holds a Device together with its cyvaRel.DeviceBranding and converts brandings to and from
 * protobuf bytes with protobuf-net. The static helpers do the byte work, and the instance methods
 * apply them to Branding, whose nested systemBranding can be read and written on its own. The
 * compare methods parse a byte buffer, force the parsed copy's magic numbers to fixed values, and
 * compare serialized bytes with the held branding, so only differences in other fields count.
 */
using System;
using System.IO;
using System.Linq;
using X1FlashWriterLib.Core;

namespace X1FlashWriterLib.Branding
{
    public class BrandedDevice
    {
        public BrandedDevice()
        {
        }

        public BrandedDevice(Device device, cyvaRel.DeviceBranding branding)
        {
            this.Device = device;
            this.Branding = branding;
        }

        public Device Device { get; set; }

        public cyvaRel.DeviceBranding Branding { get; set; }

        public string Error { get; set; }

        /// <summary>
        /// Serialize the device branding to an byte array
        /// </summary>
        /// <param name="branding">The branding struct</param>
        /// <returns>A byte array of the branding</returns>
        public static byte[] SerializeBranding(cyvaRel.DeviceBranding branding)
        {
            // Serializes into a fresh MemoryStream; ToArray then returns exactly the bytes
            // written.
            var memStream = new MemoryStream();
            ProtoBuf.Serializer.Serialize<cyvaRel.DeviceBranding>(memStream, branding);

            return memStream.ToArray();
        }

        public static cyvaRel.DeviceBranding DeserializeBrandingData(byte[] data)
        {
            // Read-only stream over the whole array; the entire array is parsed as one
            // DeviceBranding message.
            var memStream = new MemoryStream(data, false);
            var brandingMessage = ProtoBuf.Serializer.Deserialize<cyvaRel.DeviceBranding>(memStream);

            return brandingMessage;
        }

        /// <summary>
        /// Serialize the system branding to an byte array
        /// </summary>
        /// <param name="branding">The branding struct</param>
        /// <returns>A byte array of the branding</returns>
        public static byte[] SerializeSystemBranding(cyvaRel.SystemBranding branding)
        {
            var memStream = new MemoryStream();
            ProtoBuf.Serializer.Serialize<cyvaRel.SystemBranding>(memStream, branding);

            return memStream.ToArray();
        }

        public static cyvaRel.SystemBranding DeserializeSystemBrandingData(byte[] data)
        {
            var memStream = new MemoryStream(data, false);
            var brandingMessage = ProtoBuf.Serializer.Deserialize<cyvaRel.SystemBranding>(memStream);

            return brandingMessage;
        }

        public void SetBrandingData(byte[] data)
        {
            this.Branding = DeserializeBrandingData(data);
        }

        public void SetSystemBrandingData(byte[] data)
        {
            // Replaces only the nested system branding, so Branding must already be set, otherwise
            // this throws a NullReferenceException.
            this.Branding.systemBranding = DeserializeSystemBrandingData(data);
        }

        public byte[] GetBrandingData()
        {
            return SerializeBranding(this.Branding);
        }

        public byte[] GetSystemBrandingData()
        {
            return SerializeSystemBranding(this.Branding.systemBranding);
        }

        public bool CompareReadBrandingData(byte[] data)
        {
            var branding = DeserializeBrandingData(data);
            // Forces the device magic to the value also held in Magic.DeviceBrandingMagic, so a
            // different marker in the buffer alone does not make the comparison fail.
            branding.magicNumber = 0xC8D96320;

            // The nested branding may be missing from the parsed data; only a present one gets its
            // magic set.
            if (branding.systemBranding != null)
            {
                branding.systemBranding.magicNumber = 0xC8D96310;
            }

            // Equality is decided on the two serialized byte arrays, element by element, rather
            // than field by field.
            return SerializeBranding(this.Branding).SequenceEqual(SerializeBranding(branding));
        }

        public bool CompareReadSystemBrandingData(byte[] data)
        {
            var branding = DeserializeSystemBrandingData(data);
            
            // Same stamping for the system magic; Branding must be non-null, as its systemBranding
            // is serialized below.
            branding.magicNumber = 0xC8D96310;

            return SerializeSystemBranding(this.Branding.systemBranding).SequenceEqual(SerializeSystemBranding(branding));
        }
    }
}
