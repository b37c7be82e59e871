using System;
using System.Collections.Generic;

namespace ActivityFeed.Base.Observer
{
    /// <summary>
    /// Event data passed between observables and observers: an event type name and its named
    /// parameters (never null).
    /// </summary>
    public class ObserverEventArgs : EventArgs
    {
        private Dictionary<string, object> parameters = new Dictionary<string, object>();

        public ObserverEventArgs() : this(null) { }

        public ObserverEventArgs(string eventType) : this(eventType, null) { }

        public ObserverEventArgs(string eventType, Dictionary<string, object> parameters)
        {
            EventType = eventType;
            Params = parameters;
        }

        public string EventType { get; set; }

        public Dictionary<string, object> Params
        {
            get { return parameters; }
            set { parameters = value ?? new Dictionary<string, object>(); }
        }
    }
}
