/*
 * Gives an analytics event class the name it is reported under, kept in Name.
 */
using System;

namespace SynetroAnalytics
{
    [AttributeUsage(AttributeTargets.Class)]
    public class EventAttribute : Attribute
    {
        public EventAttribute(string name, bool isSynetroEvent = false)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
