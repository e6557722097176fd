/*
 * One firmware entry from the config XML; Path, Filter and FirmwareType come from attributes,
 * ModelNumber from repeated child elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace X1FlashWriterLib.Core.FwConfig
{
  public class Firmware
  {
    [XmlAttribute] public string Path { get; set; }

    [XmlAttribute] public string Filter { get; set; }

    [XmlAttribute] public string FirmwareType { get; set; }

    [XmlElement] public List<ModelNumber> ModelNumber { get; set; }

    /// <summary>
    /// Not serialized; filled in by FirmwareConfig.GetFirmwareFiles.
    /// </summary>
    [XmlIgnore] public string AbsolutePath { get; set; }
  }
}
