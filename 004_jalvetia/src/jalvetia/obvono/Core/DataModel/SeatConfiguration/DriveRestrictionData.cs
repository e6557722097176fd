/*
 * Wraps one DriveRestriction model in three editable wrappers and keeps them in step with the
 * model. The constructor copies each model value and parameter type into its wrapper, then
 * subscribes a handler that writes later wrapper changes back. The drive limit also listens the
 * other way: reading DriveLimit subscribes to the model, so that a change of
 * startILevelReduction_Legacy toggles whether the limit is active. Without a model, every wrapper
 * property returns null.
 */
using prineNia;
using Jalvetia.Obvono.Core.Utilities.Infrastructure;
using System;
using System.ComponentModel;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration
{
    /// <summary>
    ///     evaluates the Data Model of the Drive Restriction
    /// </summary>
    public class DriveRestrictionData : IDisposable
    {
        #region private fields

        private readonly X1SeatTypeInt32 _driveLimit = new X1SeatTypeInt32();
        private readonly X1SeatTypeEnum _chairDriveLimit = new X1SeatTypeEnum();
        private readonly X1SeatTypeEnum _displayIndication = new X1SeatTypeEnum();

        #endregion private fields

        #region public properties

        public DriveRestriction DriveRestrictionModel { get; set; }
        public bool IsFallback { get; set; }
        /// <summary>
        /// Returns the wrapper even when the model had no ChairDriveLimitType, in which case the
        /// constructor left it unset and unsubscribed.
        /// </summary>
        public X1SeatTypeEnum ChairDriveLimit => DriveRestrictionModel == null ? null : _chairDriveLimit;

        public X1SeatTypeInt32 DriveLimit
        {
            get
            {
                if (DriveRestrictionModel == null)
                {
                    return null;
                }
                Int32ParameterType paramType = _driveLimit.Int32ParamTypeRef;
                if (paramType != null)
                {
                    // A step size of 0 becomes 1 on each read, while a step size of 5 stays 5.
                    paramType.StepSize = paramType.StepSize == 0 ? 1 : paramType.StepSize;
                }

                // Removing the handler before adding it leaves one subscription however often the
                // getter is read. Until DriveLimit is first read, model changes do not reach the
                // wrapper.
                DriveRestrictionModel.PropertyChanged -= DriveRestrictionOnPropertyChanged;
                DriveRestrictionModel.PropertyChanged += DriveRestrictionOnPropertyChanged;
                return _driveLimit;
            }
        }

        public X1SeatTypeEnum DisplayIndication
        {
            get => DriveRestrictionModel == null ? null : _displayIndication;
            // Writes to the model and the wrapper, and ignores the passed value when no model is attached.
            // A null value with a model attached throws.
            set
            {
                if (DriveRestrictionModel != null)
                {
                    DriveRestrictionModel.displayIndication = value.ActualValue;
                    _displayIndication.ActualValue = value.ActualValue;
                }
            }
        }

        public SeatConfig MainSeatModel { get; }

        #endregion public properties

        #region constructor and destructor
        /// <summary>
        /// Leaves all wrappers unattached, so their properties return null and the
        /// DisplayIndication setter does nothing.
        /// </summary>
        public DriveRestrictionData()
        {
        }

        public DriveRestrictionData(DriveRestriction model, SeatConfig mainModel, bool isFallback)
        {
            IsFallback = isFallback;
            DriveRestrictionModel = model;

            if (model.ChairDriveLimitType != null)
            {
                // Values are copied before each handler is attached, so loading them does not
                // write them back to the model.
                _chairDriveLimit.ActualValue = model.ChairDriveLimit;
                _chairDriveLimit.EnumParamTypeRef = model.ChairDriveLimitType;
                _chairDriveLimit.PropertyChanged += ChairDriveLimitOnPropertyChanged;
            }

            // The model stores the legacy limit as uint and the wrapper stores it as int.
            // DriveLimitOnPropertyChanged casts it back.
            _driveLimit.ActualValue = (int)DriveRestrictionModel.driveLimit_Legacy;
            _driveLimit.Int32ParamTypeRef = model.DriveLimitType;
            _driveLimit.PropertyChanged += DriveLimitOnPropertyChanged;

            _displayIndication.ActualValue = model.displayIndication;
            _displayIndication.EnumParamTypeRef = model.DisplayIndicationType;
            _displayIndication.PropertyChanged += DisplayIndicationOnPropertyChanged;
            MainSeatModel = mainModel;
        }

        public void Dispose()
        {
            _chairDriveLimit?.Dispose();
            _driveLimit?.Dispose();
            _displayIndication?.Dispose();
        }
        #endregion constructor and destructor

        #region Property changed methods


        private void ChairDriveLimitOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (DriveRestrictionModel != null)
            {
                if (sender is X1SeatTypeEnum propertySender && e.PropertyName == "ActualValue")
                {
                    DriveRestrictionModel.ChairDriveLimit = propertySender.ActualValue;
                }
            }
        }

        private void DriveLimitOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (DriveRestrictionModel != null)
            {
                if (sender is X1SeatTypeInt32 propertySender && e.PropertyName == "ActualValue")
                {
                    DriveRestrictionModel.driveLimit_Legacy = (uint)propertySender.ActualValue;
                    // Setting IsActive goes through the DriveLimit getter, which also ensures the
                    // model subscription. If the model then reports startILevelReduction_Legacy as
                    // changed to false, DriveRestrictionOnPropertyChanged sets IsActive to true
                    // again.
                    DriveLimit.IsActive = true;
                    DriveRestrictionModel.startILevelReduction_Legacy = false;
                }
            }
        }

        private void DriveRestrictionOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // True deactivates the drive limit and clears ignoreInIlevelProfile, while false
            // reactivates the limit.
            if (sender is DriveRestriction model && (e.PropertyName.Equals(@"startILevelReduction_Legacy")))
            {
                bool status = model.startILevelReduction_Legacy;
                DriveLimit.IsActive = !status;
                if (status == true)
                {
                    DriveRestrictionModel.ignoreInIlevelProfile = false;
                }
            }
        }

        private void DisplayIndicationOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (DriveRestrictionModel != null)
            {
                if (sender is X1SeatTypeEnum propertySender)
                {
                    // Writes only when the value differs. The DisplayIndication setter updates the
                    // model before the wrapper, so its change causes no second write.
                    if (DriveRestrictionModel.displayIndication != propertySender.ActualValue)
                    {
                        DriveRestrictionModel.displayIndication = propertySender.ActualValue;
                    }
                }
            }
        }
        #endregion Property changed methods
    }
}
