/*
 * Encoder condition as uint: 0 connected, 1 disconnected, 2 overcurrent.
 */
namespace Jalvetia.Edes.Output
{
    
    public enum EEncoder : uint
    {
        EE_ENCODER_CONNECTED = 0U,
        EE_ENCODER_DISCONNECTED = 1U,
        EE_ENCODER_OVERCURRENT = 2U
    }
}
