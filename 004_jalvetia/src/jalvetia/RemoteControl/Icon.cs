/*
 * Pairs an icon type with a label; CPF builds one per menu-table record from the icon block and
 * assigns it to Entry.Icon.
 */
using System;

namespace Jalvetia.RemoteControl
{
    [Serializable]
    public class Icon
    {
        public Icon(IconType type, string label)
        {
            Type = type;
            Label = label;
        }

        public Icon(IconType type)
            : this(type, string.Empty)
        {
        }

        public string Label { get; set; }

        public IconType Type { get; set; }
    }
}
