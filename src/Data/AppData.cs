/*
 * Holds process-wide static state shared by the form and the driver wrapper, and configures one
 * shared Atol driver instance from it. SetConnectionSettings reads the connection type from the
 * main form's combo box. It also uses the selected COM file or the IP address and port stored
 * here, so those fields must be filled in before it is called.
 */
namespace Checker.Data
{
    class AppData
    {
        /// <summary>
        /// The same instance is passed to Application.Run in Main, so the combo box read below is
        /// the one the user sees.
        /// </summary>
        public static MainForm mainForm = new();
        public static string selectedCom = "";
        public static string ipAdd = "";
        public static string ipPort = "";
    }
    class FPTR
    {
        public static Atol.Drivers10.Fptr.Fptr fptr = new();
        /// <summary>
        /// Returns the exception text if a call fails. Otherwise it returns an empty string,
        /// including when the combo box text matches none of the three types and nothing is
        /// applied.
        /// </summary>
        public static string SetConnectionSettings()
        {
            try
            {
                if (AppData.mainForm.connectionTypeComboBox.Text == "USB")
                {
                    fptr.setSingleSetting("Model", Atol.Drivers10.Fptr.Fptr.LIBFPTR_MODEL_ATOL_AUTO.ToString());
                    fptr.setSingleSetting("Port", Atol.Drivers10.Fptr.Fptr.LIBFPTR_PORT_USB.ToString());
                    fptr.setSingleSetting("BaudRate", Atol.Drivers10.Fptr.Fptr.LIBFPTR_PORT_BR_115200.ToString());
                    fptr.applySingleSettings();
                }
                else if (AppData.mainForm.connectionTypeComboBox.Text == "COM")
                {

                    fptr.setSingleSetting("Model", Atol.Drivers10.Fptr.Fptr.LIBFPTR_MODEL_ATOL_AUTO.ToString());
                    fptr.setSingleSetting("Port", Atol.Drivers10.Fptr.Fptr.LIBFPTR_PORT_COM.ToString());
                    fptr.setSingleSetting("ComFile", AppData.selectedCom);
                    fptr.setSingleSetting("BaudRate", Atol.Drivers10.Fptr.Fptr.LIBFPTR_PORT_BR_115200.ToString());
                    fptr.applySingleSettings();
                }

                else if (AppData.mainForm.connectionTypeComboBox.Text == "TCP/IP")
                {

                    fptr.setSingleSetting("Model", Atol.Drivers10.Fptr.Fptr.LIBFPTR_MODEL_ATOL_AUTO.ToString());
                    fptr.setSingleSetting("Port", Atol.Drivers10.Fptr.Fptr.LIBFPTR_PORT_TCPIP.ToString());
                    fptr.setSingleSetting("IPAddress", AppData.ipAdd);
                    fptr.setSingleSetting("IPPort", AppData.ipPort);
                    fptr.applySingleSettings();
                }

            }
            catch (Exception e)
            {
                return e.ToString();
            }

            return "";
        }
    }



}
