/*
 * Collects Photo messages into an album whose only field, number 1, repeats once per photo in list
 * order. The list is created with the object and has no setter, so protobuf-net fills this same
 * instance when reading and callers change its contents directly. Unknown fields are kept through
 * the same extension hook as the other contracts.
 */
namespace belviVel {
    
    [global::ProtoBuf.ProtoContractAttribute(Name=@"PhotoAlbum")]
    public class PhotoAlbum : object, global::ProtoBuf.IExtensible, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Not null after construction. Adding or removing photos raises no PropertyChanged, since
        /// List&lt;T&gt; sends no notifications and no setter exists to call OnPropertyChanged.
        /// </summary>
        private System.Collections.Generic.List<Photo> _photo = new System.Collections.Generic.List<Photo>();
        
        /// <summary>
        /// An empty repeated field writes no bytes at all, and reading such data leaves the list
        /// empty.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"photo", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<Photo> photo {
            get {
                return this._photo;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        ///<summary>
        /// Raises the PropertyChanged event.
        ///</summary>
        ///<param name="propertyName">the name of the property that has changed.</param>
        protected virtual void OnPropertyChanged(string propertyName) {
            if ( this.PropertyChanged != null ) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

    }
}
