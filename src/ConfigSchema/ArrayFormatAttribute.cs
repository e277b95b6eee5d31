using System;

namespace ConfigSchema
{
    /// <summary>
    /// Names the layout a config array is written in.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ArrayFormatAttribute : Attribute
    {
        public enum ArrayFormat
        {
            table
        }

        public ArrayFormatAttribute(ArrayFormat format)
        {
        }
    }
}
