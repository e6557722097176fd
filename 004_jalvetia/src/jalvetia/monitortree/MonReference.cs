/*
 * Protobuf-net contracts for two sibling messages. Each carries a required reference parameter and
 * a list of tables: MonReference holds MonRefTable entries and MonVisibility holds MonVisTable
 * entries. Both expose their lists without setters. Their Dispose methods empty the nested value
 * lists before emptying the outer list, so a parent that disposes them drops the whole subtree in
 * one call.
 */
using System;
using System.Collections.Generic;
namespace jalvetia.monitortree {

    [global::ProtoBuf.ProtoContract(Name = "MonReference")]
    public class MonReference : IDisposable, global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Created once and never replaced. Callers and the deserializer add to this instance, so
        /// the getter always returns the same list.
        /// </summary>
        private readonly List<MonRefTable> _referenceTable = new List<MonRefTable>();
        /// <summary>
        /// Does nothing when disposing is false. The class has no finalizer, so in practice only
        /// Dispose() calls this, with true.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // The inner lists are cleared first because after the outer Clear the tables can
                // no longer be reached from here.
                foreach (var rt in referenceTable)
                {
                    rt.enabledValues.Clear();
                    rt.values.Clear();
                }
                referenceTable.Clear();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        public MonReference() {}

        private uint _referenceParam;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"referenceParam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint referenceParam
        {
            get { return _referenceParam; }
            set { _referenceParam = value; }
        }

        [global::ProtoBuf.ProtoMember(2, Name=@"referenceTable")]
        public List<MonRefTable> referenceTable
        {
            get { return _referenceTable; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name = "MonVisibility")]
  public class MonVisibility : IDisposable, global::ProtoBuf.IExtensible
  {
        private readonly List<MonVisTable> _visibilityTable = new List<MonVisTable>();
        /// <summary>
        /// Unlike MonReference, only each table's values list is cleared here, since MonVisTable
        /// has no other list to empty.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                foreach (var vt in visibilityTable)
                {
                    vt.values.Clear();
                }
                visibilityTable.Clear();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        public MonVisibility() {}

        private uint _referenceParam;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"referenceParam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint referenceParam
        {
            get { return _referenceParam; }
            set { _referenceParam = value; }
        }

        [global::ProtoBuf.ProtoMember(2, Name=@"visibilityTable")]
        public List<MonVisTable> visibilityTable
        {
            get { return _visibilityTable; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
