/*
 * Exercises MainForm end to end by calling its private handlers and fields through reflection,
 * with the driver stub behind it. Before each test the constructor runs the form's Load handler,
 * clears the log box and the grid, and deletes the stub's journal. Tests then fill controls,
 * invoke handlers and check labels, the log box, fptr-journal.txt and the tail of log.txt. All
 * tests share the single AppData.mainForm instance and the static MainForm.cheques list, so
 * parallel execution is disabled for the assembly. log.txt is never reset, so assertions read only
 * its last lines.
 */
using Checker.Data;
using Checker.Model;
using System.Drawing;
using System.Globalization;
using System.Reflection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Checker.Tests
{
    /// <summary>
    /// Drives the program's own form, as a user would, with the register's stand-in behind it.
    /// </summary>
    public class JobsTests
    {
        /// <summary>
        /// One form instance shared by every test, so state left by one test is visible to the
        /// next.
        /// </summary>
        private static readonly MainForm form = AppData.mainForm;
        /// <summary>
        /// The stub writes fptr-journal.txt relative to the working folder, while log.txt lives
        /// under BaseDirectory, matching FileMethods.logPath.
        /// </summary>
        private static readonly string journal = Path.Combine(Environment.CurrentDirectory, "fptr-journal.txt");
        private static readonly string logFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt");
        private const string Header = "Дата;Наличные;Безналичные;НДС;СНО;Тип чека;Тип коррекции;Кассир\r\n";

        public JobsTests()
        {
            // Invariant culture fixes the decimal point in expected texts such as "300.50".
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Call("MainForm_Load", null, EventArgs.Empty);
            // Cleared after Load, so assertions on logtextBox see only the test's own messages.
            form.logtextBox.Text = "";
            Grid.Rows.Clear();
            // Lets ReadAllText see only this test's receipts; File.Delete does nothing if the file
            // is missing.
            File.Delete(journal);
        }

        /// <summary>
        /// A wrong name makes the null-forgiving lookup throw. Exceptions from the handler arrive
        /// wrapped in TargetInvocationException.
        /// </summary>
        private static object? Call(string name, params object?[] args) =>
            typeof(MainForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(form, args);

        private static T Get<T>(string name) =>
            (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(form);

        private static DataGridView Grid => Get<DataGridView>("dataGridView1");

        /// <summary>
        /// Leaves column 0 empty and fires CellEndEdit for columns 1–3, as if the user had edited
        /// each cell. The form then fills column 0 with the row total or "NoData".
        /// </summary>
        private static int AddRow(string cash, string card, string date)
        {
            int index = Grid.Rows.Add(null, cash, card, date);
            for (int column = 1; column <= 3; column++)
                Call("dataGridView1_CellEndEdit", Grid, new DataGridViewCellEventArgs(column, index));
            return index;
        }

        /// <summary>
        /// Blocks on the async handler so the assertions see the loaded cheques. With no
        /// synchronization context, the continuation does not need this blocked thread, so Wait
        /// cannot deadlock.
        /// </summary>
        private static void ReadCsv(string path)
        {
            // Without the form's message loop the handler resumes on a pool thread.
            SynchronizationContext.SetSynchronizationContext(null);
            ((Task<bool>)Call("ReadFile", path)!).Wait();
        }

        /// <summary>
        /// Joins the five footer text boxes in the listed order, so one string assertion checks
        /// them all.
        /// </summary>
        private static string Footer() => string.Join(" ", new[] { "ItogotextBox", "NDStextBox", "NaltextBox", "BNtextBox", "DocumentCountertextBox" }.Select(name => Get<TextBox>(name).Text));

        [Fact]
        public void GridTotalsRatesAndCorrectionType()
        {
            // 100,5 + 200 gives "300.5" in column 0 under invariant culture.
            int good = AddRow("100,5", "200", "01.12.2026");
            // A date without a leading zero marks the row NoData and paints its date red.
            int bad = AddRow("20", "", "1.12.2026");
            Assert.Equal("300.5", Grid[0, good].Value);
            Assert.Equal(("NoData", Color.Red), (Grid[0, bad].Value, Grid[3, bad].Style.ForeColor));
            // Only the good row counts: total 300.50, cash 100.50, card 200.00, one document.
            Assert.Equal("300.50 14.31 100.50 200.00 1", Footer());

            // Changing the rate recomputes the VAT box at once.
            Get<ComboBox>("StavkaNalogacomboBox").SelectedIndex = 0;
            Assert.Equal("50.08", Get<TextBox>("NDStextBox").Text);

            // 31 February fails to parse, turning the only good row bad, so the footer drops to
            // zeros.
            Grid[3, good].Value = "31.02.2026";
            Call("dataGridView1_CellEndEdit", Grid, new DataGridViewCellEventArgs(3, good));
            Assert.Equal("0.00 0.00 0.00 0.00 0", Footer());

            // Column_KeyPress is tested with an amount cell current.
            Grid.CurrentCell = Grid[1, good];
            KeyPressEventArgs comma = new(','), secondDot = new('.'), letter = new('a');
            Call("Column_KeyPress", new TextBox(), comma);
            Call("Column_KeyPress", new TextBox { Text = "1.5" }, secondDot);
            Call("Column_KeyPress", new TextBox(), letter);
            // A comma is rewritten to a dot and accepted. A second dot after "1.5" is rejected,
            // and so is a letter.
            Assert.Equal(('.', false, true, true), (comma.KeyChar, comma.Handled, secondDot.Handled, letter.Handled));

            var korType = Get<ComboBox>("KorTypecomboBox");
            var number = Get<TextBox>("NumberPredtextBox");
            // Correction type 1 makes the number editable; type 0 resets it to "б/н" and locks it.
            korType.SelectedIndex = 1;
            number.Text = "N-7";
            Assert.False(number.ReadOnly);
            korType.SelectedIndex = 0;
            Assert.Equal(("б/н", true), (number.Text, number.ReadOnly));
        }

        [Fact]
        public void ConnectionTestShowsRegistrationData()
        {
            // Index 2 with an IP address and port copies both into AppData and enables the IP box.
            form.connectionTypeComboBox.SelectedIndex = 2;
            form.ipTextBox.Text = "127.0.0.1";
            form.portTextBox.Text = "5555";
            Assert.Equal(("127.0.0.1", "5555", true), (AppData.ipAdd, AppData.ipPort, form.ipTextBox.Enabled));

            // The stub answers from its constants; the test expects an empty log box and labels
            // built from those values.
            Call("Testbutton_Click", null, EventArgs.Empty);
            Assert.Equal("", form.logtextBox.Text);
            Assert.Equal("Наименование пользователя (ЮЛ): ООО \"Пример\"", Get<Label>("NameULlabel").Text);
            Assert.Equal("Зарег. СНО: ОСН,УСНД", Get<Label>("SNOlabel").Text);
            Assert.Equal("Модель: ККТ-заглушка", Get<Label>("Modellabel").Text);
        }

        [Fact]
        public void SubmitPrintsValidRowsAndLogsFailures()
        {
            // One good row and one with a bad date; Submit should print only the first.
            AddRow("100", "50", "01.12.2026");
            AddRow("7", "", "bad");
            Get<TextBox>("CasherName").Text = "Петров";
            Call("Submitbutton_Click", null, EventArgs.Empty);

            string printed = File.ReadAllText(journal);
            // Text after each "closeReceipt" marks a closed receipt, so exactly one piece follows
            // the first.
            Assert.Single(printed.Split(new[] { "closeReceipt" }, StringSplitOptions.None).Skip(1));
            Assert.Contains("кассир: Петров", printed);
            // Grid cheques send no 1055, because their TypeSno is null.
            Assert.Contains("openReceipt: 65545=7; 1173=0; 1177=Коррекция (Ошибка прихода); 1178=01.12.2026; 1179=б/н; 65572=True", printed);
            // Cash 100 is paid before card 50, and the tax is 150·5/105 ≈ 7.14, matching GetTax(9,
            // 105) = 5.
            Assert.Contains("payment: 65564=0; 65565=100\r\npayment: 65564=1; 65565=50\r\nreceiptTax: 65569=9; 65570=7.14", printed);
            Assert.Contains("receiptTotal: 65613=150", printed);
            Assert.Equal("Чек от 01.12.2026 на сумму 150 напечатан", form.logtextBox.Text);

            // An empty IP address makes the stub's open fail, so the error is appended to the log
            // after a CRLF.
            form.connectionTypeComboBox.SelectedIndex = 2;
            form.ipTextBox.Text = "";
            Call("Submitbutton_Click", null, EventArgs.Empty);
            Assert.EndsWith("\r\nОшибка подключения к ФР: Нет связи", form.logtextBox.Text);
            // The failed document's two lines are expected at the end of log.txt.
            Assert.Equal(new[] { "Ошибка печати документа,", "Дата документа: 01.12.2026, сумма: 150" }, File.ReadAllLines(logFile).Skip(File.ReadAllLines(logFile).Length - 2));
        }

        [Fact]
        public void CsvTemplateIsReadBackAndBadRowsReported()
        {
            string path = Path.GetTempFileName();
            new DefaultFileGenerator(path).GenerateDefault();
            File.AppendAllText(path, "02.11.2026;10;5;упрощёнка;осн;8;1;Петров\r\n03.11.2026;;5,5;без НДС;Патент;10;1;Петров\r\n");
            ReadCsv(path);
            Assert.Equal(new[] { 2, 4 }, MainForm.cheques.Select(cheque => cheque.RowNum));
            var template = MainForm.cheques[0];
            // 16.75 is 100.50·20/120, with "20%" mapped to type 7.
            Assert.Equal((100.5, 100.5, 7u, 16.75, 1u, 7u, 0u, "Иванов И.И."), (template.Itog, template.Cash, template.TypeTax, Math.Round(template.Tax, 2), template.TypeSno, template.TypeCheck, template.TypeCorrection, template.CasherName));
            var last = MainForm.cheques[1];
            Assert.Equal((new DateTime(2026, 11, 3), 5.5, 5.5, 6u, 32u, 10u, 1u), (last.Date, last.Itog, last.ECash, last.TypeTax, last.TypeSno, last.TypeCheck, last.TypeCorrection));
            Assert.Equal("Ошибка в строке 3, строка пропущена", form.logtextBox.Text);

            File.WriteAllText(path, Header);
            ReadCsv(path);
            // A header-only file reports no data and keeps the two cheques already loaded.
            Assert.Equal(("Нет данных по чекам, проверьте документ", 2), (form.logtextBox.Text, MainForm.cheques.Count));
            // The missing file's exception message reaches the log with the " error: " prefix.
            ReadCsv(path + ".missing");
            Assert.StartsWith(" error: ", form.logtextBox.Text);
        }

        [Fact]
        public void CsvChequesArePrintedInOrder()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, Header + "01.11.2026;120;0;20/120;осн;7;0;Петров\r\n02.11.2026;0;110;10/110;усн доход;9;1;Петров\r\n");
            ReadCsv(path);
            Call("printCsvButton_Click", null, EventArgs.Empty);

            string printed = File.ReadAllText(journal);
            // Receipts print in file order. .csv cheques send 1055 and empty description and
            // number fields, unlike grid cheques.
            Assert.True(printed.IndexOf("1178=01.11.2026; 1179=; 1055=1;") < printed.IndexOf("65545=9; 1173=1; 1177=; 1178=02.11.2026; 1179=; 1055=2;"));
            // 120·20/120 = 20 and 110·10/110 = 10.
            Assert.Contains("receiptTax: 65569=8; 65570=20", printed);
            Assert.Contains("receiptTax: 65569=4; 65570=10", printed);
            // Log lines use each cheque's RowNum, so the cheques are reported as 2 and 3.
            Assert.Equal("чек 2 был напечатан\r\nчек 3 был напечатан\r\nКонец печати документов", form.logtextBox.Text);
            Assert.EndsWith("Успешная печать документа, строка 3", File.ReadAllLines(logFile).Reverse().Skip(1).First());
            // The list is emptied after printing, so a second click only asks for a document.
            Assert.Empty(MainForm.cheques);

            form.logtextBox.Text = "";
            Call("printCsvButton_Click", null, EventArgs.Empty);
            Assert.Equal("Загрузите документ\r\nКонец печати документов", form.logtextBox.Text);
        }

        [Fact]
        public void TaxVatAndSnoRules()
        {
            // Types 6 and the unknown 99 both give 0.
            Assert.Equal((20.0, 10.0, 5.0, 7.0, 0.0, 0.0), (Math.Round(Tax.GetTax(7, 120), 9), Math.Round(Tax.GetTax(2, 110), 9), Math.Round(Tax.GetTax(9, 105), 9), Math.Round(Tax.GetTax(10, 107), 9), Tax.GetTax(6, 100), Tax.GetTax(99, 100)));
            VatService vat = new();
            // VatService trims input and ignores case ("БЕЗ" gives 6); "18%" is unknown and gives
            // null.
            Assert.Equal((Tax.dictionary["НДС 20/120"], 6u, (uint?)null), (vat.GetVat(" 20/120 "), vat.GetVat("БЕЗ"), vat.GetVat("18%")));
            SnoService sno = new();
            // SnoService trims input and ignores case; "енвд" gives null.
            Assert.Equal((4u, 16u, (uint?)null), (sno.Get(" УСН доход - расход"), sno.Get("сельхоз расход"), sno.Get("енвд")));
        }

        [Fact]
        public void PortNamesAreParsed()
        {
            // GetComNumber is private and static, so it is reached through reflection.
            var getComNumber = typeof(WorkClasses).GetMethod("GetComNumber", BindingFlags.NonPublic | BindingFlags.Static)!;
            Assert.Equal("COM3", WorkClasses.GetComName("USB (2.0) Serial Device (COM3)"));
            Assert.Equal(12, getComNumber.Invoke(null, new object[] { "Prolific (x) (COM12)" }));
            // null when "(COMn)" is not at the end of the name.
            Assert.Null(getComNumber.Invoke(null, new object[] { "Bluetooth (COM4) link" }));
        }
    }
}
