/*
 * Runs a firmware update over a CAN channel and reports the outcome as a bool and as console
 * output. SimpleFlashWriter.DoUpdate creates an Updater, which connects through one FlashWriter
 * and loads the device list. It then writes a single .xfw file, or each .xfw inside an .xfp
 * package, to the compatible devices, optionally filtered by model number. Updater keeps the
 * FlashWriter, the device list loaded by Connect, and a flag so that the update-mode request is
 * sent only once across all files of a package. Connect must run before DoUpdate, and Disconnect
 * runs twice whenever Updater.DoUpdate completes or rejects the file type.
 */
using GalviTix.CanOpen;
using X1FlashWriterLib;
using System.Collections.Generic;
using System;
using X1FlashWriterLib.Core;
using System.Reflection;
using System.IO;

namespace X1FlashWriterSimple
{
    // ***************************************************
    // no messagebox support area
	//
	// *************** Input Param, for sure
	// string updateFile: path to xfp or xfw file
	// CanDriverApi api: eg CanDriverApi.CAN_DRV_TYPE.AdvCAN
	// int channel: eg 4
	//
	// *************** Input Param, optional
	// List<string> modelnumbers: select one or list:  modelNumbers = new List<string> { "A6-0064XXXX", "A6-0102XXXX", "A6-0137XXXX" };
	// if enumerates modelNumbers, the program will determine and update every nested FW in the directory 
	// which actually fit the modelnumbers enumerated in this parameter
	//
	//
	//*************** Output return value
	// on success: true
	// on fail/exception: false
	//
	// *************** console.output support
	//
	// *************** messagebox output
	// none
	// ****************************************

    public static class SimpleFlashWriter
    {
        /// <summary>
        /// Returns true only when at least one device name comes back. Any exception from
        /// connecting, reading the file, the version checks or writing is caught, printed in full
        /// and turned into false after Disconnect.
        /// </summary>
        public static bool DoUpdate(CanDriverApi api, int channel, string updateFile, List<string> modelNumbers = null)
        {
            var up = new Updater();
            try
            {
                up.Connect(api, channel);
                // With model numbers, compatible devices of other models are skipped: an update
                // that wrote no device is no success.
                if (up.DoUpdate(updateFile, modelNumbers).Count == 0)
                {
                    // modelNumbers may be null here, and string.Join throws on a null list, so an
                    // empty list takes its place.
                    throw new Exception("No device of the model numbers " + string.Join(", ", modelNumbers ?? new List<string>()) + " was updated!");
                }
                up.Disconnect();
                Console.WriteLine("*** FW Update successful ***");
                return true;                
            }catch(Exception ex)
            {
                up.Disconnect();
                Console.WriteLine("!!! FW Update failed !!!");
                Console.WriteLine(ex);
                return false;
            }
            
            
        }
    }
	
    internal class Updater
    {
        private readonly FlashWriter flashWriter;
        /// <summary>
        /// Filled by Connect and passed to every FwUpdate call; Disconnect clears this same list in
        /// place.
        /// </summary>
        private List<Device> deviceList;
        /// <summary>
        /// Set after the first SwUpdateModeRequest, so later firmware files of the same package do
        /// not send it again.
        /// </summary>
        private bool hasUpdateRequestSent;

        public Updater()
        {
            flashWriter = new FlashWriter();
        }

        internal void Connect(CanDriverApi api, int channel)
        {
            flashWriter.Connect(api, channel, false, 49);
            deviceList = flashWriter.DoLoadNetTopo(false);
            // Connect throws unless at least one device is found, so code after a successful
            // Connect can rely on a non-empty list.
            if (deviceList == null || deviceList.Count == 0)
            {
                throw new Exception("No Devices found!");
            }
        }

        internal void Disconnect()
        {
            flashWriter.Disconnect(deviceList);
            if (deviceList != null)
            {
                deviceList.Clear();
            }
        }

        internal List<string> DoUpdate(string updateFileName, List<string> modelNumbers = null)
        {
            List<string> deviceUpdated = new List<string>();
            // Extensions are compared with case-sensitive Equals, so for example a file named
            // fw.XFP ends in the unsupported-type exception.
            if (Path.GetExtension(updateFileName).Equals(".xfp"))
            {
                XfpFile xfp = new XfpFile(updateFileName, new MemoryStream(File.ReadAllBytes(updateFileName)));
                foreach (var xfw in xfp.XfwFiles)
                {
                    // Each firmware file in the package is handled in turn; a file with no
                    // compatible device on the bus is skipped.
                    if (flashWriter.GetCompatibleDevices(xfw, deviceList).Count == 0)
                    {
                        continue;
                    }
                    // This skip matters because FwUpdate throws when no device is compatible. The
                    // names from all package files are collected into one list.
                    deviceUpdated.AddRange(FwUpdate(xfw, modelNumbers, deviceList));
                }
            }
            else if (Path.GetExtension(updateFileName).Equals(".xfw"))
            {
                // A single .xfw file has no such pre-check, so an incompatible file ends in
                // FwUpdate's exception instead of an empty result.
                deviceUpdated = FwUpdate(new XfwFile(updateFileName, File.ReadAllBytes(updateFileName)), modelNumbers, deviceList);
            }
            else
            {
                Disconnect();
                throw new Exception("Unsupported file type: " + updateFileName);
            }
            Disconnect();
            return deviceUpdated;
        }

        private List<string> FwUpdate(XfwFile updateFile, List<string> modelNumbers, List<Device> deviceList)
        {
            // Every compatible device gets UpdateFile set, including those the model filter later
            // skips; the Write call below passes device.UpdateFile.
            List<Device> compatibleDevices = flashWriter.GetCompatibleDevices(updateFile, deviceList);
			List<string> deviceUpdated;
            foreach (var device in compatibleDevices)
            {
                device.UpdateFile = updateFile;
            }

            if (compatibleDevices.Count == 0)
            {
                throw new Exception("No compatible devices found to update!");
            }

            if (!hasUpdateRequestSent)
            {
                // The request goes to the whole device list, not only to the compatible devices.
                flashWriter.SwUpdateModeRequest(deviceList, null, null);
                hasUpdateRequestSent = true;
            }

			deviceUpdated= new List<string>();
            foreach (Device device in compatibleDevices)
            {
                bool doDeviceUpdate;

                if (modelNumbers == null)
                {
                    doDeviceUpdate = true;
                }
                else
                {
                    // Exact string match of ModelNumber(true) against the list; an empty list
                    // skips every device.
                    doDeviceUpdate =
                        modelNumbers.Contains(device.HwVersion.ModelNumber(true));
                }

                if (doDeviceUpdate)
                {
                    // update file minimum version check
                    CheckMinimumToolVersions(device);
                    // The version check runs first and throws to end the loop. Devices already
                    // written before such a throw stay written, but their names are not returned.
                    flashWriter.UpdateRequest(device);
                    flashWriter.Write(device.UpdateFile, device, false, null, null, false);
					deviceUpdated.Add(device.DeviceName);
                }
            }
			return deviceUpdated;
        }

        //**********************************************************************************************
        //* Check if domains has minimum version for success updating
        //**********************************************************************************************
        private void CheckMinimumToolVersions(Device device)
        {
            ushort majMinVersion;
            ushort minMinVersion;
            // The StartManager minimum is checked first. If it fails, MainApplication is not
            // checked, and each message names the minimum version that was not met.
            device.StartManagerPToolMinimumVersions.FlashWriter(out majMinVersion, out minMinVersion);
            if (CheckMinVersion(majMinVersion, minMinVersion))
            {
                device.MainApplicationPToolMinimumVersions.FlashWriter(out majMinVersion, out minMinVersion);
                if (!(CheckMinVersion(majMinVersion, minMinVersion)))
                {
                    throw new Exception("Unable to update Device '" + device.DeviceName + "' because MainApplication needs " +
                        "minimum X1FlashWriter version " + majMinVersion + "." + minMinVersion + "!" + Environment.NewLine
                        + "Please update X1FlashWriter.");
                }
            }
            else
            {
                throw new Exception("Unable to update Device '" + device.DeviceName + "' because StartManager needs minimum " +
                    "X1FlashWriter version " + majMinVersion + "." + minMinVersion + "!" + Environment.NewLine
                    + "Please update X1FlashWriter.");
            }
        }

        //**********************************************************************************************
        //* Check if FlashWriter minimum version is met
        //**********************************************************************************************
        private bool CheckMinVersion(ushort major, ushort minor)
        {
            // Compares against the version of the assembly holding this code: major first, and
            // minor only when the majors are equal; build and revision are ignored. Example:
            // running 2.3 against a required 2.5 gives false, and running 3.0 against a required
            // 2.9 gives true.
            if (Assembly.GetExecutingAssembly().GetName().Version.Major > major)
            {
                return true;
            }
            if (Assembly.GetExecutingAssembly().GetName().Version.Major < major)
            {
                return false;
            }

            if (Assembly.GetExecutingAssembly().GetName().Version.Minor >= minor)
            {
                return true;
            }
            return false;
        }
    }
}
