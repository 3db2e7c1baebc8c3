using System.Management;

namespace Checker
{
    internal class WorkClasses
    {
        /// <summary>
        /// Keys are port numbers in ascending order. For example, "USB Serial Device (COM3)" is
        /// stored under 3.
        /// </summary>
        public static SortedDictionary<int, string> GetPorts()
        {
            ManagementClass mClass = new ManagementClass("Win32_PnPEntity");
            ManagementObjectCollection collection = mClass.GetInstances();
            SortedDictionary<int, string> result = new SortedDictionary<int, string>();
            Dictionary<int, string> trashResult = new();
            foreach (var dict in collection)
            {
                string? device = dict.GetPropertyValue("Name")?.ToString();
                if (device != null)
                {
                    if (device.Contains("COM"))
                    {
                        var numPort = CheckComName(device);

                        if (numPort != null)
                        {
                            // If a port number repeats, the first device found keeps it.
                            trashResult.TryAdd((int)numPort, device);
                        }
                    }
                }
            }

            result = new SortedDictionary<int, string>(trashResult);
            return result;
        }
        public static string GetComName(string name)
        {
            // Returns the text inside the last parentheses, so "USB Serial Device (COM3)" gives
            // "COM3".
            string result = name.Split('(')[^1].Split(')')[0]; ;

            return result;
        }
        /// <summary>
        /// Метод возвращает номер порта из имени устройства.
        /// </summary>
        static int? CheckComName(string fullName)
        {
            // Only the part after the last '(' is used. Any text left after removing "COM" and ")"
            // makes parsing fail, and the device is skipped.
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
