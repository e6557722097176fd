// Part of the stand-in for the wheelchair electronics (the simulated X1 system): the CiA 301 SDO abort codes its
// nodes answer with.

namespace Obvono.Stubs
{
    /// <summary>
    /// SDO abort codes (CiA 301) a simulated node returns; 0 means the access succeeded.
    /// </summary>
    public static class SdoAbort
    {
        public const uint None = 0;
        public const uint OutOfMemory = 0x05040005;
        public const uint WriteOnly = 0x06010001;
        public const uint ReadOnly = 0x06010002;
        public const uint ObjectDoesNotExist = 0x06020000;
        public const uint LengthMismatch = 0x06070010;
        public const uint SubIndexDoesNotExist = 0x06090011;
        public const uint InvalidValue = 0x06090030;
        public const uint DeviceState = 0x08000022;
    }
}
