/*
 * Reads and writes the FirmwareConfig XML document and resolves each listed firmware entry to a
 * concrete file on disk. Load deserializes the file and remembers its path, which GetFirmwareFiles
 * later needs in order to resolve relative entries against the config's own folder.
 * GetFirmwareFiles picks the Startmanager or the Application list. For each entry it either
 * accepts a file path directly or searches a directory for the newest file matching a filter, and
 * writes the result into AbsolutePath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace X1FlashWriterLib.Core.FwConfig
{
  [Serializable]
  [XmlRoot("FirmwareConfig", IsNullable = false)]
  public class FirmwareConfig
  {
    /// <summary>
    /// Path of the loaded XML file; set only by Load and used as the base for relative firmware
    /// paths.
    /// </summary>
    private string fileName;

    [XmlElement] public Startmanager Startmanager { get; set; }

    [XmlElement] public Application Application { get; set; }

    /// <summary>
    /// Records fileName on the result after deserializing, so GetFirmwareFiles can be called only
    /// on instances obtained here.
    /// </summary>
    public static FirmwareConfig Load(string fileName)
    {
      XmlSerializer xmlSerializer = new XmlSerializer(typeof(FirmwareConfig));
      FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
      FirmwareConfig firmwareConfig = (FirmwareConfig) xmlSerializer.Deserialize(fileStream);
      fileStream.Close();
      firmwareConfig.fileName = fileName;
      return firmwareConfig;
    }

    /// <summary>
    /// Does not update the stored fileName, so GetFirmwareFiles keeps resolving against the folder
    /// of the file that was loaded.
    /// </summary>
    public void Save(string fileName)
    {
      XmlSerializer xmlSerializer = new XmlSerializer(GetType());
      TextWriter textWriter = new StreamWriter(fileName);
      xmlSerializer.Serialize(textWriter, this);
      textWriter.Close();
    }

    public List<Firmware> GetFirmwareFiles(bool startManager)
    {
      List<Firmware> firmwareList;
      if (startManager)
        firmwareList = Startmanager.Firmware;
      else
        firmwareList = Application.Firmware;
      foreach (var firmware in firmwareList)
      {
        string absolutePath;
        // Candidate path relative to the config file's folder; if firmware.Path is rooted,
        // Path.Combine returns it unchanged.
        var fileName = Path.Combine(new FileInfo(this.fileName).Directory.FullName, firmware.Path);
        // Precedence: the path as given (absolute, or relative to the working directory), then
        // relative to the config folder, then either form as a directory.
        if (File.Exists(firmware.Path))
        {
          absolutePath = firmware.Path;
        }
        else if (File.Exists(fileName))
        {
          absolutePath = fileName;
        }
        else if (Directory.Exists(firmware.Path) || Directory.Exists(fileName))
        {
          var directory = Directory.Exists(firmware.Path) ? firmware.Path : fileName;
          var searchPattern = firmware.Filter;
          if (startManager)
          {
            // Without a Filter, each list gets its own default pattern.
            if (searchPattern == null)
              searchPattern = "*StartManager*.xfw";
            absolutePath = GetNewestFile(directory, searchPattern);
          }
          else
          {
            if (searchPattern == null)
              searchPattern = "*App*.xfw";
            absolutePath = GetNewestFile(directory, searchPattern);
          }
        }
        else
        {
          // If the root of the path exists, the entry itself is missing; otherwise the root is
          // absent, and that case is reported as IOException.
          if (Directory.Exists(Directory.GetDirectoryRoot(firmware.Path)))
            throw new Exception("Neither file or directory exists: " + firmware.Path);
          throw new IOException("Root directory not found: " + firmware.Path);
        }

        // Entries are changed in place and the same list is returned, so AbsolutePath stays set on
        // this config; it is null when a directory search found no match.
        firmware.AbsolutePath = absolutePath;
      }

      return firmwareList;
    }

    private string GetNewestFile(string directory, string searchPattern)
    {
      if (!Directory.Exists(directory))
        directory = Path.GetFullPath(fileName);
      DirectoryInfo directoryInfo = new DirectoryInfo(directory);
      FileInfo[] files = directoryInfo.GetFiles(searchPattern);
      if (files == null || files.Length == 0)
        return null;
      // The most recently written match wins; with no match the method returns null.
      return files.OrderByDescending(f => f.LastWriteTime).First().FullName;
    }
  }
}
