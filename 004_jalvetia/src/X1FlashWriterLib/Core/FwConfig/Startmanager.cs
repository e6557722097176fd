using System.Collections.Generic;
using System.Xml.Serialization;

namespace X1FlashWriterLib.Core.FwConfig
{
  /// <summary>
  /// Holds the start manager firmware entries read from the Startmanager element.
  /// </summary>
  public class Startmanager
  {
    [XmlElement] public List<Firmware> Firmware { get; set; }
  }
}
