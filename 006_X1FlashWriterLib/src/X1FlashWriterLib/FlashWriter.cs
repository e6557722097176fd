/*
 * Drives a CANopen network through software updates. It connects through an SDO communication
 * object at a configured or detected baud rate, hands out node IDs over LSS, and loads the device
 * topology. It also steers the logical master's programmer-access state through SDO commands and
 * status polls, and writes firmware files or an XFP package whose version list is stored as
 * protobuf followed by a CRC32. WriteXfp, HasXfwList, DeleteXfwList, GetXfwList and the status
 * helpers all work on the logical master held by the SDO object, which they read but never set.
 * Waits poll the device and share one abort flag with Abort.
 */
using GalviTix.CanOpen;
using System;
using Jalvetia.Obvono.Core.Utilities;
using System.Collections.Generic;
using System.ComponentModel;
using X1FlashWriterLib.Core;
using System.Threading;
using System.Diagnostics;
using Jalvetia.Edes.Output;
using System.IO;
using System.Linq;
using X1FlashWriterLib.Branding;
using ConfigPb = belviVel;

namespace X1FlashWriterLib
{
	public class FlashWriter
	{
		/// <summary>
		/// First node ID handed out by DoLss by default; further devices get consecutive IDs 17, 18
		/// and so on.
		/// </summary>
		const uint StartManagerNodeId = 16;
		/// <summary>
		/// Every SDO, file and Gobex transfer in this class goes through this one object, either
		/// created here or passed in by the caller.
		/// </summary>
		readonly SdoCommunication sdoCom;
		Flasher flasher;
		/// <summary>
		/// Set by Abort and cleared at the start of every WaitOnStatus call, so an Abort only stops
		/// a wait that is already running.
		/// </summary>
		bool abort;
		/// <summary>
		/// Fallback rate used when baud rate detection finds nothing; both constructors also use it
		/// as the start value for ActualBaudRate and InhibitBaudRate.
		/// </summary>
		int defaultBaudRate = 500;
		/// <summary>
		/// Two entries: the current action text and an "n/total" counter. WriteXfp fills them and
		/// ReportXfpWriteProgress hands out this same array.
		/// </summary>
		string[] xfpProgressTexts = {string.Empty, string.Empty};
		const int UpdateModeRequestDelay = 2000;
		/// <summary>
		/// Per-read SDO timeout passed to ReadUInt32 inside WaitOnStatus.
		/// </summary>
		const uint WaitOnStatusSdoTimeout = 150000;
		/// <summary>
		/// Overall limit for one WaitOnStatus call, compared against stopwatch milliseconds, so
		/// 60000 means 60 seconds.
		/// </summary>
		const uint WaitOnProgrammerStatusTimeout = 60000;

		/// <summary>
		/// Starts with both rates at the default of 500 and auto-detection on, so the first
		/// non-master Connect probes the bus.
		/// </summary>
		public FlashWriter()
		{
			sdoCom = new SdoCommunication();
			flasher = new Flasher();
			ActualBaudRate = defaultBaudRate;
			InhibitBaudRate = defaultBaudRate;
			this.AutoDetectBaudRate = true;
		}

		/// <summary>
		/// Uses the given instance as it is; later calls such as Disconnect act on that shared
		/// object.
		/// </summary>
		public FlashWriter(SdoCommunication sdoCom)
		{
			this.sdoCom = sdoCom;
			flasher = new Flasher();
			ActualBaudRate = defaultBaudRate;
			InhibitBaudRate = defaultBaudRate;
			this.AutoDetectBaudRate = true;
		}

		public int ActualBaudRate { get; set; }

		public int InhibitBaudRate { get; set; }

		public bool AutoDetectBaudRate { get; set; }

		public SdoCommunication SdoCom
		{
			get { return sdoCom; }
		}

		/// <summary>
		/// Picks the baud rate before connecting. An NMT master always uses InhibitBaudRate.
		/// Otherwise auto-detection runs, and a positive result is stored, so a detected 250 sets
		/// ActualBaudRate to 250 and connects at 250. A result of 0 or less connects at the default
		/// 500 and leaves ActualBaudRate unchanged. With detection off, ActualBaudRate is used as
		/// it is.
		/// </summary>
		public SdoCommunication Connect(CanDriverApi canApi, int channel, bool isNmtMaster, int nodeId = 0x31)
		{
			int baudRate; 
			if (isNmtMaster)
			{
				baudRate = InhibitBaudRate;
			}
			else
			{
				if (AutoDetectBaudRate)
				{
					//Suchen nach BaudRate vor Abschicken des Befehls, nach Programm-Start (Grafik Flickert sonst, falscher Zugriff auf Speicher?)
					int foundBaudRate = sdoCom.DetectBaudRate(canApi, channel);
					if (foundBaudRate > 0)
					{
						ActualBaudRate = foundBaudRate;
						baudRate = ActualBaudRate;
					}
					else 
					{
						baudRate = defaultBaudRate;
					}
				}
				else
				{
					baudRate = ActualBaudRate;
				}
			}

			// The same SDO object is returned, so callers and this class share one connection.
			sdoCom.Connect(canApi, channel, baudRate, isNmtMaster, nodeId);
			return sdoCom;
		}

		/// <summary>
		/// Skips detection and leaves ActualBaudRate untouched; the node ID is left to the SDO
		/// object's own default.
		/// </summary>
		public SdoCommunication Connect(CanDriverApi canApi, int channel, int baudRate, bool isNmtMaster)
		{
			sdoCom.Connect(canApi, channel, baudRate, isNmtMaster);
			return sdoCom;
		}

		/// <summary>
		/// Keeps sending the LSS switch-to-configuration-mode request about every 10 ms until
		/// timeout milliseconds pass or the worker is cancelled, then assigns node IDs. A timeout
		/// of 1000 gives roughly 100 requests, fewer if each call takes time.
		/// </summary>
		public bool StartInhibit(int timeout, BackgroundWorker backgroundWorker = null, DoWorkEventArgs eventArgs = null, uint nodeId = StartManagerNodeId)
		{
			bool inhibitTimeout = false;
			// set all Devices in Config Mode
			Stopwatch sw = new Stopwatch();
			sw.Start();

			if (backgroundWorker != null)
			{
				backgroundWorker.ReportProgress(0, "Scanning for Devices ...");
			}
			while (!inhibitTimeout)
			{
				if (backgroundWorker != null && eventArgs != null && backgroundWorker.CancellationPending)
				{
					// Cancellation only ends the broadcast loop; DoLss below still runs and
					// decides the return value.
					eventArgs.Cancel = true;
					break;
				}
				if (sw.ElapsedMilliseconds > timeout)
				{
					inhibitTimeout = true;
					break;
				}
				PortStack.LssSetConfigMode();
				Thread.Sleep(10);
			}

			// The result depends only on whether DoLss assigned at least one ID; reaching the
			// timeout is the normal way out of the loop.
			return DoLss(backgroundWorker, nodeId);
		}

		/// <summary>
		/// Returns 0 when a non-configured node answers, -1 on any other LSS error, and 1 when no
		/// node answers. The number of tries is timeout/50, and the loop continues only while more
		/// than one try remains. With timeout 500 that gives 10, so at most 9 attempts about 50 ms
		/// apart. With the default of 20 it gives 0, so the body runs exactly once.
		/// </summary>
		public int IdentifyNonConfiguredNode(BackgroundWorker backgroundWorker = null, uint timeout = 20)
		{
			int lssRes = 1;
			// Integer division: any timeout below 100 leaves at most one attempt.
			int tryTimeout = (int)(timeout / 50);
			do
			{
				var rcc = PortStack.LssIdentNonCfgNode();
				if (rcc == (int)LssErrors.NO_ERROR)
				{
					backgroundWorker?.ReportProgress(0, "Non Cfg Devices Found:");
					tryTimeout = 0;
					lssRes = 0;
				}
				else if (rcc == (int)LssErrors.LSS_RES_NO_SLAVE_AWAIT_COM) 
				{
					//Timeout
					tryTimeout--;
					Thread.Sleep(50);
				}
				else
				{
					backgroundWorker?.ReportProgress(0, "LssIdentNonCfgSlave Error: " + rcc);
					tryTimeout = 0;
					lssRes = -1;
				}
			} while (tryTimeout>1);
			// Still 1 here only if every attempt reported no answer.
			if (lssRes == 1) backgroundWorker?.ReportProgress(0, "No answer from non cfg device!");
			return lssRes;
		}

		/// <summary>
		/// Assigns nodeId, nodeId+1 and so on until an assignment fails. Starting at 16 with three
		/// devices, IDs 16, 17 and 18 are given, the call for 19 fails, and the count is 3.
		/// </summary>
		public bool DoLss(BackgroundWorker backgroundWorker = null, uint nodeId = StartManagerNodeId)
		{
			bool nodeFound;
			uint count = 0;
			if (backgroundWorker != null)
			{
				backgroundWorker.ReportProgress(0, "Scanning for Devices ...");
			}
			do
			{
				nodeFound = PortStack.LssAssignNodeId(nodeId);
				if (nodeFound)
				{
					count++;
					if (backgroundWorker != null)
					{
						backgroundWorker.ReportProgress(0, "Devices Found: " + count);
					}
				}
				nodeId++;
			} while (nodeFound);
			// Runs once after the loop, whether or not any device was found.
			PortStack.ResetCommunication();
			if (backgroundWorker != null)
			{
				if (count > 0)
				{
					backgroundWorker.ReportProgress(0, "Devices Found: " + count);
				}
				else
				{
					backgroundWorker.ReportProgress(0, "No Devices Found!");
				}
			}
			return (count != 0);
		}

		/// <summary>
		/// Writes the start-test-software command to the start manager's command entry with a
		/// timeout of 50. Any failure is rethrown with the original exception kept as inner.
		/// </summary>
		public void StartTestSw(Device device)
		{
			try
			{
				device.Session.WriteUInt32(SdoIndexes.StartmanagerSdoIndex, SdoIndexes.CommandSdoSubIndex, 50, (uint)EStartmanagerCommand.EE_STARTMANAGER_COMMAND_START_TESTSOFTWARE);
			}
			catch (Exception ex)
			{
				throw new Exception("Couldn't start TestSw: " + ex.Message, ex);
			}
		}

		/// <summary>
		/// Same command path as StartTestSw, with the request-branding command value.
		/// </summary>
		public void RequestBranding(Device device)
		{
			try
			{
				device.Session.WriteUInt32(SdoIndexes.StartmanagerSdoIndex, SdoIndexes.CommandSdoSubIndex, 50, (uint)EStartmanagerCommand.EE_STARTMANAGER_COMMAND_REQUEST_BRANDING);
			}
			catch (Exception ex)
			{
				throw new Exception("Couldn't send BrandingRequest: " + ex.Message, ex);
			}
		}

		//Request at Identity (1018h)
		public void ReadIdentity(Device device, out uint vendor, out uint product, out uint revision, out uint serial)
		{
			// Four separate SDO reads in order; if any of them fails, the method throws and the
			// caller gets none of the values.
			try
			{
				vendor = device.Session.ReadUInt32(SdoIndexes.IdentitySdoIndex, SdoIndexes.IdentityVendor);
				product = device.Session.ReadUInt32(SdoIndexes.IdentitySdoIndex, SdoIndexes.IdentityProduct);
				revision = device.Session.ReadUInt32(SdoIndexes.IdentitySdoIndex, SdoIndexes.IdentityRevision);
				serial = device.Session.ReadUInt32(SdoIndexes.IdentitySdoIndex, SdoIndexes.IdentitySerial);
			}
			catch (Exception ex)
			{
				throw new Exception("Couldn't ReadIdentity!", ex);
			}
		}

		/// <summary>
		/// Returns the sessions found turned into devices. An empty second scan still yields an
		/// empty list, and the system-ready wait runs in that case too.
		/// </summary>
		public List<Device> DoLoadNetTopo(bool skipWaitForSystemReady = false)
		{
			// An empty first result triggers exactly one retry.
			List<SdoSession> sdoSessions = sdoCom.DoLoadNetTopo();
			//LoadNetTopo is sometimes not working properly, when called again devices are found:
			if (sdoSessions.Count == 0) sdoSessions = sdoCom.DoLoadNetTopo();

			if (!skipWaitForSystemReady)
			{
				// Can block for up to 60 seconds, or throw, depending on the logical master's
				// programmer state.
				WaitForSystemReady();				
			}
			
			return sdoCom.GetDeviceList(sdoSessions);
		}

		public List<Device> GetCompatibleDevices(XfwFile file, List<Device> deviceList)
		{
			return flasher.GetCompatibleDevices(file, deviceList);
		}

		//Try to request TestSw with Programmer Access when in systemstate Normal or Configurable (PreSw)
		public void SwUpdateModeRequest(List<Device> deviceList, BackgroundWorker backgroundWorker = null, DoWorkEventArgs eventArgs = null)
		{
			// Kept outside the try so the catch can report the last status read.
			uint programmerStatus = 0;
			try
			{
				Device logicalMaster = sdoCom.LogicalMaster;
				// Without a logical master nothing is sent; only a console line is written.
				if (sdoCom.LogicalMaster != null)
				{
					// Keeps bits 16 to 23 of the product code: product 0x00120034 gives 0x12 and
					// goes ahead. Any value other than 0x01 or 0x12 returns without changing
					// state.
					uint swGuid = (logicalMaster.Session.ReadUInt32(SdoIndexes.IdentitySdoIndex, SdoIndexes.IdentityProduct) & 0x00FF0000) >> 16;
					if (swGuid == 0x01 || swGuid == 0x12)
					{
						programmerStatus = logicalMaster.Session.ReadUInt32(SdoIndexes.ProgrammerAccessSdoIndex, SdoIndexes.ProgrammerAccessStatusSubIndex, 1000);
						Console.WriteLine("Current Status: " + (EProgrammerAccessStatus)programmerStatus);
						
						// Each branch sends at most one command and waits for the next state, and
						// the loop re-dispatches on whatever status came back until
						// READY_FOR_SOFTWARE_UPDATE is reached. A cancelled wait ends the loop.
						while (programmerStatus != (uint) EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_READY_FOR_SOFTWARE_UPDATE && !(eventArgs != null && eventArgs.Cancel))
						{
							switch (programmerStatus)
							{
								// Commands the software-update state and waits for it; reaching it
								// ends the outer loop.
								case (uint) EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_READY_FOR_APPLICATION_UPDATE:
									SendProgrammerCmd(logicalMaster, EProgrammerAccessCommand.EE_PROGRAMMER_ACCESS_COMMAND_SET_STATE_SOFTWARE_UPDATE);
									programmerStatus = WaitOnStatus(logicalMaster, EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_READY_FOR_SOFTWARE_UPDATE, WaitOnProgrammerStatusTimeout, backgroundWorker, eventArgs);
									break;
								// Commands normal state; the next pass then dispatches on NORMAL.
								case (uint) EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_READY_FOR_LIFE_OPERATION:
									SendProgrammerCmd(logicalMaster, EProgrammerAccessCommand.EE_PROGRAMMER_ACCESS_COMMAND_SET_STATE_NORMAL);
									programmerStatus = WaitOnStatus(logicalMaster, EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_NORMAL, WaitOnProgrammerStatusTimeout, backgroundWorker, eventArgs);
									break;
								// No command is sent. WaitOnStatus returns after a single read
								// while the device still reports NORMAL, so this case polls about
								// every 50 ms until the device itself moves on. The 60 s limit
								// applies to each call, not to the whole loop.
								case (uint) EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_NORMAL:
									programmerStatus = WaitOnStatus(logicalMaster, EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_NORMAL, EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_CONFIGURABLE, WaitOnProgrammerStatusTimeout, backgroundWorker, eventArgs);
									break;
								// Both transient-normal variants request configurable state and
								// wait up to 60 s for it.
								case (uint) EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_TRANSIENT_NORMAL:
									SendProgrammerCmd(logicalMaster, EProgrammerAccessCommand.EE_PROGRAMMER_ACCESS_COMMAND_REQUEST_CONFIGURABLE);
									programmerStatus = WaitOnStatus(logicalMaster, EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_CONFIGURABLE, WaitOnProgrammerStatusTimeout, backgroundWorker, eventArgs);
									break;
								case (uint) EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_TRANSIENT_NORMAL_INHIBITED:
									SendProgrammerCmd(logicalMaster, EProgrammerAccessCommand.EE_PROGRAMMER_ACCESS_COMMAND_REQUEST_CONFIGURABLE);
									programmerStatus = WaitOnStatus(logicalMaster, EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_CONFIGURABLE, WaitOnProgrammerStatusTimeout, backgroundWorker, eventArgs);
									break;
								// As with NORMAL, a wait for the current state returns at once, so
								// this case and the two inhibited cases below keep re-reading
								// until the device changes state without a command.
								case (uint) EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_CONFIGURABLE:
									programmerStatus = WaitOnStatus(logicalMaster, EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_CONFIGURABLE, WaitOnProgrammerStatusTimeout, backgroundWorker, eventArgs);
									break;
								case (uint) EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_DRIVE_INHIBITED:
									programmerStatus = WaitOnStatus(logicalMaster, EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_DRIVE_INHIBITED, WaitOnProgrammerStatusTimeout, backgroundWorker, eventArgs);
									break;
								case (uint) EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_OUTPUT_INHIBITED:
									programmerStatus = WaitOnStatus(logicalMaster, EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_OUTPUT_INHIBITED, WaitOnProgrammerStatusTimeout, backgroundWorker, eventArgs);
									break;
								// No command is sent. The device must reach software-update state
								// by itself within 60 s, or WaitOnStatus throws.
								case (uint) EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_MANUFACTURING_TEST_EXTERNAL:
									programmerStatus = WaitOnStatus(logicalMaster, EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_READY_FOR_SOFTWARE_UPDATE, WaitOnProgrammerStatusTimeout, backgroundWorker, eventArgs);
									break;
								case (uint)EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_WAIT_FOR_POWER_CYCLE:
									// Thrown inside the try, so the catch below wraps it again
									// with the current status.
									throw new Exception("System is in state EE_PROGRAMMER_ACCESS_STATUS_WAIT_FOR_POWER_CYCLE, no SW Update possible! Please do a PowerCycle and try again.");
								case (uint)EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_TRANSIENT_CONFIGURABLE:
									programmerStatus = WaitOnStatus(logicalMaster, EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_NORMAL, EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_CONFIGURABLE, WaitOnProgrammerStatusTimeout, backgroundWorker, eventArgs);
									break;
								// Any status not handled above ends the request with an error
								// instead of looping.
								default:
									throw new Exception("Unknown programmer access status: " + programmerStatus);
							}
						}
					}
				}
				else
				{
					Console.WriteLine("Logical Master not in System.");
				}
			}
			catch (Exception e)
			{
				// Every failure, including the ones thrown from the switch, is rethrown with the
				// last status read; the original exception stays as inner.
				throw new Exception("Set ProgrammerAccess to state " + EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_READY_FOR_SOFTWARE_UPDATE + " failed! CurrentStatus: " + (EProgrammerAccessStatus)programmerStatus, e);
			}
		}

		public void UpdateRequest(Device device)
		{
			flasher.UpdateRequest(device);
		}

		public void Write(XfwFile file, Device device, bool force, BackgroundWorker worker = null, DoWorkEventArgs e = null, bool skipSV = false)
		{
			flasher.Write(file, device, force, worker, e, skipSV);
		}

		/// <summary>
		/// Updates the XFW files of a package and the version list that tracks them. In device mode
		/// the list and files live on the logical master; with localFiles they go to a relative
		/// Update folder. Each XFW is matched to a list entry by software GUID and written only if
		/// its version differs. If the package version already equals the list's version, nothing
		/// is written at all.
		/// </summary>
		public void WriteXfp(XfpFile xfpFile, bool localFiles, BackgroundWorker backgroundWorker = null, DoWorkEventArgs eventArgs = null)
		{
			Device logicalMaster = sdoCom.LogicalMaster;
			// A logical master is only needed when writing to the device.
			if (logicalMaster == null && !localFiles) throw new Exception("No logical master found! No XFP update possible!");
			
			byte[] serialNoData = null;
			string currentXfwListDataPath = null;
			string currentXfwDataPath = null;
			string xfwListFile = null;

			if (!localFiles)
			{
				uint programmerStatus = logicalMaster.Session.ReadUInt32(SdoIndexes.ProgrammerAccessSdoIndex, SdoIndexes.ProgrammerAccessStatusSubIndex, 1000);
				// Software-update state is refused outright; a power cycle is needed first.
				if (programmerStatus == (uint) EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_READY_FOR_SOFTWARE_UPDATE)
				{
					throw new Exception("Programmer state is EE_PROGRAMMER_ACCESS_STATUS_READY_FOR_SOFTWARE_UPDATE, writing XFP file not possible! Do a power cycle and try again.");
				}
				// Unless the master is already waiting for a power cycle or ready for an
				// application update, it is first moved to configurable state. After that the
				// power-off-cycle-required command is always sent.
				if (programmerStatus != (uint) EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_WAIT_FOR_POWER_CYCLE && programmerStatus != (uint)EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_READY_FOR_APPLICATION_UPDATE)
				{
					SendProgrammerCmd(logicalMaster, EProgrammerAccessCommand.EE_PROGRAMMER_ACCESS_COMMAND_REQUEST_CONFIGURABLE);
					programmerStatus = WaitOnStatus(logicalMaster, EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_CONFIGURABLE, WaitOnProgrammerStatusTimeout, backgroundWorker, eventArgs);
				}
				SendProgrammerCmd(logicalMaster, EProgrammerAccessCommand.EE_PROGRAMMER_ACCESS_COMMAND_SET_STATE_POWER_OFF_CYCLE_REQUIRED);
				// A cancelled wait returns without throwing, so the code below still runs.
				programmerStatus = WaitOnStatus(logicalMaster, EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_WAIT_FOR_POWER_CYCLE, WaitOnProgrammerStatusTimeout, backgroundWorker, eventArgs);

				// Both paths are read as strings from the master's Gobex entries; a null path
				// means the running software cannot take XFP files.
				sdoCom.OpenGobex(logicalMaster.Session, SdoIndexes.GobexSdoIndex);
				xfwListFile = sdoCom.ReadGobexString(0x81E20007);
				if (xfwListFile == null) throw new Exception("Read GUID_PROG_FILE_XFW_LIST_PATH returned null! Writing Xfp files is not supported by this sw version!");
				currentXfwDataPath = sdoCom.ReadGobexString(0x81E20006);
				if(currentXfwDataPath == null) throw new Exception("Read GUID_PROG_FILE_XFW_PATH returned null! Writing Xfp files is not supported by this sw version!");
				sdoCom.CloseGobex();
				Console.WriteLine("ListPath: " + xfwListFile);
				Console.WriteLine("FilePath: " + currentXfwDataPath);

				//Start reading file list data:
				try
				{
					// Progress texts are set before the read so ReportXfpWriteProgress shows the
					// list read as step 1/1.
					xfpProgressTexts[0] = "Read: " + Path.GetFileName(xfwListFile);
					xfpProgressTexts[1] = "1/1";
					// Any read failure is swallowed, serialNoData stays null, and a fresh empty
					// list is built below.
					serialNoData = sdoCom.ReadFile(xfwListFile, logicalMaster);
				}
				catch (Exception)
				{
					//File could not be read: create new one (do nothing here)
				}			
			}
			else
			{
				// Relative to the working directory. The data path ends with a separator because
				// file names are appended to it directly when writing. The existing local list is
				// never read, so local mode always starts from an empty list.
				xfwListFile = "Update\\xfwlist.xpb";
				currentXfwDataPath = "Update\\Devices\\";
			}
			
			//Deserialize:
			ConfigPb.XfwList xfwList;
			// Happens in local mode, and in device mode when the list could not be read.
			if (serialNoData == null)
			{
				xfwList = new ConfigPb.XfwList();
				xfwList.xfpVersion = new ConfigPb.XfpVersion();
			}
			else
			{
				// The last four bytes are the CRC, so only the bytes before them are deserialized.
				// A 100-byte file gives protobuf bytes 0 to 95 and the CRC in bytes 96 to 99, read
				// in machine byte order. The CRC is then computed over the whole buffer with those
				// four bytes zeroed, which matches how the list is written further down.
				xfwList = ProtoBuf.Serializer.Deserialize<ConfigPb.XfwList>(new MemoryStream(serialNoData, 0, serialNoData.Length - 4));
				//Check CRC:
				uint crc = BitConverter.ToUInt32(serialNoData, serialNoData.Length - 4);
				//Set CRC-Data zu 0:
				serialNoData[serialNoData.Length - 4] = 0;
				serialNoData[serialNoData.Length - 3] = 0;
				serialNoData[serialNoData.Length - 2] = 0;
				serialNoData[serialNoData.Length - 1] = 0;
				uint crc2 = Crc32.Compute(serialNoData);
				// The message labels the computed value as expected and the stored one as actual.
				if(crc2 != crc) throw new Exception("CRC doesn't match! Expected: " + crc2.ToString("X") + ", Actual: " + crc.ToString("X"));
			}
			Console.WriteLine("XFP Version: " + xfpFile.GetVersion());
			Console.WriteLine("XFWList Version: "+ xfwList.xfpVersion.major + "." + xfwList.xfpVersion.minor + "." + xfwList.xfpVersion.release);
			Console.WriteLine("XFWList contains " + xfwList.xfwFile.Count + " files");

			//List already updated?
			if (!xfpFile.GetVersion().Equals(xfwList.xfpVersion.major + "." + xfwList.xfpVersion.minor + "." + xfwList.xfpVersion.release))
			{
				//Remove XfwListFile:
				if (!localFiles && sdoCom.IsFileExisting(xfwListFile, logicalMaster)) sdoCom.DeleteFile(xfwListFile, logicalMaster);

				List<XfwFile> filesToWrite = new List<XfwFile>();
				foreach (XfwFile xfwFile in xfpFile.XfwFiles)
				{
					//Compare version/guid:
					if (xfwFile.HasGenericContainer())
					{
						// Set if any version inside the container differs from its list entry; the
						// whole container is then written once.
						bool genericContainerChanged = false;
						//Check for updated versions:
						List<FileVersion> genericFileVersions = xfwFile.GetGenericContainerFileVersions();
						// IsSwCompatible is compared with != false, so any result other than false
						// lets the file through. In local mode without a logical master there is no
						// device type to check, and every file goes through.
						if (logicalMaster == null || xfpFile.IsSwCompatible(logicalMaster.HwVersion.DeviceTypeGuid(), genericFileVersions[0].SwGuid) != false)
						{
							// Compatibility was checked only against the first version's GUID.
							// Each version is still matched to its own list entry by GUID.
							foreach (FileVersion genericFileVersion in genericFileVersions)
							{
								ConfigPb.XfwFile currentVersion = null;
								foreach (var xfwFileVersionStruct in xfwList.xfwFile)
								{
									if (genericFileVersion.SwGuid == xfwFileVersionStruct.versionInfo.swGuid)
									{
										currentVersion = xfwFileVersionStruct;
										break;
									}
								}
								if (currentVersion == null)
								{
									Console.WriteLine("No swVersion info found for GUID: " + genericFileVersion.SwGuid + "!");
									currentVersion = new ConfigPb.XfwFile();
									currentVersion.versionInfo = new ConfigPb.VersionStruct();
									// New entries are named after the first version's GUID in hex,
									// so GUID 0x1A2B gives "1A2B.xfw". UploadFileName ends up as
									// the name of the last new or changed entry.
									currentVersion.fileName = genericFileVersions[0].SwGuid.ToString("X") + ".xfw";
									xfwFile.UploadFileName = currentVersion.fileName;
									xfwList.xfwFile.Add(currentVersion);
								}
								// Only major, minor and release are compared here; the other
								// version fields are filled with "x".
								if (genericFileVersion.Major != currentVersion.versionInfo.major ||
									genericFileVersion.Minor != currentVersion.versionInfo.minor ||
									genericFileVersion.Release != currentVersion.versionInfo.release)
								{
									genericContainerChanged = true;
									xfwFile.UploadFileName = currentVersion.fileName;
									//Update: 
									currentVersion.versionInfo.major = genericFileVersion.Major;
									currentVersion.versionInfo.minor = genericFileVersion.Minor;
									currentVersion.versionInfo.release = genericFileVersion.Release;
									currentVersion.versionInfo.swGuid = genericFileVersion.SwGuid;
									//Not relevant:
									currentVersion.versionInfo.buildDate = "x";
									currentVersion.versionInfo.buildTime = "x";
									currentVersion.versionInfo.userId = "x";
								}
							}

							if (genericContainerChanged)
							{
								filesToWrite.Add(xfwFile);
							}
						}

					}
					else if (xfwFile.HasGenericSoftwareBinary())
					{
						// Single-binary files follow the same pattern; the GUID is compared too,
						// so an entry whose stored GUID differs is also treated as changed.
						if (logicalMaster == null || xfpFile.IsSwCompatible(logicalMaster.HwVersion.DeviceTypeGuid(), xfwFile.GetGenericSoftwareBinaryVersion().SwGuid) != false)
						{
							ConfigPb.XfwFile currentVersion = null;
							foreach (var xfwFileVersionStruct in xfwList.xfwFile)
							{
								if (xfwFile.GetGenericSoftwareBinaryVersion().SwGuid == xfwFileVersionStruct.versionInfo.swGuid)
								{
									currentVersion = xfwFileVersionStruct;
									break;
								}
							}
							if (currentVersion == null)
							{
								Console.WriteLine("No swVersion info found for GUID: " + xfwFile.GetGenericSoftwareBinaryVersion().SwGuid + "!");
								currentVersion = new ConfigPb.XfwFile();
								currentVersion.versionInfo = new ConfigPb.VersionStruct();
								xfwFile.UploadFileName = xfwFile.GetGenericSoftwareBinaryVersion().SwGuid.ToString("X") + ".xfw";
								currentVersion.fileName = xfwFile.UploadFileName;
								xfwList.xfwFile.Add(currentVersion);
							}
							
							if (xfwFile.GetGenericSoftwareBinaryVersion().Major != currentVersion.versionInfo.major ||
								xfwFile.GetGenericSoftwareBinaryVersion().Minor != currentVersion.versionInfo.minor ||
								xfwFile.GetGenericSoftwareBinaryVersion().Release != currentVersion.versionInfo.release ||
								currentVersion.versionInfo.swGuid != xfwFile.GetGenericSoftwareBinaryVersion().SwGuid)
							{
								xfwFile.UploadFileName = currentVersion.fileName;
								filesToWrite.Add(xfwFile);
								currentVersion.versionInfo.major = xfwFile.GetGenericSoftwareBinaryVersion().Major;
								currentVersion.versionInfo.minor = xfwFile.GetGenericSoftwareBinaryVersion().Minor;
								currentVersion.versionInfo.release = xfwFile.GetGenericSoftwareBinaryVersion().Release;
								currentVersion.versionInfo.swGuid = xfwFile.GetGenericSoftwareBinaryVersion().SwGuid;
								//Not relevant:
								currentVersion.versionInfo.buildDate = "x";
								currentVersion.versionInfo.buildTime = "x";
								currentVersion.versionInfo.userId = "x";
							}
						}
					}
					else if (!xfwFile.HasStartMgrSw())
					{
						// Main software is compared on every version field, including build, date,
						// time, identifiers and SVN data, so any difference causes a rewrite.
						if (logicalMaster == null || xfpFile.IsSwCompatible(logicalMaster.HwVersion.DeviceTypeGuid(), xfwFile.GetMainSwVersion().Guid()) != false)
						{
							ConfigPb.XfwFile currentVersion = null;
							foreach (var xfwFileVersionStruct in xfwList.xfwFile)
							{
								if (xfwFile.GetMainSwVersion().Guid() == xfwFileVersionStruct.versionInfo.swGuid)
								{
									currentVersion = xfwFileVersionStruct;
									break;
								}
							}
							if (currentVersion == null)
							{
								Console.WriteLine("No swVersion info found for GUID: " + xfwFile.GetMainSwVersion().Guid() + "!");
								currentVersion = new ConfigPb.XfwFile();
								currentVersion.versionInfo = new ConfigPb.VersionStruct();
								// The file name comes from the XFW file itself rather than from
								// its GUID.
								xfwFile.UploadFileName = xfwFile.CreateFileName();
								currentVersion.fileName = xfwFile.UploadFileName;
								xfwList.xfwFile.Add(currentVersion);
							}
							if (xfwFile.GetMainSwVersion().Major() != currentVersion.versionInfo.major ||
								xfwFile.GetMainSwVersion().Minor() != currentVersion.versionInfo.minor ||
								xfwFile.GetMainSwVersion().Release() != currentVersion.versionInfo.release ||
								currentVersion.versionInfo.build != xfwFile.GetMainSwVersion().Build() ||
								currentVersion.versionInfo.buildDate != xfwFile.GetMainSwVersion().BuildDate(true) ||
								currentVersion.versionInfo.buildTime != xfwFile.GetMainSwVersion().BuildTime(true) ||
								currentVersion.versionInfo.identifiers != xfwFile.GetMainSwVersion().Identifier() ||
								currentVersion.versionInfo.svnFlags != xfwFile.GetMainSwVersion().SvnFlags() ||
								currentVersion.versionInfo.svnRevision != xfwFile.GetMainSwVersion().SvnRevision() ||
								currentVersion.versionInfo.swGuid != xfwFile.GetMainSwVersion().Guid() ||
								currentVersion.versionInfo.userId != xfwFile.GetMainSwVersion().UserId(true))
							{
								//Update file:
								xfwFile.UploadFileName = currentVersion.fileName;
								filesToWrite.Add(xfwFile);
								currentVersion.versionInfo.major = xfwFile.GetMainSwVersion().Major();
								currentVersion.versionInfo.minor = xfwFile.GetMainSwVersion().Minor();
								currentVersion.versionInfo.release = xfwFile.GetMainSwVersion().Release();
								//Not relevant:
								currentVersion.versionInfo.build = xfwFile.GetMainSwVersion().Build();
								currentVersion.versionInfo.buildDate = xfwFile.GetMainSwVersion().BuildDate(true);
								currentVersion.versionInfo.buildTime = xfwFile.GetMainSwVersion().BuildTime(true);
								currentVersion.versionInfo.identifiers = xfwFile.GetMainSwVersion().Identifier();
								currentVersion.versionInfo.svnFlags = xfwFile.GetMainSwVersion().SvnFlags();
								currentVersion.versionInfo.svnRevision = xfwFile.GetMainSwVersion().SvnRevision();
								currentVersion.versionInfo.swGuid = xfwFile.GetMainSwVersion().Guid();
								currentVersion.versionInfo.userId = xfwFile.GetMainSwVersion().UserId(true);
							}
						}
					}
				}

				//Update Files
				if (localFiles)
				{
					// Creates any missing folders; on the device, a missing directory is created
					// through the SDO object.
					Directory.CreateDirectory(currentXfwDataPath);
				}
				else
				{
					if (!sdoCom.IsDirectoryExisting(currentXfwDataPath, logicalMaster))
					{
						sdoCom.MakeDirectory(currentXfwDataPath, logicalMaster);
					}
				}

				// Totals are shown as Count+1 because the list file is written last. With two
				// files the steps read 1/3, 2/3 and then 3/3 for the list.
				int count = 1;
				foreach (XfwFile xfwFile in filesToWrite)
				{
					//Set progress texts:
					xfpProgressTexts[0] = "Write: " + xfwFile.UploadFileName;
					xfpProgressTexts[1] = count + "/" + (filesToWrite.Count + 1);

					//Write files:
					string filePath = currentXfwDataPath + xfwFile.UploadFileName;
					Console.WriteLine("WriteFile: " + filePath);
					if (localFiles)
					{
						// Overwrites any existing local file of the same name.
						File.WriteAllBytes(filePath, xfwFile.RawData);
					}
					else
					{
						sdoCom.WriteFile(filePath, xfwFile.RawData, logicalMaster);
					}
					
					
					count++;
				}

				// Splits the package version on '.', so it needs at least three numeric parts or
				// uint.Parse throws.
				xfwList.xfpVersion.major = uint.Parse(xfpFile.GetVersion().Split('.')[0]);
				xfwList.xfpVersion.minor = uint.Parse(xfpFile.GetVersion().Split('.')[1]);
				xfwList.xfpVersion.release = uint.Parse(xfpFile.GetVersion().Split('.')[2]);
				Console.WriteLine("XFWList contains now " + xfwList.xfwFile.Count + " files");
				// Stored as 1 or 0 in the list header.
				xfwList.isUnconditional = (uint)(xfpFile.IsUnconditional ? 1 : 0);

				//Write xfwListfile:
				MemoryStream m = new MemoryStream();
				ProtoBuf.Serializer.Serialize(m, xfwList);
				var serialData = m.ToArray();
				//Den CRC anhängen:
				serialNoData = new byte[serialData.Length + 4];
				Buffer.BlockCopy(serialData, 0, serialNoData, 0, serialData.Length);
				byte[] crc = BitConverter.GetBytes(Crc32.Compute(serialNoData));
				Buffer.BlockCopy(crc, 0, serialNoData, serialData.Length, crc.Length);

				//Write Files:
				xfpProgressTexts[0] = "Write: " + Path.GetFileName(xfwListFile);
				xfpProgressTexts[1] = count + "/" + (filesToWrite.Count + 1);
				if (localFiles)
				{
					File.WriteAllBytes(xfwListFile, serialNoData);
				}
				else
				{
					sdoCom.WriteFile(xfwListFile, serialNoData, logicalMaster);
				}				
			}
		}

		/// <summary>
		/// Reports the SDO file transfer progress as the percentage and passes the shared text
		/// array itself, so the receiver sees whatever texts WriteXfp last set.
		/// </summary>
		public void ReportXfpWriteProgress(BackgroundWorker backgroundWorker)
		{
			backgroundWorker.ReportProgress(sdoCom.GetFileTransferProgress(), xfpProgressTexts);
		}

		/// <summary>
		/// False when there is no logical master or no list path; otherwise the device is asked
		/// whether the file exists.
		/// </summary>
		public bool HasXfwList()
		{
			if (sdoCom.LogicalMaster != null)
			{
				string xfwListFile;

				sdoCom.OpenGobex(sdoCom.LogicalMaster.Session, SdoIndexes.GobexSdoIndex);
				xfwListFile = sdoCom.ReadGobexString(0x81E20007);
				sdoCom.CloseGobex();

				if (xfwListFile == null) return false;
				return sdoCom.IsFileExisting(xfwListFile, sdoCom.LogicalMaster);
			}

			return false;
		}

		/// <summary>
		/// Needs a logical master; the Gobex session is closed before the delete is sent, and
		/// nothing happens if the path is null.
		/// </summary>
		public void DeleteXfwList()
		{
			sdoCom.OpenGobex(sdoCom.LogicalMaster.Session, SdoIndexes.GobexSdoIndex);
			string xfwListFile = sdoCom.ReadGobexString(0x81E20007);
			sdoCom.CloseGobex();
			if (xfwListFile != null)
			{
				sdoCom.DeleteFile(xfwListFile, sdoCom.LogicalMaster);
			}
			
		}

		/// <summary>
		/// Reads the list from the logical master and returns it as readable text: a header with
		/// version and unconditional flag, then one block per entry. The trailing CRC is skipped
		/// but not checked here.
		/// </summary>
		public string GetXfwList()
		{
			sdoCom.OpenGobex(sdoCom.LogicalMaster.Session, SdoIndexes.GobexSdoIndex);
			string xfwListFile = sdoCom.ReadGobexString(0x81E20007);

			byte[] serialNoData = sdoCom.ReadFile(xfwListFile, sdoCom.LogicalMaster);

			sdoCom.CloseGobex();

			//Dump:
			ConfigPb.XfwList xfwList = ProtoBuf.Serializer.Deserialize<ConfigPb.XfwList>(new MemoryStream(serialNoData, 0, serialNoData.Length - 4));

			string fileData = "Version: " + xfwList.xfpVersion.major + "." + xfwList.xfpVersion.minor + "." + xfwList.xfpVersion.release + "\n";
			fileData += "IsUnconditional: " + xfwList.isUnconditional + "\n";
			foreach (ConfigPb.XfwFile xfwFile in xfwList.xfwFile)
			{
				fileData += "\n";
				fileData += "FileName: " + xfwFile.fileName + "\n";
				var versionInfo = xfwFile.versionInfo;
				fileData += "Version: " + versionInfo.major + "." + versionInfo.minor + "." + versionInfo.release + ", SwGuid: " + versionInfo.swGuid + "\n";
				fileData += "Build: " + versionInfo.userId + "-" + versionInfo.build + " " + versionInfo.buildDate + " " + versionInfo.buildTime + "\n";
				fileData += "SVN revision: " + versionInfo.svnRevision + ", flags: " + versionInfo.svnFlags + ", identifiers: " + versionInfo.identifiers + "\n";
			}

			return fileData;
		}

		/// <summary>
		/// Stops the flasher and sets the flag that WaitOnStatus checks after each poll.
		/// </summary>
		public void Abort()
		{
			flasher.Abort();
			abort = true;
		}

		/// <summary>
		/// Closes every session, empties the caller's own list, then drops the connection.
		/// </summary>
		public void Disconnect(List<Device> deviceList)
		{
			foreach (var device in deviceList)
			{
				sdoCom.CloseSession(device.Session);
			}
			deviceList.Clear();
			sdoCom.Disconnect();
		}

		/// <summary>
		/// Passes the one status twice, so the two-status wait ends on that status alone.
		/// </summary>
		public uint WaitOnStatus(Device device, EProgrammerAccessStatus status, uint timeout, BackgroundWorker backgroundWorker = null, DoWorkEventArgs eventArgs = null)
		{
			return WaitOnStatus(device, status, status, timeout, backgroundWorker, eventArgs);
		}

		/// <summary>
		/// Polls the status about every 50 ms until it equals either target, then returns it. The
		/// timeout check follows each read and sleep, so a matching read that lands past the limit
		/// still throws. A cancellation or Abort returns the last status read, which is not a
		/// target, and callers must check eventArgs.Cancel. Abort marks eventArgs only when it is
		/// given.
		/// </summary>
		public uint WaitOnStatus(Device device, EProgrammerAccessStatus status1, EProgrammerAccessStatus status2, uint timeout, BackgroundWorker backgroundWorker = null, DoWorkEventArgs eventArgs = null)
		{
			abort = false;
			// Starts at 0 so the loop body reads the status at least once.
			uint programmerStatus = 0;
			Stopwatch sw = new Stopwatch();
			sw.Start();
			while (programmerStatus != (uint)status1 && programmerStatus != (uint)status2)
			{
				programmerStatus = device.Session.ReadUInt32(SdoIndexes.ProgrammerAccessSdoIndex, SdoIndexes.ProgrammerAccessStatusSubIndex, WaitOnStatusSdoTimeout);
				Thread.Sleep(50);
				if (sw.ElapsedMilliseconds >= timeout) {
					sw.Stop();
					throw new Exception("Wait on status " + status1 + " failed: Timeout!"); 
				}
				if (backgroundWorker != null && eventArgs != null && backgroundWorker.CancellationPending)
				{
					eventArgs.Cancel = true;
					break;
				}
				if (abort)
				{
					if (eventArgs != null) eventArgs.Cancel = true;
					break;
				}
			}
			sw.Stop();
			return programmerStatus;
		}

		public void SendProgrammerCmd(Device logicalMaster, EProgrammerAccessCommand cmd)
		{
			// Writes the command value to the programmer-access command entry with a timeout of
			// 1000.
			logicalMaster.Session.WriteUInt32(SdoIndexes.ProgrammerAccessSdoIndex, SdoIndexes.ProgrammerAccessCmdSubIndex, 1000, (uint)cmd);
		}

		/// <summary>
		/// Sends no command; it reads the logical master's state once and waits only where the
		/// state may still be changing. Update, power-cycle, transient-normal and life-operation
		/// states return at once. Manufacturing test waits up to 60 s for software-update state,
		/// and any unknown state throws. Without a logical master it returns immediately.
		/// </summary>
		public void WaitForSystemReady()
		{
			Device logicalMaster = sdoCom.LogicalMaster;
			if (sdoCom.LogicalMaster != null)
			{
				uint programmerStatus = sdoCom.LogicalMaster.Session.ReadUInt32(SdoIndexes.ProgrammerAccessSdoIndex, SdoIndexes.ProgrammerAccessStatusSubIndex, 1000);
				switch (programmerStatus)
				{
					case (uint)EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_READY_FOR_APPLICATION_UPDATE:
					case (uint)EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_READY_FOR_SOFTWARE_UPDATE:
					case (uint)EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_WAIT_FOR_POWER_CYCLE:
					case (uint)EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_TRANSIENT_NORMAL_INHIBITED:
					case (uint)EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_READY_FOR_LIFE_OPERATION:
					case (uint)EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_TRANSIENT_NORMAL:
						break;
					case (uint)EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_NORMAL:
					case (uint)EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_TRANSIENT_CONFIGURABLE:
						// Returns after one read if the status is already normal or configurable.
						programmerStatus = WaitOnStatus(logicalMaster, EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_NORMAL, EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_CONFIGURABLE, WaitOnProgrammerStatusTimeout);
						break;
					case (uint)EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_CONFIGURABLE:
						programmerStatus = WaitOnStatus(logicalMaster, EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_CONFIGURABLE, WaitOnProgrammerStatusTimeout);
						break;
					case (uint)EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_DRIVE_INHIBITED:
						programmerStatus = WaitOnStatus(logicalMaster, EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_DRIVE_INHIBITED, WaitOnProgrammerStatusTimeout);
						break;
					case (uint)EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_OUTPUT_INHIBITED:
						programmerStatus = WaitOnStatus(logicalMaster, EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_OUTPUT_INHIBITED, WaitOnProgrammerStatusTimeout);
						break;
					case (uint)EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_MANUFACTURING_TEST_EXTERNAL:
						programmerStatus = WaitOnStatus(logicalMaster, EProgrammerAccessStatus.EE_PROGRAMMER_ACCESS_STATUS_READY_FOR_SOFTWARE_UPDATE, WaitOnProgrammerStatusTimeout);
						break;
					default:
						throw new Exception("Unknown programmer access status: " + programmerStatus);
				}
			}
		}

		/// <summary>
		/// True only for the six listed GUIDs; any other value returns false.
		/// </summary>
		public bool IsLogicalMaster(uint swGuid)
		{
			//Check for MOCL, DBS or MEC Adlink SW GUIDs
			if (swGuid == 0x80040001 || swGuid == 0x8004001C || swGuid == 0x80040020 || swGuid == 0x80040021 || swGuid == 0x80040038 || swGuid == 0x80040037)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Writes the device branding through Gobex, waits 500 ms and reads it back for comparison.
		/// On a mismatch the device object takes the read-back data so it shows what the device
		/// holds. Error is cleared on success, set to a mismatch text otherwise, and set to the
		/// exception message when any step throws.
		/// </summary>
		public bool WriteBranding(BrandedDevice device)
		{
			try
			{
				sdoCom.OpenGobex(device.Device.Session, SdoIndexes.GobexSdoIndex);
				sdoCom.WriteGobexData(Guids.GUID_PS_DEVICE_BRANDING, "DeviceBranding", device.GetBrandingData());
				// Cleared so that the comparison cannot pass on data left over from an earlier
				// transfer.
				sdoCom.Gobex.ExtData = null; 
				Thread.Sleep(500);
				sdoCom.ReadGobexData(Guids.GUID_PS_DEVICE_BRANDING, "DeviceBranding");
				var devBranding = device.CompareReadBrandingData(sdoCom.Gobex.ExtData);
				if (!devBranding)
				{
					device.SetBrandingData(sdoCom.Gobex.ExtData);
				}
				sdoCom.CloseGobex();
				device.Error = devBranding ? string.Empty : "Written and read branding not equal!";
				return devBranding;
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				device.Error = e.Message;
				return false;
			}	
		}

		/// <summary>
		/// Never throws for a failed read: it returns a device with empty branding and the
		/// exception message in Error.
		/// </summary>
		public BrandedDevice ReadBranding(Device device)
		{
			try
			{
				sdoCom.OpenGobex(device.Session, SdoIndexes.GobexSdoIndex);
				sdoCom.ReadGobexData(Guids.GUID_PS_DEVICE_BRANDING, "DeviceBranding");
				var branding = new BrandedDevice() { Device = device };
				branding.SetBrandingData(sdoCom.Gobex.ExtData);
				return branding;
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				return new BrandedDevice(device, new cyvaRel.DeviceBranding()) { Error = e.Message };
			}
		}

		/// <summary>
		/// One result per device, in the input order, with failures marked by their Error text.
		/// </summary>
		public List<BrandedDevice> ReadBrandings(List<Device> devices)
		{
			List<BrandedDevice> result = new List<BrandedDevice>();
			foreach (var device in devices )
			{
				var brand = ReadBranding(device);
				result.Add(brand);
			}
			return result;
		}

		/// <summary>
		/// Same write, wait, read-back and compare steps as WriteBranding, using the system
		/// branding data under the OEM inclusion list entry.
		/// </summary>
		public bool WriteSystemBranding(BrandedDevice device)
		{
			try
			{
				sdoCom.OpenGobex(device.Device.Session, SdoIndexes.GobexSdoIndex);
				sdoCom.WriteGobexData(Guids.GUID_PS_OEM_INCLUSION_LIST, "SystemBranding", device.GetSystemBrandingData());
				sdoCom.Gobex.ExtData = null;
				Thread.Sleep(500);
				sdoCom.ReadGobexData(Guids.GUID_PS_OEM_INCLUSION_LIST, "SystemBranding");
				var devBranding = device.CompareReadSystemBrandingData(sdoCom.Gobex.ExtData);
				if (!devBranding)
				{
					device.SetSystemBrandingData(sdoCom.Gobex.ExtData);
				}
				sdoCom.CloseGobex();
				device.Error = devBranding ? string.Empty : "Written and read branding not equal!";
				return devBranding;
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				device.Error = e.Message;
				return false;
			}
		}
	}
}
