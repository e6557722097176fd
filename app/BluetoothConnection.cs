using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvetia.Obvono.Core.Comm.Bluetooth;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Logic;
using Obvono.Stubs;
using Obvono.Stubs.BluetoothLink;

namespace Obvono.App
{
    /// <summary>
    /// The connection to the system over Bluetooth: the link of the settings, the program's
    /// Bluetooth communication over it and the Gobex handler of the parameter and file jobs.
    /// </summary>
    public class BluetoothConnection
    {
        private BluetoothConnection(SimulatedBluetoothLink link, BluetoothCommunication communication)
        {
            Link = link;
            Communication = communication;
            Gobex = new BluetoothGobexHandler(communication);
        }

        public SimulatedBluetoothLink Link { get; }
        public BluetoothCommunication Communication { get; }
        public BluetoothGobexHandler Gobex { get; }

        /// <summary>
        /// The system's devices, read on connecting.
        /// </summary>
        public List<X1NetTopoDevice> Devices { get; private set; }

        /// <summary>
        /// Connects to the paired device of the link the settings name and reads the system's
        /// devices; the simulated link reaches the system in the folder the settings name.
        /// </summary>
        public static BluetoothConnection Open(Settings settings)
        {
            if (settings.BluetoothLink != "simulated") throw new NotSupportedException("There is no Bluetooth radio here; BluetoothLink must be simulated.");
            if (!File.Exists(Path.Combine(settings.SimulatedSystem, "system.ini")))
            {
                throw new DirectoryNotFoundException("No simulated system in " + Path.GetFullPath(settings.SimulatedSystem));
            }
            var link = new SimulatedBluetoothLink(SimulatedX1System.Load(settings.SimulatedSystem));
            var communication = new BluetoothCommunication(link.Open, new[] { link.Device });
            communication.Connect(communication.EnumeratePairedDevices().First());
            var connection = new BluetoothConnection(link, communication);
            connection.Devices = connection.Gobex.ReadTopoDevices();
            return connection;
        }

        /// <summary>
        /// Reads the device files the model needs (their paths are Gobex strings) into the preload
        /// list, imports the model and reads its values, then its texts.
        /// </summary>
        public SystemModel ReadSystem()
        {
            FilePreloadContentProvider.CreatePreloadInfoList(new GobexPreloadInfos
            {
                ParamMeta = Gobex.ReadGobexString(0x81E20002),
                BaseMenutree = Gobex.ReadGobexString(0x81E20003),
                TxtPath = Gobex.ReadGobexString(0x81E20004),
                HlpPath = Gobex.ReadGobexString(0x81E20005),
                MonitorData = Gobex.ReadGobexString(0x81E20008),
                MonitorTree = Gobex.ReadGobexString(0x81E20009),
                SeatPresets = Gobex.ReadGobexString(0x81E2000C),
                SysFnct = Gobex.ReadGobexString(0x81E2000E),
                XfwListPath = Gobex.ReadGobexString(0x81E20007)
            });
            foreach (FilePreloadContent item in FilePreloadContentProvider.GetPreloadContents.Where(item => item.Filename != null))
            {
                item.Content = Gobex.ReadFileAsync(item.Filename, null, false).GetAwaiter().GetResult();
            }
            SystemModel model = SystemModel.Import();
            if (Communication.SyncAccessory(model.Root, null) == null) throw new TimeoutException("The system did not answer with its parameter values.");
            model.ReadTexts(Gobex.ReadGobexString);
            return model.ValuesRead(Gobex);
        }

        public void Close()
        {
            Communication.Disconnect();
            Link.Dispose();
        }
    }
}
