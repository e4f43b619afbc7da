// A stand-in for WMI, which Mono's System.Management leaves unimplemented. It answers only
// win32_processor, with one instance for each processor block of /proc/cpuinfo.
using System;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementClass
    {
        private static readonly string[] IdFields = { "cpu family", "model", "stepping",
            "CPU implementer", "CPU variant", "CPU part", "CPU revision" };

        private string path;

        public ManagementClass(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// Each processor's ProcessorId is its identifying fields, each as uppercase hex, joined.
        /// </summary>
        public ManagementObjectCollection GetInstances()
        {
            if (!string.Equals(this.path, "win32_processor", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("WMI class not supported: " + this.path);
            }
            ManagementObjectCollection moc = new ManagementObjectCollection();
            PropertyData id = null;
            foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
            {
                string[] pair = line.Split(new[] { ':' }, 2);
                string name = pair[0].Trim();
                if (name == "processor")
                {
                    id = new PropertyData { Value = "" };
                    ManagementObject mo = new ManagementObject();
                    mo.Properties["ProcessorId"] = id;
                    moc.Add(mo);
                }
                else if (id != null && Array.IndexOf(IdFields, name) >= 0)
                {
                    string value = pair[1].Trim();
                    long number = value.StartsWith("0x") ? Convert.ToInt64(value, 16) : Convert.ToInt64(value);
                    id.Value = id.Value + number.ToString("X");
                }
            }
            return moc;
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>
    {
    }

    public class ManagementObject
    {
        /// <summary>
        /// Properties are found without regard to case, as in WMI.
        /// </summary>
        public Dictionary<string, PropertyData> Properties { get; } = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);
    }

    public class PropertyData
    {
        public object Value { get; set; }
    }
}
