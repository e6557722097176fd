/*
 * XML-mapped list of application Firmware entries, one per element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace X1FlashWriterLib.Core.FwConfig
{
  public class Application
  {
    [XmlElement] public List<Firmware> Firmware { get; set; }
  }
}
