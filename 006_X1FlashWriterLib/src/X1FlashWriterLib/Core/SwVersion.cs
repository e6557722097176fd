/*
 * Reads fields out of a fixed 60-byte version record without copying or checking it: four uint
 * version parts at offsets 0 to 12, three UTF-8 text fields from 16 to 43, a packed flag word at
 * 44, and further uints at 48, 52 and 56. The static helpers compare two records part by part. The
 * string builders turn a record into display text, each first asking IsAvailable so that blank
 * records print as n/a. XfwFile hands in copies of descriptor bytes, or an all-zero record when it
 * finds none.
 */
using System;
using System.Text;

namespace X1FlashWriterLib.Core
{
    public class SwVersion
    {
        /// <summary>
        /// Byte length of one record; the default constructor allocates it and XfwFile copies
        /// exactly this many bytes.
        /// </summary>
        public const int Size = 60;
        private byte[] rawData;

        public SwVersion()
        {
            // All-zero buffer, which IsAvailable reports as not available, so every string builder
            // gives n/a.
            this.rawData = new byte[Size];
        }

        public SwVersion(byte[] rawData)
        {
            // Keeps the caller's array as is; with fewer than 60 bytes, getters that read past its
            // end throw.
            this.rawData = rawData;
        }

        public static bool IsVersionNewer(SwVersion currentVersion, SwVersion newVersion)
        {
            if (currentVersion.Major() < newVersion.Major())
            {
                return true;
            }
            else if (currentVersion.Major() > newVersion.Major())
            {
                return false;
            }

            if (currentVersion.Minor() < newVersion.Minor())
            {
                return true;
            }
            else if (currentVersion.Minor() > newVersion.Minor())
            {
                return false;
            }

            if (currentVersion.Release() < newVersion.Release())
            {
                return true;
            }
            else if (currentVersion.Release() > newVersion.Release())
            {
                return false;
            }

            // Build is the last tie-breaker; an equal or lower build falls through to false.
            if (currentVersion.Build() < newVersion.Build())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only when all four numeric parts match; text fields, flags and Guid are not
        /// compared.
        /// </summary>
        public static bool IsVersionEquals(SwVersion currentVersion, SwVersion checkVersion)
        {
            bool bIsVersionEquals = true;

            if (currentVersion.Major() != checkVersion.Major())
            {
                bIsVersionEquals = false;
            }
            else if (currentVersion.Minor() != checkVersion.Minor())
            {
                bIsVersionEquals = false;
            }
            else if (currentVersion.Release() != checkVersion.Release())
            {
                bIsVersionEquals = false;
            }
            else if (currentVersion.Build() != checkVersion.Build())
            {
                bIsVersionEquals = false;
            }

            return bIsVersionEquals;
        }

        public uint Major()
        {
            return BitConverter.ToUInt32(this.rawData, 0);
        }

        public uint Minor()
        {
            return BitConverter.ToUInt32(this.rawData, 4);
        }

        public uint Release()
        {
            return BitConverter.ToUInt32(this.rawData, 8);
        }

        public uint Build()
        {
            return BitConverter.ToUInt32(this.rawData, 12);
        }

        public string UserId(bool formatString = true)
        {
            // Four bytes at offset 16; with formatString, NUL bytes become spaces and the ends are
            // trimmed.
            string sVersion = (new UTF8Encoding()).GetString(this.rawData, 16, 4);

            if (formatString == true)
            {
                sVersion = this.FormatString(sVersion);
            }

            return sVersion;
        }

        public string BuildDate(bool formatString = true)
        {
            // Twelve bytes at offset 20, decoded as UTF-8.
            string sVersion = (new UTF8Encoding()).GetString(rawData, 20, 12);

            if (formatString == true)
            {
                sVersion = this.FormatString(sVersion);
            }

            return sVersion;
        }

        public string BuildTime(bool formatString = true)
        {
            // Twelve bytes at offset 32; this field ends at byte 43, just before the flag word.
            string sVersion = (new UTF8Encoding()).GetString(rawData, 32, 12);

            if (formatString == true)
            {
                sVersion = this.FormatString(sVersion);
            }

            return sVersion;
        }

        public uint SwIdentifier()
        {
            // Bits 24 and 25 of the word at 44. Example: word 0x02000006 gives SwIdentifier 2,
            // RevisionType 1, TestVersion true and DeveloperFlag false.
            return (BitConverter.ToUInt32(this.rawData, 44) >> 24) & 0x3;
        }

        public uint RevisionType()
        {
            // Bits 2 and 3 of the same word; GetSvnString maps the values 0 to 3 to its four
            // labels.
            return (BitConverter.ToUInt32(this.rawData, 44) >> 2) & 0x3;
        }

        public bool TestVersion()
        {
            // Bit 1 of the word at 44; when set, GetVersionString adds the T prefix.
            return ((BitConverter.ToUInt32(this.rawData, 44) >> 1) & 0x1) == 1;
        }

        public bool DeveloperFlag()
        {
            // Bit 0; when set, GetVersionString adds the D prefix.
            return (BitConverter.ToUInt32(this.rawData, 44) & 0x1) == 1;
        }

        public uint Identifier()
        {
            // The whole word at 44, including the bits that the flag getters pick out.
            return BitConverter.ToUInt32(this.rawData, 44);
        }

        public uint SvnRevision()
        {
            return BitConverter.ToUInt32(this.rawData, 48);
        }

        public bool LocalChanges()
        {
            // Only bit 0 of the word at 52 is tested; SvnFlags returns all 32 bits.
            return (BitConverter.ToUInt32(this.rawData, 52) & 0x1) == 0x1;
        }

        public uint SvnFlags()
        {
            return BitConverter.ToUInt32(this.rawData, 52);
        }

        public uint Guid()
        {
            return BitConverter.ToUInt32(this.rawData, 56);
        }

        public string GetVersionString()
        {
            if (this.IsAvailable() == true)
            {
                // Builds the prefix letters, adds a dash if any were added, then Major in at least
                // two digits and Minor and Release in at least three. Example: test and developer
                // bits set with 3, 12, 5 gives TD-03.012.005.
                string sVersionIdentifier = string.Empty;
                if (this.TestVersion() == true)
                {
                    sVersionIdentifier = "T";
                }

                if (this.DeveloperFlag() == true)
                {
                    sVersionIdentifier += "D";
                }

                if (sVersionIdentifier.Length > 0)
                {
                    sVersionIdentifier += "-";
                }

                sVersionIdentifier +=
                    this.Major().ToString("D2") + "." +
                    this.Minor().ToString("D3") + "." +
                    this.Release().ToString("D3");

                return sVersionIdentifier;
            }
            else
            {
                return "n/a";
            }
        }

        public string GetBuildString()
        {
            if (this.IsAvailable() == true)
            {
                // Joins the trimmed UserId, Build, BuildDate and BuildTime with a dash and spaces,
                // e.g. ab-17 followed by the date and time texts.
                string sBuildIdentifier =
                    this.UserId() + "-" +
                    this.Build().ToString() + " " +
                    this.BuildDate() + " " +
                    this.BuildTime();

                return sBuildIdentifier;
            }
            else
            {
                return "n/a";
            }
        }

        public string GetSvnString()
        {
            if (this.IsAvailable() == true)
            {
                string sVersionIdentifier = string.Empty;
                if (this.LocalChanges() == true)
                {
                    sVersionIdentifier += "M";
                }

                if (sVersionIdentifier.Length > 0)
                {
                    sVersionIdentifier += "-";
                }

                // Revision number, then a space; RevisionType is masked to two bits, so one of the
                // four labels below is always appended.
                sVersionIdentifier += this.SvnRevision().ToString() + " ";

                if (this.RevisionType() == 0)
                {
                    sVersionIdentifier += "other";
                }
                else if (this.RevisionType() == 1)
                {
                    sVersionIdentifier += "trunk";
                }
                else if (this.RevisionType() == 2)
                {
                    sVersionIdentifier += "release-tag";
                }
                else if (this.RevisionType() == 3)
                {
                    sVersionIdentifier += "release-branch";
                }

                return sVersionIdentifier;
            }
            else
            {
                return "n/a";
            }
        }

        public override string ToString()
        {
            // Concatenates the three builders; each falls back to n/a on its own, so a blank
            // record gives n/a Build:n/a SVN:n/a.
            return this.GetVersionString() + " Build:" + this.GetBuildString() + " SVN:" + this.GetSvnString();
        }

        public bool IsAvailable()
        {
            bool bIsAvailableZero = true;
            bool bIsAvailableFF = true;

            // Scans every byte, tracking whether all are 0x00 and whether all are 0xFF; either
            // uniform pattern counts as absent, and an empty array, leaving both flags true, does
            // as well.
            for (int i = 0; i < rawData.Length; i++)
            {
                if (rawData[i] != 0xFF)
                {
                    bIsAvailableFF = false;
                }

                if (rawData[i] != 0x00)
                {
                    bIsAvailableZero = false;
                }
            }

            return !(bIsAvailableZero || bIsAvailableFF);
        }

        private string FormatString(string original)
        {
            // Turns NUL padding into spaces before Trim, which removes them together with ordinary
            // leading and trailing whitespace.
            return original.Replace('\0', ' ').Trim();
        }
    }
}
