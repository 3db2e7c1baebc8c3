/*
 * Runs a form where cash and non-cash amounts with dates are entered in a grid, totalled with tax,
 * and each row is printed as a Cheque. Receipts can also be loaded from a CSV file and printed in
 * order, with a retry prompt on each failure. Grid edits pass through CellEndEdit, UpdateRowResult
 * and UpdateTotalSumsAndCounts, and a "NoData" marker in column 0 keeps a row out of both the
 * totals and printing. Connection choices are written into AppData fields. The connection test
 * opens FPTR.fptr, shows the owner name, tax regimes and model, then closes it. The static cheques
 * list is filled by file loading, then used and cleared by CSV printing.
 */
using Atol.Drivers10.Fptr;
using Checker.Data;
using Checker.Model;
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Collections.Generic;
#pragma warning disable CS8618
#pragma warning disable CS9264
namespace Checker
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Passed to the background file reader in ReadFile and used by CSV printing for progress
        /// messages.
        /// </summary>
        private Logger logger;

        public MainForm()
        {
            // The designer's AutoScaleDimensions belong to this font, net48's default is smaller.
            Font = new Font("Segoe UI", 9F);
            InitializeComponent();
            // The logger is created after InitializeComponent, so the form it receives already has
            // its controls.
            logger = new Logger(this);
        }

        /// <summary>
        /// <para>В цикле проходимся по всем строкам и парсим данные</para>
        /// </summary>
        private void Submitbutton_Click(object sender, EventArgs e)
        {

            // Each grid row, except the new-row placeholder and rows marked "NoData", becomes one
            // Cheque and is printed at once. A failure is logged to the file and the loop moves on
            // to the next row, unlike CSV printing, which stops.
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (row.IsNewRow) continue;
                if (row.Cells[0].Value?.ToString() == "NoData") continue;
                string casher = CasherName.Text;
                double itog = 0, nal = 0, beznal = 0;
                // Commas become dots before parsing with the invariant culture, so "12,50" and
                // "12.50" both read as 12.5, and empty or unparseable cells stay 0. This also
                // reads totals that UpdateRowResult wrote with the current culture.
                if (double.TryParse(row.Cells[0].Value?.ToString().Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out double result))
                    itog = result;
                if (double.TryParse(row.Cells[1].Value?.ToString().Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out double nals))
                    nal = nals;
                if (double.TryParse(row.Cells[2].Value?.ToString().Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out double beznals))
                    beznal = beznals;
                // The date cell must hold text in exactly dd.MM.yyyy form; ParseExact throws on
                // anything else, including an empty cell.
                DateTime date = DateTime.ParseExact(row.Cells[3].Value?.ToString(), "dd.MM.yyyy", CultureInfo.InvariantCulture);
                string DocumentDescribing = descriptionTextBox.Text;
                string NumberPred = NumberPredtextBox.Text;
                uint TypeTax;
                // If the combo text is not a key in the dictionary, TryGetValue leaves TypeTax at
                // 0.
                Model.Tax.dictionary.TryGetValue(StavkaNalogacomboBox.Text, out TypeTax);

                // Combo indexes 0 to 3 map to check types 7 to 10; with no selection the type
                // stays 0.
                uint TypeCheque = 0;
                if (PrihodcomboBox.SelectedIndex == 0)
                    TypeCheque = 7;
                else if (PrihodcomboBox.SelectedIndex == 1)
                    TypeCheque = 8;
                else if (PrihodcomboBox.SelectedIndex == 2)
                    TypeCheque = 9;
                else if (PrihodcomboBox.SelectedIndex == 3)
                    TypeCheque = 10;
                // Only index 0 gives 0; index 1 and also no selection (-1) give 1.
                uint TypeCorrection;
                if (KorTypecomboBox.SelectedIndex == 0)
                    TypeCorrection = 0;
                else
                    TypeCorrection = 1;
                // Tax comes from the same GetTax call the footer uses, but here it is applied to
                // this row's total only.
                Cheque cheque = new()
                {
                    Date = date,
                    Itog = itog,
                    Cash = nal,
                    ECash = beznal,
                    TypeTax = TypeTax,
                    CasherName = casher,
                    TypeCheck = TypeCheque,
                    TypeCorrection = TypeCorrection,
                    DocumentDescribing = DocumentDescribing,
                    NumberPred = NumberPred,
                    Tax = Model.Tax.GetTax(TypeTax, itog)
                };
                // Item1 tells whether printing succeeded; Item2 is a message that is appended to
                // the log box when it is not empty.
                var resultprint = cheque.PrintCheck();
                //Если произошла ошибка печати чека, отправка на фронт и в файл
                if (!resultprint.Item1)
                {
                    FileMethods.WriteToFileUnreadRows($"Ошибка печати документа,\r\nДата документа: {date.ToString("dd.MM.yyyy")}, сумма: {itog}");
                }
                else
                    FileMethods.WriteToFileUnreadRows($"Успешная печать документа");
                if (!string.IsNullOrEmpty(resultprint.Item2))
                {
                    // The first message goes in without a leading line break, so the log does not
                    // start with an empty line.
                    if (logtextBox.Text == "")
                        logtextBox.Text += resultprint.Item2;
                    else
                        logtextBox.Text += "\r\n" + resultprint.Item2;
                }


            }

        }
        /// <summary>
        /// Sums the three amount columns as decimal, counts the rows and shows tax on the grand
        /// total.
        /// </summary>
        private void UpdateTotalSumsAndCounts()
        {
            decimal totalItog = 0, totalNal = 0, totalBezNal = 0;
            int totalDocuments = 0;
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (row.IsNewRow) continue;
                // Rows marked "NoData" are left out of both the sums and the count; any other row
                // counts as a document even if an amount cell fails to parse.
                if (row.Cells[0].Value?.ToString() == "NoData") continue;
                if (decimal.TryParse(row.Cells[0].Value?.ToString().Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out decimal itog))
                    totalItog += itog;
                if (decimal.TryParse(row.Cells[1].Value?.ToString().Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out decimal nal))
                    totalNal += nal;

                if (decimal.TryParse(row.Cells[2].Value?.ToString().Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out decimal beznal))
                    totalBezNal += beznal;


                totalDocuments++;
            }

            ItogotextBox.Text = totalItog.ToString("N2");
            NaltextBox.Text = totalNal.ToString("N2");
            BNtextBox.Text = totalBezNal.ToString("N2");
            DocumentCountertextBox.Text = totalDocuments.ToString();
            // A zero total shows 0 as N2 without calling GetTax. Otherwise tax is taken once from
            // the grand total, not summed per row.
            if (totalItog != 0)
            {
                uint TypeTax;
                Model.Tax.dictionary.TryGetValue(StavkaNalogacomboBox.Text, out TypeTax);
                NDStextBox.Text = Model.Tax.GetTax(TypeTax, (double)totalItog).ToString("N2");
            }
            else
                NDStextBox.Text = 0.ToString("N2");
        }
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses its editing TextBox between cells, so the handler is removed first;
            // otherwise each edit would attach it again and it would run several times per key.
            e.Control.KeyPress -= new KeyPressEventHandler(Column_KeyPress);
            int currentColumn = dataGridView1.CurrentCell.ColumnIndex;
            // Only the cash and non-cash columns (1 and 2) get the key filter; the total column is
            // read-only and the date column accepts any key.
            if (currentColumn == 1 || currentColumn == 2)
            {
                TextBox tb = e.Control as TextBox;

                if (tb != null)
                {
                    tb.KeyPress += new KeyPressEventHandler(Column_KeyPress);
                }
            }
        }

        //Сподписка на событие "обновить выбранную ставку"
        private void StavkaNalogacomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new rate changes only the tax box, but the whole footer is recomputed.
            UpdateTotalSumsAndCounts();
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Editing any input column refreshes the computed total in column 0; column 0 itself
            // is read-only.
            if (e.ColumnIndex == 1 || e.ColumnIndex == 2 || e.ColumnIndex == 3)
            {
                UpdateRowResult(e.RowIndex, (DataGridView)sender);
            }
            if (e.ColumnIndex == 3)
            {
                // A valid date is written back as dd.MM.yyyy and painted black. An invalid one is
                // painted red and left as typed; UpdateRowResult has already marked that row
                // NoData.
                if (DateTime.TryParseExact(dataGridView1.Rows[e.RowIndex].Cells[3].Value?.ToString(), "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime result))
                {
                    dataGridView1.Rows[e.RowIndex].Cells[3].Value = result.ToString("dd.MM.yyyy");
                    dataGridView1.Rows[e.RowIndex].Cells[3].Style.ForeColor = Color.Black;
                    UpdateTotalSumsAndCounts();
                }
                else
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.ForeColor = Color.Red;
            }

        }
        private void KorTypecomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 lets the user type an order number; any other index restores "б/н" and locks
            // the field.
            if (KorTypecomboBox.SelectedIndex == 1)
            {
                NumberPredtextBox.ReadOnly = false;
            }
            else
            {
                NumberPredtextBox.Text = "б/н";
                NumberPredtextBox.ReadOnly = true;
            }
        }
        /// <summary>
        /// Column 0 gets cash plus non-cash when at least one amount parses and the date parses as
        /// dd.MM.yyyy; otherwise it gets the "NoData" marker. Example: cash "100,5", non-cash empty
        /// and a valid date give 100.5 + 0 = 100.5. An unparseable date gives "NoData" even when
        /// both amounts are valid.
        /// </summary>
        private void UpdateRowResult(int rowIndex, DataGridView grid)
        {
            var row = grid.Rows[rowIndex];

            double nal = 0;
            double beznal = 0;
            // Получаем значения ячеек и проверяем, можно ли их преобразовать в double
            var IsValid1 = double.TryParse(row.Cells[1].Value?.ToString().Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out nal);
            var IsValid2 = double.TryParse(row.Cells[2].Value?.ToString().Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out beznal);

            if ((IsValid1 || IsValid2) && DateTime.TryParseExact(row.Cells[3].Value?.ToString(), "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime result))
            {
                // ToString uses the current culture, so the total may contain a comma; every
                // reader of this cell replaces commas before parsing.
                row.Cells[0].Value = (nal + beznal).ToString();
                row.Cells[0].Style.ForeColor = Color.Black;
            }
            else
            {
                row.Cells[0].Value = "NoData";
                row.Cells[0].Style.ForeColor = Color.Red;
            }
            // Refreshed either way, so a row turned NoData leaves the footer.
            UpdateTotalSumsAndCounts();
        }
        private void Column_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Runs for each key in the shared editing TextBox, so the current column is checked
            // again here.
            int currentColumn = dataGridView1.CurrentCell.ColumnIndex;
            if (currentColumn == 1 || currentColumn == 2)
            {
                // Заменяем запятую на точку
                if (e.KeyChar == ',')
                {
                    // Because the key itself is rewritten, the single-dot rule below also applies
                    // to a typed comma.
                    e.KeyChar = '.';
                }
                // Разрешаем только цифры, точку и клавишу удаления
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                // Запрещаем вторую точку в строке
                if (e.KeyChar == '.' && ((TextBox)sender).Text.Contains("."))
                {
                    // Text is the cell content before this key is applied, so a dot is refused
                    // whenever one is already present.
                    e.Handled = true;
                }
            }

        }

        //Событие загрузки формы
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Setting SelectedIndex raises each combo's SelectedIndexChanged. These lines
            // therefore also refresh the footer, lock the order-number field with "б/н", and
            // disable the COM and IP fields for USB. Index 3 of the rate list is "НДС 5%".
            PrihodcomboBox.SelectedIndex = 0;
            StavkaNalogacomboBox.SelectedIndex = 3;
            KorTypecomboBox.SelectedIndex = 0;
            connectionTypeComboBox.SelectedIndex = 0;
            FileMethods.CreateFile();
        }
        private void PrihodcomboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every typed character is replaced with '\0', so no text can be typed and the check
            // type is chosen only from the list.
            e.KeyChar = (char)0;
        }

        private void Testbutton_Click(object sender, EventArgs e)
        {
            new DefaultFileGenerator(@"C:\Users\PC2\Desktop\default.csv").GenerateDefault();
            //Первоначальная настройка FptrLib
            string stageSetItems;
            // An empty string means the settings were applied. Any other text is shown as the
            // error, and the method returns before opening the connection.
            stageSetItems = FPTR.SetConnectionSettings();
            logtextBox.Text = "";
            if (stageSetItems != "")
            {
                logtextBox.Text = $"Ошибка подключения к ФР:\r\n" +
                    $"{stageSetItems}";
                return;
            }
            // The connection is opened here and closed at the end of the method, so it is held
            // only while these queries run.
            FPTR.fptr.open();

            FPTR.fptr.setParam(65622, 9);
            FPTR.fptr.fnQueryData();
            string name = FPTR.fptr.getParamString(1048);
            // A failed check only shows a message box; the labels below are still filled from
            // whatever the driver returns.
            if (!FPTR.fptr.isOpened())
            {
                MessageBox.Show("Ошибка подключения к ФР");
            }
            NameULlabel.Text = $"Наименование пользователя (ЮЛ): {name}";


            string SNO = "";
            // The value is a bit mask of registered tax regimes. Each set bit adds its name and is
            // subtracted, so a nonzero remainder means another name follows and a comma is added.
            // Example: 0b00100001 (33) adds "ОСН" and leaves 32, so a comma follows. "ПСН" then
            // leaves 0, giving "ОСН,ПСН".
            uint taxVar = FPTR.fptr.getParamInt(1062);
            if ((taxVar & 0b00000001) > 0)
            {
                SNO += "ОСН";
                taxVar -= 0b00000001;
                if (taxVar > 0) SNO += ",";
            }

            if ((taxVar & 0b00000010) > 0)
            {
                SNO += "УСНД";
                taxVar -= 0b00000010;
                if (taxVar > 0) SNO += ",";
            }
            if ((taxVar & 0b00000100) > 0)
            {
                SNO += "УСНДР";
                taxVar -= 0b00000100;
                if (taxVar > 0) SNO += ",";
            }

            // Bit 4 is tested before bit 3, so ЕСХН is listed before ЕНВД.
            if ((taxVar & 0b00010000) > 0)
            {
                SNO += "ЕСХН";
                taxVar -= 0b00010000;
                if (taxVar > 0) SNO += ",";
            }

            if ((taxVar & 0b00001000) > 0)
            {
                SNO += "ЕНВД";
                taxVar -= 0b00001000;
                if (taxVar > 0) SNO += ",";
            }
            if ((taxVar & 0b00100000) > 0)
            {
                SNO += "ПСН";
                // The last bit is not subtracted; the remainder is computed only to decide on the
                // comma.
                if ((taxVar - 0b00100000) > 0) SNO += ",";
            }
            SNOlabel.Text = $"Зарег. СНО: {SNO}";

            //Model
            FPTR.fptr.setParam(65587, 17);
            // The model query uses queryData, a separate call from the fnQueryData used above for
            // the owner name and tax regimes.
            FPTR.fptr.queryData();
            string modelStr = FPTR.fptr.getParamString(65603);
            Modellabel.Text = $"Модель: {modelStr}";


            FPTR.fptr.close();
        }

        //Events for connection
        private void connectionTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 (USB) needs no port or address, so all three fields are disabled.
            if (connectionTypeComboBox.SelectedIndex == 0)
            {
                comComboBox.Enabled = false;
                ipTextBox.Enabled = false;
                portTextBox.Enabled = false;
            }
            else if (connectionTypeComboBox.SelectedIndex == 1)
            {
                // The port list is rebuilt each time COM is chosen. Selecting the first item fires
                // comComboBox_SelectedIndexChanged, which stores that port in AppData. With no
                // ports the list stays empty and AppData.selectedCom keeps its previous value.
                comComboBox.Items.Clear();
                var result = WorkClasses.GetPorts();
                if (result.Count > 0)
                {
                    foreach (var item in result)
                    {
                        comComboBox.Items.Add(item.Value);
                    }
                    comComboBox.SelectedIndex = 0;
                }
                comComboBox.Enabled = true;
                ipTextBox.Enabled = false;
                portTextBox.Enabled = false;
            }
            else if (connectionTypeComboBox.SelectedIndex == 2)
            {
                comComboBox.Enabled = false;
                ipTextBox.Enabled = true;
                portTextBox.Enabled = true;
            }
        }
        private void comComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items hold the display values from GetPorts; GetComName turns the chosen one back
            // into the name stored in AppData.
            var selectedPort = comComboBox.SelectedItem as string;
            if (!string.IsNullOrEmpty(selectedPort))
            {
                AppData.selectedCom = WorkClasses.GetComName(selectedPort);
            }
        }
        private void ipTextBox_TextChanged(object sender, EventArgs e)
        {
            // Stored on every keystroke without a format check; the port is kept as text in the
            // same way.
            AppData.ipAdd = ipTextBox.Text;
        }
        private void portTextBox_TextChanged(object sender, EventArgs e)
        {
            AppData.ipPort = portTextBox.Text;
        }
        /// <summary>
        /// Список чеков, прочитанных из файла
        /// </summary>
        public static List<Cheque> cheques = new List<Cheque>();

        /// <summary>
        /// Reads the file on a thread-pool thread; the await resumes on the UI thread, so the log
        /// box is written from there. A non-empty result replaces cheques; an empty result or a
        /// failure leaves the previous list in place. Returns true on every path.
        /// </summary>
        private async Task<bool> ReadFile(string filePath)
        {
            var result = await Task.Run(() =>
                        {
                            return FileMethods.ReadFile(filePath, logger);
                        });
            if (result.Item1)
            {
                if (result.Item2.Count > 0)
                    cheques = result.Item2;
                else
                    logtextBox.Text = "Нет данных по чекам, проверьте документ";
            }
            else
            {
                logtextBox.Text = $" error: {result.Item3}";
            }
            return true;
        }
        private async void openCsvButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            openFileDialog.RestoreDirectory = true;

            // Nothing is read when the dialog is cancelled.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                await ReadFile(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Печать загруженных из файла чеков
        /// </summary>
        private void printCsvButton_Click(object sender, EventArgs e)
        {
            // A blank line, then a timestamped start marker, separate this run from earlier ones
            // in the file.
            FileMethods.WriteToFileUnreadRows("");
            FileMethods.WriteToFileUnreadRows($"[{DateTime.Now.ToString("dd.MM.yyyy HH.mm")}] Начало печати док-тов");
            if (cheques.Count > 0)
            {
                // Receipts print in list order. The first one the user declines to retry stops the
                // loop, so later receipts are not attempted.
                foreach (var cheque in cheques)
                {
                    if (CheckResult(cheque))
                    {
                        logger.Write($"чек {cheque.RowNum} был напечатан");

                    }
                    else break;
                }
            }
            else logtextBox.Text = "Загрузите документ";
            FileMethods.WriteToFileUnreadRows($"[{DateTime.Now.ToString("dd.MM.yyyy HH.mm")}] Конец печати документов");
            logger.Write($"Конец печати документов");
            // The list is cleared whether or not every receipt printed, so after a stop the file
            // must be loaded again.
            cheques.Clear();
        }
        /// <summary>
        /// Retries by recursion while the user answers Yes and returns false on No. A declined
        /// receipt is logged with its row number; any other path returns true.
        /// </summary>
        private bool CheckResult(Cheque cheque)
        {

            //Выполняем чек
            var resultorcheck = cheque.PrintCheck();
            //Если операция была неудачной, предлагаем повторить
            if (!resultorcheck.Item1)
            {
                if (MessageBox.Show($"Ошибка печать док-та номер {cheque.RowNum}\r\n{resultorcheck.Item2}\r\n повторить?", "Ошибка", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Each Yes adds one level of recursion; a No at any depth returns false back
                    // through every level.
                    if (!CheckResult(cheque))
                        return false;
                }
                else
                {
                    FileMethods.WriteToFileUnreadRows($"error in row: {cheque.RowNum}");
                    return false;
                }
            }
            else
            {
                FileMethods.WriteToFileUnreadRows($"[{DateTime.Now.ToString("dd.MM.yyyy HH.mm")}] Успешная печать документа, строка {cheque.RowNum}");
            }
            return true;
        }

        //Проверка кода маркировки
        private void buttonTestMark_Click(object sender, EventArgs e)
        {
            string barcode = markingCodeTextBox.Text;
            MessageBox.Show(barcode);
            FPTR.fptr.open();
            // The connection is opened before the empty check, so it is closed again on that early
            // return.
            if (string.IsNullOrEmpty(barcode))
            {
                FPTR.fptr.close();
                return;
            }
            FPTR.fptr.setParam(65826, 0x100);
            FPTR.fptr.setParam(65760, barcode);
            FPTR.fptr.setParam(65846, 2);
            FPTR.fptr.setParam(65633, 1.0);
            FPTR.fptr.setParam(65851, 0);
            FPTR.fptr.setParam(65852, 0);
            FPTR.fptr.setParam(65853, "1/2");
            // Validation starts only after the code and its parameters are set. The loop below
            // keeps polling the status for as long as the ready flag stays false.
            FPTR.fptr.beginMarkingCodeValidation();
            do // решение о проверке принимается ПО ККТ(а не ККМ)
            {
                FPTR.fptr.getMarkingCodeValidationStatus();
            }
            while (!FPTR.fptr.getParamBool(65850)); // VERIFICATION_CODE_READY
            uint checkingResult = FPTR.fptr.getParamInt(65886);
            FPTR.fptr.declineMarkingCode(); // решение о реализации(используется предмет расчета c КМ)
            MessageBox.Show(checkingResult.ToString());
            FPTR.fptr.close();
            MessageBox.Show("asdasd");
        }

        //Сохранение шаблона файла
        private void Save_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            saveFileDialog.RestoreDirectory = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The template is written only after the user confirms a path; in the designer
                // this handler is wired to the button labelled "Загрузить шаблон".
                new DefaultFileGenerator(saveFileDialog.FileName).GenerateDefault();
            }
        }
    }
}
#pragma warning restore CS8618
#pragma warning restore CS9264
