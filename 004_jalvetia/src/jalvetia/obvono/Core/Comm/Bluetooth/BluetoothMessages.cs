/*
 * Defines string constants that name Bluetooth connection and session events.
 */
namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    /// <summary>
    ///     Communication message string constants.
    /// </summary>
    public static class BluetoothMessages
    {
        public const string MESSAGE_BTDEVICE_CONNECTED = "BT_DEVICE_CONNECTED";

        public const string MESSAGE_BTDEVICE_CONNECTION_NOT_ACCEPTED = "BT_DEVICE_CONNECTION_NOT_ACCEPTED";

        public const string MESSAGE_BTDEVICE_CONNECTION_OPENING = "BT_DEVICE_CONNECTION_OPENING";

        public const string MESSAGE_BTDEVICE_DISCONNECTED = "BT_DEVICE_DISCONNECTED";

        /// <summary>
        /// Unlike the connection constants, the three session constants keep the MESSAGE_ prefix
        /// inside their string value, so compare against the constant and not a hand-typed literal.
        /// </summary>
        public const string MESSAGE_BTDEVICE_SESSION_CLOSED = "MESSAGE_BTDEVICE_SESSION_CLOSED";

        public const string MESSAGE_BTDEVICE_SESSION_CLOSING = "MESSAGE_BTDEVICE_SESSION_CLOSING";

        public const string MESSAGE_BTDEVICE_SESSION_OPEN = "MESSAGE_BTDEVICE_SESSION_OPEN";
    }
}
