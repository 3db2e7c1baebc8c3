// Stand-in for WMI (System.Management), which Mono does not implement: Win32_PnPEntity gives
// one object per serial port of this machine, named as Windows names it.
using System.IO.Ports;

namespace System.Management
{
    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties;

        public ManagementBaseObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object? GetPropertyValue(string propertyName)
        {
            // A property name that is not present gives null in this stub, unlike WMI, which
            // throws ManagementException.
            properties.TryGetValue(propertyName, out var value);
            return value;
        }
    }

    public class ManagementObjectCollection : List<ManagementBaseObject>
    {
    }

    public class ManagementClass
    {
        private readonly string className;

        public ManagementClass(string className)
        {
            this.className = className;
        }

        public ManagementObjectCollection GetInstances()
        {
            ManagementObjectCollection result = new();
            // Any other class name gives an empty collection here, unlike WMI.
            string[] ports = className == "Win32_PnPEntity" ? SerialPort.GetPortNames() : new string[0];
            for (int i = 0; i < ports.Length; i++)
            {
                result.Add(new(new() { { "Name", $"{ports[i]} (COM{i + 1})" } }));
            }
            return result;
        }
    }
}
