/*
 * Lists serial ports by querying WMI for Plug and Play devices and parsing the COM number out of
 * each device's display name.
 */
using System.Management;

namespace Checker
{
    internal class WorkClasses
    {
        /// <summary>
        /// Only names containing uppercase "COM" with a parsable number are kept; TryAdd keeps the
        /// first device seen for a number, and the result is ordered by port number.
        /// </summary>
        public static SortedDictionary<int, string> GetPorts()
        {
            ManagementClass mClass = new ManagementClass("Win32_PnPEntity");
            ManagementObjectCollection collection = mClass.GetInstances();
            Dictionary<int, string> ports = new();
            foreach (var entity in collection)
            {
                string? device = entity.GetPropertyValue("Name")?.ToString();
                if (device != null)
                {
                    if (device.Contains("COM"))
                    {
                        var numPort = GetComNumber(device);

                        if (numPort != null)
                        {
                            ports.TryAdd((int)numPort, device);
                        }
                    }
                }
            }

            return new SortedDictionary<int, string>(ports);
        }
        public static string GetComName(string name)
        {
            return name.Split('(')[^1].Split(')')[0];
        }
        /// <summary>
        /// Метод возвращает номер порта из имени устройства.
        /// </summary>
        static int? GetComNumber(string fullName)
        {
            // Takes the text after the last '(' and strips COM and ')', so "USB Serial Device
            // (COM3)" becomes "3"; a name without parentheses fails to parse and returns null.
            string portText = fullName.Split('(')[^1].Replace("COM", "").Replace(")", "");

            int? result = null;

            if (int.TryParse(portText, out var intResult))
            {
                result = intResult;
            }


            return result;
        }
    }
}
