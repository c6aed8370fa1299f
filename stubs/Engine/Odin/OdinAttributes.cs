// Stand-in for Sirenix Odin Inspector's attributes: editor markers only.
using System;

namespace Sirenix.OdinInspector
{
    public enum ButtonSizes
    {
        Small = 0,
        Large = 31
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class ReadOnlyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class ShowInInspectorAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class ShowIfAttribute : Attribute
    {
        /// <summary>
        /// The condition and value are dropped here, whereas Odin's attribute keeps them for its
        /// drawer.
        /// </summary>
        public ShowIfAttribute(string condition, object optionalValue) { }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ButtonAttribute : Attribute
    {
        public ButtonAttribute(ButtonSizes buttonSize) { }
    }
}
