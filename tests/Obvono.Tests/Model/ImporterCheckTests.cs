/*
 * Feeds altered meta, monitor and package-list files to the importers and checks what each rejects
 * or returns. ImportMeta wraps a byte array in a stream for MetaProtoImporter and discards the
 * store it returns. WithWord patches a single 32-bit word of a copy, so each rejection case
 * changes exactly one header word of an otherwise valid sample. The preload tests construct a
 * SampleModel only to fill FilePreloadContentProvider's static file list, which the lookups and
 * imports then read.
 */
using System;
using System.IO;
using System.Linq;
using belviVel;
using jalvetia.monitortree;
using jalvetia.x1meta;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Logic;
using Jalvetia.Obvono.Core.Logic.MetaImport.Pb0v00;
using Jalvetia.Obvono.Core.Utilities;
using prineNia;
using ProtoBuf;
using Xunit;
using Obvono.SampleSystemBuilder;

namespace Obvono.Tests.Model
{
    /// <summary>
    /// The checks of the file imports: magics, CRCs, crypto option and version, the reference slots,
    /// the substring lookup of preloaded files and the XFW list CRC.
    /// </summary>
    public class ImporterCheckTests
    {
        private static ModelRoot ImportMeta(byte[] file) => MetaProtoImporter.DoDeserializeMetaFileToDataModel(new MemoryStream(file), out X1MetaStore store);

        /// <summary>
        /// Works on a clone so the sample file stays valid for the next case. The value's bytes go
        /// to the position NewGenFile.WordOffset gives for the word index.
        /// </summary>
        private static byte[] WithWord(byte[] file, int word, uint value)
        {
            var copy = (byte[])file.Clone();
            BitConverter.GetBytes(value).CopyTo(copy, NewGenFile.WordOffset(word));
            return copy;
        }

        [Fact]
        public void RejectsWrongMagicsCorruptDataAndCryptedFiles()
        {
            byte[] meta = SampleSystem.MetaFile();
            Assert.NotNull(ImportMeta(meta));
            // Words 0, 3, 5, 9 and 11 are each replaced in turn, and every variant must throw
            // ArgumentException rather than return a model.
            Assert.Throws<ArgumentException>(() => ImportMeta(WithWord(meta, 0, Magic.MenuMagic)));
            Assert.Throws<ArgumentException>(() => ImportMeta(WithWord(meta, 3, Magic.ProtoTextsMagic)));
            Assert.Throws<ArgumentException>(() => ImportMeta(WithWord(meta, 5, 1)));
            Assert.Throws<ArgumentException>(() => ImportMeta(WithWord(meta, 9, 0)));
            Assert.Throws<ArgumentException>(() => ImportMeta(WithWord(meta, 11, 0)));
            byte[] flipped = (byte[])meta.Clone();
            // With the headers intact, a flipped last byte still fails, and the message must say
            // "corrupted".
            flipped[flipped.Length - 1] ^= 0xFF;
            Assert.Contains("corrupted", Assert.Throws<ArgumentException>(() => ImportMeta(flipped)).Message);

            // an unknown monitor tree file gives an empty store and no menus
            Assert.Empty(MonitorMetaProtoImporter.DoDeserializeMonitorTree(new MemoryStream(SampleSystem.MenuFile()), out var menus).menues);
            // The out parameter is null as well, not just the returned store empty.
            Assert.Null(menus);
        }

        [Fact]
        public void AcceptsOnlyFilesOfVersion0x1010To0x1050()
        {
            X1MetaStore store = SampleSystem.Meta();
            // 0x1050 is the highest accepted minor version and 0x1051 is the first rejected.
            // GetMetaData returns null instead of throwing, and its out argument replaces store,
            // so the second case edits the store read back by the first.
            store.minor_version = 0x1050;
            Assert.NotNull(FilePreloadContentProvider.GetMetaData(NewGenFile.Write((uint)Magic.MetaMagic.MetaMagicV1, (uint)Magic.ProtoMetaMagic.ProtoMetaMagicV1, store), out store));
            store.minor_version = 0x1051;
            Assert.Null(FilePreloadContentProvider.GetMetaData(NewGenFile.Write((uint)Magic.MetaMagic.MetaMagicV1, (uint)Magic.ProtoMetaMagic.ProtoMetaMagicV1, store), out store));
        }

        [Fact]
        public void FillsTheFirstThreeReferenceSlotsInOrder()
        {
            X1MetaStore meta = SampleSystem.Meta();
            var maxSpeed = meta.param_instances.Single(instance => instance.inst_guid == SampleSystem.MaxSpeed);
            // After these three are added, the expected slots are SpeedLimit, MinSpeed and
            // BackAngle. So the sample's existing first reference stays in slot 1, and the third
            // added reference, Acceleration, gets no slot.
            maxSpeed.MaxParRef.AddRange(new[] { SampleSystem.MinSpeed, SampleSystem.BackAngle, SampleSystem.Acceleration });
            var parameter = (BaseParameter)ImportMeta(NewGenFile.Write((uint)Magic.MetaMagic.MetaMagicV1, (uint)Magic.ProtoMetaMagic.ProtoMetaMagicV1, meta)).GetParameterRef(SampleSystem.MaxSpeed);
            Assert.Equal(new[] { SampleSystem.SpeedLimit, SampleSystem.MinSpeed, SampleSystem.BackAngle },
                new[] { parameter.MaxParRef_1, parameter.MaxParRef_2, parameter.MaxParRef_3 });

            X1MetaStore monitorMeta = SampleSystem.MonitorMeta();
            // With two references only the first two slots are checked; they are filled in list
            // order.
            monitorMeta.param_instances[0].MaxParRef.AddRange(new[] { SampleSystem.Temperature, SampleSystem.State });
            MonitorRoot monitors = MonitorMetaProtoImporter.DoDeserializeMetaFileToDataModel(
                new MemoryStream(NewGenFile.Write(Magic.MonitorMetaMagic, Magic.MonitorProtoMetaMagic, monitorMeta)), out monitorMeta);
            var voltage = (BaseParameter)monitors.GetParameterRef(SampleSystem.Voltage);
            Assert.Equal(new[] { SampleSystem.Temperature, SampleSystem.State }, new[] { voltage.MaxParRef_1, voltage.MaxParRef_2 });
        }

        [Fact]
        public void FindsPreloadedFilesByTheFirstIdContainingTheKey()
        {
            // The instance is not used; constructing it fills the static preload list that the
            // lookups below search.
            new SampleModel();
            // "MENU" is also part of "MONMENU", and "META" of "MONMETA"
            Assert.Equal("menu.pb", FilePreloadContentProvider.GetPreloadContentByKey(FilePreloadContentProvider.MENU_KEY).Filename);
            Assert.Equal("meta.pb", FilePreloadContentProvider.GetPreloadContentByKey(FilePreloadContentProvider.METAFILE_KEY).Filename);
            Assert.Equal("montree.pb", FilePreloadContentProvider.GetPreloadContentByKey(FilePreloadContentProvider.MONTREE_KEY).Filename);
            // An unknown key still yields an item, only with null Content.
            Assert.Null(FilePreloadContentProvider.GetPreloadContentByKey("NOSUCH").Content);
        }

        [Fact]
        public void AMetaMonitorOrSeatPresetFileThatWasNotFetchedIsReportedNotLoaded()
        {
            new SampleModel();
            // the sample model has no seat presets; the meta and monitor meta files are dropped here
            FilePreloadContentProvider.GetPreloadContentByKey(FilePreloadContentProvider.METAFILE_KEY).Content = null;
            FilePreloadContentProvider.GetPreloadContentByKey(FilePreloadContentProvider.MONMETA_KEY).Content = null;

            Assert.Null(FilePreloadContentProvider.DoDeserializeMetaFileToDataModel(out X1MetaStore meta));
            Assert.Null(FilePreloadContentProvider.DoDeserializeMonitorFileToDataModel(out X1MetaStore monitorMeta));
            Assert.False(FilePreloadContentProvider.DoDeserializeSeatPresetsToDataModel(out SeatPresetStore presets, out uint updateNo));
        }

        [Fact]
        public void ChecksTheXfwListCrcWithoutChangingTheCallersBytes()
        {
            var list = new XfwList { xfpVersion = new XfpVersion { major = 1, minor = 2, release = 3 } };
            var stream = new MemoryStream();
            Serializer.Serialize(stream, list);
            // Four zero bytes reserve room for the CRC. Crc32 is then computed over the whole
            // array, zeros included, and written into those last four bytes.
            stream.Write(new byte[4], 0, 4);
            byte[] file = stream.ToArray();
            BitConverter.GetBytes(Crc32.Compute(file)).CopyTo(file, file.Length - 4);
            byte[] original = (byte[])file.Clone();

            Assert.True(FilePreloadContentProvider.GetXfwList(file, out XfwList read));
            Assert.Equal(2u, read.xfpVersion.minor);
            // The caller's array must come out of GetXfwList unchanged, which the second
            // successful call below confirms again.
            Assert.Equal(original, file);
            Assert.True(FilePreloadContentProvider.GetXfwList(file, out read));
            // Flipping one bit of the stored CRC makes the check fail.
            file[file.Length - 1] ^= 1;
            Assert.False(FilePreloadContentProvider.GetXfwList(file, out read));
        }
    }
}
