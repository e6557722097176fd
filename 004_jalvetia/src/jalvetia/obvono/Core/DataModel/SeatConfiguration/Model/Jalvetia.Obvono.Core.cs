/*
 * Two data-binding adapters and a switch subclass share this code. InclinationSensorData wraps one
 * InclinationSensorAngle model and hands out new parameter wrappers for its angle and threshold
 * condition. It uses the chair-base parameter types when the model's assigned sensor id equals one
 * fixed id, and its event handlers copy wrapper edits into the model and model angle changes into
 * the current wrapper. EsmSupportDataContext keeps the switches of MioSwitchData that belong to
 * four fixed device type ids, orders them by MioTools.SwitchPosition, pairs each with a MappedIo
 * and shows them as pages of eight entries, where entries n and n+4 form one button. Every change
 * passes through its Changed override, which refreshes the derived data and the page properties.
 * EsmSwitchDefinition is the switch copy that records the device module chosen for it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Jalvetia;
using Jalvetia.Obvono.Core;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.DataModel.Mio;
using Jalvetia.Obvono.Core.DataModel.SeatConfiguration.Model;
using Jalvetia.Obvono.Core.Utilities;
using Jalvetia.Obvono.Core.Utilities.Logging;
using jalvetia.x1meta;
using InclinationSensorAngle = prineNia.InclinationSensorAngle;
using MappedIo = belviVel.MappedIo;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration.Model
{
    /// <summary>
    /// Adapter between one InclinationSensorAngle model and the UI. Most members read the model on
    /// every call instead of caching, so they always follow the model that is currently assigned.
    /// Members that dereference the model without a null check (IsChairBase, TresholdConditionId,
    /// ShowInInclinationThresholds) throw once Dispose has cleared it.
    /// </summary>
    public class InclinationSensorData : INotifyPropertyChanged, IDisposable, IInclinationSensorData
    {
        /// <summary>
        /// The setter subscribes the new model before it unsubscribes the old one. If the same
        /// instance is assigned again, the add and the remove cancel out and exactly one
        /// PropertyOfInclinationSensorChanged subscription remains.
        /// </summary>
        public InclinationSensorAngle InclinationSensorDataModel
        {
            get
            {
                return _inclinationSensorDataModel;
            }
            set
            {
                if (value != null)
                {
                    value.PropertyChanged += PropertyOfInclinationSensorChanged;
                }
                if (_inclinationSensorDataModel != null)
                {
                    _inclinationSensorDataModel.PropertyChanged -= PropertyOfInclinationSensorChanged;
                }
                _inclinationSensorDataModel = value;
            }
        }

        /// <summary>
        /// Protected, so only subclasses create instances. The model is assigned through the
        /// property so that the PropertyOfInclinationSensorChanged hook gets attached.
        /// </summary>
        protected InclinationSensorData(InclinationSensorAngle inclinationModel, bool isFallback)
        {
            InclinationSensorDataModel = inclinationModel;
            _isFallback = isFallback;
        }

        /// <summary>
        /// Every read disposes the previous angle wrapper and builds a new one, so a caller must
        /// not hold on to an older instance. The parameter type comes from AngleTypeChairBase or
        /// AngleType, depending on IsChairBase. Returns null when no model is assigned.
        /// </summary>
        public X1SeatTypeInt32 SwitchType
        {
            get
            {
                if (InclinationSensorDataModel == null)
                {
                    return null;
                }
                if (_angleType != null)
                {
                    RemoveAngleType();
                }
                _angleType = new X1SeatTypeInt32
                {
                    Int32ParamTypeRef = (IsChairBase ? new Int32ParameterType(InclinationSensorDataModel.AngleTypeChairBase) : new Int32ParameterType(InclinationSensorDataModel.AngleType)),
                    ConnectValid = true
                };
                // A stored angle outside the parameter's absolute range is replaced by the type's
                // default value, and that default is also written back to the model. For example,
                // with a range of -10 to 10 and a default of 0, a stored 25 becomes 0 in both
                // places.
                if (InclinationSensorDataModel.angle < _angleType.AbsoluteMinimum || InclinationSensorDataModel.angle > _angleType.AbsoluteMaximum)
                {
                    _angleType.ActualValue = (IsChairBase ? InclinationSensorDataModel.AngleTypeChairBase.DefaultValue : InclinationSensorDataModel.AngleType.DefaultValue);
                    _angleType.ConnectValue = (IsChairBase ? InclinationSensorDataModel.AngleTypeChairBase.DefaultValue : InclinationSensorDataModel.AngleType.DefaultValue);
                    InclinationSensorDataModel.angle = _angleType.ActualValue;
                }
                else
                {
                    _angleType.ActualValue = InclinationSensorDataModel.angle;
                    _angleType.ConnectValue = InclinationSensorDataModel.angle;
                }
                // Removing a handler before adding it keeps one subscription per handler, even
                // though this getter runs again and again. The model handler is not removed by
                // RemoveAngleType, so the remove is needed here.
                _angleType.PropertyChanged -= AngleOnPropertyChanged;
                _angleType.PropertyChanged += AngleOnPropertyChanged;
                InclinationSensorDataModel.PropertyChanged -= OnInclinationSensorDataModelOnPropertyChanged;
                InclinationSensorDataModel.PropertyChanged += OnInclinationSensorDataModelOnPropertyChanged;
                // The wrapper is registered with ParameterPatching only after its value and
                // handlers are in place.
                ParameterPatching.TrySetPathValue(_angleType);
                return _angleType;
            }
            // Without a model the write is silently dropped, whereas the TresholdCondition setter
            // throws in that case. A write also sets angleSpecified, so the value counts as
            // explicitly set.
            set
            {
                if (InclinationSensorDataModel == null)
                {
                    return;
                }
                InclinationSensorDataModel.angle = value.ActualValue;
                InclinationSensorDataModel.angleSpecified = true;
            }
        }

        /// <summary>
        /// Builds a new enum wrapper on every read, using the chair-base or the normal condition
        /// type. Edits made on the returned wrapper reach the model through
        /// TresholdConditionOnPropertyChanged, which is attached to each wrapper handed out.
        /// </summary>
        public X1SeatTypeEnum TresholdCondition
        {
            get
            {
                if (InclinationSensorDataModel == null)
                {
                    return null;
                }
                var x1SeatTypeEnum = new X1SeatTypeEnum
                {
                    EnumParamTypeRef = (IsChairBase ? InclinationSensorDataModel.TresholdConditionTypeChairBase : InclinationSensorDataModel.TresholdConditionType),
                    ActualValue = InclinationSensorDataModel.tresholdCondition
                };
                x1SeatTypeEnum.PropertyChanged += TresholdConditionOnPropertyChanged;
                return x1SeatTypeEnum;
            }
            // Copies the value and marks the condition as specified. Without a model it throws
            // NullReferenceException.
            set
            {
                if (InclinationSensorDataModel != null)
                {
                    InclinationSensorDataModel.tresholdCondition = value.ActualValue;
                    InclinationSensorDataModel.tresholdConditionSpecified = true;
                    return;
                }
                throw new NullReferenceException("InclinationSensorDataModel");
            }
        }

        /// <summary>
        /// Maps between the stored condition value and its index in TresholdConditionValues. For
        /// example, with values [0, 5, 9] and a stored condition of 5 the getter returns 1. A value
        /// that is not in the list gives IndexOf -1, which the cast turns into uint.MaxValue.
        /// </summary>
        public uint TresholdConditionId
        {
            get
            {
                return (uint)TresholdConditionValues.IndexOf(InclinationSensorDataModel.tresholdCondition);
            }
            // An index outside TresholdConditionValues throws ArgumentOutOfRangeException from the
            // list indexer. This includes any index when the list is empty.
            set
            {
                // The value is an index into the list, and the model receives the condition value
                // at that index, as the getter above expects.
                InclinationSensorDataModel.tresholdCondition = TresholdConditionValues[(int)value];
                OnPropertyChanged("TresholdConditionId");
            }
        }

        /// <summary>
        /// Display names for the condition, taken from the same EnumDispTypeRef as
        /// TresholdConditionValues. Returns an empty array when the model, the selected condition
        /// type or its display reference is missing.
        /// </summary>
        public string[] TresholdConditionTexts
        {
            get
            {
                if (!IsChairBase && InclinationSensorDataModel?.TresholdConditionType != null && InclinationSensorDataModel.TresholdConditionType.EnumDispTypeRef != null)
                {
                    return InclinationSensorDataModel.TresholdConditionType.EnumDispTypeRef.DisplayNames;
                }
                if (IsChairBase && InclinationSensorDataModel?.TresholdConditionTypeChairBase != null && InclinationSensorDataModel.TresholdConditionTypeChairBase.EnumDispTypeRef != null)
                {
                    return InclinationSensorDataModel.TresholdConditionTypeChairBase.EnumDispTypeRef.DisplayNames;
                }
                return new string[0];
            }
        }

        /// <summary>
        /// Condition values, picked by the same chair-base rule as TresholdConditionTexts. Returns
        /// a new empty list when no display reference is available.
        /// </summary>
        public List<uint> TresholdConditionValues
        {
            get
            {
                if (!IsChairBase && InclinationSensorDataModel?.TresholdConditionType != null && InclinationSensorDataModel.TresholdConditionType.EnumDispTypeRef != null)
                {
                    return InclinationSensorDataModel.TresholdConditionType.EnumDispTypeRef.EnumeratorValues;
                }
                if (IsChairBase && InclinationSensorDataModel?.TresholdConditionTypeChairBase != null && InclinationSensorDataModel.TresholdConditionTypeChairBase.EnumDispTypeRef != null)
                {
                    return InclinationSensorDataModel.TresholdConditionTypeChairBase.EnumDispTypeRef.EnumeratorValues;
                }
                return new List<uint>();
            }
        }

        /// <summary>
        /// Exposes the assigned sensor as its position in the key order of
        /// Dependencies.InclinationSensorIds. For example, with keys 10, 20 and 30 and an assigned
        /// id of 20, the getter returns 1. An id that is not in the keys gives uint.MaxValue
        /// through the cast of -1.
        /// </summary>
        public uint InclinationSensorId
        {
            get
            {
                if (InclinationSensorDataModel != null)
                {
                    return (uint)Dependencies.InclinationSensorIds.Keys.ToList<uint>().IndexOf(InclinationSensorDataModel.assignedlogicalInclinationSensorId);
                }
                throw new NullReferenceException("InclinationSensorDataModel");
            }
            set
            {
                // The index is turned into a key before the null check, so an index outside the
                // keys throws from ElementAt even when no model is assigned.
                uint sensorId = Dependencies.InclinationSensorIds.Keys.ElementAt((int)value);
                if (InclinationSensorDataModel != null)
                {
                    // The notification is raised only for a real change. Changing the sensor can
                    // flip IsChairBase, and with it the parameter types behind SwitchType,
                    // TresholdCondition and the condition texts and values.
                    if (InclinationSensorDataModel.assignedlogicalInclinationSensorId != sensorId)
                    {
                        InclinationSensorDataModel.assignedlogicalInclinationSensorId = sensorId;
                        InclinationSensorDataModel.assignedlogicalInclinationSensorIdSpecified = true;
                        OnPropertyChanged("");
                        return;
                    }
                }
                else
                {
                    throw new NullReferenceException("InclinationSensorDataModel");
                }
            }
        }

        /// <summary>
        /// ToDictionary always builds a new dictionary, so callers can change the result without
        /// touching Dependencies.InclinationSensorIds.
        /// </summary>
        protected virtual Dictionary<uint, string> InclinationSensors
        {
            get
            {
                return Jalvetia.Obvono.Core.Utilities.Extensions.Clone(Dependencies.InclinationSensorIds).ToDictionary((KeyValuePair<uint, string> x) => x.Key, (KeyValuePair<uint, string> x) => x.Value);
            }
        }

        /// <summary>
        /// True only when the assigned logical sensor id equals one fixed id. It dereferences the
        /// model, so it requires a model to be assigned.
        /// </summary>
        public bool IsChairBase
        {
            get
            {
                return InclinationSensorDataModel.assignedlogicalInclinationSensorId == 2161246215U;
            }
        }

        /// <summary>
        /// Raises RestrictionId only when the value actually changes.
        /// </summary>
        public uint RestrictionId
        {
            get
            {
                return _restrictionId;
            }
            set
            {
                if (_restrictionId != value)
                {
                    _restrictionId = value;
                    OnPropertyChanged("RestrictionId");
                }
            }
        }

        /// <summary>
        /// Raises PresetId only when the value actually changes.
        /// </summary>
        public uint PresetId
        {
            get
            {
                return _presetId;
            }
            set
            {
                if (PresetId != value)
                {
                    _presetId = value;
                    OnPropertyChanged("PresetId");
                }
            }
        }

        /// <summary>
        /// Reads as true unless the specified flag is set and the stored value is false. The setter
        /// changes only the specified flag. Setting true clears the flag, so the getter returns
        /// true. Setting false sets the flag, so the getter then returns
        /// showInInclinationThresholds exactly as stored in the model.
        /// </summary>
        public bool ShowInInclinationThresholds
        {
            get
            {
                return !InclinationSensorDataModel.showInInclinationThresholdsSpecified || InclinationSensorDataModel.showInInclinationThresholds;
            }
            set
            {
                InclinationSensorDataModel.showInInclinationThresholdsSpecified = !value;
            }
        }

        /// <summary>
        /// Always passes true, so Dispose(bool) releases the angle wrapper and detaches from the
        /// model.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Empty hook that receives every property change of the assigned model, attached through
        /// the InclinationSensorDataModel setter. Subclasses override it to react.
        /// </summary>
        protected virtual void PropertyOfInclinationSensorChanged(object sender, PropertyChangedEventArgs args)
        {
        }

        /// <summary>
        /// Keeps the current angle wrapper in step with the model and ignores every property except
        /// "angle". The wrapper's value is then set to the patched value, which fires
        /// AngleOnPropertyChanged. That handler writes the model only if the two values differ, so
        /// the round trip ends once both sides hold the same value.
        /// </summary>
        private void OnInclinationSensorDataModelOnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName != "angle")
            {
                return;
            }
            // A temporary copy of the current wrapper is used for the patch lookup and is disposed
            // when the using block ends. Only _angleType itself receives the result.
            using (var x1SeatTypeInt = new X1SeatTypeInt32(_angleType))
            {
                ParameterPatching.TryRemovePathValue(x1SeatTypeInt);
                if (x1SeatTypeInt.ActualValue != InclinationSensorDataModel.angle)
                {
                    x1SeatTypeInt.ActualValue = InclinationSensorDataModel.angle;
                    _angleType.ActualValue = ParameterPatching.GetPatchedActualValue<int>(x1SeatTypeInt);
                }
            }
        }

        /// <summary>
        /// Copies a user edit of the wrapper's ActualValue into the model and always marks
        /// angleSpecified for such an edit. Changes to other properties are ignored. Any exception
        /// is logged at debug level and swallowed, so a failed write leaves the model unchanged
        /// without telling the caller.
        /// </summary>
        private void AngleOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            try
            {
                var x1SeatTypeInt = new X1SeatTypeInt32(sender as X1SeatTypeInt32);
                ParameterPatching.TryRemovePathValue(x1SeatTypeInt);
                if (x1SeatTypeInt != null && propertyChangedEventArgs.PropertyName == "ActualValue" && InclinationSensorDataModel != null)
                {
                    // The comparison avoids writing an equal value, which would otherwise start
                    // OnInclinationSensorDataModelOnPropertyChanged again.
                    if (InclinationSensorDataModel.angle != x1SeatTypeInt.ActualValue)
                    {
                        InclinationSensorDataModel.angle = x1SeatTypeInt.ActualValue;
                    }
                    InclinationSensorDataModel.angleSpecified = true;
                }
            }
            catch (Exception ex)
            {
                ObvonoLogger.Log.Debug<Exception>(ex);
            }
        }

        /// <summary>
        /// Does not filter by property name: any change on a handed-out condition wrapper copies
        /// its ActualValue into the model and marks the condition as specified.
        /// </summary>
        private void TresholdConditionOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            var x1SeatTypeEnum = sender as X1SeatTypeEnum;
            if (x1SeatTypeEnum != null && InclinationSensorDataModel != null)
            {
                InclinationSensorDataModel.tresholdCondition = x1SeatTypeEnum.ActualValue;
                InclinationSensorDataModel.tresholdConditionSpecified = true;
            }
        }

        /// <summary>
        /// The handler is copied to a local first, so a subscriber that detaches between the null
        /// check and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged == null)
            {
                return;
            }
            propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// With disposing false nothing is released. Assigning null through the property also
        /// removes the PropertyOfInclinationSensorChanged hook, because the setter unsubscribes the
        /// old model.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_angleType != null)
                {
                    RemoveAngleType();
                }
                if (InclinationSensorDataModel != null)
                {
                    InclinationSensorDataModel.PropertyChanged -= OnInclinationSensorDataModelOnPropertyChanged;
                    InclinationSensorDataModel = null;
                }
            }
        }

        /// <summary>
        /// The handler is detached and the parameter type reference is cleared before the wrapper
        /// is disposed. Leaving the field null makes the next SwitchType read build a new wrapper.
        /// </summary>
        private void RemoveAngleType()
        {
            if (_angleType != null)
            {
                _angleType.PropertyChanged -= AngleOnPropertyChanged;
                _angleType.Int32ParamTypeRef = null;
                _angleType.Dispose();
            }
            _angleType = null;
        }

        /// <summary>
        /// The wrapper most recently returned by SwitchType. It is replaced on every read and is
        /// the target of model angle updates.
        /// </summary>
        private X1SeatTypeInt32 _angleType;

        private InclinationSensorAngle _inclinationSensorDataModel;

        private bool _isFallback;

        private uint _presetId;

        private uint _restrictionId;
    }
}

namespace Jalvetia.Obvono.Core.DataModel.Mio
{
    /// <summary>
    /// View model for the ESM button pages. EsmSwitchConfiguration is split into pages of eight
    /// MappedIo entries. For page p and button n (0 to 3), FunctionPosn is entry p*8+n and
    /// FunctionPosna is entry p*8+n+4. When that pair matches a combined function, the button is
    /// not simple, and clearing either half clears both.
    /// </summary>
    public class EsmSupportDataContext : MioSupportDataContext, IEsmSupportDataContext
    {
        /// <summary>
        /// Built lazily on the first read. If UpdateInternalConfig finds a missing source it leaves
        /// the field null, so the getter returns null and tries again on the next read. The setter
        /// goes through Changed, which copies the list into MioMappedIoConfig and refreshes the
        /// page properties.
        /// </summary>
        public virtual List<MappedIo> EsmSwitchConfiguration
        {
            get
            {
                if (_esmSwitchConfiguration == null)
                {
                    UpdateInternalConfig();
                }
                return _esmSwitchConfiguration;
            }
            set
            {
                _esmSwitchConfiguration = value;
                Changed("EsmSwitchConfiguration");
            }
        }

        /// <summary>
        /// Stays null until Changed("MioFunctionData") runs. After that it holds the functions of
        /// MioFunctionData whose EsmEnabled equals 1.
        /// </summary>
        public ObservableCollection<FunctionDefinition> EsmFunctionData { get; private set; }

        /// <summary>
        /// Negative values are clamped to 0, and there is no upper bound. Page p uses entries p*8
        /// to p*8+7, so page 2 needs at least 24 entries. Every assignment refreshes all page
        /// properties, even when the value does not change.
        /// </summary>
        public int SelectedPage
        {
            get
            {
                return _selectedPage;
            }
            set
            {
                _selectedPage = ((value >= 0) ? value : 0);
                TriggerUpdate();
            }
        }

        /// <summary>
        /// False only when the pair FunctionPos0/FunctionPos0a matches a combined function in that
        /// order. If either half is null, the button counts as simple.
        /// </summary>
        public bool IsSimplePos0
        {
            get
            {
                return FindCombinedFunction(FunctionPos0, FunctionPos0a) == null;
            }
        }

        public bool IsSimplePos1
        {
            get
            {
                return FindCombinedFunction(FunctionPos1, FunctionPos1a) == null;
            }
        }

        public bool IsSimplePos2
        {
            get
            {
                return FindCombinedFunction(FunctionPos2, FunctionPos2a) == null;
            }
        }

        public bool IsSimplePos3
        {
            get
            {
                return FindCombinedFunction(FunctionPos3, FunctionPos3a) == null;
            }
        }

        /// <summary>
        /// Entry SelectedPage*8 of the current page. Returns null when the configuration is null or
        /// empty.
        /// </summary>
        public FunctionDefinition FunctionPos0
        {
            get
            {
                if (EsmSwitchConfiguration != null && EsmSwitchConfiguration.Count != 0)
                {
                    return EsmSwitchConfiguration[SelectedPage * 8].FunctionReference;
                }
                return null;
            }
            // Clearing a combined button also clears its partner. Trace: this entry is set to
            // null, then FunctionPos0a = null runs; IsSimplePos0 is now true because one half is
            // null, so that setter simply nulls entry +4 and does not call back here. Setting a
            // function, or clearing a simple button, touches only this entry.
            set
            {
                if (EsmSwitchConfiguration != null && EsmSwitchConfiguration.Count != 0)
                {
                    if (value == null && !IsSimplePos0)
                    {
                        EsmSwitchConfiguration[SelectedPage * 8].FunctionReference = null;
                        FunctionPos0a = null;
                    }
                    else
                    {
                        EsmSwitchConfiguration[SelectedPage * 8].FunctionReference = value;
                    }
                    Changed("FunctionPos0");
                }
            }
        }

        /// <summary>
        /// Second half of button 0, at entry SelectedPage*8+4. Returns null when there is no
        /// configuration.
        /// </summary>
        public FunctionDefinition FunctionPos0a
        {
            get
            {
                if (EsmSwitchConfiguration != null && EsmSwitchConfiguration.Count != 0)
                {
                    return EsmSwitchConfiguration[SelectedPage * 8 + 4].FunctionReference;
                }
                return null;
            }
            // Mirrors the FunctionPos0 setter. Clearing a combined pair also nulls FunctionPos0
            // through its setter, and that setter then sees a simple button and does not recurse.
            set
            {
                if (EsmSwitchConfiguration != null && EsmSwitchConfiguration.Count != 0)
                {
                    if (value == null && !IsSimplePos0)
                    {
                        EsmSwitchConfiguration[SelectedPage * 8 + 4].FunctionReference = null;
                        FunctionPos0 = null;
                    }
                    else
                    {
                        EsmSwitchConfiguration[SelectedPage * 8 + 4].FunctionReference = value;
                    }
                    Changed("FunctionPos0a");
                }
            }
        }

        /// <summary>
        /// Button 1 of the page, at entry SelectedPage*8+1. Its partner is FunctionPos1a at +5.
        /// </summary>
        public FunctionDefinition FunctionPos1
        {
            get
            {
                if (EsmSwitchConfiguration != null && EsmSwitchConfiguration.Count != 0)
                {
                    return EsmSwitchConfiguration[SelectedPage * 8 + 1].FunctionReference;
                }
                return null;
            }
            // Same clearing rule as FunctionPos0, applied to the pair at offsets 1 and 5.
            set
            {
                if (EsmSwitchConfiguration != null && EsmSwitchConfiguration.Count != 0)
                {
                    if (value == null && !IsSimplePos1)
                    {
                        EsmSwitchConfiguration[SelectedPage * 8 + 1].FunctionReference = null;
                        FunctionPos1a = null;
                    }
                    else
                    {
                        EsmSwitchConfiguration[SelectedPage * 8 + 1].FunctionReference = value;
                    }
                    Changed("FunctionPos1");
                }
            }
        }

        /// <summary>
        /// Second half of button 1, at entry SelectedPage*8+5.
        /// </summary>
        public FunctionDefinition FunctionPos1a
        {
            get
            {
                if (EsmSwitchConfiguration != null && EsmSwitchConfiguration.Count != 0)
                {
                    return EsmSwitchConfiguration[SelectedPage * 8 + 1 + 4].FunctionReference;
                }
                return null;
            }
            // When the pair is combined, clearing it also nulls FunctionPos1. Otherwise only this
            // entry changes.
            set
            {
                if (EsmSwitchConfiguration != null && EsmSwitchConfiguration.Count != 0)
                {
                    if (value == null && !IsSimplePos1)
                    {
                        EsmSwitchConfiguration[SelectedPage * 8 + 1 + 4].FunctionReference = null;
                        FunctionPos1 = null;
                    }
                    else
                    {
                        EsmSwitchConfiguration[SelectedPage * 8 + 1 + 4].FunctionReference = value;
                    }
                    Changed("FunctionPos1a");
                }
            }
        }

        /// <summary>
        /// Button 2 of the page, at entry SelectedPage*8+2. Its partner is FunctionPos2a at +6.
        /// </summary>
        public FunctionDefinition FunctionPos2
        {
            get
            {
                if (EsmSwitchConfiguration != null && EsmSwitchConfiguration.Count != 0)
                {
                    return EsmSwitchConfiguration[SelectedPage * 8 + 2].FunctionReference;
                }
                return null;
            }
            // Same clearing rule as FunctionPos0, applied to the pair at offsets 2 and 6.
            set
            {
                if (EsmSwitchConfiguration != null && EsmSwitchConfiguration.Count != 0)
                {
                    if (value == null && !IsSimplePos2)
                    {
                        EsmSwitchConfiguration[SelectedPage * 8 + 2].FunctionReference = null;
                        FunctionPos2a = null;
                    }
                    else
                    {
                        EsmSwitchConfiguration[SelectedPage * 8 + 2].FunctionReference = value;
                    }
                    Changed("FunctionPos2");
                }
            }
        }

        /// <summary>
        /// Second half of button 2, at entry SelectedPage*8+6.
        /// </summary>
        public FunctionDefinition FunctionPos2a
        {
            get
            {
                if (EsmSwitchConfiguration != null && EsmSwitchConfiguration.Count != 0)
                {
                    return EsmSwitchConfiguration[SelectedPage * 8 + 2 + 4].FunctionReference;
                }
                return null;
            }
            // When the pair is combined, clearing it also nulls FunctionPos2. Otherwise only this
            // entry changes.
            set
            {
                if (EsmSwitchConfiguration != null && EsmSwitchConfiguration.Count != 0)
                {
                    if (value == null && !IsSimplePos2)
                    {
                        EsmSwitchConfiguration[SelectedPage * 8 + 2 + 4].FunctionReference = null;
                        FunctionPos2 = null;
                    }
                    else
                    {
                        EsmSwitchConfiguration[SelectedPage * 8 + 2 + 4].FunctionReference = value;
                    }
                    Changed("FunctionPos2a");
                }
            }
        }

        /// <summary>
        /// Button 3 of the page, at entry SelectedPage*8+3. Its partner is FunctionPos3a at +7.
        /// </summary>
        public FunctionDefinition FunctionPos3
        {
            get
            {
                if (EsmSwitchConfiguration != null && EsmSwitchConfiguration.Count != 0)
                {
                    return EsmSwitchConfiguration[SelectedPage * 8 + 3].FunctionReference;
                }
                return null;
            }
            // Same clearing rule as FunctionPos0, applied to the pair at offsets 3 and 7.
            set
            {
                if (EsmSwitchConfiguration != null && EsmSwitchConfiguration.Count != 0)
                {
                    if (value == null && !IsSimplePos3)
                    {
                        EsmSwitchConfiguration[SelectedPage * 8 + 3].FunctionReference = null;
                        FunctionPos3a = null;
                    }
                    else
                    {
                        EsmSwitchConfiguration[SelectedPage * 8 + 3].FunctionReference = value;
                    }
                    Changed("FunctionPos3");
                }
            }
        }

        /// <summary>
        /// Second half of button 3, at entry SelectedPage*8+7, the last entry of the page.
        /// </summary>
        public FunctionDefinition FunctionPos3a
        {
            get
            {
                if (EsmSwitchConfiguration != null && EsmSwitchConfiguration.Count != 0)
                {
                    return EsmSwitchConfiguration[SelectedPage * 8 + 3 + 4].FunctionReference;
                }
                return null;
            }
            // When the pair is combined, clearing it also nulls FunctionPos3. Otherwise only this
            // entry changes.
            set
            {
                if (EsmSwitchConfiguration != null && EsmSwitchConfiguration.Count != 0)
                {
                    if (value == null && !IsSimplePos3)
                    {
                        EsmSwitchConfiguration[SelectedPage * 8 + 3 + 4].FunctionReference = null;
                        FunctionPos3 = null;
                    }
                    else
                    {
                        EsmSwitchConfiguration[SelectedPage * 8 + 3 + 4].FunctionReference = value;
                    }
                    Changed("FunctionPos3a");
                }
            }
        }

        /// <summary>
        /// Works as a one-shot command. Setting 5 raises Changed("SelectedSwitch"), which deletes
        /// that button's mapping and sets the value back to -1. The second Changed then sees -1 and
        /// does nothing more.
        /// </summary>
        public int SelectedSwitch
        {
            get
            {
                return _selectedSwitch;
            }
            set
            {
                if (_selectedSwitch != value)
                {
                    _selectedSwitch = value;
                    Changed("SelectedSwitch");
                }
            }
        }

        /// <summary>
        /// Raises IsSaveEsmConfigEnabled only when the value actually changes.
        /// </summary>
        public bool IsSaveEsmConfigEnabled
        {
            get
            {
                return _isSaveEsmConfigEnabled;
            }
            set
            {
                if (_isSaveEsmConfigEnabled != value)
                {
                    _isSaveEsmConfigEnabled = value;
                    Changed("IsSaveEsmConfigEnabled");
                }
            }
        }

        /// <summary>
        /// Builds the ordered configuration from MioSwitchData, DeviceDataList, MioMappingData,
        /// MioFunctionData and MioMappedIoConfig. It returns early, leaving the field as it was, if
        /// any of them is null. Mappings are reused by input id, and new mappings are appended to
        /// the shared MioMappingData.
        /// </summary>
        private void UpdateInternalConfig()
        {
            List<EsmSwitchDefinition> esmSwitches = new List<EsmSwitchDefinition>();
            uint usedModule = 0U;
            if (MioSwitchData == null || DeviceDataList == null || MioMappingData == null || MioFunctionData == null || MioMappedIoConfig == null)
            {
                return;
            }
            using (List<SwitchDefinition>.Enumerator enumerator = MioSwitchData.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    SwitchDefinition switchDefinition = enumerator.Current;
                    // A switch is kept if its DeviceGuids contain one of four fixed device type
                    // ids. A switch with no DeviceGuids is kept if its Unused value equals one of
                    // those same ids.
                    if (switchDefinition.DeviceGuids.Contains(2147549219U) || switchDefinition.DeviceGuids.Contains(2147549215U) || switchDefinition.DeviceGuids.Contains(2148663331U) || switchDefinition.DeviceGuids.Contains(2148663327U) || (switchDefinition.DeviceGuids.Count == 0 && (switchDefinition.Unused == 2147549215U || switchDefinition.Unused == 2147549219U || switchDefinition.Unused == 2148663331U || switchDefinition.Unused == 2148663327U)))
                    {
                        // The module is found once, on the first kept switch for which the search
                        // sets a value, and all later switches reuse it. The device scan takes the
                        // first device whose type id is in the switch's DeviceGuids. Each device
                        // checked without a match sets one of the four accepted ids as the
                        // fallback. If DeviceDataList is empty, the module stays 0 and the next
                        // kept switch searches again.
                        if (usedModule == 0U)
                        {
                            foreach (X1TopoDevice x1TopoDevice in DeviceDataList)
                            {
                                if (x1TopoDevice.HwVersion != null && switchDefinition.DeviceGuids.Contains(x1TopoDevice.HwVersion.DeviceTypeGuid))
                                {
                                    usedModule = x1TopoDevice.HwVersion.DeviceTypeGuid;
                                    break;
                                }
                                usedModule = 2147549215U;
                            }
                        }
                        esmSwitches.Add(new EsmSwitchDefinition(switchDefinition)
                        {
                            UsedEsmModule = usedModule
                        });
                    }
                }
            }
            // MioTools.SwitchPosition puts the switches into button order. Positions outside the
            // array are skipped. A position with no matching switch leaves a null entry, and the
            // loop below skips that null.
            EsmSwitchDefinition[] orderedSwitches = new EsmSwitchDefinition[esmSwitches.Count];
            using (Dictionary<uint, int>.Enumerator enumerator2 = MioTools.SwitchPosition.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    KeyValuePair<uint, int> keyValuePair = enumerator2.Current;
                    if (orderedSwitches.Length > keyValuePair.Value)
                    {
                        // List.Find returns the first switch whose Guid equals the position key,
                        // or null when none matches.
                        orderedSwitches[keyValuePair.Value] = esmSwitches.Find((EsmSwitchDefinition definition) => ((definition != null) ? new uint?(definition.Guid) : null).GetValueOrDefault() == keyValuePair.Key && ((definition != null) ? new uint?(definition.Guid) : null) != null);
                    }
                }
            }
            // An existing mapping with this switch's Guid as inputId is reused. Otherwise a new
            // one is created for the chosen module, and its DeviceReference stays null if no
            // device has that type id.
            List<MappedIo> configuration = new List<MappedIo>();
            foreach (EsmSwitchDefinition esmSwitch in orderedSwitches)
            {
                if (esmSwitch == null)
                {
                    continue;
                }
                MappedIo mappedIo = MioMappingData.FirstOrDefault((MappedIo mapped) => mapped.inputId == esmSwitch.Guid);
                if (mappedIo == null)
                {
                    mappedIo = new MappedIo
                    {
                        deciveId = esmSwitch.UsedEsmModule,
                        DeviceReference = DeviceDataList.Find((X1TopoDevice device) => device.HwVersion != null && device.HwVersion.DeviceTypeGuid == esmSwitch.UsedEsmModule),
                        inputId = esmSwitch.Guid,
                        SwitchReference = esmSwitch
                    };
                    // The lock only excludes other code that locks the same MioMappingData
                    // instance.
                    lock (MioMappingData)
                    {
                        MioMappingData.Add(mappedIo);
                    }
                }
                configuration.Add(mappedIo);
                // Removing the handler before adding it keeps one MappedIoChanged subscription
                // when a reused mapping passes through here on a later rebuild.
                mappedIo.PropertyChanged -= MappedIoChanged;
                mappedIo.PropertyChanged += MappedIoChanged;
            }
            // Written to the field, not through the setter, so the build raises no change and does
            // not copy into MioMappedIoConfig.
            _esmSwitchConfiguration = configuration;
        }

        /// <summary>
        /// Notifies through the base class first, then updates derived state. A MioFunctionData
        /// change rebuilds the ESM function list. A configuration change copies each entry into
        /// MioMappedIoConfig by index and refreshes the page. A non-negative SelectedSwitch
        /// triggers the delete and reset. Reading EsmSwitchConfiguration here can itself start the
        /// lazy build.
        /// </summary>
        protected override void Changed(string propertyName)
        {
            base.Changed(propertyName);
            if (propertyName == "MioFunctionData")
            {
                EsmFunctionData = new ObservableCollection<FunctionDefinition>(from definition in MioFunctionData
                where definition.EsmEnabled == 1U
                select definition);
            }
            else if (propertyName == "EsmSwitchConfiguration" && EsmSwitchConfiguration != null)
            {
                for (int i = 0; i < EsmSwitchConfiguration.Count; i++)
                {
                    if (MioMappedIoConfig != null)
                    {
                        MioMappedIoConfig[i] = EsmSwitchConfiguration[i];
                    }
                }
                // TriggerUpdate raises only page property names, none of which enter the branches
                // above, so this does not recurse.
                TriggerUpdate();
            }
            if (propertyName == "SelectedSwitch" && SelectedSwitch >= 0)
            {
                DeleteSelectedButtonMapping();
                SelectedSwitch = -1;
            }
        }

        /// <summary>
        /// Clears the functions of the button that SelectedSwitch points to. Its position is
        /// SelectedSwitch % 8 % 4; for example, switch 13 gives 5 and then 1, so the FunctionPos1
        /// properties are used. These reflected properties act on the current SelectedPage.
        /// </summary>
        private void DeleteSelectedButtonMapping()
        {
            int position = SelectedSwitch % 8 % 4;
            int selectedSwitch = SelectedSwitch;
            int? switchCount = (EsmSwitchConfiguration != null) ? new int?(EsmSwitchConfiguration.Count) : null;
            // Runs only when a configuration exists and SelectedSwitch is below its count.
            if ((selectedSwitch < switchCount.GetValueOrDefault()) & (switchCount != null))
            {
                // The properties are looked up by name through reflection, so renaming
                // IsSimplePosN, FunctionPosN or FunctionPosNa breaks this lookup.
                PropertyInfo isSimpleProperty = GetType().GetProperty(string.Format("IsSimplePos{0}", position));
                PropertyInfo functionProperty = GetType().GetProperty(string.Format("FunctionPos{0}", position));
                PropertyInfo secondFunctionProperty = GetType().GetProperty(string.Format("FunctionPos{0}a", position));
                FunctionDefinition functionDefinition = (FunctionDefinition)functionProperty.GetValue(this);
                object isSimpleValue;
                if (isSimpleProperty == null)
                {
                    isSimpleValue = null;
                }
                else
                {
                    isSimpleValue = isSimpleProperty.GetValue(this);
                }
                bool isSimple = (bool)isSimpleValue;
                bool isFixedFunctionOne = false;
                bool isFixedFunctionTwo = false;
                if (functionDefinition != null)
                {
                    isFixedFunctionOne = (functionDefinition.Guid == 2213609557U);
                    isFixedFunctionTwo = (functionDefinition.Guid == 2213609548U);
                }
                // Buttons holding either of two fixed function ids are never cleared here.
                if (!isFixedFunctionTwo && !isFixedFunctionOne)
                {
                    if (!isSimple)
                    {
                        // For a combined pair, the first setter already clears the partner. The
                        // second call then finds a simple button and nulls its entry again.
                        functionProperty.SetValue(this, null);
                        if (secondFunctionProperty != null)
                        {
                            secondFunctionProperty.SetValue(this, null);
                            return;
                        }
                    }
                    else
                    {
                        // For a simple button, only the exact entry at SelectedSwitch loses its
                        // function. That entry's change then reaches MioMappingUpdated if the
                        // MappedIo raises it.
                        MappedIo mappedIo = EsmSwitchConfiguration[SelectedSwitch];
                        if (mappedIo == null)
                        {
                            return;
                        }
                        mappedIo.FunctionReference = null;
                    }
                }
            }
        }

        /// <summary>
        /// Only FunctionReference changes are forwarded to the page refresh.
        /// </summary>
        private void MappedIoChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "FunctionReference")
            {
                MioMappingUpdated(sender as MappedIo);
            }
        }

        /// <summary>
        /// Raises a notification for the page number, all eight slots of the current page and the
        /// four simple flags, since a change of page or configuration can change any of them.
        /// </summary>
        private void TriggerUpdate()
        {
            Changed("SelectedPage");
            Changed("FunctionPos0");
            Changed("FunctionPos0a");
            Changed("FunctionPos1");
            Changed("FunctionPos1a");
            Changed("FunctionPos2");
            Changed("FunctionPos2a");
            Changed("FunctionPos3");
            Changed("FunctionPos3a");
            Changed("IsSimplePos0");
            Changed("IsSimplePos1");
            Changed("IsSimplePos2");
            Changed("IsSimplePos3");
        }

        /// <summary>
        /// Returns the first combined definition whose GuidFunctionOne equals func0's Guid and
        /// whose GuidFunctionTwo equals func0A's Guid, or null. The order matters, so a swapped
        /// pair does not match, and a null on either side never matches.
        /// </summary>
        private CombinedFunctionDefinition FindCombinedFunction(FunctionDefinition func0, FunctionDefinition func0A)
        {
            return (from definition in MioCombinedFunctionData
            let matchesFirst = (func0 != null) ? (definition.GuidFunctionOne == func0.Guid) : false
            let matchesSecond = (func0A != null) ? (definition.GuidFunctionTwo == func0A.Guid) : false
            where matchesFirst && matchesSecond
            select definition).FirstOrDefault<CombinedFunctionDefinition>();
        }

        /// <summary>
        /// Finds which slot of the current page holds the changed mapping, checking offsets 0, 4,
        /// 1, 5, 2, 6, 3, 7 in turn. It refreshes only that button's flag and slot and stops at the
        /// first match. Mappings on other pages raise nothing. Indexing assumes the configuration
        /// covers the whole current page.
        /// </summary>
        private void MioMappingUpdated(MappedIo mappingChanged)
        {
            if (mappingChanged == null)
            {
                return;
            }
            List<MappedIo> esmSwitchConfiguration = EsmSwitchConfiguration;
            if (esmSwitchConfiguration[SelectedPage * 8].SwitchGuid == mappingChanged.SwitchGuid)
            {
                Changed("IsSimplePos0");
                Changed("FunctionPos0");
                return;
            }
            if (esmSwitchConfiguration[SelectedPage * 8 + 4].SwitchGuid == mappingChanged.SwitchGuid)
            {
                Changed("IsSimplePos0");
                Changed("FunctionPos0a");
                return;
            }
            if (esmSwitchConfiguration[SelectedPage * 8 + 1].SwitchGuid == mappingChanged.SwitchGuid)
            {
                Changed("IsSimplePos1");
                Changed("FunctionPos1");
                return;
            }
            if (esmSwitchConfiguration[SelectedPage * 8 + 1 + 4].SwitchGuid == mappingChanged.SwitchGuid)
            {
                Changed("IsSimplePos1");
                Changed("FunctionPos1a");
                return;
            }
            if (esmSwitchConfiguration[SelectedPage * 8 + 2].SwitchGuid == mappingChanged.SwitchGuid)
            {
                Changed("IsSimplePos2");
                Changed("FunctionPos2");
                return;
            }
            if (esmSwitchConfiguration[SelectedPage * 8 + 2 + 4].SwitchGuid == mappingChanged.SwitchGuid)
            {
                Changed("IsSimplePos2");
                Changed("FunctionPos2a");
                return;
            }
            if (esmSwitchConfiguration[SelectedPage * 8 + 3].SwitchGuid == mappingChanged.SwitchGuid)
            {
                Changed("IsSimplePos3");
                Changed("FunctionPos3");
                return;
            }
            if (esmSwitchConfiguration[SelectedPage * 8 + 3 + 4].SwitchGuid == mappingChanged.SwitchGuid)
            {
                Changed("IsSimplePos3");
                Changed("FunctionPos3a");
            }
        }

        /// <summary>
        /// Clears sparse pages, but only when there are at least two full pages. Integer division
        /// drops a partial last page, so with 20 entries only the two pages covering entries 0 to
        /// 15 are checked.
        /// </summary>
        public void CleanUp()
        {
            List<MappedIo> esmSwitchConfiguration = EsmSwitchConfiguration;
            int pageCount = esmSwitchConfiguration.Count / 8;
            if (pageCount <= 1)
            {
                return;
            }
            for (int i = 0; i < pageCount; i++)
            {
                int mappedCount = 0;
                // GetRange copies the list but not its items, so clearing FunctionReference below
                // changes the MappedIo objects held by the configuration.
                List<MappedIo> page = esmSwitchConfiguration.GetRange(i * 8, 8);
                foreach (MappedIo mappedIo in page)
                {
                    if (mappedIo.FunctionGuid != 0U)
                    {
                        mappedCount++;
                    }
                }
                // A page with fewer than three mapped entries (FunctionGuid not 0) is cleared
                // completely. For example, a page with two mappings loses both, while a page with
                // three is left unchanged.
                if (mappedCount < 3)
                {
                    foreach (MappedIo pageIo in page)
                    {
                        pageIo.FunctionReference = null;
                    }
                }
            }
        }

        /// <summary>
        /// Equal to the literal 8 used in the index calculations above.
        /// </summary>
        public const int ButtonsInPage = 8;

        /// <summary>
        /// Null until UpdateInternalConfig builds it successfully or the setter assigns it.
        /// </summary>
        private List<MappedIo> _esmSwitchConfiguration;

        private int _selectedPage;

        private int _selectedSwitch;

        private bool _isSaveEsmConfigEnabled;
    }
}

namespace Jalvetia.Obvono.Core.DataModel.Mio
{
    /// <summary>
    /// Switch definition that also records the ESM device module type id it was assigned to.
    /// </summary>
    public class EsmSwitchDefinition : SwitchDefinition
    {
        public uint UsedEsmModule
        {
            get
            {
                return _usedEsmModule;
            }
            // Every assignment raises UsedEsmModule, even when the value does not change.
            set
            {
                _usedEsmModule = value;
                OnPropertyChanged("UsedEsmModule");
            }
        }

        /// <summary>
        /// Copying a plain switch leaves UsedEsmModule at 0 until it is set. UpdateInternalConfig
        /// sets it through an object initializer right after construction.
        /// </summary>
        public EsmSwitchDefinition(SwitchDefinition toCopy) : base(toCopy)
        {
        }

        /// <summary>
        /// Copies the base switch data and the module. The module goes through the property setter,
        /// so this also raises UsedEsmModule.
        /// </summary>
        public EsmSwitchDefinition(EsmSwitchDefinition toCopy) : base(toCopy)
        {
            UsedEsmModule = toCopy.UsedEsmModule;
        }

        private uint _usedEsmModule;
    }
}
