/*
 * Holds one 32-bit identifier per device kind. Every value has the high half 0x8002 and its own
 * low half, and no two fields share a value. The fields are static readonly rather than const, so
 * they cannot be used as switch case labels, and other assemblies read them at run time instead of
 * embedding copies.
 */
namespace Jalvetia.Obvono.Core.Logic.MetaImport.Pb0v00 {
    using global::Jalvetia.Obvono.Core.DataModel;
    
    
    public static class MonitorCANObjectGuids
    {
        /// <summary>
        /// The fields are not in numeric order; for example, 0x80020012 comes before 0x80020011.
        /// </summary>
        public static readonly uint GUID_DEV_AM_QX1_1 = 0x8002000B;
        public static readonly uint GUID_DEV_AC_QX1 = 0x8002000E;
        public static readonly uint GUID_DEV_AD_QX1 = 0x80020010;
        public static readonly uint GUID_DEV_DM = 0x80020012;
        public static readonly uint GUID_DEV_ECM_QX1_1 = 0x80020011;
        public static readonly uint GUID_DEV_HC_QX1 = 0x8002000A;
        public static readonly uint GUID_DEV_HCB = 0x80020037;
        public static readonly uint GUID_DEV_LAM_QX1 = 0x80020018;
        public static readonly uint GUID_DEV_LM_QX1 = 0x80020015;
        public static readonly uint GUID_DEV_PB_QX1 = 0x80020009;
        public static readonly uint GUID_DEV_SM2L = 0x8002003A;
        public static readonly uint GUID_DEV_SAJ_QX1 = 0x8002000D;
        public static readonly uint GUID_DEV_SCIM_QX1_1 = 0x80020013;
        public static readonly uint GUID_DEV_SPM_QX1 = 0x80020014;
        /// <summary>
        /// The three lowest low halves, 0x01 to 0x03, belong to these three entries.
        /// </summary>
        public static readonly uint GUID_DEV_PROGRAMMER = 0x80020001;
        public static readonly uint GUID_DEV_LOGICAL_MASTER = 0x80020002;
        public static readonly uint GUID_DEV_LOCAL = 0x80020003;
        public static readonly uint GUID_DEV_ESM_QX1 = 0x80020004;
        public static readonly uint GUID_DEV_BMS = 0x80020039;
        public static readonly uint GUID_DEV_CWS_LEFT_QX1 = 0x80020005;
        public static readonly uint GUID_DEV_CWS_RIGHT_QX1 = 0x80020006;
        public static readonly uint GUID_DEV_LIGHT_ONLY_MODULE = 0x80020008;
    }
    
    
}
