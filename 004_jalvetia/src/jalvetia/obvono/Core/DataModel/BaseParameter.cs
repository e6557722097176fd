/*
 * Abstract base for device parameters that carries read, pending-write and connect values together
 * with status flags, patch flags and three minimum and three maximum limit slots, each held as a
 * uint id plus a resolved parameter. Most setters raise PropertyChanged only on a real change,
 * while the resolved limit references and ConnectValue raise on every assignment. The
 * OnPropertyChanged override ties the values together: whenever ActualValue or ConnectValue is
 * reported changed and both are non-null, WasModified is recomputed from their equality. Derived
 * types supply GetValues, Clone and Refresh, and their copy constructors chain to the one here.
 */
using System.Diagnostics.CodeAnalysis;

// ReSharper disable once CheckNamespace

namespace Jalvetia.Obvono.Core.DataModel
{
    public abstract class BaseParameter : EntityBase
    {
        #region Fields
        private bool _connectValid;
        private FunctionalBlock _fbRef;
        private bool _writeValuePending;
        private bool _wasModified;
        private bool _addToPatch;
        /// <summary>
        /// The uint limit fields hold ids of linked parameters and the BaseParameter fields below
        /// hold the resolved objects; nothing in this class keeps the two sets in step.
        /// </summary>
        private uint _minParRef_1;
        private uint _minParRef_2;
        private uint _minParRef_3;
        private uint _maxParRef_1;
        private uint _maxParRef_2;
        private uint _maxParRef_3;
        private BaseParameter _minParRefReal_3;
        private BaseParameter _minParRefReal_2;
        private BaseParameter _minParRefReal_1;
        private BaseParameter _maxParRefReal_3;
        private BaseParameter _maxParRefReal_2;
        private BaseParameter _maxParRefReal_1;
        /// <summary>
        /// Values are stored as object so derived types can expose typed views, as
        /// ByteArrayParameter does with byte[].
        /// </summary>
        private object _actualValue;
        private object _pendingWriteValue;
        private object _connectValue;
        private bool _readValuePending;
        #endregion
        /// <summary>
        /// Derived types take values over from another parameter here; ByteArrayParameter's version
        /// requires the same concrete type.
        /// </summary>
        public abstract void GetValues(BaseParameter param);
        public abstract BaseParameter Clone();
        public abstract void Refresh();

        #region Constructors
        /// <summary>
        /// Leaves all values null, flags false and limit ids 0.
        /// </summary>
        protected BaseParameter()
        {
        }

        /// <summary>
        /// Copies through the public setters, so each changed value raises PropertyChanged and runs
        /// the virtual OnPropertyChanged before any derived constructor body has run, which the
        /// CA2214 suppression accepts. ActualValue, ConnectValue, ReadValuePending and FbRef are
        /// not copied here and stay at their defaults; PendingWriteValue and the resolved limit
        /// parameters are copied as references, so the copy shares those objects with the source.
        /// With a null source nothing below is copied.
        /// </summary>
        [SuppressMessage("ReSharper", "CompareOfFloatsByEqualityOperator")]
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", MessageId = "8")]
        protected BaseParameter(BaseParameter oldParam) : base(oldParam)
        {
            if (oldParam != null)
            {
                ConnectValid = oldParam.ConnectValid;
                WriteValuePending = oldParam.WriteValuePending;
                PendingWriteValue = oldParam.PendingWriteValue;
                WasModified = oldParam.WasModified;
                DataType = oldParam.DataType;
                AddToPatch = oldParam.AddToPatch;
                MaxParRef_1 = oldParam.MaxParRef_1;
                MaxParRef_2 = oldParam.MaxParRef_2;
                MaxParRef_3 = oldParam.MaxParRef_3;
                MinParRef_1 = oldParam.MinParRef_1;
                MinParRef_2 = oldParam.MinParRef_2;
                MinParRef_3 = oldParam.MinParRef_3;
                MaxParRefReal_1 = oldParam.MaxParRefReal_1;
                MaxParRefReal_2 = oldParam.MaxParRefReal_2;
                MaxParRefReal_3 = oldParam.MaxParRefReal_3;
                MinParRefReal_1 = oldParam.MinParRefReal_1;
                MinParRefReal_2 = oldParam.MinParRefReal_2;
                MinParRefReal_3 = oldParam.MinParRefReal_3;
                IsPatched = oldParam.IsPatched;
            }
        }

        #endregion

        /// <summary>
        /// This Parameter is contained in the stored patched.
        /// </summary>
        public bool IsPatched { get; set; }

        #region Public Properties
        /// <summary>
        /// The actual value of the parameter has been read 
        /// </summary>
        public object ActualValue
        {
            get => _actualValue;
            set
            {
                // While the stored value is null every assignment stores and notifies, even null
                // over null; after that the stored object's Equals decides, so a boxed 5 over a
                // boxed 5 raises nothing while 6 over 5 stores and notifies.
                if (_actualValue == null || !_actualValue.Equals(value))
                {
                    _actualValue = value;
                    // The literal name is what OnPropertyChanged below matches to recompute
                    // WasModified, so renaming one without the other breaks that link.
                    OnPropertyChanged("ActualValue");
                }
            }
        }

        /// <summary>
        /// This value will be written to the HW
        /// </summary>
        public object PendingWriteValue
        {
            get => _pendingWriteValue;
            set
            {
                // Same change test as ActualValue: while nothing is stored, every assignment
                // notifies.
                if (_pendingWriteValue == null || !_pendingWriteValue.Equals(value))
                {
                    _pendingWriteValue = value;
                    OnPropertyChanged("PendingWriteValue");
                }
            }
        }

        /// <summary>
        /// True means, strategy has completed Connect()
        /// </summary>
        public bool ConnectValid
        {
            get => _connectValid;
            set
            {
                // The early return keeps equal assignments silent, so the copy constructors'
                // repeated assignments raise nothing; the other bool and uint setters follow the
                // same pattern.
                if (value == _connectValid)
                {
                    return;
                }
                _connectValid = value;
                OnPropertyChanged("ConnectValid");
            }
        }

        /// <summary>
        /// Not required db field
        /// </summary>
        public FunctionalBlock FbRef
        {
            get => _fbRef;
            set
            {
                // Static object.Equals: the same reference or both null counts as no change,
                // otherwise FunctionalBlock's Equals decides.
                if (Equals(value, _fbRef))
                    return;
                _fbRef = value;
                OnPropertyChanged("FbRef");
            }
        }

        /// <summary>
        /// True until the Connect(Write) method has been finished
        /// </summary>
        public bool WriteValuePending
        {
            get => _writeValuePending;
            set
            {
                if (value == _writeValuePending)
                {
                    return;
                }
                _writeValuePending = value;
                OnPropertyChanged("WriteValuePending");
            }
        }

        /// <summary>
        /// True until the Connect(Read) method has been finished
        /// </summary>
        public bool ReadValuePending
        {
            get => _readValuePending;
            set
            {
                if (value == _readValuePending)
                {
                    return;
                }
                _readValuePending = value;
                OnPropertyChanged("ReadValuePending");
            }
        }

        /// <summary>
        /// True if visualized stored write value is not same as ActualValue.
        /// </summary>
        public bool WasModified
        {
            get => _wasModified;
            set
            {
                if (value == _wasModified)
                {
                    return;
                }
                _wasModified = value;
                OnPropertyChanged("WasModified");
            }
        }

        /// <summary>
        /// Min Parameter Guid, if exists
        /// </summary>
        public uint MinParRef_1
        {
            get => _minParRef_1;
            set
            {
                if (value == _minParRef_1)
                {
                    return;
                }
                _minParRef_1 = value;
                OnPropertyChanged("MinParRef_1");
            }
        }

        /// <summary>
        /// Min Parameter Guid, if exists
        /// </summary>
        public uint MinParRef_2
        {
            get => _minParRef_2;
            set
            {
                if (value == _minParRef_2)
                {
                    return;
                }
                _minParRef_2 = value;
                OnPropertyChanged("MinParRef_2");
            }
        }

        /// <summary>
        /// Min Parameter Guid, if exists
        /// </summary>
        public uint MinParRef_3
        {
            get => _minParRef_3;
            set
            {
                if (value == _minParRef_3)
                {
                    return;
                }
                _minParRef_3 = value;
                OnPropertyChanged("MinParRef_3");
            }
        }

        /// <summary>
        /// Relation resolved Min Parameter, if exists. 
        /// </summary>
        public BaseParameter MinParRefReal_3
        {
            get => _minParRefReal_3;
            set
            {
                // No change test: every assignment raises, even of the same object.
                // Int32ParameterExtensions.GetRange reads these resolved objects, never the uint
                // ids.
                _minParRefReal_3 = value;
                OnPropertyChanged("MinParRefReal_3");
            }
        }

        /// <summary>
        /// Relation resolved Min Parameter, if exists. 
        /// </summary>
        public BaseParameter MinParRefReal_2
        {
            get => _minParRefReal_2;
            set
            {
                _minParRefReal_2 = value;
                OnPropertyChanged("MinParRefReal_2");
            }
        }

        /// <summary>
        /// Relation resolved Min Parameter, if exists. 
        /// </summary>
        public BaseParameter MinParRefReal_1
        {
            get => _minParRefReal_1;
            set
            {
                _minParRefReal_1 = value;
                OnPropertyChanged("MinParRefReal_1");
            }
        }

        /// <summary>
        /// Max Parameter Guid, if exists
        /// </summary>
        public uint MaxParRef_1
        {
            get => _maxParRef_1;
            set
            {
                if (value == _maxParRef_1)
                {
                    return;
                }
                _maxParRef_1 = value;
                OnPropertyChanged("MaxParRef_1");
            }
        }

        /// <summary>
        /// Max Parameter Guid, if exists
        /// </summary>
        public uint MaxParRef_2
        {
            get => _maxParRef_2;
            set
            {
                if (value == _maxParRef_2)
                {
                    return;
                }
                _maxParRef_2 = value;
                OnPropertyChanged("MaxParRef_2");
            }
        }

        /// <summary>
        /// Max Parameter Guid, if exists
        /// </summary>
        public uint MaxParRef_3
        {
            get => _maxParRef_3;
            set
            {
                if (value == _maxParRef_3)
                {
                    return;
                }
                _maxParRef_3 = value;
                OnPropertyChanged("MaxParRef_3");
            }
        }

        /// <summary>
        /// Relation resolved Max Parameter, if exists. 
        /// </summary>
        public BaseParameter MaxParRefReal_3
        {
            get => _maxParRefReal_3;
            set
            {
                _maxParRefReal_3 = value;
                OnPropertyChanged("MaxParRefReal_3");
            }
        }

        /// <summary>
        /// Relation resolved Max Parameter, if exists. 
        /// </summary>
        public BaseParameter MaxParRefReal_2
        {
            get => _maxParRefReal_2;
            set
            {
                _maxParRefReal_2 = value;
                OnPropertyChanged("MaxParRefReal_2");
            }
        }

        /// <summary>
        /// Relation resolved Max Parameter, if exists. 
        /// </summary>
        public BaseParameter MaxParRefReal_1
        {
            get => _maxParRefReal_1;
            set
            {
                _maxParRefReal_1 = value;
                OnPropertyChanged("MaxParRefReal_1");
            }
        }

        /// <summary>
        /// This Parmater will be contained in the Patch
        /// </summary>
        public bool AddToPatch
        {
            get => _addToPatch;
            set
            {
                if (value == _addToPatch)
                {
                    return;
                }
                _addToPatch = value;
                OnPropertyChanged("AddToPatch");
            }
        }

        /// <summary>
        /// Plain auto-property: assigning DataType raises no PropertyChanged.
        /// </summary>
        public ParameterDataType DataType { get; set; }

        public object ConnectValue
        {
            get => _connectValue;
            set
            {
                // No change test, so each assignment notifies and, through the override below,
                // re-evaluates WasModified.
                _connectValue = value;
                OnPropertyChanged("ConnectValue");
            }
        }
        #endregion

        protected override void OnPropertyChanged(string propertyName = null)
        {
            // The base notification goes out first, so listeners see the value change before any
            // WasModified change it causes.
            base.OnPropertyChanged(propertyName);
            if (propertyName == "ConnectValue" || propertyName == "ActualValue")
            {
                // Both values must be set; if either is null, WasModified keeps its last value.
                if (ActualValue != null && ConnectValue != null)
                {
                    // Example: ActualValue 5 with ConnectValue 7 sets true, and later setting
                    // ActualValue to 7 sets false. The WasModified notification re-enters this
                    // method but matches neither name, so it stops there.
                    WasModified = !ActualValue.Equals(ConnectValue);
                }
            }
        }
    }
}
