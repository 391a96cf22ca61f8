using System;

namespace SeismicLog.Common
{
    /// <summary>
    /// The key under which GenericListSerializer stores a field, in place of the field's name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializedNameAttribute : Attribute
    {
        public SerializedNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
