/*
 * Drives a firmware update over SDO. It picks the devices whose hardware fits an update file, asks
 * a device to enter update mode, then writes the file's data blocks one by one in chunks while
 * polling the device's start-manager status. Write is the main path: for each block,
 * WriteDataBlock waits for Idle, announces the size and sends each chunk after a Buffer Ready
 * state, and Write then waits for Finished or Skip. Progress goes to the Progress property, the
 * console and an optional BackgroundWorker, which can also cancel the transfer. currentDevice is
 * shared with Abort.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using GalviTix.CanOpen;
using Jalvetia.Edes.Output;

namespace X1FlashWriterLib.Core
{
	public class Flasher
	{
		public const uint CommandTimeout = 1000u;

		/// <summary>
		/// The Wait* values are compared with elapsed Stopwatch milliseconds in WaitOnStatus,
		/// except WaitOnStatusSdoTimeout, which is passed to each status read.
		/// </summary>
		private const uint WaitOnIdleTimeout = 5000u;

		private const uint WaitOnBufferReadyTimeout = 45000u;

		private const uint WriteTimeout = 50000u;

		private const uint AbortTimeout = 10000u;

		private const uint WaitOnStatusSdoTimeout = 50000u;

		private const uint WaitOnFinishedSdoTimeout = 100000u;

		private const uint WaitOnFinishedStartmanagerSdoTimeout = 600000u;

		private const int UpdateRequestDelay = 200;

		/// <summary>
		/// Set at the start of Write and cleared only when Write completes normally; an exception
		/// leaves it pointing at the device.
		/// </summary>
		private Device currentDevice;

		/// <summary>
		/// Overall percentage across all data blocks of the current Write, from 0 to 100.
		/// </summary>
		public int Progress { get; private set; }

		/// <summary>
		/// Pairs each record of the file's compatibility table with every device of the same
		/// device-type GUID whose major hardware version lies in the record's range. A device
		/// matching several records is added once for each, and every device needs HwVersion set.
		/// </summary>
		public List<Device> GetCompatibleDevices(XfwFile file, List<Device> deviceList)
		{
			List<Device> compatibleDevices = new List<Device>();
			CompatibleDevicesStructure compDevStruct = file.GetCompDevStruct();
			for (int i = 0; i < compDevStruct.NumberOfRecords(); i++)
			{
				CompatibleDevicesRecord record = compDevStruct.GetRecord(i);
				foreach (Device device in deviceList)
				{
					if (record.DeviceTypeIdentGuid() == device.HwVersion.DeviceTypeGuid() && CheckCompatibility(record, device.HwVersion))
					{
						compatibleDevices.Add(device);
					}
				}
			}
			return compatibleDevices;
		}

		public void UpdateRequest(Device device)
		{
			try
			{
				// Node IDs of 16 and above get the start-manager update command on the updater
				// object, lower ones get the device-control command; the 200 ms pause follows
				// either.
				if (device.Session.NodeId >= 16)
				{
					device.Session.WriteUInt32(SdoIndexes.UpdaterSdoIndex, SdoIndexes.SlaveStartManagerSubIndex, CommandTimeout, (uint)EStartmanagerCommand.EE_UPDATERCOMMAND_SOFTWAREUPDATE_REQUEST);
				}
				else
				{
					device.Session.WriteUInt32(SdoIndexes.DeviceControlSdoIndex, SdoIndexes.DeviceControlCmdSubIndex, CommandTimeout, (uint)EDeviceControlCommand.EE_DEV_CMD_SOFTWAREUPDATE_REQUEST);
				}
				Thread.Sleep(UpdateRequestDelay);
			}
			catch (Exception innerException)
			{
				throw new Exception("SendUpdateRequest to device " + device.DeviceName + " failed!", innerException);
			}
		}

		/// <summary>
		/// Writes the file's data blocks to the device in file order. forceUpdate also sends blocks
		/// the device asked to skip, and skipSV leaves out supervision-application blocks. Any
		/// failure is rethrown wrapped with the block type and number.
		/// </summary>
		public void Write(XfwFile file, Device device, bool forceUpdate, BackgroundWorker backgroundWorker, DoWorkEventArgs eventArgs, bool skipSV)
		{
			Console.WriteLine("Updating device: " + device.DeviceName);
			Progress = 0;
			if (backgroundWorker != null)
			{
				string[] state = new string[2]
				{
					device.DeviceName,
					"0/" + file.DataBlocks.Count
				};
				backgroundWorker.ReportProgress(0, state);
			}
			// The byte total covers every block, including ones later left out, so Progress can
			// stay below 100 until the final assignment.
			uint totalBytes = 0u;
			int writtenBytes = 0;
			foreach (DataBlock dataBlock in file.DataBlocks)
			{
				totalBytes += (uint)dataBlock.RawData.Length;
			}
			currentDevice = device;
			Thread.Sleep(1000);
			// If the file holds any generic binary or generic binary descriptor block, only those
			// two kinds are written and all other blocks are passed over.
			bool hasGenericBinary = false;
			foreach (DataBlock dataBlock in file.DataBlocks)
			{
				DataBlockTypes blockType = (DataBlockTypes)dataBlock.GetTag();
				if (blockType == DataBlockTypes.GenericSwBinary || blockType == DataBlockTypes.GenericSwBinaryDescriptor)
				{
					hasGenericBinary = true;
				}
			}
			bool skipNextBlock = false;
			// continue skips blockNumber++, so left-out blocks do not advance the number shown in
			// messages and progress.
			int blockNumber = 1;
			foreach (DataBlock dataBlock in file.DataBlocks)
			{
				DataBlockTypes blockType = (DataBlockTypes)dataBlock.GetTag();
				try
				{
					if (hasGenericBinary && blockType != DataBlockTypes.GenericSwBinary && blockType != DataBlockTypes.GenericSwBinaryDescriptor)
					{
						continue;
					}
					if (skipSV && blockType == DataBlockTypes.SupervisionApplication)
					{
						Console.WriteLine($"'skipSV': '{blockType}' (data block {blockNumber}) skipped.");
						continue;
					}
					// After the device reported Skip for the previous block, this block is counted
					// as done without being sent, unless forceUpdate is set. The flag is cleared
					// so only one block is skipped.
					if (skipNextBlock && !forceUpdate)
					{
						skipNextBlock = false;
						writtenBytes += dataBlock.RawData.Length;
						ReportProgress(totalBytes, writtenBytes);
						ReportDataBlockProgress(blockNumber + "/" + file.DataBlocks.Count, 1u, 1, device.DeviceName, backgroundWorker, eventArgs);
					}
					else
					{
						WriteDataBlock(dataBlock, device, totalBytes, ref writtenBytes, blockNumber + "/" + file.DataBlocks.Count, backgroundWorker, eventArgs);
					}
					// The wait for Finished runs even for a block that was not sent, and it uses
					// the longer timeout when the block's first 32 bits equal StartManagerData.
					uint finishedTimeout = ((BitConverter.ToUInt32(dataBlock.RawData, 0) != (uint)DataBlockTypes.StartManagerData) ? WaitOnFinishedSdoTimeout : WaitOnFinishedStartmanagerSdoTimeout);
					// Returns on Finished or Skip, while Aborted throws inside WaitOnStatus. A
					// cancelled wait returns the last status read, which, unless it is Finished or
					// Skip, leads to the unexpected-status exception.
					uint status = WaitOnStatus(device, (uint)EStartmanagerState.EE_STARTMANAGER_STATE_FINISHED, finishedTimeout, backgroundWorker, eventArgs, (uint)EStartmanagerState.EE_STARTMANAGER_STATE_SKIP);
					if (status == (uint)EStartmanagerState.EE_STARTMANAGER_STATE_FINISHED)
					{
						Console.WriteLine("Block " + blockNumber + " successfully transfered!");
					}
					else
					{
						if (status == (uint)EStartmanagerState.EE_STARTMANAGER_STATE_ABORTED)
						{
							throw new Exception("Firmwareupdate of device " + device.DeviceName + " failed! Status: aborted");
						}
						if (status == (uint)EStartmanagerState.EE_STARTMANAGER_STATE_SKIP)
						{
							skipNextBlock = true;
						}
						else
						{
							throw new Exception("Firmwareupdate of device " + device.DeviceName + " failed! Unexpected status after data block (" + blockNumber + ") transfer: " + GetStatusString(status));
						}
					}
				}
				catch (Exception innerException)
				{
					throw new Exception($"Error during writing '{blockType}' (data block {blockNumber}) to device '{device.DeviceName}'", innerException);
				}
				blockNumber++;
			}
			Progress = 100;
			if (backgroundWorker != null)
			{
				string[] state = new string[2]
				{
					device.DeviceName + " finished!",
					file.DataBlocks.Count + "/" + file.DataBlocks.Count
				};
				backgroundWorker.ReportProgress(100, state);
			}
			// Reached only when every block has completed; clearing it makes a later Abort do
			// nothing.
			currentDevice = null;
		}

		public void Abort()
		{
			// currentDevice is non-null only during a Write or after one that threw.
			if (currentDevice != null && currentDevice.Session != null)
			{
				currentDevice.Session.WriteUInt32(SdoIndexes.StartmanagerSdoIndex, SdoIndexes.CommandSdoSubIndex, AbortTimeout, (uint)EStartmanagerCommand.EE_STARTMANAGER_COMMAND_ABORT);
			}
		}

		/// <summary>
		/// Sends one block: it waits for Idle, reads the device's chunk size, writes the block
		/// length, then copies and sends the chunks, each after the device reports Buffer Ready.
		/// writtenBytes is the running total across blocks and advances by each sent chunk.
		/// </summary>
		private void WriteDataBlock(DataBlock dataBlock, Device device, uint totalBytes, ref int writtenBytes, string blockNo, BackgroundWorker backgroundWorker = null, DoWorkEventArgs eventArgs = null)
		{
			int offset = 0;
			bool lastChunk = false;
			int blockWrittenBytes = 0;
			ReportDataBlockProgress(blockNo, (uint)dataBlock.RawData.Length, 0, device.DeviceName, backgroundWorker, eventArgs);
			WaitOnStatus(device, (uint)EStartmanagerState.EE_STARTMANAGER_STATE_IDLE, WaitOnIdleTimeout, backgroundWorker, eventArgs);
			uint chunkSize = device.Session.ReadUInt32(SdoIndexes.StartmanagerSdoIndex, SdoIndexes.TransferBlockSizeSubIndex);
			if (chunkSize == 0)
			{
				throw new Exception("The read write block size is 0!");
			}
			device.Session.WriteUInt32(SdoIndexes.StartmanagerSdoIndex, SdoIndexes.DataSizeSdoSubIndex, 1000u, (uint)dataBlock.RawData.Length);
			SdoBuffer sdoBuffer = new SdoBuffer((int)chunkSize);
			while (!lastChunk)
			{
				int chunkLength;
				// E.g. a 1000-byte block with chunk size 256 goes out as 256, 256, 256 and a last
				// chunk of 232; a length that is an exact multiple ends on a full chunk.
				if ((long)offset + (long)chunkSize < dataBlock.RawData.Length)
				{
					chunkLength = (int)chunkSize;
				}
				else
				{
					chunkLength = dataBlock.RawData.Length - offset;
					lastChunk = true;
				}
				// Cancellation is checked before each chunk, so a started chunk is always
				// completed; the block is then left partly written and the method returns
				// normally.
				if (backgroundWorker != null && eventArgs != null && backgroundWorker.CancellationPending)
				{
					eventArgs.Cancel = true;
					break;
				}
				Buffer.BlockCopy(dataBlock.RawData, offset, sdoBuffer.Buffer, 0, chunkLength);
				WaitOnStatus(device, (uint)EStartmanagerState.EE_STARTMANAGER_STATE_BUFFER_READY, WaitOnBufferReadyTimeout, backgroundWorker, eventArgs);
				// While the write is pending, interim progress shows half the chunk overall and a
				// third of it within the block.
				ReportProgress(totalBytes, writtenBytes + chunkLength / 2);
				ReportDataBlockProgress(blockNo, (uint)dataBlock.RawData.Length, blockWrittenBytes + chunkLength / 3, device.DeviceName, backgroundWorker, eventArgs);
				device.Session.WriteBuffer(SdoIndexes.StartmanagerSdoIndex, SdoIndexes.DataSdoSubIndex, WriteTimeout, sdoBuffer, (uint)chunkLength);
				writtenBytes += chunkLength;
				blockWrittenBytes += chunkLength;
				ReportProgress(totalBytes, writtenBytes);
				ReportDataBlockProgress(blockNo, (uint)dataBlock.RawData.Length, blockWrittenBytes, device.DeviceName, backgroundWorker, eventArgs);
				offset += chunkLength;
			}
		}

		private void ReportProgress(uint totalBytes, int writtenBytes)
		{
			// E.g. 500 of 2000 bytes gives 100.0 / 2000 * 500 = 25; the result is truncated to an
			// int.
			Progress = (int)(100.0 / totalBytes * writtenBytes);
			Console.WriteLine("Progress: " + Progress + "%");
		}

		private void ReportDataBlockProgress(string blockNo, uint blockBytes, int writtenBytes, string deviceName, BackgroundWorker backgroundWorker = null, DoWorkEventArgs eventArgs = null)
		{
			// The percentage goes to the worker with the device name and an "n/total" block label;
			// without a worker it is computed and dropped.
			int percentProgress = (int)(100.0 / blockBytes * writtenBytes);
			if (backgroundWorker != null)
			{
				string[] state = new string[2] { deviceName, blockNo };
				backgroundWorker.ReportProgress(percentProgress, state);
			}
		}

		/// <summary>
		/// Polls the status every 50 ms until it equals status or status2, where uint.MaxValue
		/// means there is no second status. Aborted throws at once, the timeout is checked after
		/// each sleep and throws, and cancellation ends the wait and returns the last status read.
		/// </summary>
		private uint WaitOnStatus(Device device, uint status, uint timeout, BackgroundWorker backgroundWorker, DoWorkEventArgs eventArgs, uint status2 = uint.MaxValue)
		{
			uint currentStatus = 0u;
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			while (currentStatus != status && currentStatus != status2)
			{
				currentStatus = ReadStatus(device);
				if (currentStatus == (uint)EStartmanagerState.EE_STARTMANAGER_STATE_ABORTED)
				{
					throw new Exception("Wait on status " + GetStatusString(status) + " failed: Aborted!");
				}
				Thread.Sleep(50);
				if (stopwatch.ElapsedMilliseconds >= timeout)
				{
					stopwatch.Stop();
					throw new Exception("Wait on status " + GetStatusString(status) + " failed: Timeout!");
				}
				if (backgroundWorker != null && eventArgs != null && backgroundWorker.CancellationPending)
				{
					eventArgs.Cancel = true;
					break;
				}
			}
			stopwatch.Stop();
			return currentStatus;
		}

		private uint ReadStatus(Device device)
		{
			// Tries the status read up to three times and keeps only the message of the last error
			// for the final exception.
			int attempts = 0;
			string lastError = string.Empty;
			while (attempts < 3)
			{
				try
				{
					return device.Session.ReadUInt32(SdoIndexes.StartmanagerSdoIndex, SdoIndexes.StatusSdoSubIndex, WaitOnStatusSdoTimeout);
				}
				catch (Exception ex)
				{
					attempts++;
					lastError = ex.Message;
				}
			}
			throw new Exception("Coudn't read status. Too many retries. Nested exception: " + lastError);
		}

		private string GetStatusString(uint status)
		{
			// Values outside the listed states give "Unknown".
			switch (status)
			{
				case (uint)EStartmanagerState.EE_STARTMANAGER_STATE_IDLE:
					return "Idle";
				case (uint)EStartmanagerState.EE_STARTMANAGER_STATE_DOWNLOAD:
					return "Download";
				case (uint)EStartmanagerState.EE_STARTMANAGER_STATE_CRC_CHECK:
					return "CRC Check";
				case (uint)EStartmanagerState.EE_STARTMANAGER_STATE_FINISHED:
					return "Finished";
				case (uint)EStartmanagerState.EE_STARTMANAGER_STATE_ABORTED:
					return "Aborted";
				case (uint)EStartmanagerState.EE_STARTMANAGER_STATE_SKIP:
					return "Skip";
				case (uint)EStartmanagerState.EE_STARTMANAGER_STATE_WAIT_BUFFER:
					return "Wait Buffer";
				case (uint)EStartmanagerState.EE_STARTMANAGER_STATE_BUFFER_READY:
					return "Buffer Ready";
				default:
					return "Unknown";
			}
		}

		/// <summary>
		/// Only the major hardware version is compared, against an inclusive range; e.g. min 2 and
		/// max 3 accept majors 2 and 3. A null record gives false.
		/// </summary>
		private bool CheckCompatibility(CompatibleDevicesRecord compDev, HwVersion hwVersion)
		{
			if (compDev == null)
			{
				return false;
			}
			if (hwVersion.MajorHwVersion() >= compDev.MinimumHardwareVersion() && hwVersion.MajorHwVersion() <= compDev.MaximumHardwareVersion())
			{
				return true;
			}
			return false;
		}
	}
}
