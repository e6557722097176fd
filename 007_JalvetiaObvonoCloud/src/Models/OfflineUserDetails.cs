/*
 * Bindable user record for offline display. Property setters go through SetField, which raises
 * PropertyChanged only when a value really changes. Name is computed as "LastName FirstName", so
 * changing either name also raises a notification for Name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Jalvetia.Obvono.Cloud.Models
{
    public class OfflineUserDetails: INotifyPropertyChanged
    {
        private int _userId;
        private string _lastName;
        private string _firstName;
        private string _remainingOfflineTime;

        public int UserId { get => _userId; set => SetField(ref _userId, value); }
        /// <summary>
        /// The Name notification is raised only after a real change to LastName, right after
        /// LastName's own notification. FirstName below does the same.
        /// </summary>
        public string LastName { get => _lastName; set { if (SetField(ref _lastName, value)) OnPropertyChanged("Name"); } }
        public string FirstName { get => _firstName; set { if (SetField(ref _firstName, value)) OnPropertyChanged("Name"); } }
        public string RemainingOfflineTime { get => _remainingOfflineTime; set => SetField(ref _remainingOfflineTime, value); }
        /// <summary>
        /// When both parts are null the result is a single space, because string concatenation
        /// treats null as empty.
        /// </summary>
        public string Name => LastName + " " + FirstName;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns true only when the stored value was replaced. object.Equals treats two nulls as
        /// equal, so null to null raises nothing. CallerMemberName supplies the name of the calling
        /// property.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
