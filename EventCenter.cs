/*
 * Passes messages, found modules and auto-configuration results to the subscribers of three static
 * events. Each raise method copies the event's delegate before testing it, and does nothing when
 * no one has subscribed.
 */
using System;

namespace LANNOTRA
{
    /// <summary>
    /// Hands messages, found modules and auto-configuration results to whoever subscribed to the
    /// events below.
    /// </summary>
    public static class EventCenter
    {
        public static event Action<string, string> MessageRaised;
        public static event Action<CIO> IOFound;
        public static event Action<short, AutoConfigStruct> AutoConfigReported;

        public static void Raise(string message, string title)
        {
            // The local copy means an unsubscribe between the null check and the call cannot make
            // this invoke null.
            Action<string, string> handler = MessageRaised;
            if (handler != null) handler(message, title);
        }

        public static void FindIO(CIO io)
        {
            Action<CIO> handler = IOFound;
            if (handler != null) handler(io);
        }

        public static void OnAutoConfig(short slot, AutoConfigStruct status)
        {
            Action<short, AutoConfigStruct> handler = AutoConfigReported;
            if (handler != null) handler(slot, status);
        }
    }
}
