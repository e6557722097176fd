/*
 * A protobuf-serialized switch input record. Guid, DeviceGuids and Unused are members 1 to 3, each
 * written as fixed-size 4-byte values. DeviceGuids has no setter, so it always exposes the one
 * list created with the object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// A MIO switch input of the meta file: its GUID, the device types it belongs to and the
    /// device type given when that list is empty (Unused).
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SwitchDefinition")]
    public class SwitchDefinition : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// The list is created here and never replaced, so DeviceGuids is never null.
        /// </summary>
        private readonly List<uint> _deviceGuids = new List<uint>();

        public SwitchDefinition()
        {
        }

        /// <summary>
        /// The GUIDs are copied into this object's own list, so later changes to either list leave
        /// the other alone; toCopy must not be null.
        /// </summary>
        public SwitchDefinition(SwitchDefinition toCopy)
        {
            Guid = toCopy.Guid;
            Unused = toCopy.Unused;
            _deviceGuids.AddRange(toCopy.DeviceGuids);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint Guid { get; set; }

        [global::ProtoBuf.ProtoMember(2, Name = @"DeviceGuids", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public List<uint> DeviceGuids
        {
            get { return _deviceGuids; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Unused", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint Unused { get; set; }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Dispose only empties the list. The object and its list instance stay usable afterwards.
        /// </summary>
        public void Dispose()
        {
            _deviceGuids.Clear();
        }
    }
}
