namespace Checker
{
    partial class MainForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no non-control components, hence the
            // check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            dataGridView1 = new DataGridView();
            ItogoColumn = new DataGridViewTextBoxColumn();
            NalColumn = new DataGridViewTextBoxColumn();
            BezNalColumn = new DataGridViewTextBoxColumn();
            DateColumn = new DataGridViewTextBoxColumn();
            ItogotextBox = new TextBox();
            NDStextBox = new TextBox();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            NaltextBox = new TextBox();
            label4 = new Label();
            BNtextBox = new TextBox();
            DocumentCountertextBox = new TextBox();
            label5 = new Label();
            PrihodcomboBox = new ComboBox();
            KorTypecomboBox = new ComboBox();
            label6 = new Label();
            label7 = new Label();
            descriptionTextBox = new TextBox();
            label8 = new Label();
            NumberPredtextBox = new TextBox();
            label9 = new Label();
            StavkaNalogacomboBox = new ComboBox();
            Submitbutton = new Button();
            SNOlabel = new Label();
            CasherName = new TextBox();
            logtextBox = new TextBox();
            Testbutton = new Button();
            Modellabel = new Label();
            NameULlabel = new Label();
            connectionTypeComboBox = new ComboBox();
            label11 = new Label();
            comComboBox = new ComboBox();
            ipTextBox = new TextBox();
            dotsLabel = new Label();
            portTextBox = new TextBox();
            label12 = new Label();
            label13 = new Label();
            label14 = new Label();
            label15 = new Label();
            openCsvButton = new Button();
            printCsvButton = new Button();
            electronicOnlyCheckBox = new CheckBox();
            buttonTestMark = new Button();
            markingCodeTextBox = new TextBox();
            StandartShema = new Button();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // 
            // dataGridView1
            // 
            dataGridView1.BackgroundColor = SystemColors.Control;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { ItogoColumn, NalColumn, BezNalColumn, DateColumn });
            dataGridView1.Location = new Point(12, 12);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.Size = new Size(460, 391);
            dataGridView1.TabIndex = 0;
            dataGridView1.CellEndEdit += dataGridView1_CellEndEdit;
            dataGridView1.EditingControlShowing += dataGridView1_EditingControlShowing;
            // 
            // ItogoColumn
            // 
            ItogoColumn.HeaderText = "Итого";
            ItogoColumn.Name = "ItogoColumn";
            ItogoColumn.ReadOnly = true;
            ItogoColumn.Width = 114;
            // 
            // NalColumn
            // 
            NalColumn.HeaderText = "Наличные";
            NalColumn.Name = "NalColumn";
            NalColumn.Width = 114;
            // 
            // BezNalColumn
            // 
            BezNalColumn.HeaderText = "Безнал";
            BezNalColumn.Name = "BezNalColumn";
            BezNalColumn.Width = 115;
            // 
            // DateColumn
            // 
            DateColumn.HeaderText = "Дата";
            DateColumn.Name = "DateColumn";
            DateColumn.Width = 114;
            // 
            // ItogotextBox
            // 
            ItogotextBox.Location = new Point(58, 424);
            ItogotextBox.Name = "ItogotextBox";
            ItogotextBox.ReadOnly = true;
            ItogotextBox.Size = new Size(112, 23);
            ItogotextBox.TabIndex = 1;
            // 
            // NDStextBox
            // 
            NDStextBox.Location = new Point(230, 424);
            NDStextBox.Name = "NDStextBox";
            NDStextBox.ReadOnly = true;
            NDStextBox.Size = new Size(112, 23);
            NDStextBox.TabIndex = 2;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 427);
            label1.Name = "label1";
            label1.Size = new Size(40, 15);
            label1.TabIndex = 3;
            label1.Text = "Итого";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(181, 427);
            label2.Name = "label2";
            label2.Size = new Size(32, 15);
            label2.TabIndex = 4;
            label2.Text = "НДС";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(12, 456);
            label3.Name = "label3";
            label3.Size = new Size(32, 15);
            label3.TabIndex = 5;
            label3.Text = "НАЛ";
            // 
            // NaltextBox
            // 
            NaltextBox.Location = new Point(58, 453);
            NaltextBox.Name = "NaltextBox";
            NaltextBox.ReadOnly = true;
            NaltextBox.Size = new Size(112, 23);
            NaltextBox.TabIndex = 6;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(181, 456);
            label4.Name = "label4";
            label4.Size = new Size(23, 15);
            label4.TabIndex = 7;
            label4.Text = "БН";
            // 
            // BNtextBox
            // 
            BNtextBox.Location = new Point(230, 453);
            BNtextBox.Name = "BNtextBox";
            BNtextBox.ReadOnly = true;
            BNtextBox.Size = new Size(112, 23);
            BNtextBox.TabIndex = 8;
            // 
            // DocumentCountertextBox
            // 
            DocumentCountertextBox.Location = new Point(92, 482);
            DocumentCountertextBox.Name = "DocumentCountertextBox";
            DocumentCountertextBox.ReadOnly = true;
            DocumentCountertextBox.Size = new Size(78, 23);
            DocumentCountertextBox.TabIndex = 9;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(12, 485);
            label5.Name = "label5";
            label5.Size = new Size(74, 15);
            label5.TabIndex = 10;
            label5.Text = "Документов";
            // 
            // PrihodcomboBox
            // 
            PrihodcomboBox.FormattingEnabled = true;
            PrihodcomboBox.Items.AddRange(new object[] { "1 Приход", "2 Возврат прихода", "3 Расход", "4 Возврат расхода" });
            PrihodcomboBox.Location = new Point(230, 482);
            PrihodcomboBox.Name = "PrihodcomboBox";
            PrihodcomboBox.Size = new Size(112, 23);
            PrihodcomboBox.TabIndex = 11;
            PrihodcomboBox.KeyPress += PrihodcomboBox_KeyPress;
            // 
            // KorTypecomboBox
            // 
            KorTypecomboBox.FormattingEnabled = true;
            KorTypecomboBox.Items.AddRange(new object[] { "0. Самостоятельно", "1. По предписанию" });
            KorTypecomboBox.Location = new Point(136, 511);
            KorTypecomboBox.Name = "KorTypecomboBox";
            KorTypecomboBox.Size = new Size(239, 23);
            KorTypecomboBox.TabIndex = 12;
            KorTypecomboBox.SelectedIndexChanged += KorTypecomboBox_SelectedIndexChanged;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(16, 514);
            label6.Name = "label6";
            label6.Size = new Size(84, 15);
            label6.TabIndex = 13;
            label6.Text = "Тип корекции";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(14, 543);
            label7.Name = "label7";
            label7.Size = new Size(62, 15);
            label7.TabIndex = 14;
            label7.Text = "Описание";
            // 
            // descriptionTextBox
            // 
            descriptionTextBox.Location = new Point(136, 540);
            descriptionTextBox.Name = "descriptionTextBox";
            descriptionTextBox.Size = new Size(239, 23);
            descriptionTextBox.TabIndex = 15;
            descriptionTextBox.Text = "Коррекция (Ошибка прихода)";
            descriptionTextBox.TextAlign = HorizontalAlignment.Center;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(12, 569);
            label8.Name = "label8";
            label8.Size = new Size(92, 15);
            label8.TabIndex = 16;
            label8.Text = "№предписания";
            // 
            // NumberPredtextBox
            // 
            NumberPredtextBox.Location = new Point(136, 566);
            NumberPredtextBox.Name = "NumberPredtextBox";
            NumberPredtextBox.ReadOnly = true;
            NumberPredtextBox.Size = new Size(239, 23);
            NumberPredtextBox.TabIndex = 17;
            NumberPredtextBox.Text = "б/н";
            NumberPredtextBox.TextAlign = HorizontalAlignment.Center;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(14, 603);
            label9.Name = "label9";
            label9.Size = new Size(85, 15);
            label9.TabIndex = 18;
            label9.Text = "Ставка налога";
            // 
            // StavkaNalogacomboBox
            // 
            StavkaNalogacomboBox.FormattingEnabled = true;
            StavkaNalogacomboBox.Items.AddRange(new object[] { "НДС 20%", "НДС 10%", "НДС 7%", "НДС 5%", "НДС 0%", "Без НДС" });
            StavkaNalogacomboBox.Location = new Point(136, 598);
            StavkaNalogacomboBox.Name = "StavkaNalogacomboBox";
            StavkaNalogacomboBox.Size = new Size(239, 23);
            StavkaNalogacomboBox.TabIndex = 19;
            StavkaNalogacomboBox.SelectedIndexChanged += StavkaNalogacomboBox_SelectedIndexChanged;
            // 
            // Submitbutton
            // 
            Submitbutton.Location = new Point(394, 620);
            Submitbutton.Name = "Submitbutton";
            Submitbutton.Size = new Size(112, 33);
            Submitbutton.TabIndex = 20;
            Submitbutton.Text = "Выполнить";
            Submitbutton.UseVisualStyleBackColor = true;
            Submitbutton.Click += Submitbutton_Click;
            // 
            // SNOlabel
            // 
            SNOlabel.AutoSize = true;
            SNOlabel.Location = new Point(512, 160);
            SNOlabel.Name = "SNOlabel";
            SNOlabel.Size = new Size(70, 15);
            SNOlabel.TabIndex = 21;
            SNOlabel.Text = "Зарег. СНО";
            // 
            // CasherName
            // 
            CasherName.Location = new Point(136, 630);
            CasherName.Name = "CasherName";
            CasherName.Size = new Size(239, 23);
            CasherName.TabIndex = 22;
            // 
            // logtextBox
            // 
            logtextBox.Location = new Point(512, 337);
            logtextBox.Multiline = true;
            logtextBox.Name = "logtextBox";
            logtextBox.ReadOnly = true;
            logtextBox.ScrollBars = ScrollBars.Vertical;
            logtextBox.Size = new Size(291, 316);
            logtextBox.TabIndex = 27;
            // 
            // Testbutton
            // 
            Testbutton.Location = new Point(560, 117);
            Testbutton.Name = "Testbutton";
            Testbutton.Size = new Size(128, 23);
            Testbutton.TabIndex = 29;
            Testbutton.Text = "Тест соединения";
            Testbutton.UseVisualStyleBackColor = true;
            Testbutton.Click += Testbutton_Click;
            // 
            // Modellabel
            // 
            Modellabel.AutoSize = true;
            Modellabel.Location = new Point(512, 186);
            Modellabel.Name = "Modellabel";
            Modellabel.Size = new Size(53, 15);
            Modellabel.TabIndex = 30;
            Modellabel.Text = "Модель:";
            // 
            // NameULlabel
            // 
            NameULlabel.AutoSize = true;
            NameULlabel.Location = new Point(512, 210);
            NameULlabel.Name = "NameULlabel";
            NameULlabel.Size = new Size(202, 15);
            NameULlabel.TabIndex = 31;
            NameULlabel.Text = "Наименование пользователя (ЮЛ):";
            // 
            // connectionTypeComboBox
            // 
            connectionTypeComboBox.FormattingEnabled = true;
            connectionTypeComboBox.Items.AddRange(new object[] { "USB", "COM", "TCP/IP" });
            connectionTypeComboBox.Location = new Point(560, 30);
            connectionTypeComboBox.Name = "connectionTypeComboBox";
            connectionTypeComboBox.Size = new Size(127, 23);
            connectionTypeComboBox.TabIndex = 32;
            connectionTypeComboBox.SelectedIndexChanged += connectionTypeComboBox_SelectedIndexChanged;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(560, 12);
            label11.Name = "label11";
            label11.Size = new Size(140, 15);
            label11.TabIndex = 33;
            label11.Text = "Выбор соединения с ФР";
            // 
            // comComboBox
            // 
            comComboBox.Enabled = false;
            comComboBox.FormattingEnabled = true;
            comComboBox.Location = new Point(560, 59);
            comComboBox.Name = "comComboBox";
            comComboBox.Size = new Size(243, 23);
            comComboBox.TabIndex = 34;
            comComboBox.SelectedIndexChanged += comComboBox_SelectedIndexChanged;
            // 
            // ipTextBox
            // 
            ipTextBox.Enabled = false;
            ipTextBox.Location = new Point(560, 88);
            ipTextBox.Name = "ipTextBox";
            ipTextBox.Size = new Size(137, 23);
            ipTextBox.TabIndex = 35;
            ipTextBox.TextAlign = HorizontalAlignment.Center;
            ipTextBox.TextChanged += ipTextBox_TextChanged;
            // 
            // dotsLabel
            // 
            dotsLabel.AutoSize = true;
            dotsLabel.Location = new Point(703, 91);
            dotsLabel.Name = "dotsLabel";
            dotsLabel.Size = new Size(10, 15);
            dotsLabel.TabIndex = 36;
            dotsLabel.Text = ":";
            // 
            // portTextBox
            // 
            portTextBox.Enabled = false;
            portTextBox.Location = new Point(719, 88);
            portTextBox.Name = "portTextBox";
            portTextBox.Size = new Size(84, 23);
            portTextBox.TabIndex = 37;
            portTextBox.TextAlign = HorizontalAlignment.Center;
            portTextBox.TextChanged += portTextBox_TextChanged;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(512, 62);
            label12.Name = "label12";
            label12.Size = new Size(38, 15);
            label12.TabIndex = 38;
            label12.Text = "COM:";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new Point(512, 91);
            label13.Name = "label13";
            label13.Size = new Size(42, 15);
            label13.TabIndex = 39;
            label13.Text = "IP:Port";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new Point(14, 633);
            label14.Name = "label14";
            label14.Size = new Size(46, 15);
            label14.TabIndex = 40;
            label14.Text = "Кассир";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new Point(512, 319);
            label15.Name = "label15";
            label15.Size = new Size(30, 15);
            label15.TabIndex = 41;
            label15.Text = "Лог:";
            // 
            // openCsvButton
            // 
            openCsvButton.Location = new Point(512, 264);
            openCsvButton.Name = "openCsvButton";
            openCsvButton.Size = new Size(138, 23);
            openCsvButton.TabIndex = 42;
            openCsvButton.Text = "Открыть .csv";
            openCsvButton.UseVisualStyleBackColor = true;
            openCsvButton.Click += openCsvButton_Click;
            // 
            // printCsvButton
            // 
            printCsvButton.Location = new Point(512, 293);
            printCsvButton.Name = "printCsvButton";
            printCsvButton.Size = new Size(138, 23);
            printCsvButton.TabIndex = 43;
            printCsvButton.Text = "Выполнить .csv";
            printCsvButton.UseVisualStyleBackColor = true;
            printCsvButton.Click += printCsvButton_Click;
            // 
            // electronicOnlyCheckBox
            // 
            electronicOnlyCheckBox.AutoSize = true;
            electronicOnlyCheckBox.Checked = true;
            electronicOnlyCheckBox.CheckState = CheckState.Checked;
            electronicOnlyCheckBox.Location = new Point(394, 513);
            electronicOnlyCheckBox.Name = "electronicOnlyCheckBox";
            electronicOnlyCheckBox.Size = new Size(114, 19);
            electronicOnlyCheckBox.TabIndex = 44;
            electronicOnlyCheckBox.Text = "Не печатать чек";
            electronicOnlyCheckBox.UseVisualStyleBackColor = true;
            // 
            // buttonTestMark
            // 
            buttonTestMark.Location = new Point(675, 264);
            buttonTestMark.Name = "buttonTestMark";
            buttonTestMark.Size = new Size(128, 23);
            buttonTestMark.TabIndex = 45;
            buttonTestMark.Text = "Тест Марки";
            buttonTestMark.UseVisualStyleBackColor = true;
            buttonTestMark.Click += buttonTestMark_Click;
            // 
            // markingCodeTextBox
            // 
            markingCodeTextBox.Location = new Point(512, 235);
            markingCodeTextBox.Name = "markingCodeTextBox";
            markingCodeTextBox.Size = new Size(291, 23);
            markingCodeTextBox.TabIndex = 46;
            markingCodeTextBox.TextAlign = HorizontalAlignment.Center;
            // 
            // StandartShema
            // 
            StandartShema.Location = new Point(675, 293);
            StandartShema.Name = "StandartShema";
            StandartShema.Size = new Size(128, 23);
            StandartShema.TabIndex = 47;
            StandartShema.Text = "Загрузить шаблон";
            StandartShema.UseVisualStyleBackColor = true;
            StandartShema.Click += Save_Click;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(815, 669);
            Controls.Add(StandartShema);
            Controls.Add(markingCodeTextBox);
            Controls.Add(buttonTestMark);
            Controls.Add(electronicOnlyCheckBox);
            Controls.Add(printCsvButton);
            Controls.Add(openCsvButton);
            Controls.Add(label15);
            Controls.Add(label14);
            Controls.Add(label13);
            Controls.Add(label12);
            Controls.Add(portTextBox);
            Controls.Add(dotsLabel);
            Controls.Add(ipTextBox);
            Controls.Add(comComboBox);
            Controls.Add(label11);
            Controls.Add(connectionTypeComboBox);
            Controls.Add(NameULlabel);
            Controls.Add(Modellabel);
            Controls.Add(Testbutton);
            Controls.Add(logtextBox);
            Controls.Add(CasherName);
            Controls.Add(SNOlabel);
            Controls.Add(Submitbutton);
            Controls.Add(StavkaNalogacomboBox);
            Controls.Add(label9);
            Controls.Add(NumberPredtextBox);
            Controls.Add(label8);
            Controls.Add(descriptionTextBox);
            Controls.Add(label7);
            Controls.Add(label6);
            Controls.Add(KorTypecomboBox);
            Controls.Add(PrihodcomboBox);
            Controls.Add(label5);
            Controls.Add(DocumentCountertextBox);
            Controls.Add(BNtextBox);
            Controls.Add(label4);
            Controls.Add(NaltextBox);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(NDStextBox);
            Controls.Add(ItogotextBox);
            Controls.Add(dataGridView1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "MainForm";
            Text = "ChequePrinter";
            Load += MainForm_Load;
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        /// <summary>
        /// MainForm reads cells by index 0 to 3, which follow this grid's column order: total,
        /// cash, card, date. Reordering the columns changes what every handler reads.
        /// </summary>
        private DataGridView dataGridView1;
        private TextBox ItogotextBox;
        private TextBox NDStextBox;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox NaltextBox;
        private Label label4;
        private TextBox BNtextBox;
        private TextBox DocumentCountertextBox;
        private Label label5;
        /// <summary>
        /// The order of the receipt kind items fixes the indices mapped to codes 7 to 10 in
        /// Submitbutton_Click.
        /// </summary>
        private ComboBox PrihodcomboBox;
        private ComboBox KorTypecomboBox;
        private Label label6;
        private Label label7;
        private TextBox descriptionTextBox;
        private Label label8;
        private TextBox NumberPredtextBox;
        private Label label9;
        /// <summary>
        /// The item texts of the tax rate combo are the keys for Model.Tax.dictionary; a renamed
        /// item finds no rate and gives type 0.
        /// </summary>
        private ComboBox StavkaNalogacomboBox;
        private Button Submitbutton;
        private Label SNOlabel;
        private TextBox CasherName;
        private Button Testbutton;
        private Label Modellabel;
        private Label NameULlabel;
        private Label label11;
        private Label dotsLabel;
        private Label label12;
        private Label label13;
        public ComboBox connectionTypeComboBox;
        public ComboBox comComboBox;
        public TextBox ipTextBox;
        public TextBox portTextBox;
        private Label label14;
        private Label label15;
        private Button openCsvButton;
        private Button printCsvButton;
        public CheckBox electronicOnlyCheckBox;
        private DataGridViewTextBoxColumn ItogoColumn;
        private DataGridViewTextBoxColumn NalColumn;
        private DataGridViewTextBoxColumn BezNalColumn;
        private DataGridViewTextBoxColumn DateColumn;
        private Button buttonTestMark;
        public TextBox markingCodeTextBox;
        public TextBox logtextBox;
        private Button StandartShema;
    }
}
