// Stand-in for the analytics service behind IAnalytics: no event leaves this machine. Each logged
// event is recorded with its [Event] name and its RequiredParam and OptionalParam values, and
// printed. It is compiled into the game (src/Game.csproj), since it takes the game's event types.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SynetroAnalytics;
using VelviNia.Analytics.Interfaces;

namespace VelviNia.Analytics
{
    public class AnalyticsService : IAnalytics
    {
        public readonly List<KeyValuePair<string, Dictionary<string, object>>> Events =
            new List<KeyValuePair<string, Dictionary<string, object>>>();

        public void LogEvent(BasicEvent analyticsEvent)
        {
            string name = analyticsEvent.GetType().GetCustomAttribute<EventAttribute>().Name;
            var values = new Dictionary<string, object>();
            for (Type type = analyticsEvent.GetType(); type != typeof(BasicEvent); type = type.BaseType)
            {
                foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object param = property.GetValue(analyticsEvent);
                    if (param != null && property.PropertyType.IsGenericType)
                        values[property.Name] = property.PropertyType.GetField("Value").GetValue(param);
                }
            }
            Events.Add(new KeyValuePair<string, Dictionary<string, object>>(name, values));
            Console.WriteLine("[analytics] " + name + " " + string.Join(", ", values.Select(v => v.Key + "=" + v.Value)));
        }
    }
}
