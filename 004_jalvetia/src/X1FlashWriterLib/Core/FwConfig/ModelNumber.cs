using System.Xml.Serialization;

namespace X1FlashWriterLib.Core.FwConfig
{
  /// <summary>
  /// One model number attribute listed under a firmware entry.
  /// </summary>
  public class ModelNumber
  {
    [XmlAttribute] public string Number { get; set; }
  }
}
