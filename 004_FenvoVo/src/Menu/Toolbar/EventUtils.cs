using System;
using System.ComponentModel;
using System.Reflection;

namespace FenvoVo.Menu.Toolbar
{
    /// <summary>
    /// Copies the handlers of a component's event to another component, so that the second one
    /// runs the same handlers when it raises that event.
    /// </summary>
    public static class EventUtils
    {
        private const BindingFlags StaticFields = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.FlattenHierarchy;

        /// <summary>
        /// Components keep their handlers in their Events list under a static key object, named
        /// "Event" + name (.NET) or name + "Event" (Mono); the handlers found under that key on
        /// the source are added under the same key on the target.
        /// </summary>
        public static void CopyEvents(Component source, Component target, string eventName)
        {
            object key = FindEventKey(source.GetType(), eventName);
            if (key == null)
                return;

            EventHandlerList sourceEvents = GetEvents(source);
            EventHandlerList targetEvents = GetEvents(target);
            Delegate handlers = sourceEvents[key];
            if (handlers != null)
                targetEvents.AddHandler(key, handlers);
        }

        private static object FindEventKey(Type type, string eventName)
        {
            for (Type current = type; current != null; current = current.BaseType)
            {
                foreach (string name in new string[] { "Event" + eventName, eventName + "Event" })
                {
                    FieldInfo field = current.GetField(name, StaticFields);
                    if (field != null)
                        return field.GetValue(null);
                }
            }
            return null;
        }

        private static EventHandlerList GetEvents(Component component)
        {
            PropertyInfo events = typeof(Component).GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic);
            return (EventHandlerList)events.GetValue(component, null);
        }
    }
}
