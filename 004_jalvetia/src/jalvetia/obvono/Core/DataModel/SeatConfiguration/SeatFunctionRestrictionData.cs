/*
 * Wraps a SeatFunctionRestriction for binding. Its function id and restriction type are exposed
 * through enum parameter objects, and their change events write values back into the model and set
 * the matching Specified flags. FunctionId converts between a list position and a function id
 * using the key order of the main SeatConfig's AvailableSeatFunctionIds. The restriction type
 * wrapper is made once and kept, whereas FunctionIdType builds a new wrapper on every read.
 * Dispose disposes only the kept restriction type wrapper.
 */
using System;
using prineNia;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using Jalvetia.Obvono.Core.Utilities.Infrastructure;
using Jalvetia.Edes.Output;

namespace Jalvetia.Obvono.Core.DataModel.SeatConfiguration
{
    /// <summary>
    /// Data for a seat Function restriction definition, will be used by UI only
    /// </summary>
    public class SeatFunctionRestrictionData : IDisposable
    {
        /// <summary>
        /// Supplies the available function ids that FunctionId indexes into.
        /// </summary>
        private readonly SeatConfig _mainModel;
        /// <summary>
        /// One wrapper for the object's lifetime, subscribed in the constructor and disposed in
        /// Dispose.
        /// </summary>
        private readonly X1SeatTypeEnum _restrictionType;

        public SeatFunctionRestrictionData(SeatFunctionRestriction seatRestriction, SeatConfig mainModel, bool isFallback)
        {
            IsFallback = isFallback;
            _mainModel = mainModel;
            SeatRestrictionModel = seatRestriction;

            _restrictionType = new X1SeatTypeEnum
            {
                EnumParamTypeRef = SeatRestrictionModel.RestrictionTypeType,
                ActualValue = SeatRestrictionModel.restrictionType
            };
            _restrictionType.PropertyChanged += RestrictionTypeOnPropertyChanged;

            // Assigning position 0 stores the first available key and marks the id as specified.
            // For example, with keys {5, 9}, an id of 0 becomes 5. With no available ids nothing
            // changes.
            if (seatRestriction.functionId == 0)
            {
                FunctionId = 0;
            }
        }

        /// <summary>
        /// All seat functions that are available for the configuration
        /// </summary>
        public Dictionary<uint, string> AvailableSeatFunctionIds
        {
            get
            {
                return _mainModel.AvailableSeatFunctionIds;
            }
        }

        /// <summary>
        /// The model instance wrapped from this class to do not have to alter the XML (necessary to guarantee equal serialization)
        /// </summary>
        public SeatFunctionRestriction SeatRestrictionModel { get; set; }

        public bool IsFallback { get; set; }

        /// <summary>
        /// The type for the <see cref="FunctionId"/>
        /// </summary>
        public X1SeatTypeEnum FunctionIdType
        {
            // Every read returns a new wrapper subscribed to FunctionIdOnPropertyChanged, so edits
            // made on it reach the model.
            get
            {
                if (SeatRestrictionModel != null)
                {
                    var funcId = new X1SeatTypeEnum
                    {
                        EnumParamTypeRef = SeatRestrictionModel.FunctionIdType,
                        ActualValue = SeatRestrictionModel.functionId
                    };
                    funcId.PropertyChanged += FunctionIdOnPropertyChanged;
                    return funcId;
                }

                return null;
            }
            // Only the assigned wrapper's ActualValue is copied into the model; the wrapper itself
            // is not kept.
            set
            {
                if (SeatRestrictionModel != null)
                {
                    SeatRestrictionModel.functionId = value.ActualValue;
                    SeatRestrictionModel.functionIdSpecified = true;
                }
            }
        }

        private void FunctionIdOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (SeatRestrictionModel != null && sender is X1SeatTypeEnum x1SeatTypeEnum)
            {
                SeatRestrictionModel.functionId = x1SeatTypeEnum.ActualValue;
                SeatRestrictionModel.functionIdSpecified = true;
            }
        }

        /// <summary>
        /// Selected seat function id 
        /// </summary>
        public uint FunctionId
        {
            // Returns the position of the model's function id among the available keys, or 0 when
            // it is absent. With keys {5, 9, 12}, id 9 reads 1, while id 7 reads 0, the same as
            // the first entry.
            get
            {
                uint index = 0;
                if (AvailableSeatFunctionIds.Keys.ToList().Contains(SeatRestrictionModel.functionId))
                {
                    var id = AvailableSeatFunctionIds.Keys.ToList().IndexOf(SeatRestrictionModel.functionId);
                    index = (uint)((id >= 0) ? id : 0);
                }
                return index;
            }
            // An in-range position stores the key at that position and marks it specified, so with
            // keys {5, 9, 12} a value of 2 stores 12. Out-of-range positions are ignored.
            set
            {
                if (value < (ulong)AvailableSeatFunctionIds.Keys.ToList().Count)
                {
                    SeatRestrictionModel.functionIdSpecified = true;
                    SeatRestrictionModel.functionId = AvailableSeatFunctionIds.Keys.ToList().ElementAt((int)value);
                }
            }
        }

        /// <summary>
        /// The type for the <see cref="RestrictionType"/>
        /// </summary>
        public X1SeatTypeEnum RestrictionType
        {
            get
            {
                if (SeatRestrictionModel == null)
                {
                    return null;
                }
                return _restrictionType;
            }
            // Updates both the model and the kept wrapper so later reads of RestrictionType show
            // the new value.
            set
            {
                if (SeatRestrictionModel != null)
                {
                    SeatRestrictionModel.restrictionType = value.ActualValue;
                    _restrictionType.ActualValue = value.ActualValue;
                    SeatRestrictionModel.restrictionTypeSpecified = true;
                }
            }
        }

        /// <summary>
        /// Keeps the model's restriction type in step with edits made on the kept wrapper.
        /// </summary>
        private void RestrictionTypeOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (SeatRestrictionModel != null && sender is X1SeatTypeEnum x1SeatTypeEnum)
            {
                SeatRestrictionModel.restrictionType = x1SeatTypeEnum.ActualValue;
                SeatRestrictionModel.restrictionTypeSpecified = true;
            }
        }

        public void Dispose()
        {
            _restrictionType?.Dispose();
        }
    }
}
