using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// Base of every element of the data model (functional blocks and their types and arrays,
    /// parameters and parameter types): its GUID, its kind, its name and help text GUIDs resolved
    /// through the text container, and change notification.
    /// </summary>
    public class EntityBase : INotifyPropertyChanged, IDisposable
    {
        public EntityBase()
        {
        }

        /// <summary>
        /// Copies the identity and the texts; the text container is shared.
        /// </summary>
        public EntityBase(EntityBase oldEntity)
        {
            if (oldEntity != null)
            {
                Guid = oldEntity.Guid;
                Kind = oldEntity.Kind;
                Identification = oldEntity.Identification;
                DisplayNameTextGuid = oldEntity.DisplayNameTextGuid;
                HelpTextGuid = oldEntity.HelpTextGuid;
                NonClonable = oldEntity.NonClonable;
                TextContainer = oldEntity.TextContainer;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public uint Guid { get; set; }

        public EntityKind Kind { get; set; }

        /// <summary>
        /// The identifier from the meta file, null when the file gives none.
        /// </summary>
        public string Identification { get; set; }

        public uint DisplayNameTextGuid { get; set; }

        public uint HelpTextGuid { get; set; }

        /// <summary>
        /// The value must not be copied to another system.
        /// </summary>
        public bool NonClonable { get; set; }

        /// <summary>
        /// Texts of the loaded system in the current language.
        /// </summary>
        public SystemLanguageStorage TextContainer { get; set; }

        /// <summary>
        /// The name in the current language; without a text the type name and the text GUID, e.g.
        /// "Int32ParameterType?_G:0x000000ff".
        /// </summary>
        public virtual string ActLangDisplayName
        {
            get
            {
                string text = TextContainer?.GetTextFromDictionary(DisplayNameTextGuid);
                return string.IsNullOrEmpty(text) ? $"{GetType().Name}?_G:0x{DisplayNameTextGuid:x8}" : text;
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Nothing of its own to release; derived entities dispose what they hold.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
