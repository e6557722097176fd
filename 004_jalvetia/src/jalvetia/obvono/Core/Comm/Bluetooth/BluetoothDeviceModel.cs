using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    /// <inheritdoc />
    /// <summary>
    /// Class hold all information about discovered bluetooth device.
    /// </summary>
    public class BluetoothDeviceModel : INotifyPropertyChanged
    {
        #region Public Props

        /// <summary>
        /// Device name.
        /// </summary>
        public string DeviceName { get; set; }

        private Bond _bondState;

        /// <summary>
        /// Device BONDING state.
        /// </summary>
        public Bond BondState
        {
            get => _bondState;
            set
            {
                // Equal values raise no event, so listeners are notified only on an actual change.
                if (_bondState == value) return;
                _bondState = value;
                OnPropertyChanged(nameof(BondState));
            }
        }

        private string _deviceInfo;

        /// <summary>
        /// Some information about device.
        /// </summary>
        public string DeviceInfo
        {
            get => _deviceInfo;
            set
            {
                if (_deviceInfo == value) return;
                _deviceInfo = value;
                OnPropertyChanged(nameof(DeviceInfo));
            }
        }

        private string _deviceMacAddress;

        /// <summary>
        /// Device MAC Address in one single string.
        /// </summary>
        public string DeviceMACAddress
        {
            get => _deviceMacAddress;
            set
            {
                if (_deviceMacAddress == value) return;
                _deviceMacAddress = value;
                OnPropertyChanged(nameof(DeviceMACAddress));
            }
        }
        
        private List<Guid> _deviceUuid;

        /// <summary>
        /// List of available device services in Guids.
        /// </summary>
        public List<Guid> DeviceUUID
        {
            get => _deviceUuid;
            set
            {
                // The comparison is by reference, so a new list with the same services still
                // raises an event, while changing the existing list in place raises none.
                if (_deviceUuid == value) return;
                _deviceUuid = value;
                OnPropertyChanged(nameof(DeviceUUID));
            }
        }

        #endregion

        #region INotifyPropertyChanged

        /// <summary>
        /// OnPropertyChanged event handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// OnPropertyChanged helper method.
        /// </summary>
        /// <param name="propertyName">name of changed property.</param>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying to a local through the null-conditional call avoids a race with a handler
            // removed on another thread.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
