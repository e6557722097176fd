/*
 * Holds one guided-function step as a protobuf-net message. Each optional scalar keeps a nullable
 * backing field, so a value never set can be told apart from one set to 0 or false, and only
 * values that are present are written. The three GUID lists come from the file, while
 * SystemFunctionData.ResolveReferences clears and refills the three object lists from them in list
 * order, skipping GUIDs the models lack, so positions in an object list need not match positions
 * in its GUID list. Value setters raise PropertyChanged for binding, and TriggerStep1 and
 * TriggerStep2 raise Triggered with the button number.
 */
using System;
using System.Collections.Generic;
using Jalvetia.Obvono.Core.DataModel;

namespace jalvetia.systemfunctions
{
    /// <summary>
    /// One step of a guided system function. Writing Data to the step's GUID (150000 for the last step)
    /// tells the system the step is entered, in the access mode the step asks for; the step offers up
    /// to two buttons leading to the steps NextStep1GuidRef and NextStep2GuidRef (0: none), and refers
    /// by GUID to the parameters the user adjusts, the parameters and the monitors shown. Field numbers
    /// are our own: the code does not give them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SystemFunctionStep")]
    public partial class SystemFunctionStep : global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Required field 1 is written on every serialization, even when 0, as a varint, so a GUID
        /// such as 0x12345678 (above 2^28) takes five bytes plus its tag.
        /// </summary>
        private uint _Guid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Guid
        {
            get { return _Guid; }
            set { _Guid = value; OnPropertyChanged("Guid"); }
        }

        /// <summary>
        /// Null means the field was not in the stream; the getter then reports 0, so DataSpecified
        /// is the only way to tell an absent value from an explicit 0. For example, Data = 150000
        /// stores a non-null value that encodes as a three-byte varint.
        /// </summary>
        private uint? _Data;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Data", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Data
        {
            get { return _Data ?? default(uint); }
            set { _Data = value; OnPropertyChanged("Data"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool DataSpecified
        {
            get { return _Data != null; }
            // Acts only when asked for the opposite state: true on an absent value stores the
            // getter's result (0), false on a present value clears it, and repeating the current
            // state does nothing. Only the Data setter raises PropertyChanged, not this one.
            set { if (value == (_Data == null)) _Data = value ? Data : (uint?)null; }
        }
        /// <summary>
        /// ShouldSerializeData and ResetData are found by name through the serializer's naming
        /// pattern, so renaming Data means renaming both of them.
        /// </summary>
        private bool ShouldSerializeData() { return DataSpecified; }
        private void ResetData() { DataSpecified = false; }

        /// <summary>
        /// AccessMode, NextStep1GuidRef, NextStep2GuidRef, Button1Type, Button2Type and IsLastStep
        /// follow the same nullable pattern as Data, and each getter gives 0 or false when the
        /// field is absent.
        /// </summary>
        private uint? _AccessMode;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"AccessMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint AccessMode
        {
            get { return _AccessMode ?? default(uint); }
            set { _AccessMode = value; OnPropertyChanged("AccessMode"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool AccessModeSpecified
        {
            get { return _AccessMode != null; }
            set { if (value == (_AccessMode == null)) _AccessMode = value ? AccessMode : (uint?)null; }
        }
        private bool ShouldSerializeAccessMode() { return AccessModeSpecified; }
        private void ResetAccessMode() { AccessModeSpecified = false; }

        /// <summary>
        /// A reference of 0 means no next step, and an absent field also reads as 0, so both lead a
        /// caller to the same result unless it checks NextStep1GuidRefSpecified.
        /// </summary>
        private uint? _NextStep1GuidRef;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"NextStep1GuidRef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint NextStep1GuidRef
        {
            get { return _NextStep1GuidRef ?? default(uint); }
            set { _NextStep1GuidRef = value; OnPropertyChanged("NextStep1GuidRef"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool NextStep1GuidRefSpecified
        {
            get { return _NextStep1GuidRef != null; }
            set { if (value == (_NextStep1GuidRef == null)) _NextStep1GuidRef = value ? NextStep1GuidRef : (uint?)null; }
        }
        private bool ShouldSerializeNextStep1GuidRef() { return NextStep1GuidRefSpecified; }
        private void ResetNextStep1GuidRef() { NextStep1GuidRefSpecified = false; }

        private uint? _NextStep2GuidRef;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"NextStep2GuidRef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint NextStep2GuidRef
        {
            get { return _NextStep2GuidRef ?? default(uint); }
            set { _NextStep2GuidRef = value; OnPropertyChanged("NextStep2GuidRef"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool NextStep2GuidRefSpecified
        {
            get { return _NextStep2GuidRef != null; }
            set { if (value == (_NextStep2GuidRef == null)) _NextStep2GuidRef = value ? NextStep2GuidRef : (uint?)null; }
        }
        private bool ShouldSerializeNextStep2GuidRef() { return NextStep2GuidRefSpecified; }
        private void ResetNextStep2GuidRef() { NextStep2GuidRefSpecified = false; }

        private uint? _Button1Type;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"Button1Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Button1Type
        {
            get { return _Button1Type ?? default(uint); }
            set { _Button1Type = value; OnPropertyChanged("Button1Type"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool Button1TypeSpecified
        {
            get { return _Button1Type != null; }
            set { if (value == (_Button1Type == null)) _Button1Type = value ? Button1Type : (uint?)null; }
        }
        private bool ShouldSerializeButton1Type() { return Button1TypeSpecified; }
        private void ResetButton1Type() { Button1TypeSpecified = false; }

        private uint? _Button2Type;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"Button2Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Button2Type
        {
            get { return _Button2Type ?? default(uint); }
            set { _Button2Type = value; OnPropertyChanged("Button2Type"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool Button2TypeSpecified
        {
            get { return _Button2Type != null; }
            set { if (value == (_Button2Type == null)) _Button2Type = value ? Button2Type : (uint?)null; }
        }
        private bool ShouldSerializeButton2Type() { return Button2TypeSpecified; }
        private void ResetButton2Type() { Button2TypeSpecified = false; }

        /// <summary>
        /// With the default format a bool is a one-byte varint holding 0 or 1.
        /// </summary>
        private bool? _IsLastStep;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"IsLastStep", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsLastStep
        {
            get { return _IsLastStep ?? default(bool); }
            set { _IsLastStep = value; OnPropertyChanged("IsLastStep"); }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        public bool IsLastStepSpecified
        {
            get { return _IsLastStep != null; }
            set { if (value == (_IsLastStep == null)) _IsLastStep = value ? IsLastStep : (bool?)null; }
        }
        private bool ShouldSerializeIsLastStep() { return IsLastStepSpecified; }
        private void ResetIsLastStep() { IsLastStepSpecified = false; }

        /// <summary>
        /// Repeated and unpacked, so each GUID carries its own tag. The list has no setter and
        /// deserialization adds into it, so merging a stream into an already filled step appends
        /// GUIDs instead of replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _ParameterAdjustRefs = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(9, Name = @"ParameterAdjustRefs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> ParameterAdjustRefs
        {
            get { return _ParameterAdjustRefs; }
        }

        private readonly global::System.Collections.Generic.List<uint> _ParameterValueRefs = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(10, Name = @"ParameterValueRefs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> ParameterValueRefs
        {
            get { return _ParameterValueRefs; }
        }

        /// <summary>
        /// Resolved against the monitor model, which ResolveReferences accepts as null; in that
        /// case MonitorsReferencesList stays empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _MonitorRefs = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(11, Name = @"MonitorRefs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> MonitorRefs
        {
            get { return _MonitorRefs; }
        }

        /// <summary>
        /// The parameters of ParameterAdjustRefs in the connected system's model (see
        /// SystemFunctionData.ResolveReferences).
        /// </summary>
        public List<BaseParameter> ParameterAdjustRefList { get; } = new List<BaseParameter>();

        /// <summary>
        /// The parameters of ParameterValueRefs in the connected system's model.
        /// </summary>
        public List<BaseParameter> ParameterValueRefList { get; } = new List<BaseParameter>();

        /// <summary>
        /// The monitor values of MonitorRefs in the connected system's monitor model.
        /// </summary>
        public List<BaseMonitorValue> MonitorsReferencesList { get; } = new List<BaseMonitorValue>();

        /// <summary>
        /// The state the step was entered with (the button that led to it, 0 for the first step).
        /// </summary>
        public int StepState { get; set; }

        /// <summary>
        /// Raised when a button of the step is pressed, with its number (1 or 2).
        /// </summary>
        public event EventHandler<int> Triggered;

        /// <summary>
        /// Raises Triggered synchronously on the caller's thread with 1; with no subscriber nothing
        /// happens, and StepState is not touched here.
        /// </summary>
        public void TriggerStep1()
        {
            Triggered?.Invoke(this, 1);
        }

        /// <summary>
        /// Same as TriggerStep1, but with button number 2.
        /// </summary>
        public void TriggerStep2()
        {
            Triggered?.Invoke(this, 2);
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Property names are passed as string literals, so renaming a property means updating its
        /// literal, or bound views stop updating.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Keeps fields the contract does not declare, so they survive a read and write round trip;
        /// it is created only when GetExtensionObject is called with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
