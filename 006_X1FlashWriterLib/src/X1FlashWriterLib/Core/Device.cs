/*
 * Represents one device reached over a CANopen SDO session and caches the identity data it reads
 * from the version-info object. ReadSwInfo fills the version, hardware and tool-minimum properties
 * through the Read methods. HasGuid, HasStartmanager, IsLoMa and IsGeneric then work on those
 * cached values, so ReadSwInfo, or direct assignment, must come first. Each read swallows SDO
 * errors and still returns a wrapper. GetDeviceType turns a device-type GUID into a display name
 * from GUID.ini or the Guids enum, and DeviceName combines that name with the hardware version and
 * node ID.
 */
using System;
using System.IO;
using GalviTix.CanOpen;
using Jalvetia.Edes.Output;

namespace X1FlashWriterLib.Core
{
	public class Device
	{
		public SdoSession Session { get; set; }

		public string DeviceName
		{
			// Empty until both HwVersion and Session are set; otherwise e.g. "<type>   HW V2.1
			// [5]" for major 2, minor 1, node 5. Each access calls GetDeviceType, which rereads
			// GUID.ini from disk.
			get
			{
				if (HwVersion == null || Session == null)
				{
					return string.Empty;
				}
				return GetDeviceType(HwVersion.DeviceTypeGuid(), HwVersion.ModelNumber()) + "   HW V" + HwVersion.MajorHwVersion().ToString() + "." + HwVersion.MinorHwVersion().ToString() + "   [" + Session.NodeId.ToString() + "]";
			}
		}

		public SwVersion MainStartManagerSwVersion { get; set; }

		public SwVersion MainApplicationSwVersion { get; set; }

		public SwVersion MainResourceSwVersion { get; set; }

		public SwVersion MainTestSwVersion { get; set; }

		public SwVersion SupervisionStartManagerSwVersion { get; set; }

		public SwVersion SupervisionApplicationSwVersion { get; set; }

		public HwVersion HwVersion { get; set; }

		public ProgrammingToolMinimumVersions StartManagerPToolMinimumVersions { get; set; }

		public ProgrammingToolMinimumVersions MainApplicationPToolMinimumVersions { get; set; }

		public XfwFile UpdateFile { get; set; }

		public Device(SdoSession session)
		{
			Session = session;
		}

		/// <summary>
		/// Looks the type up in the [DEVT] section of GUID.ini, searching the working directory and
		/// then its parent, and the first matching line wins. With the default empty model number
		/// only the GUID, or an empty key, can match; without any match it falls back to the Guids
		/// enum name.
		/// </summary>
		public static string GetDeviceType(uint devTypeGuid, string modelNumber = "")
		{
			string result = null;
			string iniPath = "GUID.ini";
			if (!File.Exists(iniPath))
			{
				iniPath = "..\\" + iniPath;
			}
			if (File.Exists(iniPath))
			{
				bool inDevtSection = false;
				string[] lines = File.ReadAllLines(iniPath);
				foreach (string line in lines)
				{
					// Section headers must match exactly, with no surrounding spaces; any other
					// line starting with '[' ends the section.
					if (line.Equals("[DEVT]"))
					{
						inDevtSection = true;
					}
					else if (line.StartsWith("["))
					{
						inDevtSection = false;
					}
					else
					{
						// A line holding ';', '#' or '/' anywhere is ignored entirely, not just
						// the part after the marker.
						if (!inDevtSection || line.Contains(";") || line.Contains("#") || line.Contains("/"))
						{
							continue;
						}
						string[] keyValue = line.Split('=');
						// Lines with more than one '=' are skipped.
						if (keyValue.Length == 2)
						{
							string key = keyValue[0].Trim();
							// A key matches either as a decimal number equal to the GUID or as a
							// prefix of the model number, e.g. key "AB" matches model "AB12".
							if ((uint.TryParse(key, out var guidKey) && guidKey == devTypeGuid) || modelNumber.StartsWith(key))
							{
								result = keyValue[1].Trim();
								break;
							}
						}
					}
				}
			}
			if (result == null)
			{
				// The fallback strips as many leading characters as "GUID_DEVT_" has (10) without
				// checking for that prefix. A GUID with no enum name gives its number as text,
				// which is at most 10 digits and so is kept whole.
				int length = "GUID_DEVT_".Length;
				string typeName = ((Guids)devTypeGuid).ToString();
				if (typeName.Length > length)
				{
					typeName = typeName.Substring(length);
				}
				result = ((!string.IsNullOrEmpty(typeName)) ? typeName : modelNumber);
			}
			return result;
		}

		/// <summary>
		/// Reads each block in turn; a failed read leaves that property holding a wrapper over its
		/// unfilled buffer rather than stopping the sequence.
		/// </summary>
		public void ReadSwInfo()
		{
			MainStartManagerSwVersion = ReadMainStartManagerSwVersion();
			MainApplicationSwVersion = ReadMainApplicationSwVersion();
			MainResourceSwVersion = ReadMainResourceSwVersion();
			MainTestSwVersion = ReadMainTestSwVersion();
			SupervisionStartManagerSwVersion = ReadSupervisionStartManagerSwVersion();
			SupervisionApplicationSwVersion = ReadSupervisionApplicationSwVersion();
			HwVersion = ReadHwVersion();
			StartManagerPToolMinimumVersions = ReadStartManagerPToolMinimumVersions();
			MainApplicationPToolMinimumVersions = ReadMainApplicationPToolMinimumVersions();
		}

		/// <summary>
		/// Like the other Read methods, this reads from the version-info object with a timeout of
		/// 1000, discards any SDO error, and wraps whatever the buffer holds afterwards.
		/// </summary>
		public SwVersion ReadMainStartManagerSwVersion()
		{
			byte[] rawData = new byte[SwVersion.Size];
			try
			{
				Session.ReadBuffer(SdoIndexes.VersionInfoSdoIndex, SdoIndexes.MainStartManagerSoftwareVersion, 1000u, rawData);
			}
			catch (Exception)
			{
			}
			return new SwVersion(rawData);
		}

		public SwVersion ReadMainApplicationSwVersion()
		{
			byte[] rawData = new byte[SwVersion.Size];
			try
			{
				Session.ReadBuffer(SdoIndexes.VersionInfoSdoIndex, SdoIndexes.MainApplicationSoftwareVersion, 1000u, rawData);
			}
			catch (Exception)
			{
			}
			return new SwVersion(rawData);
		}

		public SwVersion ReadMainResourceSwVersion()
		{
			byte[] rawData = new byte[SwVersion.Size];
			try
			{
				Session.ReadBuffer(SdoIndexes.VersionInfoSdoIndex, SdoIndexes.GuiResourcesVersion, 1000u, rawData);
			}
			catch (Exception)
			{
			}
			return new SwVersion(rawData);
		}

		public SwVersion ReadMainTestSwVersion()
		{
			byte[] rawData = new byte[SwVersion.Size];
			try
			{
				Session.ReadBuffer(SdoIndexes.VersionInfoSdoIndex, SdoIndexes.MainTestSoftwareVersion, 1000u, rawData);
			}
			catch (Exception)
			{
			}
			return new SwVersion(rawData);
		}

		public SwVersion ReadSupervisionStartManagerSwVersion()
		{
			byte[] rawData = new byte[SwVersion.Size];
			try
			{
				Session.ReadBuffer(SdoIndexes.VersionInfoSdoIndex, SdoIndexes.SupervisionStartManagerSoftwareVersion, 1000u, rawData);
			}
			catch (Exception)
			{
			}
			return new SwVersion(rawData);
		}

		public SwVersion ReadSupervisionApplicationSwVersion()
		{
			byte[] rawData = new byte[SwVersion.Size];
			try
			{
				Session.ReadBuffer(SdoIndexes.VersionInfoSdoIndex, SdoIndexes.SupervisionApplicationSoftwareVersion, 1000u, rawData);
			}
			catch (Exception)
			{
			}
			return new SwVersion(rawData);
		}

		/// <summary>
		/// Reads the same subindex as ReadMainResourceSwVersion.
		/// </summary>
		public SwVersion ReadGuiResourcesSwVersion()
		{
			byte[] rawData = new byte[SwVersion.Size];
			try
			{
				Session.ReadBuffer(SdoIndexes.VersionInfoSdoIndex, SdoIndexes.GuiResourcesVersion, 1000u, rawData);
			}
			catch (Exception)
			{
			}
			return new SwVersion(rawData);
		}

		public HwVersion ReadHwVersion()
		{
			byte[] rawData = new byte[HwVersion.Size];
			try
			{
				Session.ReadBuffer(SdoIndexes.VersionInfoSdoIndex, SdoIndexes.HardwareVersion, 1000u, rawData);
			}
			catch (Exception)
			{
			}
			return new HwVersion(rawData);
		}

		public ProgrammingToolMinimumVersions ReadStartManagerPToolMinimumVersions()
		{
			byte[] rawData = new byte[ProgrammingToolMinimumVersions.Size];
			try
			{
				Session.ReadBuffer(SdoIndexes.VersionInfoSdoIndex, SdoIndexes.MainStartManagerToolSupportMinVersion, 1000u, rawData);
			}
			catch (Exception)
			{
			}
			return new ProgrammingToolMinimumVersions(rawData);
		}

		public ProgrammingToolMinimumVersions ReadMainApplicationPToolMinimumVersions()
		{
			byte[] rawData = new byte[ProgrammingToolMinimumVersions.Size];
			try
			{
				Session.ReadBuffer(SdoIndexes.VersionInfoSdoIndex, SdoIndexes.MainApplicationToolSupportMinVersion, 1000u, rawData);
			}
			catch (Exception)
			{
			}
			return new ProgrammingToolMinimumVersions(rawData);
		}

		/// <summary>
		/// True when any of the five cached software versions other than the resource version
		/// carries the GUID; a property that is still null throws.
		/// </summary>
		public bool HasGuid(uint guid)
		{
			if (MainStartManagerSwVersion.Guid() != guid && MainApplicationSwVersion.Guid() != guid && MainTestSwVersion.Guid() != guid && SupervisionApplicationSwVersion.Guid() != guid)
			{
				return SupervisionStartManagerSwVersion.Guid() == guid;
			}
			return true;
		}

		/// <summary>
		/// False only when both main versions are available and their build, SVN and version
		/// strings are all equal; any difference, or an unavailable version, gives true.
		/// </summary>
		public bool HasStartmanager()
		{
			if (MainStartManagerSwVersion.IsAvailable() && MainApplicationSwVersion.IsAvailable() && MainStartManagerSwVersion.GetBuildString().Equals(MainApplicationSwVersion.GetBuildString()) && MainStartManagerSwVersion.GetSvnString().Equals(MainApplicationSwVersion.GetSvnString()))
			{
				return !MainStartManagerSwVersion.GetVersionString().Equals(MainApplicationSwVersion.GetVersionString());
			}
			return true;
		}

		/// <summary>
		/// If bits 12-15 of the device-type GUID are zero, only the four listed GUIDs count; any
		/// non-zero value in those bits gives true. Needs HwVersion set.
		/// </summary>
		public bool IsLoMa()
		{
			uint deviceTypeGuid = HwVersion.DeviceTypeGuid();
			if ((deviceTypeGuid & 0xF000) >> 12 == 0)
			{
				return deviceTypeGuid == 2147549200u || deviceTypeGuid == 2147549194u || deviceTypeGuid == 2147549209u || deviceTypeGuid == 2147549224u;
			}
			return true;
		}

		/// <summary>
		/// Compares bits 16-23 of the device-type GUID, masked with 0xFF0000, against 1179648.
		/// </summary>
		public bool IsGeneric()
		{
			return (HwVersion.DeviceTypeGuid() & 0xFF0000) == 1179648;
		}
	}
}
