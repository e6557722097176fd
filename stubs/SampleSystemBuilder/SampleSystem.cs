// Part of the stand-in for the wheelchair electronics (the simulated X1 system): the builder of the sample
// system's device files (stubs/sample-system), in the formats the program reads from a real system.

using System.Collections.Generic;
using System.Linq;
using System.Text;
using jalvetia.monitortree;
using jalvetia.x1menutree.v00;
using jalvetia.x1meta;
using jalvetia.x1metav00;
using Jalvetia.Obvono.Core.Logic;
using Jalvetia.Obvono.Core.Utilities;

namespace Obvono.SampleSystemBuilder
{
    /// <summary>
    /// The meta, text, menu and monitor files of a small sample system in the new-gen format: a
    /// drive block with integer, float, enum and string parameters (one limited by reference
    /// parameters, one an inclination angle that the patching shifts), texts, a two-level menu, and
    /// three monitor values with a monitor tree.
    /// </summary>
    public static class SampleSystem
    {
        public const uint MinorVersion = 0x1020;

        // functional block type, instance and array
        public const uint DriveBlockType = 0x80300001, DriveBlock = 0x80310001, ProfileBlock = 0x80310002, ProfileArray = 0x80320001;

        // parameter types
        public const uint SpeedType = 0x80400001, LimitType = 0x80400002, MinSpeedType = 0x80400003, ProfileSpeedType = 0x80400004, AccelerationType = 0x80410001, ModeType = 0x80420001, OwnerType = 0x80430001;
        public const uint ModeEnum = 0x80500001;

        // parameters
        public const uint MaxSpeed = 0x80600001, SpeedLimit = 0x80600002, MinSpeed = 0x80600003, Acceleration = 0x80600004,
            DriveMode = 0x80600005, OwnerName = 0x80600006, BackAngle = 0x80600007, ProfileSpeed = 0x80600008;

        // monitor types and values
        public const uint VoltageType = 0x80700001, TemperatureType = 0x80710001, StateType = 0x80720001, StateEnum = 0x80730001;
        public const uint Voltage = 0x80800001, Temperature = 0x80800002, State = 0x80800003;

        // texts
        public static readonly Dictionary<uint, string> Texts = new Dictionary<uint, string>
        {
            { 0x83000001, "Max speed" }, { 0x83000002, "Speed limit" }, { 0x83000003, "Min speed" },
            { 0x83000004, "Acceleration" }, { 0x83000005, "Drive mode" }, { 0x83000006, "Owner name" },
            { 0x83000007, "Back angle" }, { 0x83000008, "Profile speed" }, { 0x83000010, "Indoor" }, { 0x83000011, "Outdoor" }, { 0x83000012, "Kerb" },
            { 0x83000020, "Drive" }, { 0x83000021, "Speeds" }, { 0x83000022, "Comfort" }, { 0x83000023, "Seat" },
            { 0x83000024, "Owner" }, { 0x83000030, "Battery voltage" }, { 0x83000031, "Motor temperature" },
            { 0x83000032, "Drive state" }, { 0x83000033, "Standby" }, { 0x83000034, "Driving" }, { 0x83000035, "Battery" }
        };

        public static byte[] MetaFile() => NewGenFile.Write((uint)Magic.MetaMagic.MetaMagicV1, (uint)Magic.ProtoMetaMagic.ProtoMetaMagicV1, Meta());

        public static byte[] TextFile() => NewGenFile.Write((uint)Magic.TextMagic.TextMagicV1, Magic.ProtoTextsMagic, TextStore());

        public static byte[] MenuFile() => NewGenFile.Write(Magic.MenuMagic, Magic.ProtoMenuMagic, MenuTree());

        public static byte[] MonitorMetaFile() => NewGenFile.Write(Magic.MonitorMetaMagic, Magic.MonitorProtoMetaMagic, MonitorMeta());

        public static byte[] MonitorTreeFile() => NewGenFile.Write(Magic.MonitorMenuMagic, Magic.MonitorProtoMenuMagic, MonitorTree());

        public static X1MetaStore Meta()
        {
            var store = new X1MetaStore { magic = (uint)Magic.ProtoMetaMagic.ProtoMetaMagicV1, major_version = 0, minor_version = MinorVersion };
            store.fb_types.Add(new X1MetaFuncBlkType { type_guid = DriveBlockType, identification = "Drive" });
            store.fb_instances.Add(new X1MetaFuncBlkInstance { inst_guid = DriveBlock, fbt_guid = DriveBlockType, identification = "Drive" });
            store.fb_instances.Add(new X1MetaFuncBlkInstance { inst_guid = ProfileBlock, fbt_guid = DriveBlockType, identification = "Profile1" });
            var array = new X1MetaFuncBlkArray { instarray_guid = ProfileArray, fbt_guid = DriveBlockType, identification = "Profiles" };
            array.fba_instances.Add(ProfileBlock);
            store.fba_arrays.Add(array);

            // one byte of access groups: the write level in the high nibble, the read level in the low one
            // (speeds: write 6 dealer, read 3 service; limits: write 3 service, read 0 user); a parameter shows
            // its type's name, so each parameter has a type of its own
            store.par_types_i32.Add(new X1MetaParamTypeInt32 { pt_common = Common(SpeedType, 0x83000001, 0x63), abs_minimum = 0, abs_maximum = 100, step_size = 5, default_val = 50 });
            store.par_types_i32.Add(new X1MetaParamTypeInt32 { pt_common = Common(ProfileSpeedType, 0x83000008, 0x63), abs_minimum = 0, abs_maximum = 100, step_size = 5, default_val = 50 });
            store.par_types_i32.Add(new X1MetaParamTypeInt32 { pt_common = Common(LimitType, 0x83000002, 0x30), abs_minimum = 0, abs_maximum = 100, step_size = 1, default_val = 100 });
            store.par_types_i32.Add(new X1MetaParamTypeInt32 { pt_common = Common(MinSpeedType, 0x83000003, 0x30), abs_minimum = 0, abs_maximum = 100, step_size = 1, default_val = 100 });
            store.par_types_i32.Add(new X1MetaParamTypeInt32 { pt_common = Common(ParameterPatching.InclinationSensorAngleType, 0x83000007), abs_minimum = -45, abs_maximum = 45, step_size = 1 });
            store.par_types_f32.Add(new X1MetaParamTypeF32 { pt_common = Common(AccelerationType, 0x83000004), abs_minimum = 0.5f, abs_maximum = 10f, step_size = 0.25f,
                default_val = 2f, target_scale = 10f, f32_kind = X1DM_F32_KIND.X1F32K_TWO_DEC });
            store.par_types_enum.Add(new X1MetaParamTypeEnum { pt_common = Common(ModeType, 0x83000005), enumeration_guid = ModeEnum, default_val = 1 });
            store.enum_defines.Add(EnumDefine(ModeEnum, new uint[] { 0, 1, 2 }, new uint[] { 0x83000010, 0x83000011, 0x83000012 }));
            store.par_types_string.Add(new X1MetaParamTypeString
            {
                pt_bin = new X1MetaParamTypeBin { pt_common = Common(OwnerType, 0x83000006), default_val = Encoding.UTF8.GetBytes("none"), min_len = 0, max_len = 20 }
            });

            var maxSpeed = Instance(MaxSpeed, SpeedType, DriveBlock, 0x83000001);
            maxSpeed.MaxParRef.Add(SpeedLimit);
            maxSpeed.MinParRef.Add(MinSpeed);
            store.param_instances.Add(maxSpeed);
            store.param_instances.Add(Instance(SpeedLimit, LimitType, DriveBlock, 0x83000002));
            store.param_instances.Add(Instance(MinSpeed, MinSpeedType, DriveBlock, 0x83000003));
            store.param_instances.Add(Instance(Acceleration, AccelerationType, DriveBlock, 0x83000004));
            store.param_instances.Add(Instance(DriveMode, ModeType, DriveBlock, 0x83000005));
            store.param_instances.Add(Instance(OwnerName, OwnerType, DriveBlock, 0x83000006));
            store.param_instances.Add(Instance(BackAngle, ParameterPatching.InclinationSensorAngleType, DriveBlock, 0x83000007));
            store.param_instances.Add(Instance(ProfileSpeed, ProfileSpeedType, ProfileBlock, 0x83000008));
            SampleSeatSystem.AddMetaTypes(store);
            SampleHelpTexts.AddHelpTextGuids(store);
            return store;
        }

        public static X1DraftGuidToTextStore TextStore()
        {
            var store = new X1DraftGuidToTextStore { magic = Magic.ProtoTextsMagic, major_version = 0, minor_version = MinorVersion, language = "dflt" };
            foreach (var text in Texts.Concat(SampleSeatSystem.Texts))
            {
                store.g2t.Add(new X1DraftGuidToText { guid = text.Key, text = text.Value });
            }
            return store;
        }

        public static X1MenuTreeStore MenuTree()
        {
            var drive = Node(0x84000001, 0x83000020, 1);
            var speeds = Node(0x84000002, 0x83000021, 1, Leaf(MaxSpeed, 1), Leaf(SpeedLimit, 2), Leaf(MinSpeed, 3));
            var comfort = Node(0x84000003, 0x83000022, 2, Leaf(Acceleration, 1), Leaf(DriveMode, 2));
            drive.sub_nodes.Add(speeds);
            drive.sub_nodes.Add(comfort);
            var seat = Node(0x84000004, 0x83000023, 2);
            seat.sub_nodes.Add(Node(0x84000005, 0x83000007, 1, Leaf(BackAngle, 1)));
            seat.sub_nodes.Add(Node(0x84000006, 0x83000024, 2, Leaf(OwnerName, 1)));

            var menu = new X1LevelMenu { menu_level = 0, guid = 0x84100001 };
            menu.root_nodes.Add(drive);
            menu.root_nodes.Add(seat);
            var store = new X1MenuTreeStore { magic = Magic.ProtoMenuMagic, major_version = 0, minor_version = MinorVersion };
            store.menues.Add(menu);
            return store;
        }

        public static X1MetaStore MonitorMeta()
        {
            var store = new X1MetaStore { magic = Magic.MonitorProtoMetaMagic, major_version = 0, minor_version = MinorVersion };
            store.fb_types.Add(new X1MetaFuncBlkType { type_guid = DriveBlockType, identification = "Monitors" });
            store.fb_instances.Add(new X1MetaFuncBlkInstance { inst_guid = DriveBlock, fbt_guid = DriveBlockType, identification = "Monitors" });
            store.par_types_f32.Add(new X1MetaParamTypeF32 { pt_common = MonitorCommon(VoltageType, 0x83000030), abs_minimum = 0, abs_maximum = 40, step_size = 0.1f, f32_kind = X1DM_F32_KIND.X1F32K_ONE_DEC });
            store.par_types_i32.Add(new X1MetaParamTypeInt32 { pt_common = MonitorCommon(TemperatureType, 0x83000031), abs_minimum = -40, abs_maximum = 150 });
            store.par_types_enum.Add(new X1MetaParamTypeEnum { pt_common = MonitorCommon(StateType, 0x83000032), enumeration_guid = StateEnum });
            store.enum_defines.Add(EnumDefine(StateEnum, new uint[] { 0, 1 }, new uint[] { 0x83000033, 0x83000034 }));

            // voltage: raw Int16 in tenths of a volt (factor 0.1) at byte 2 of the TPDO 0x1A00
            store.param_instances.Add(MonitorInstance(Voltage, VoltageType, 0x83000030, MonitorDataType.Data_Type_Int16, 0.1f, 2));
            store.param_instances.Add(MonitorInstance(Temperature, TemperatureType, 0x83000031, MonitorDataType.Data_Type_Int32, 0f, 0));
            store.param_instances.Add(MonitorInstance(State, StateType, 0x83000032, MonitorDataType.Data_Type_Uint8, 0f, 4));
            return store;
        }

        public static MonitorTreeStore MonitorTree()
        {
            var battery = new MonitorNode { guid = 0x85000001, textguid = 0x83000035, order = 1 };
            battery.leafs.Add(new MonitorLeaf { child_guid = Voltage, order = 1 });
            battery.leafs.Add(new MonitorLeaf { child_guid = State, order = 2 });
            var motor = new MonitorNode { guid = 0x85000002, textguid = 0x83000031, order = 2 };
            motor.leafs.Add(new MonitorLeaf { child_guid = Temperature, order = 1 });
            var menu = new MonitorMenu { menu_level = 0, guid = 0x85100001 };
            menu.root_nodes.Add(battery);
            menu.root_nodes.Add(motor);
            var store = new MonitorTreeStore { magic = Magic.MonitorProtoMenuMagic, major_version = 0, minor_version = MinorVersion };
            store.menues.Add(menu);
            return store;
        }

        private static X1MetaParamTypeCommon Common(uint typeGuid, uint nameGuid, uint? accessRights = null)
        {
            var common = new X1MetaParamTypeCommon { type_guid = typeGuid, name_txt_guid = nameGuid, access_mode = X1DM_ACC_MODE.X1ACCMD_CONFIGURABLE };
            if (accessRights.HasValue)
            {
                common.access_rights = accessRights.Value;
            }
            return common;
        }

        private static X1MetaParamTypeCommon MonitorCommon(uint typeGuid, uint nameGuid)
        {
            X1MetaParamTypeCommon common = Common(typeGuid, nameGuid);
            common.mon_attr = new X1MetaMonAttr { allwaysregistrable = true };
            return common;
        }

        private static X1MetaEnumerationDefine EnumDefine(uint guid, uint[] values, uint[] texts)
        {
            var define = new X1MetaEnumerationDefine { enum_guid = guid, enum_style = X1DM_ENUMDEF_STYLE.X1ENUDS_DESCRETE };
            define.etor_values.AddRange(values);
            define.etor_txt_guids.AddRange(texts);
            return define;
        }

        private static X1MetaParamInstance Instance(uint guid, uint typeGuid, uint blockGuid, uint nameGuid)
        {
            return new X1MetaParamInstance { inst_guid = guid, ref_type_guid = typeGuid, ref_fb_guid = blockGuid, name_txt_guid = nameGuid };
        }

        private static X1MetaParamInstance MonitorInstance(uint guid, uint typeGuid, uint nameGuid, MonitorDataType dataType, float factor, uint bytePosition)
        {
            X1MetaParamInstance instance = Instance(guid, typeGuid, DriveBlock, nameGuid);
            instance.monitor_can_desc = new X1MetaMonitorCanDesc
            {
                deviceId = 0x80020002, objecttype = MonitorObjectType.OBJECT_TYPE_TPDO, datatype = dataType, dataSize = 8,
                index = 0x1A00, subIndex = 1, bytePosition = bytePosition, conversationFactor = factor
            };
            return instance;
        }

        private static X1MenuNode Node(uint guid, uint textGuid, int order, params X1MenuLeaf[] leafs)
        {
            var node = new X1MenuNode { guid = guid, textguid = textGuid, order = order };
            node.leafs.AddRange(leafs);
            return node;
        }

        private static X1MenuLeaf Leaf(uint child, int order) => new X1MenuLeaf { child_guid = child, order = order };
    }
}
