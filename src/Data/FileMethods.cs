/*
 * Keeps a text log in the program folder and turns the semicolon-separated .csv into Cheque
 * objects. ReadFile skips the header line and splits each non-blank line on ';' for ReadRow. When
 * ReadRow rejects a row, ReadFile sends its line number to the Logger and carries on. Any
 * exception while reading ends the read with an empty list and the exception's message. CreateFile
 * and WriteToFileUnreadRows share logPath.
 */
using Checker.Model;
using System.Globalization;
using System.Text;

namespace Checker.Data
{
    internal static class FileMethods
    {
        /// <summary>
        /// The log file in the program's folder, kept across runs.
        /// </summary>
        private static readonly string logPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt");

        public static void CreateFile()
        {
            // File.Create leaves its stream open and unshared, so Dispose is needed or later
            // appends to the log would fail on the locked file.
            if (!File.Exists(logPath))
                File.Create(logPath).Dispose();
        }

        public static void WriteToFileUnreadRows(string text)
        {
            File.AppendAllText(logPath, text + "\r\n", Encoding.UTF8);
        }

        /// <summary>
        /// Reads the .csv of DefaultFileGenerator; a bad row goes to the logger and is left out.
        /// </summary>
        public static (bool, List<Cheque>, string) ReadFile(string path, Logger logger)
        {
            List<Cheque> cheques = new();
            try
            {
                string[] lines = File.ReadAllLines(path, Encoding.UTF8);
                // Starts at 1 to skip the header. i + 1 is the 1-based file line, so the first
                // data line is row 2, and skipped blank lines still advance the count.
                for (int i = 1; i < lines.Length; i++)
                {
                    if (string.IsNullOrWhiteSpace(lines[i]))
                        continue;
                    var cheque = ReadRow(lines[i].Split(';'), i + 1);
                    if (cheque != null)
                        cheques.Add(cheque);
                    else
                        logger.Write($"Ошибка в строке {i + 1}, строка пропущена");
                }
            }
            catch (Exception e)
            {
                // Cheques parsed before the exception are dropped along with it.
                return (false, new List<Cheque>(), e.Message);
            }
            return (true, cheques, "");
        }

        private static Cheque? ReadRow(string[] fields, int rowNum)
        {
            // A row with fewer than eight columns is rejected, and extra columns are ignored.
            if (fields.Length < 8)
                return null;
            // As in the grid: one amount that parses is enough, the other counts as 0.
            bool isCash = double.TryParse(fields[1].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out double cash);
            bool isECash = double.TryParse(fields[2].Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out double eCash);
            uint? typeTax = new VatService().GetVat(fields[3]);
            uint? typeSno = new SnoService().Get(fields[4]);
            // The row is rejected when neither amount parses, when the VAT or SNO text is unknown,
            // or when the date is not exactly dd.MM.yyyy ("1.12.2026" fails). It is also rejected
            // when the check type is outside 7–10 or the correction type is above 1. Example:
            // ";5,5;" leaves cash at 0 and gives eCash 5.5 and Itog 5.5.
            if (!(isCash || isECash) || typeTax == null || typeSno == null
                || !DateTime.TryParseExact(fields[0].Trim(), "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date)
                || !uint.TryParse(fields[5], out uint typeCheck) || typeCheck < 7 || typeCheck > 10
                || !uint.TryParse(fields[6], out uint typeCorrection) || typeCorrection > 1)
                return null;
            return new()
            {
                Date = date,
                Itog = cash + eCash,
                Cash = cash,
                ECash = eCash,
                TypeTax = typeTax.Value,
                TypeSno = typeSno,
                CasherName = fields[7].Trim(),
                TypeCheck = typeCheck,
                TypeCorrection = typeCorrection,
                Tax = Model.Tax.GetTax(typeTax.Value, cash + eCash),
                RowNum = rowNum
            };
        }
    }
}
