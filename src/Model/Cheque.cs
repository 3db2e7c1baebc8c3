/*
 * Holds one correction receipt and prints it through the shared FPTR driver instance. PrintCheck
 * applies the connection settings, opens the link and logs the cashier in, then sets the receipt
 * attributes and opens the receipt. It pays cash, then card, adds the tax and the total, and
 * closes the receipt. A failed step skips the remaining driver calls, cancels the receipt and
 * closes the connection.
 */
using Checker.Data;

namespace Checker.Model
{
    /// <summary>
    /// Один чек коррекции: из строки таблицы или из строки .csv.
    /// </summary>
    public class Cheque
    {
        public DateTime Date { get; set; }
        public double Itog { get; set; }
        public double Cash { get; set; }
        public double ECash { get; set; }
        public uint TypeTax { get; set; }
        /// <summary>
        /// In the .csv path this is Tax.GetTax of TypeTax and the total.
        /// </summary>
        public double Tax { get; set; }
        public string CasherName { get; set; } = "";
        public uint TypeCheck { get; set; }
        public uint TypeCorrection { get; set; }
        public string DocumentDescribing { get; set; } = "";
        public string NumberPred { get; set; } = "";
        /// <summary>
        /// Code of SnoService; null (the grid) sends no tag 1055.
        /// </summary>
        public uint? TypeSno { get; set; }
        public int RowNum { get; set; }

        /// <summary>
        /// Prints the receipt on the register. Item2 is the message for the log box.
        /// </summary>
        public (bool, string) PrintCheck()
        {
            // A non-empty result is an error text, so the method returns before any connection is
            // opened.
            string settings = FPTR.SetConnectionSettings();
            if (settings != "")
                return (false, settings);
            var fptr = FPTR.fptr;
            if (fptr.open() != 0)
                return (false, $"Ошибка подключения к ФР: {fptr.errorDescription()}");

            fptr.setParam(1021, CasherName);
            // A failed login makes ok false, and the && chains below then skip openReceipt and
            // every later receipt call.
            bool ok = fptr.operatorLogin() == 0;
            // These must be set just before openReceipt: the driver clears pending parameters
            // after each call, so values set before operatorLogin would be lost.
            fptr.setParam(65545, TypeCheck);
            fptr.setParam(1173, TypeCorrection);
            fptr.setParam(1177, DocumentDescribing);
            fptr.setParam(1178, Date);
            fptr.setParam(1179, NumberPred);
            if (TypeSno != null)
                fptr.setParam(1055, TypeSno.Value);
            // Reads the form's checkbox directly, so AppData.mainForm must exist when a cheque is
            // printed.
            fptr.setParam(65572, AppData.mainForm.electronicOnlyCheckBox.Checked);
            // Pay skips zero amounts, so a card-only cheque sends a single payment of type 1.
            ok = ok && fptr.openReceipt() == 0 && Pay(0, Cash) && Pay(1, ECash);
            fptr.setParam(65569, TypeTax);
            fptr.setParam(65570, Tax);
            ok = ok && fptr.receiptTax() == 0;
            fptr.setParam(65613, Itog);
            ok = ok && fptr.receiptTotal() == 0 && fptr.closeReceipt() == 0;

            // The message is built before cancelReceipt and close, so errorDescription still
            // describes the call that failed rather than the cleanup.
            string message = ok ? $"Чек от {Date:dd.MM.yyyy} на сумму {Itog} напечатан" : $"Ошибка печати чека от {Date:dd.MM.yyyy}: {fptr.errorDescription()}";
            // Cancelling keeps a half-built receipt from staying open, which would make the next
            // openReceipt fail.
            if (!ok)
                fptr.cancelReceipt();
            fptr.close();
            return (ok, message);

            // type 0 is the cash payment and 1 is the card payment at the call sites. A zero sum
            // returns true without calling the driver.
            bool Pay(int type, double sum)
            {
                if (sum == 0)
                    return true;
                fptr.setParam(65564, type);
                fptr.setParam(65565, sum);
                return fptr.payment() == 0;
            }
        }
    }
}
