using jalvetia.x1meta;

namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// The data of the loaded system (from the device or from a parameter file): its model, its
    /// meta store and its texts. One container is the current one, which the seat configuration
    /// reads.
    /// </summary>
    public class XpaDataContainerBase
    {
        private static XpaDataContainerBase _current;

        /// <summary>
        /// The current container, null until one is set.
        /// </summary>
        public static XpaDataContainerBase Current()
        {
            return _current;
        }

        public static void SetCurrent(XpaDataContainerBase container)
        {
            _current = container;
        }

        public ModelRoot Modelroot { get; set; }

        public X1MetaStore MetaStore { get; set; }

        public SystemLanguageStorage TextContainer { get; set; }
    }
}
