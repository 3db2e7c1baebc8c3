// Stand-in for ATOL's driver 10 (Atol.Drivers10.Fptr) and the fiscal register behind it: only the
// calls the program makes. It keeps its settings, answers queries from its own registration data
// and "prints" a closed receipt as plain text into fptr-journal.txt in the working folder.
using System.Globalization;
using System.Text;

namespace Atol.Drivers10.Fptr
{
    public class Fptr
    {
        public const int LIBFPTR_MODEL_ATOL_AUTO = 500;
        public const int LIBFPTR_PORT_COM = 0;
        public const int LIBFPTR_PORT_USB = 1;
        public const int LIBFPTR_PORT_TCPIP = 2;
        public const int LIBFPTR_PORT_BR_115200 = 18;

        private const string OrganizationName = "ООО \"Пример\"";
        // ОСН and УСН доход.
        private const uint TaxationTypes = 0b000011;
        private const string ModelName = "ККТ-заглушка";

        private readonly Dictionary<string, string> newSettings = new();
        private readonly Dictionary<string, string> settings = new() { { "Port", LIBFPTR_PORT_USB.ToString() } };
        private readonly Dictionary<int, object> input = new();
        private readonly Dictionary<int, object> output = new();
        private bool opened;
        private string error = "Ошибок нет";
        private string cashier = "";
        private StringBuilder? receipt;
        private double paid, total;
        private string? markingCode;

        public int setSingleSetting(string name, string value)
        {
            newSettings[name] = value;
            return 0;
        }

        public int applySingleSettings()
        {
            foreach (var setting in newSettings)
                settings[setting.Key] = setting.Value;
            newSettings.Clear();
            return 0;
        }

        /// <summary>
        /// Only checks that the saved settings name a usable port. The real driver connects to the
        /// register and fails when none answers, whereas here any IP address with a numeric port
        /// opens.
        /// </summary>
        public int open()
        {
            bool linked = int.TryParse(Setting("Port"), out int port) && port switch
            {
                LIBFPTR_PORT_COM => Setting("ComFile") != "",
                LIBFPTR_PORT_USB => true,
                LIBFPTR_PORT_TCPIP => Setting("IPAddress") != "" && int.TryParse(Setting("IPPort"), out _),
                _ => false
            };
            if (!linked)
                return Fail("Нет связи");
            opened = true;
            return Done();
        }

        public int close()
        {
            opened = false;
            return Done();
        }

        public bool isOpened() => opened;

        public string errorDescription() => error;

        public void setParam(int paramId, object value) => input[paramId] = value;

        public string getParamString(int paramId) => output.TryGetValue(paramId, out var value) ? Text(value) : "";

        public uint getParamInt(int paramId) => output.TryGetValue(paramId, out var value) ? Convert.ToUInt32(value) : 0;

        public bool getParamBool(int paramId) => output.TryGetValue(paramId, out var value) && Convert.ToBoolean(value);

        /// <summary>
        /// Answers a single query type from the constants above and fails all others. The real
        /// driver reads this data from the register's fiscal storage.
        /// </summary>
        public int fnQueryData()
        {
            output.Clear();
            if (!opened)
                return Fail("Нет связи");
            if (Input(65622) != "9")
                return Fail("Запрос не поддерживается");
            output[1048] = OrganizationName;
            output[1062] = TaxationTypes;
            return Done();
        }

        public int queryData()
        {
            output.Clear();
            if (!opened)
                return Fail("Нет связи");
            if (Input(65587) != "17")
                return Fail("Запрос не поддерживается");
            output[65603] = ModelName;
            return Done();
        }

        public int operatorLogin()
        {
            if (!opened)
                return Fail("Нет связи");
            cashier = Input(1021);
            return Done();
        }

        public int openReceipt()
        {
            if (!opened)
                return Fail("Нет связи");
            if (receipt != null)
                return Fail("Чек уже открыт");
            receipt = new($"--- {DateTime.Now:dd.MM.yyyy HH:mm:ss}, кассир: {cashier}\r\n");
            paid = total = 0;
            if (Input(65572) == "True")
                receipt.Append("не печатается\r\n");
            return Record("openReceipt");
        }

        public int payment()
        {
            if (receipt == null)
                return Fail("Чек не открыт");
            paid += Convert.ToDouble(input.TryGetValue(65565, out var sum) ? sum : 0);
            return Record("payment");
        }

        /// <summary>
        /// Only records the parameters; no tax is computed or registered here, unlike the real
        /// register.
        /// </summary>
        public int receiptTax() => receipt == null ? Fail("Чек не открыт") : Record("receiptTax");

        public int receiptTotal()
        {
            if (receipt == null)
                return Fail("Чек не открыт");
            total = Convert.ToDouble(input.TryGetValue(65613, out var sum) ? sum : 0);
            return Record("receiptTotal");
        }

        public int closeReceipt()
        {
            if (receipt == null)
                return Fail("Чек не открыт");
            if (Math.Round(paid, 2) < Math.Round(total, 2))
                return Fail("Сумма оплат меньше итога чека");
            File.AppendAllText("fptr-journal.txt", receipt + "closeReceipt\r\n", Encoding.UTF8);
            receipt = null;
            return Done();
        }

        public int cancelReceipt()
        {
            if (receipt == null)
                return Fail("Чек не открыт");
            receipt = null;
            return Done();
        }

        public int beginMarkingCodeValidation()
        {
            if (!opened)
                return Fail("Нет связи");
            markingCode = Input(65760);
            return Done();
        }

        // Without keys or a server the code can't be checked: the answer is ready at once, result 0.
        public int getMarkingCodeValidationStatus()
        {
            output.Clear();
            if (markingCode == null)
                return Fail("Проверка кода не начата");
            output[65850] = true;
            output[65886] = 0u;
            return Done();
        }

        public int declineMarkingCode()
        {
            if (markingCode == null)
                return Fail("Проверка кода не начата");
            markingCode = null;
            return Done();
        }

        private string Setting(string name) => settings.TryGetValue(name, out var value) ? value : "";

        private string Input(int paramId) => input.TryGetValue(paramId, out var value) ? Text(value) : "";

        private static string Text(object value) => value is DateTime date ? date.ToString("dd.MM.yyyy") : Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";

        private int Record(string method)
        {
            receipt!.Append($"{method}: {string.Join("; ", input.Select(p => $"{p.Key}={Text(p.Value)}"))}\r\n");
            return Done();
        }

        private int Done()
        {
            input.Clear();
            error = "Ошибок нет";
            return 0;
        }

        private int Fail(string description)
        {
            input.Clear();
            error = description;
            return -1;
        }
    }
}
