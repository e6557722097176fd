/*
 * Carries one chair's configuration file for the cloud client: the chair serial number, the file
 * name and the raw file bytes, on top of the inherited UserDetails members.
 */
using System;
using System.Runtime.Serialization;

namespace Jalvetia.Obvono.Core.Logic.CloudClient
{
    [DataContract]
    public class ChairConfiguration : UserDetails
    {
        [DataMember(Name = "chairSeriaNumber", Order = 2, IsRequired = true)]
        public string ChairSeriaNumber { get; set; }

        [DataMember(Name = "configurationFileName", Order = 3, IsRequired = true)]
        public string ConfigurationFileName { get; set; }


        [DataMember(Name = "configuration", Order = 4, IsRequired = true)]
        public Byte[] Configuration { get; set; }
    }
}
