/*
 * Data contract that serializes a chair serial number under the required key chairSerialNumber.
 */
using System.Runtime.Serialization;

namespace Jalvetia.Obvono.Logic.CloudClient
{
    [DataContract]
    public class ChairInfo
    {
        [DataMember(Name = "chairSerialNumber", Order = 0, IsRequired = true)]
        public string ChairSerialNumber { get; set; }
    }
}
