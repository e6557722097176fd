/*
 * Interprets a fixed 60-byte version block. It holds four numeric version parts, fixed-width text
 * fields for user, build date and build time, a packed flag word, a revision number, revision
 * flags and a GUID. The static helpers compare two blocks part by part. The Get*String methods
 * format the fields for display and fall back to "n/a" when IsAvailable finds the block blank. The
 * parameterless constructor yields such a blank all-zero block, which XfwFile returns when a
 * software part is missing.
 */
using System;
using System.Text;

namespace X1FlashWriterLib.Core
{
  public class SwVersion
  {
    public const int Size = 60;
    /// <summary>
    /// Holds the caller's array as is; all readers assume at least 60 bytes.
    /// </summary>
    private byte[] rawData;

    public SwVersion()
    {
      rawData = new byte[Size];
    }

    public SwVersion(byte[] rawData)
    {
      this.rawData = rawData;
    }

    public static bool IsVersionNewer(SwVersion currentVersion, SwVersion newVersion)
    {
      if (currentVersion.Major() < newVersion.Major())
        return true;
      if (currentVersion.Major() > newVersion.Major())
        return false;
      if (currentVersion.Minor() < newVersion.Minor())
        return true;
      if (currentVersion.Minor() > newVersion.Minor())
        return false;
      if (currentVersion.Release() < newVersion.Release())
        return true;
      if (currentVersion.Release() > newVersion.Release())
        return false;
      return currentVersion.Build() < newVersion.Build();
    }

    /// <summary>
    /// Only the four numeric parts are compared; text fields, flags and GUID are ignored.
    /// </summary>
    public static bool IsVersionEquals(SwVersion currentVersion, SwVersion checkVersion)
    {
      bool equal = true;
      if (currentVersion.Major() != checkVersion.Major())
        equal = false;
      else if (currentVersion.Minor() != checkVersion.Minor())
        equal = false;
      else if (currentVersion.Release() != checkVersion.Release())
        equal = false;
      else if (currentVersion.Build() != checkVersion.Build())
        equal = false;
      return equal;
    }

    public uint Major()
    {
      return BitConverter.ToUInt32(rawData, 0);
    }

    public uint Minor()
    {
      return BitConverter.ToUInt32(rawData, 4);
    }

    public uint Release()
    {
      return BitConverter.ToUInt32(rawData, 8);
    }

    public uint Build()
    {
      return BitConverter.ToUInt32(rawData, 12);
    }

    /// <summary>
    /// Text fields are fixed-width UTF-8 slices; formatting turns NUL padding into spaces and trims
    /// it away.
    /// </summary>
    public string UserId(bool formatString = true)
    {
      string text = new UTF8Encoding().GetString(rawData, 16, 4);
      if (formatString)
        text = FormatString(text);
      return text;
    }

    public string BuildDate(bool formatString = true)
    {
      string text = new UTF8Encoding().GetString(rawData, 20, 12);
      if (formatString)
        text = FormatString(text);
      return text;
    }

    public string BuildTime(bool formatString = true)
    {
      string text = new UTF8Encoding().GetString(rawData, 32, 12);
      if (formatString)
        text = FormatString(text);
      return text;
    }

    /// <summary>
    /// Bit fields of the word at offset 44: bits 24–25 here, bits 2–3 for RevisionType, bit 1 for
    /// TestVersion, bit 0 for DeveloperFlag.
    /// </summary>
    public uint SwIdentifier()
    {
      return BitConverter.ToUInt32(rawData, 44) >> 24 & 3U;
    }

    public uint RevisionType()
    {
      return BitConverter.ToUInt32(rawData, 44) >> 2 & 3U;
    }

    public bool TestVersion()
    {
      return (BitConverter.ToUInt32(rawData, 44) >> 1 & 1U) == 1U;
    }

    public bool DeveloperFlag()
    {
      return (BitConverter.ToUInt32(rawData, 44) & 1U) == 1U;
    }

    public uint Identifier()
    {
      return BitConverter.ToUInt32(rawData, 44);
    }

    public uint SvnRevision()
    {
      return BitConverter.ToUInt32(rawData, 48);
    }

    public bool LocalChanges()
    {
      return (BitConverter.ToUInt32(rawData, 52) & 1U) == 1U;
    }

    public uint SvnFlags()
    {
      return BitConverter.ToUInt32(rawData, 52);
    }

    public uint Guid()
    {
      return BitConverter.ToUInt32(rawData, 56);
    }

    public string GetVersionString()
    {
      if (!IsAvailable())
        return "n/a";
      string text = string.Empty;
      if (TestVersion())
        text = "T";
      if (DeveloperFlag())
        text += "D";
      if (text.Length > 0)
        text += "-";
      // Example: test and developer bits set with version 1.2.3 gives "TD-01.002.003"; with
      // neither bit set it gives "01.002.003".
      return text + Major().ToString("D2") + "." + Minor().ToString("D3") + "." + Release().ToString("D3");
    }

    public string GetBuildString()
    {
      if (!IsAvailable())
        return "n/a";
      return UserId() + "-" + Build().ToString() + " " + BuildDate() + " " + BuildTime();
    }

    public string GetSvnString()
    {
      if (!IsAvailable())
        return "n/a";
      string text = string.Empty;
      if (LocalChanges())
        text += "M";
      if (text.Length > 0)
        text += "-";
      string svnString = text + SvnRevision().ToString() + " ";
      // Example: local-changes bit set, revision 1234 and RevisionType 1 give "M-1234 trunk".
      if (RevisionType() == 0U)
        svnString += "other";
      else if (RevisionType() == 1U)
        svnString += "trunk";
      else if (RevisionType() == 2U)
        svnString += "release-tag";
      else if (RevisionType() == 3U)
        svnString += "release-branch";
      return svnString;
    }

    public override string ToString()
    {
      return GetVersionString() + " Build:" + GetBuildString() + " SVN:" + GetSvnString();
    }

    /// <summary>
    /// Blank means every byte is 0 or every byte is 0xFF; any mixture counts as available.
    /// </summary>
    public bool IsAvailable()
    {
      bool allZero = true;
      bool allFf = true;
      for (int index = 0; index < rawData.Length; ++index)
      {
        if (rawData[index] != byte.MaxValue)
          allFf = false;
        if (rawData[index] != (byte) 0)
          allZero = false;
      }

      return !(allZero | allFf);
    }

    private string FormatString(string original)
    {
      return original.Replace(char.MinValue, ' ').Trim();
    }
  }
}
