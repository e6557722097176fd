/*
 * Registers the shell commands "xpa", "clone" and "photos" and carries out the parameter-file and
 * photo-album work behind them. Save, Apply and Clone work on the connected system's imported
 * model. They remove the patching shift from its root before values are taken or set and put it
 * back afterwards, because files and the device hold unshifted values. Load reads a file through a
 * ParameterHandler and then restores the global FilePreloadContentProvider state it disturbs.
 * Apply and Clone both filter the file's GUIDs through Writable by the signed-in user's access
 * level and end in WriteToSystem. The photo commands only read or write .xph files and need no
 * connection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using belviVel;
using Core.Logic.XPAHandler;
using Core.Logic.XPAHandler.Data;
using Core.Logic.XPAHandler.Logic;
using Core.Logic.XpaHandler;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Branding.Logic.AccessLevel;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Extensions.Parameter;
using Jalvetia.Obvono.Core.Logic;
using Jalvetia.Obvono.Core.Logic.XPAHandler;
using Jalvetia.Obvono.Core.Logic.XpaHandler;
using Jalvetia.obvono.Core.Utilities;
using Jalvetia.Obvono.Core.Utilities;
using ProtoBuf;

namespace Obvono.App
{
    /// <summary>
    /// Parameter files (.xpa) of the connected system, writing a file's values to the
    /// system, cloning, and photo albums (.xph).
    /// </summary>
    public static class XpaCommands
    {
        /// <summary>
        /// Actor name given to each ParameterHandler created here, in Save and in Load.
        /// </summary>
        private const string ActorName = "obvono";

        public static void Register(Shell shell)
        {
            const string usage = "xpa save|load|apply <file>";
            shell.Register("xpa", usage, "parameter files: save the system, show a file, apply its values", args =>
            {
                // The file is fetched from position 1 before the subcommand at position 0 is
                // checked; an unknown subcommand then reaches the default branch and throws the
                // usage.
                string file = Shell.Arg(args, 1, usage);
                switch (args[0])
                {
                    case "save":
                        Save(shell, file);
                        break;
                    case "load":
                        // Loaded with isOnlineSystem false, because "load" only prints the file
                        // and touches no system.
                        Show(shell.Output, file, Load(file, false));
                        break;
                    case "apply":
                        Apply(shell, file);
                        break;
                    default:
                        throw new ArgumentException("Usage: " + usage);
                }
            });
            // "clone" has no subcommand, so its file is taken from position 0.
            shell.Register("clone", "clone <file>", "clones a parameter file's clonable values to the system", args => Clone(shell, Shell.Arg(args, 0, "clone <file>")));

            const string photosUsage = "photos load|save <file.xph> [image...]";
            shell.Register("photos", photosUsage, "lists a photo album, or saves images as one", args =>
            {
                string file = Shell.Arg(args, 1, photosUsage);
                switch (args[0])
                {
                    case "load":
                        ShowAlbum(shell.Output, file);
                        break;
                    case "save":
                        // Every argument after the file is an image path; "photos save a.xph x.jpg
                        // y.png" passes [x.jpg, y.png].
                        SaveAlbum(file, args.Skip(2).ToList(), photosUsage);
                        break;
                    default:
                        throw new ArgumentException("Usage: " + photosUsage);
                }
            });
        }

        /// <summary>
        /// Writes the connected system to a parameter file: its device files, values, patch values,
        /// devices, seat presets, byte arrays and error history.
        /// </summary>
        internal static void Save(Shell shell, string file)
        {
            // The model supplies the values, and the Gobex handler supplies the byte arrays and
            // error history read below.
            SystemModel system = shell.RequireSystem();
            IGobexHandler gobex = shell.RequireGobex();
            // the handler writes the seat presets of the stream that reading them leaves
            byte[] presets = FilePreloadContentProvider.GetPreloadContentByKey(FilePreloadContentProvider.SEAT_PRESET_KEY)?.Content;
            // Clearing the stream first means a system without preloaded seat presets leaves it
            // null instead of keeping a stream from an earlier read.
            FilePreloadContentProvider.SeatPresetsStream = null;
            // Both outputs are discarded; only the stream this call leaves behind matters here.
            if (presets != null) FilePreloadContentProvider.GetSeatPresetsStore(presets, out _, out _);
            // the file holds the values as the device does, without the patching's shift
            ParameterPatching.RemovePathModelRoot(system.Root);
            // The values are duplicated while the shift is removed, and the whole initializer
            // below also runs before the shift is restored at the PathModelRoot call.
            ParameterValueHandler.DuplicateRootModelToContainer(system.Root, out ParameterValueDataContainer values);
            // NetTopoDevs is an empty array without a CAN connection, so the device count logged
            // below is then 0; each of the four byte-array GUIDs is read from the system into its
            // own MemoryStream keyed by the GUID as uint.
            var contents = new XpaContents
            {
                NetTopoDevs = shell.Can != null ? shell.Can.TopoDevices().ToArray() : new X1TopoDevice[0],
                ParameterValueDataContainer = values,
                PatchParameterValueDataContainer = ParameterValueHandler.CreatePatchParameterValueContainer(system.Root),
                ByteArrays = new[] { Guids.GUID_PS_SEAT_CONFIGURATION, Guids.GUID_PS_MIO_MAPPING, Guids.GUID_PS_BATTERY_STATISTIC, Guids.GUID_PS_IR_CONFIGURATION }
                    .ToDictionary(guid => (uint)guid, guid => new MemoryStream(gobex.ReadByteArrayFromSystem((uint)guid))),
                Exceptions = SeatCommands.ReadErrors(gobex, SeatCommands.ErrorHandler(shell)),
                Version = typeof(XpaCommands).Assembly.GetName().Version.ToString()
            };
            ParameterPatching.PathModelRoot(system.Root);
            var handler = new ParameterHandler(ActorName);
            var errors = new List<string>();
            // Errors reported through the event are gathered so that the IOException can name
            // them.
            handler.OnParameterHandlerError += errors.Add;
            if (!handler.SaveXpaFile(contents, file))
            {
                throw new IOException(string.Format("{0} not written: {1}", file, string.Join("; ", errors)));
            }
            // Count sums the enum, int32, float and string value lists.
            Startup.Info("Parameter file written to {0}: {1} values, {2} devices", file, Count(values), contents.NetTopoDevs.Length);
        }

        /// <summary>
        /// Reads a parameter file; the preloaded files of the connected system are kept as they were,
        /// though the reading replaces them on its way.
        /// </summary>
        private static ParameterHandler Load(string file, bool isOnlineSystem)
        {
            var handler = new ParameterHandler(ActorName);
            var errors = new List<string>();
            handler.OnParameterHandlerError += errors.Add;
            // The snapshot is taken before LoadXpaFile. The finally block puts it back whether the
            // load succeeds, returns false or throws.
            FilePreloadContentContainer preloaded = FilePreloadContentContainer.CreateContainer();
            try
            {
                if (!handler.LoadXpaFile(file, out bool crcOk, isOnlineSystem))
                {
                    // When the handler reported no error, the message falls back to "no parameter
                    // data".
                    throw new InvalidDataException(string.Format("{0} refused: {1}", file, errors.Count > 0 ? string.Join("; ", errors) : "no parameter data"));
                }
            }
            finally
            {
                preloaded.SetToPreloadContentProvider();
            }
            ModelRoot root = handler.GetMetaData;
            if (root != null && handler.GetDefaultTextData != null)
            {
                // The file's own texts serve as both text arguments and help texts are left null,
                // so display names come from the file, not from the connected system.
                root.SetTextContainer(new SystemLanguageStorage(handler.GetDefaultTextData, handler.GetDefaultTextData, null, null, ProtoApplicationContext.CurrentLanguage));
            }
            return handler;
        }

        private static void Show(TextWriter output, string file, ParameterHandler handler)
        {
            XpaHeaderDataBlock header = handler.GetXpaHeaderData;
            ParameterValueDataContainer values = handler.GetParameterValueData;
            // A missing header prints blanks through the null-conditional accesses instead of
            // failing.
            output.WriteLine("{0}: written by {1} {2}.{3}.{4}", file, header?.Programmertype, header?.Major, header?.Minor, header?.Release);
            output.WriteLine("  devices: {0}", handler.GetDeviceList.Count);
            foreach (X1TopoDevice device in handler.GetDeviceList)
            {
                output.WriteLine("    node {0}: model {1}, serial {2}", device.NodeId, device.HwVersion.ModelNumber.Trim(), device.HwVersion.SerialNumber);
            }
            PatchParameterValueDataContainer patch = handler.GetPatchParameterValueData;
            // A file without patch data counts 0 patch values.
            output.WriteLine("  values: {0} enum, {1} int32, {2} float, {3} string; patch values: {4}", values.DataBlockEnumContainer.Count,
                values.DataBlockInt32Container.Count, values.DataBlockFloatContainer.Count, values.DataBlockStringContainer.Count,
                patch == null ? 0 : patch.DataBlockEnumContainer.Count + patch.DataBlockInt32Container.Count
                + patch.DataBlockFloatContainer.Count + patch.DataBlockStringContainer.Count);
            output.WriteLine("  texts: {0}, help texts: {1}, menu levels: {2}, monitors: {3}, seat presets: {4}, error history: {5}, byte arrays: {6}",
                handler.GetDefaultTextData?.Count ?? 0, handler.GetDefaultHelpData?.Count ?? 0, handler.GetMenuTree?.Count ?? 0,
                handler.GetMonitorData?.CountOfParams ?? 0, handler.SeatPresetStore?.Presets.Count ?? 0, handler.Exceptions.exception.Count,
                handler.ByteArrays?.Count ?? 0);
            ModelRoot root = handler.GetMetaData;
            // Without meta data only the summary above is printed, since the parameters cannot be
            // named.
            if (root == null)
            {
                return;
            }
            // Shift and patch marks are applied to the file's own root, not to the system's.
            ParameterPatching.PathModelRoot(root);
            ParameterValueHandler.InitPatchParameters(root, patch);
            output.WriteLine("  parameters: {0}", root.CountOfParams);
            // GUIDs holding a value in the file; parameters outside this list print "(no value in
            // the file)".
            List<uint> held = GuidsOf(values).ToList();
            foreach (uint guid in root.GetAllparamGuids())
            {
                var parameter = (BaseParameter)root.GetParameterRef(guid);
                output.WriteLine("    0x{0:X8} {1} = {2}{3}", guid, parameter.ActLangDisplayName, held.Contains(guid) ? ParameterCommands.Value(parameter) : "(no value in the file)",
                    parameter.AddToPatch ? "  (patch)" : string.Empty);
            }
        }

        /// <summary>
        /// Puts every value of the file that the user may write into the connected system's model
        /// (by GUID; values of parameters the system lacks are left out), fitted to the system's
        /// ranges and entries as cloning fits them, and marks the file's patch parameters, then
        /// writes them to the system.
        /// </summary>
        private static void Apply(Shell shell, string file)
        {
            shell.RequireGobex();
            SystemModel system = shell.RequireSystem();
            // Loaded with isOnlineSystem true, because its values are meant for the connected
            // system.
            ParameterHandler handler = Load(file, true);
            ParameterValueDataContainer values = handler.GetParameterValueData;
            // Writable keeps GUIDs the system lacks. Those drop out only when the applied list
            // below is built from the system's own parameter references.
            HashSet<uint> guids = Writable(system.Root, values);
            // Trimming all four lists to the writable GUIDs leaves InitRootModel nothing the user
            // may not write.
            values.DataBlockEnumContainer.RemoveAll(value => !guids.Contains(value.Guid));
            values.DataBlockInt32Container.RemoveAll(value => !guids.Contains(value.Guid));
            values.DataBlockFloatContainer.RemoveAll(value => !guids.Contains(value.Guid));
            values.DataBlockStringContainer.RemoveAll(value => !guids.Contains(value.Guid));
            // File values are unshifted, so the shift comes off before they are set and goes back
            // on after the patch values.
            ParameterPatching.RemovePathModelRoot(system.Root);
            ParameterValueHandler.InitRootModel(system.Root, values);
            List<BaseParameter> applied = system.Root.ParameterReferences.Where(parameter => parameter != null && guids.Contains(parameter.Guid)).ToList();
            // OrderBy on a bool puts parameters without dependencies (false) first, so their
            // ranges are fitted before those that depend on others.
            applied.OrderBy(ParamHelper.HasDependencies).ToList().ForEach(parameter => parameter.AdjustRange());
            ParameterValueHandler.InitPatchParameters(system.Root, handler.GetPatchParameterValueData);
            ParameterPatching.PathModelRoot(system.Root);
            // Each applied parameter is turned into a pending write value before WriteToSystem
            // lists and writes it.
            WriteToSystem(shell, applied.Select(CloningHelper.SetActualValueAsPendingWiteValue).ToList());
        }

        /// <summary>
        /// Takes the file's parameters that this system has and the user may write and that may be
        /// cloned, fitted to this system's ranges, steps and limits (CloningHelper), into the model;
        /// then writes them to the system. A parameter the file holds no value of is left as it is.
        /// </summary>
        private static void Clone(Shell shell, string file)
        {
            shell.RequireGobex();
            SystemModel system = shell.RequireSystem();
            ParameterHandler handler = Load(file, true);
            ModelRoot source = handler.GetMetaData
                ?? throw new InvalidDataException(file + " holds no parameter meta data to clone from.");
            HashSet<uint> guids = Writable(system.Root, handler.GetParameterValueData);
            // Cleared so the entries printed below are those of this clone only.
            CloningLogger.Clear();
            ParameterPatching.RemovePathModelRoot(system.Root);
            List<BaseParameter> cloned = CloningHelper.PrepareCloningList(guids.ToList(), source.ParameterReferences,
                system.Root.ParameterReferences, false);
            ParameterPatching.PathModelRoot(system.Root);
            foreach (string entry in CloningLogger.LogEntries)
            {
                shell.Output.WriteLine("  " + entry);
            }
            // The system's own parameter objects whose GUIDs were cloned are written, not the
            // objects PrepareCloningList returned.
            WriteToSystem(shell, system.Root.ParameterReferences.Where(parameter => parameter != null && cloned.Any(clone => clone.Guid == parameter.Guid)).ToList());
        }

        /// <summary>
        /// The GUIDs of the file's values but those of the system's parameters that the signed-in
        /// user may not write; each of those is refused with the reason.
        /// </summary>
        private static HashSet<uint> Writable(ModelRoot root, ParameterValueDataContainer values)
        {
            var guids = new HashSet<uint>();
            foreach (uint guid in GuidsOf(values))
            {
                try
                {
                    // A GUID the system has no BaseParameter for is not checked and is kept. Only
                    // an UnauthorizedAccessException from CheckWrite keeps a GUID out; any other
                    // exception propagates.
                    if (root.GetParameterRef(guid) is BaseParameter parameter) AccessLevelContext.CheckWrite(parameter);
                    guids.Add(guid);
                }
                catch (UnauthorizedAccessException refused)
                {
                    // The refusal is reported and the loop goes on; three file values with one
                    // refused yield two GUIDs.
                    Startup.ReportError(refused);
                }
            }
            return guids;
        }

        /// <summary>
        /// Lists the values and writes them to the system through the connection's Gobex handler as
        /// the device holds them (without the patching's shift): numbers in one bulk write, strings
        /// one by one (the bulk write takes 32-bit values).
        /// </summary>
        private static void WriteToSystem(Shell shell, List<BaseParameter> parameters)
        {
            IGobexHandler gobex = shell.RequireGobex();
            foreach (BaseParameter parameter in parameters)
            {
                // The list is printed before the unpatched copies are taken, so it shows the
                // values as the program shows them.
                shell.Output.WriteLine("    0x{0:X8} {1} = {2}", parameter.Guid, parameter.ActLangDisplayName, ParameterCommands.Value(parameter));
            }
            // Set inside the completion callback before done() is called, so it is filled by the
            // time Wait returns.
            RunWorkerCompletedEventArgs written = null;
            parameters = parameters.Select(ParameterPatching.GetUnpatchedParameter).ToList();
            // Only the non-string parameters go into the bulk write; the string parameters follow
            // one at a time after it.
            CanConnection.Wait(done => gobex.DoWriteGobexBulkValuesAsync(parameters.Where(parameter => !(parameter is StringParameter)).ToList(), null,
                (sender, args) => { written = args; done(); }));
            // A reported error or a false result throws, with the error, if any, as the inner
            // exception.
            if (written.Error != null || !(bool)written.Result)
            {
                throw new IOException("Not all values were written to the system.", written.Error);
            }
            foreach (BaseParameter parameter in parameters.OfType<StringParameter>())
            {
                // Each string write is awaited synchronously before the next starts.
                gobex.DoWriteGobexValueAsync(parameter).GetAwaiter().GetResult();
            }
            // The count includes the string parameters as well as the bulk-written ones.
            Startup.Info("{0} values written to the system", parameters.Count);
        }

        /// <summary>
        /// The GUIDs of the values.
        /// </summary>
        private static IEnumerable<uint> GuidsOf(ParameterValueDataContainer values)
        {
            // Order is enum, int32, float, then string; a GUID present in two lists appears twice.
            return values.DataBlockEnumContainer.Select(value => value.Guid).Concat(values.DataBlockInt32Container.Select(value => value.Guid))
                .Concat(values.DataBlockFloatContainer.Select(value => value.Guid)).Concat(values.DataBlockStringContainer.Select(value => value.Guid));
        }

        private static int Count(ParameterValueDataContainer values)
        {
            return values.DataBlockEnumContainer.Count + values.DataBlockInt32Container.Count + values.DataBlockFloatContainer.Count
                + values.DataBlockStringContainer.Count;
        }

        private static void ShowAlbum(TextWriter output, string file)
        {
            var album = new PhotoAlbumDataProvider();
            var errors = new List<string>();
            album.OnParameterHandlerError += errors.Add;
            if (!album.LoadXphFile(file))
            {
                throw new InvalidDataException(file + " refused: " + string.Join("; ", errors));
            }
            output.WriteLine("{0}: {1} photos", file, album.GetPhotoInfoData.Count);
            foreach (Photo photo in album.GetPhotoInfoData)
            {
                // Images are matched to table entries by file name, and the first match wins; an
                // entry without a block prints "no image".
                FileData image = album.GetFileDatas.FirstOrDefault(data => data.Filename == photo.fileName);
                output.WriteLine("  {0}  \"{1}\"  {2}", photo.fileName, photo.displayText, image == null ? "no image" : image.RawData.Length + " bytes");
            }
        }

        /// <summary>
        /// The album's header holds the photo table (protobuf) and after it a CRC-32 of the header
        /// data with those four bytes zeroed, as the system's XFW list does; each image follows in a
        /// block of its own, named by its file name.
        /// </summary>
        private static void SaveAlbum(string file, List<string> images, string usage)
        {
            // At least one image is required, or the usage is thrown.
            if (images.Count == 0) throw new ArgumentException("Usage: " + usage);
            var table = new MemoryStream();
            // The directory is dropped from fileName and the extension from displayText;
            // "pics/lake.jpg" becomes fileName "lake.jpg", displayText "lake".
            Serializer.Serialize(table, images.Select(image => new Photo { fileName = Path.GetFileName(image), displayText = Path.GetFileNameWithoutExtension(image) }).ToList());
            // Four zero bytes are appended so the CRC below is computed while its own slot is
            // still zero.
            table.Write(new byte[4], 0, 4);
            byte[] data = table.ToArray();
            // The CRC overwrites the last four bytes in BitConverter's byte order, which is the
            // machine's.
            BitConverter.GetBytes(Crc32.Compute(data)).CopyTo(data, data.Length - 4);
            var contents = new XphContents
            {
                XphHeaderDataBlock = new XphHeaderDataBlock { Data = data },
                PhotoAlbumData = images.Select(image => new SpecificDataBlock { SpecificName = Path.GetFileName(image), Data = File.ReadAllBytes(image) }).ToList()
            };
            var album = new PhotoAlbumDataProvider();
            var errors = new List<string>();
            album.OnParameterHandlerError += errors.Add;
            // Errors are gathered from the event as in Save, so the IOException can name them.
            if (!album.SaveXphFile(contents, file))
            {
                throw new IOException(string.Format("{0} not written: {1}", file, string.Join("; ", errors)));
            }
            Startup.Info("Photo album written to {0}: {1} photos", file, images.Count);
        }
    }
}
