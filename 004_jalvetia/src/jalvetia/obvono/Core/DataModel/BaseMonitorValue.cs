/*
 * Abstract monitor parameter that adds per-value addressing and scaling fields (device id, service
 * ids, index and sub-index, byte position, data size, conversationFactor, CANDataType) to
 * BaseParameter, which keeps the value and status logic.
 */
using Jalvetia.Edes.Output;

namespace Jalvetia.Obvono.Core.DataModel
{
    using x1meta = jalvetia.x1meta;
    public abstract class BaseMonitorValue : BaseParameter
    {
        protected BaseMonitorValue(BaseMonitorValue oldParam) : base(oldParam)
        {
            if (oldParam != null)
            {
                // The base constructor already copied these four, and the three flag setters
                // return early on equal values, so reassigning them raises no PropertyChanged. The
                // fields after them are plain auto-properties copied by value.
                ConnectValid = oldParam.ConnectValid;
                WriteValuePending = oldParam.WriteValuePending;
                WasModified = oldParam.WasModified;
                DataType = oldParam.DataType;
                deviceId = oldParam.deviceId;
                CANtype = oldParam.CANtype;
                dataSize = oldParam.dataSize;
                localServiceId = oldParam.localServiceId;
                remoteServiceId = oldParam.remoteServiceId;
                index = oldParam.index;
                subIndex = oldParam.subIndex;
                conversationFactor = oldParam.conversationFactor;
                bytePosition = oldParam.bytePosition;
                CANDataType = oldParam.CANDataType;
            }
        }

        protected BaseMonitorValue()
        {
        }

        public uint deviceId { get; set; }

        public ObjectType CANtype { get; set; }

        public ushort dataSize { get; set; }
        public ushort localServiceId { get; set; }
        public ushort remoteServiceId { get; set; }
        public ushort index { get; set; }
        public byte subIndex { get; set; }
        public float conversationFactor { get; set; }
        public uint bytePosition { get; set; }
        public x1meta.MonitorDataType CANDataType { get; set; }
    }
}
