// Stand-in for Windows PowerShell (System.Management.Automation), which cannot run under Mono.
// It holds only what SQL Recorder's docs.writeVolumeInfo calls and does not run scripts: Invoke
// answers the volume listing that script asks WMI for, read from the mounted volumes of this
// machine and shaped as the script's Select-Object shapes it.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace System.Management.Automation
{
    public class PowerShell : IDisposable
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public static PowerShell Create()
        {
            return new PowerShell();
        }

        public PowerShell AddScript(string script)
        {
            return this;
        }

        public PowerShell AddParameter(string name, object value)
        {
            parameters[name] = value;
            return this;
        }

        public Collection<PSObject> Invoke()
        {
            object server;
            parameters.TryGetValue("ServerName", out server);
            Collection<PSObject> output = new Collection<PSObject>();
            foreach (DriveInfo drive in DriveInfo.GetDrives().Where(d => d.IsReady && d.TotalSize > 0))
            {
                double total = drive.TotalSize / 1073741824d;
                double free = drive.TotalFreeSpace / 1073741824d;
                PSObject volume = new PSObject();
                volume.Properties.Add("Server", server);
                volume.Properties.Add("Label", drive.Name);
                volume.Properties.Add("Total Space(GB)", Math.Round(total, 2));
                volume.Properties.Add("Free Space(GB)", Math.Round(free, 2));
                volume.Properties.Add("Free Space(%)", Math.Round(free / total * 100, 0));
                output.Add(volume);
            }
            return output;
        }

        public void Dispose()
        {
        }
    }

    public class PSObject
    {
        public PSPropertyCollection Properties { get; } = new PSPropertyCollection();
    }

    public class PSPropertyCollection
    {
        private readonly List<PSPropertyInfo> properties = new List<PSPropertyInfo>();

        public PSPropertyInfo this[string name]
        {
            get { return properties.FirstOrDefault(p => p.Name == name); }
        }

        internal void Add(string name, object value)
        {
            properties.Add(new PSPropertyInfo { Name = name, Value = value });
        }
    }

    public class PSPropertyInfo
    {
        public string Name { get; internal set; }
        public object Value { get; internal set; }
    }
}

namespace System.Management.Automation.Runspaces
{
    // docs.cs imports this namespace; nothing in it is called.
    internal class Runspace
    {
    }
}
