using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GalviTix.CanOpen;
using System.Threading;
using Jalvetia.Obvono.Core.Comm.Can;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Logic;
using Jalvetia.Obvono.Core.Utilities.Caching;
using Jalvetia.support.ex1AccessLib.core.Comm.CommWorkers;
using MessageHandler;
using Obvono.Stubs;
using X1FlashWriterLib;
using X1FlashWriterLib.Core;

namespace Obvono.App
{
    /// <summary>
    /// The connection to the system over CAN: the flash writer's SDO communication, the devices of
    /// the system and the Gobex channel on the logical master.
    /// </summary>
    public class CanConnection
    {
        private CanConnection(FlashWriter flashWriter)
        {
            FlashWriter = flashWriter;
        }

        public FlashWriter FlashWriter { get; }

        /// <summary>
        /// The system's values, files and programmer access through the CAN workers.
        /// </summary>
        public CanAccess Access { get; private set; }
        public SdoCommunication Sdo => FlashWriter.SdoCom;
        public List<Device> Devices { get; private set; }

        /// <summary>
        /// Connects with the adapter and channel of the settings; the simulated adapter is the
        /// stand-in bus with the system in the folder the settings name, switched on anew unless
        /// switchOn is false (then the system already on the bus stays as it is).
        /// </summary>
        public static CanConnection Open(Settings settings, bool switchOn = true)
        {
            CanDriverApi api = switchOn ? SwitchOn(settings) : Api(settings);
            var connection = new CanConnection(new FlashWriter());
            connection.FlashWriter.Connect(api, settings.CanChannel, false);
            connection.LoadDevices();
            return connection;
        }

        /// <summary>
        /// Puts the simulated system of the settings on the stand-in bus, loaded from its folder as
        /// if it was switched on; returns the adapter's API.
        /// </summary>
        public static CanDriverApi SwitchOn(Settings settings)
        {
            if (settings.CanAdapter == "simulated")
            {
                if (!File.Exists(Path.Combine(settings.SimulatedSystem, "system.ini")))
                {
                    throw new DirectoryNotFoundException("No simulated system in " + Path.GetFullPath(settings.SimulatedSystem));
                }
                Module1.AttachSystem(SimulatedX1System.Load(settings.SimulatedSystem));
            }
            return Api(settings);
        }

        public static CanDriverApi Api(Settings settings)
        {
            return settings.CanAdapter == "simulated" ? CanDriverApi.Peak : (CanDriverApi)Enum.Parse(typeof(CanDriverApi), settings.CanAdapter);
        }

        /// <summary>
        /// Loads the devices as the flash writer does, waiting until the system is ready.
        /// </summary>
        public void LoadDevices()
        {
            Sdo.CloseGobex();
            Devices = FlashWriter.DoLoadNetTopo();
        }

        /// <summary>
        /// Closes the devices' sessions and loads the devices again (after node ids changed).
        /// </summary>
        public void Rescan()
        {
            Sdo.CloseGobex();
            foreach (Device device in Devices)
            {
                Sdo.CloseSession(device.Session);
            }
            LoadDevices();
        }

        /// <summary>
        /// Reads the system's data as the application did after connecting: the paths of the device
        /// files from the logical master, the files (kept in the cache folder, whose name must hold
        /// "MetaFiles" for FileCaching), the model imported
        /// from them, all values in bulk and then the texts. Null when the system has no logical
        /// master or meta file; a failed value read throws after the READ GOBEX ERROR event.
        /// </summary>
        public SystemModel ReadSystem(string cacheFolder)
        {
            if (Sdo.LogicalMaster == null) return null;
            Directory.CreateDirectory(cacheFolder);
            Access = new CanAccess(Sdo, Devices, new FileCaching(new List<string> { cacheFolder }));
            Startup.Route(Access);
            GobexPreloadInfos files = null;
            Wait(done => Access.DoPreloadGobexInfos((sender, args) => { files = ((BackgroundGobexWorker)sender).PreloadInfos; done(); }, null));
            if (files?.ParamMeta == null || files.TxtPath == null || files.HlpPath == null) return null;
            FilePreloadContentProvider.CreatePreloadInfoList(files);
            Wait(done => Access.DoLoadFiles((sender, args) => done(), null));
            SystemModel model = SystemModel.Import();
            bool failed = false;
            Wait(done => Access.DoLoadGobexValues((sender, args) =>
            {
                failed = args.Cancelled;
                if (failed) Startup.Event(StandardisedMessages.READ_GOBEX_ERROR);
                done();
            }, null, model.Root));
            if (failed) throw new IOException("Couldn't read the system's values");
            model.ReadTexts(Access.DoReadGobexString);
            return model.ValuesRead(Access);
        }

        /// <summary>
        /// Starts a worker and waits until its completed handler has run.
        /// </summary>
        public static void Wait(Action<Action> start)
        {
            using (var finished = new ManualResetEvent(false))
            {
                start(() => finished.Set());
                if (!finished.WaitOne(TimeSpan.FromMinutes(2))) throw new TimeoutException("The system did not answer in time.");
            }
        }

        /// <summary>
        /// Points the Gobex channel at the logical master (the flash writer moves it to other
        /// devices for their branding).
        /// </summary>
        public void OpenMasterGobex()
        {
            if (Sdo.LogicalMaster == null) throw new InvalidOperationException("The system has no logical master.");
            Sdo.CloseGobex();
            Sdo.OpenGobex(Sdo.LogicalMaster.Session, SdoIndexes.GobexSdoIndex);
        }

        public Device Device(string nodeId)
        {
            uint id = Numbers.ParseUInt(nodeId);
            return Devices.FirstOrDefault(d => d.Session.NodeId == id)
                ?? throw new ArgumentException("No device with node id " + id);
        }

        /// <summary>
        /// The devices as the branding rules see them: node id and hardware record.
        /// </summary>
        public List<X1TopoDevice> TopoDevices()
        {
            return Devices.Select(d =>
            {
                var raw = new byte[4 + X1HwVersionInfo.Size];
                BitConverter.GetBytes(d.Session.NodeId).CopyTo(raw, 0);
                var hw = new byte[X1HwVersionInfo.Size];
                d.Session.ReadBuffer(SdoIndexes.VersionInfoSdoIndex, SdoIndexes.HardwareVersion, 1000, hw);
                hw.CopyTo(raw, 4);
                return new X1TopoDevice(raw);
            }).ToList();
        }

        public void Close()
        {
            Access?.Dispose();
            Sdo.CloseGobex();
            FlashWriter.Disconnect(Devices);
        }
    }
}
