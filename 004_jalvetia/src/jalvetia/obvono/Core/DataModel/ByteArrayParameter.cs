/*
 * Byte-array parameter that hides BaseParameter's object-typed values behind byte[] properties and
 * keeps a BinParameterType; its copy constructor makes independent copies of the value arrays.
 */
using System;
using System.Linq;
using Jalvetia.Edes.Output;

// ReSharper disable once CheckNamespace
namespace Jalvetia.Obvono.Core.DataModel
{
    public class ByteArrayParameter : BaseParameter
    {
        private BinParameterType _ParameterType;

        public ByteArrayParameter(ByteArrayParameter oldParam) : base(oldParam)
        {
            ParameterType = oldParam.ParameterType;
            // Reads go through the byte[] getters: a null source ActualValue yields an empty
            // array, but a null source ConnectValue throws on Length; the default constructor's
            // one-byte ConnectValue keeps default-made sources copyable. PendingWriteValue and
            // ParameterType stay shared with the source.
            ActualValue = new byte[oldParam.ActualValue.Length];
            Buffer.BlockCopy(oldParam.ActualValue, 0, ActualValue, 0, ActualValue.Length);

            ConnectValue = new byte[oldParam.ConnectValue.Length];
            Buffer.BlockCopy(oldParam.ConnectValue, 0, ConnectValue, 0, ConnectValue.Length);
        }

        public ByteArrayParameter()
        {
            DataType = ParameterDataType.ByteArray;
            // New parameters start with a read-only (AM_RO) type.
            ParameterType = new BinParameterType { AccessMode = EAccessMode.AM_RO };
            ConnectValue = new byte[1];
        }

        public new byte[] PendingWriteValue
        {
            get => (byte[])base.PendingWriteValue;
            set => base.PendingWriteValue = value;
        }

        public new byte[] ConnectValue
        {
            get => (byte[])base.ConnectValue;
            set => base.ConnectValue = value;
        }

        /// <summary>
        /// 'new' hides the base property, so code holding a BaseParameter reference reads the
        /// untyped object, not this view.
        /// </summary>
        public new byte[] ActualValue
        {
            // Never null to callers: an unset value reads as a fresh empty array on each access.
            get => (byte[])base.ActualValue ?? new byte[] { };
            set => base.ActualValue = value;
        }

        public BinParameterType ParameterType
        {
            get => _ParameterType;
            set
            {
                _ParameterType = value;
            }
        }

        public override void GetValues(BaseParameter param)
        {
            // The cast throws InvalidCastException for any other parameter type. A null
            // PendingWriteValue on the source is taken over as null. ConnectValue is copied from the
            // source's ActualValue, so the copy is not modified after this call.
            var infoParam = (ByteArrayParameter)param;
            ActualValue = infoParam.ActualValue.Select(b => b).ToArray();
            PendingWriteValue = infoParam.PendingWriteValue?.Select(b => b).ToArray();
            ConnectValue = infoParam.ActualValue.Select(b => b).ToArray();
        }

        public override BaseParameter Clone()
        {
            return new ByteArrayParameter(this);
        }

        public override void Refresh()
        {
            // Re-raises ActualValue so listeners re-read it; BaseParameter's override also
            // re-evaluates WasModified.
            OnPropertyChanged("ActualValue");
        }

    }
}
