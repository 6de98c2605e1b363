// Stand-in for Windows' WMI (System.Management), built in its place where it is not Windows:
// Mono's copy throws NotImplementedException. It holds only the members that Form1 calls.
// The event watcher checks the drives once a second and raises EventArrived when they change;
// the searcher finds nothing, as there are no WMI classes here.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace System.Management
{
    public class WqlEventQuery
    {
        public WqlEventQuery(string queryOrEventClassName)
        {
        }
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    public class EventArrivedEventArgs : EventArgs
    {
        internal EventArrivedEventArgs(ManagementBaseObject newEvent)
        {
            NewEvent = newEvent;
        }

        public ManagementBaseObject NewEvent { get; private set; }
    }

    public class ManagementEventWatcher
    {
        Timer timer;
        string[] drives;

        public event EventArrivedEventHandler EventArrived;

        public ManagementEventWatcher(WqlEventQuery query)
        {
        }

        public void Start()
        {
            drives = DriveNames();
            timer = new Timer(Check, null, 1000, 1000);
        }

        public void Stop()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        void Check(object state)
        {
            string[] now = DriveNames();
            if (now.SequenceEqual(drives))
            {
                return;
            }
            drives = now;
            ManagementBaseObject newEvent = new ManagementBaseObject();
            // TargetInstance holds the new array of drive names here, whereas in WMI it is an
            // embedded ManagementBaseObject describing the instance that changed.
            newEvent.values["TargetInstance"] = now;
            EventArrivedEventHandler handler = EventArrived;
            if (handler != null)
            {
                handler(this, new EventArrivedEventArgs(newEvent));
            }
        }

        static string[] DriveNames()
        {
            return DriveInfo.GetDrives().Select(d => d.Name).ToArray();
        }
    }

    public class ManagementBaseObject
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public PropertyDataCollection Properties
        {
            get { return new PropertyDataCollection(this); }
        }

        public object this[string propertyName]
        {
            get
            {
                // A property that is not present gives null here and in the Properties indexer
                // below, whereas WMI throws ManagementException for an unknown property name.
                object value;
                values.TryGetValue(propertyName, out value);
                return value;
            }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
    }

    public class PropertyDataCollection
    {
        readonly ManagementBaseObject owner;

        internal PropertyDataCollection(ManagementBaseObject owner)
        {
            this.owner = owner;
        }

        public PropertyData this[string propertyName]
        {
            get { return owner.values.ContainsKey(propertyName) ? new PropertyData() : null; }
        }
    }

    public class PropertyData
    {
    }

    public class ManagementObjectSearcher
    {
        public ManagementObjectSearcher(string scope, string queryString)
        {
        }

        public IEnumerable<ManagementObject> Get()
        {
            return Enumerable.Empty<ManagementObject>();
        }
    }
}
