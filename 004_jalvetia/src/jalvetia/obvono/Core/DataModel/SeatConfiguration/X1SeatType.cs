/*
 * Pairs a base parameter type with an IsSpecified flag that starts true and raises PropertyChanged
 * only when the value really changes. Dispose detaches every handler currently attached, so
 * subscribers stop receiving events from this instance.
 */
using System;
using System.ComponentModel;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration
{
    public class X1SeatType : INotifyPropertyChanged, IDisposable
    {
        public BaseParameterType Paramtype { get; set; }

        private bool _isSpecified = true;
        public bool IsSpecified
        {
            get
            {
                return this._isSpecified;
            }
            set
            {
                if (this._isSpecified != value)
                {
                    this._isSpecified = value;
                    OnPropertyChanged("IsSpecified");
                }
            }
        }

        #region INotifyPropertyChanged implementation

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        public void Dispose()
        {
            if (PropertyChanged != null)
            {
                // Walks the invocation list taken before the loop and removes each delegate in
                // turn.
                foreach (Delegate del in PropertyChanged.GetInvocationList())
                {
                    if (del != null)
                        PropertyChanged -= (PropertyChangedEventHandler)del;
                }
            }
        }
        #endregion

    }
}
