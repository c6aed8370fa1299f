// Stand-in for the UnityEngine members the fight core's AIConfig and ComboConfig use: MonoBehaviour and two inspector attributes.
using System;

namespace UnityEngine
{
    public class MonoBehaviour : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspectorAttribute : Attribute
    {
    }
}
