namespace AVALibrary.PrintUi.TabPrint
{
    public partial class TabPrintBauzeitAva
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelPositionFilter = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelGridHeader = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelColumns = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelTimeSpan = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxGridHeader = new System.Windows.Forms.GroupBox();
            this.checkBoxPrintDay = new System.Windows.Forms.CheckBox();
            this.checkBoxPrintWeek = new System.Windows.Forms.CheckBox();
            this.checkBoxPrintMonth = new System.Windows.Forms.CheckBox();
            this.checkBoxPrintYear = new System.Windows.Forms.CheckBox();
            this.groupBoxPositionFilter = new System.Windows.Forms.GroupBox();
            this.checkBoxPrintUlg = new System.Windows.Forms.CheckBox();
            this.checkBoxPrintLg = new System.Windows.Forms.CheckBox();
            this.checkBoxPrintOg = new System.Windows.Forms.CheckBox();
            this.checkBoxPrintHg = new System.Windows.Forms.CheckBox();
            this.groupBoxTimeSpan = new System.Windows.Forms.GroupBox();
            this.labelTotalTimeEnd = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.labelTotalTimeStart = new System.Windows.Forms.Label();
            this.radioButtonTotal = new System.Windows.Forms.RadioButton();
            this.radioButtonLast = new System.Windows.Forms.RadioButton();
            this.labelTo = new System.Windows.Forms.Label();
            this.labelFrom = new System.Windows.Forms.Label();
            this.groupBoxPrintRow = new System.Windows.Forms.GroupBox();
            this.printOptionDate = new AVALibrary.PrintUi.TabPrint.TabPrintComponents.PrintOptionDate();
            this.groupBoxNummering = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelNumbering = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonPosNummer = new System.Windows.Forms.RadioButton();
            this.radioButtonPosnummerUndFortlaufendeNummer = new System.Windows.Forms.RadioButton();
            this.radioButtonFortlaufendeNummer = new System.Windows.Forms.RadioButton();
            this.radioButtonNoNumbering = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxPrintStiichwortColumnn = new System.Windows.Forms.CheckBox();
            this.checkBoxPrintStichwortInData = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelPositionFilter.SuspendLayout();
            this.tableLayoutPanelGridHeader.SuspendLayout();
            this.tableLayoutPanelColumns.SuspendLayout();
            this.tableLayoutPanelTimeSpan.SuspendLayout();
            this.groupBoxGridHeader.SuspendLayout();
            this.groupBoxPositionFilter.SuspendLayout();
            this.groupBoxTimeSpan.SuspendLayout();
            this.groupBoxPrintRow.SuspendLayout();
            this.groupBoxNummering.SuspendLayout();
            this.tableLayoutPanelNumbering.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 3;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 205F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxGridHeader, 1, 2);
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxPositionFilter, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxTimeSpan, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxPrintRow, 2, 2);
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxNummering, 2, 0);
            this.tableLayoutPanelMain.Controls.Add(this.groupBox1, 0, 2);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 4;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 134F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 134F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(670, 388);
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // tableLayoutPanelPositionFilter
            // 
            this.tableLayoutPanelPositionFilter.ColumnCount = 1;
            this.tableLayoutPanelPositionFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPositionFilter.Controls.Add(this.checkBoxPrintHg, 0, 0);
            this.tableLayoutPanelPositionFilter.Controls.Add(this.checkBoxPrintOg, 0, 1);
            this.tableLayoutPanelPositionFilter.Controls.Add(this.checkBoxPrintLg, 0, 2);
            this.tableLayoutPanelPositionFilter.Controls.Add(this.checkBoxPrintUlg, 0, 3);
            this.tableLayoutPanelPositionFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPositionFilter.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelPositionFilter.Name = "tableLayoutPanelPositionFilter";
            this.tableLayoutPanelPositionFilter.RowCount = 5;
            this.tableLayoutPanelPositionFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelPositionFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelPositionFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelPositionFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelPositionFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPositionFilter.TabIndex = 0;
            // 
            // tableLayoutPanelGridHeader
            // 
            this.tableLayoutPanelGridHeader.ColumnCount = 1;
            this.tableLayoutPanelGridHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelGridHeader.Controls.Add(this.checkBoxPrintYear, 0, 0);
            this.tableLayoutPanelGridHeader.Controls.Add(this.checkBoxPrintMonth, 0, 1);
            this.tableLayoutPanelGridHeader.Controls.Add(this.checkBoxPrintWeek, 0, 2);
            this.tableLayoutPanelGridHeader.Controls.Add(this.checkBoxPrintDay, 0, 3);
            this.tableLayoutPanelGridHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelGridHeader.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelGridHeader.Name = "tableLayoutPanelGridHeader";
            this.tableLayoutPanelGridHeader.RowCount = 5;
            this.tableLayoutPanelGridHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelGridHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelGridHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelGridHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelGridHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelGridHeader.TabIndex = 0;
            // 
            // groupBoxGridHeader
            // 
            this.groupBoxGridHeader.Controls.Add(this.tableLayoutPanelGridHeader);
            this.groupBoxGridHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxGridHeader.Location = new System.Drawing.Point(208, 243);
            this.groupBoxGridHeader.Margin = new System.Windows.Forms.Padding(3);
            this.groupBoxGridHeader.Name = "groupBoxGridHeader";
            this.groupBoxGridHeader.Padding = new System.Windows.Forms.Padding(3);
            this.groupBoxGridHeader.Size = new System.Drawing.Size(80, 114);
            this.groupBoxGridHeader.TabIndex = 35;
            this.groupBoxGridHeader.TabStop = false;
            this.groupBoxGridHeader.Text = "Zeitskalen";
            // 
            // checkBoxPrintDay
            // 
            this.checkBoxPrintDay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxPrintDay.AutoSize = true;
            this.checkBoxPrintDay.Checked = true;
            this.checkBoxPrintDay.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPrintDay.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxPrintDay.Name = "checkBoxPrintDay";
            this.checkBoxPrintDay.TabIndex = 3;
            this.checkBoxPrintDay.Text = "Tag";
            this.checkBoxPrintDay.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintWeek
            // 
            this.checkBoxPrintWeek.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxPrintWeek.AutoSize = true;
            this.checkBoxPrintWeek.Checked = true;
            this.checkBoxPrintWeek.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPrintWeek.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxPrintWeek.Name = "checkBoxPrintWeek";
            this.checkBoxPrintWeek.TabIndex = 2;
            this.checkBoxPrintWeek.Text = "Woche";
            this.checkBoxPrintWeek.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintMonth
            // 
            this.checkBoxPrintMonth.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxPrintMonth.AutoSize = true;
            this.checkBoxPrintMonth.Checked = true;
            this.checkBoxPrintMonth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPrintMonth.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxPrintMonth.Name = "checkBoxPrintMonth";
            this.checkBoxPrintMonth.TabIndex = 1;
            this.checkBoxPrintMonth.Text = "Monat";
            this.checkBoxPrintMonth.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintYear
            // 
            this.checkBoxPrintYear.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxPrintYear.AutoSize = true;
            this.checkBoxPrintYear.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxPrintYear.Name = "checkBoxPrintYear";
            this.checkBoxPrintYear.TabIndex = 0;
            this.checkBoxPrintYear.Text = "Jahr";
            this.checkBoxPrintYear.UseVisualStyleBackColor = true;
            // 
            // groupBoxPositionFilter
            // 
            this.tableLayoutPanelMain.SetColumnSpan(this.groupBoxPositionFilter, 2);
            this.groupBoxPositionFilter.Controls.Add(this.tableLayoutPanelPositionFilter);
            this.groupBoxPositionFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPositionFilter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxPositionFilter.Location = new System.Drawing.Point(3, 3);
            this.groupBoxPositionFilter.Margin = new System.Windows.Forms.Padding(3);
            this.groupBoxPositionFilter.Name = "groupBoxPositionFilter";
            this.groupBoxPositionFilter.Padding = new System.Windows.Forms.Padding(3);
            this.groupBoxPositionFilter.Size = new System.Drawing.Size(199, 134);
            this.groupBoxPositionFilter.TabIndex = 16;
            this.groupBoxPositionFilter.TabStop = false;
            this.groupBoxPositionFilter.Text = "Inhalt";
            // 
            // checkBoxPrintUlg
            // 
            this.checkBoxPrintUlg.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxPrintUlg.AutoSize = true;
            this.checkBoxPrintUlg.Checked = true;
            this.checkBoxPrintUlg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPrintUlg.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxPrintUlg.Name = "checkBoxPrintUlg";
            this.checkBoxPrintUlg.TabIndex = 3;
            this.checkBoxPrintUlg.Text = "Unterleistungsgruppen";
            this.checkBoxPrintUlg.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintLg
            // 
            this.checkBoxPrintLg.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxPrintLg.AutoSize = true;
            this.checkBoxPrintLg.Checked = true;
            this.checkBoxPrintLg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPrintLg.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxPrintLg.Name = "checkBoxPrintLg";
            this.checkBoxPrintLg.TabIndex = 2;
            this.checkBoxPrintLg.Text = "Leistungsgruppen";
            this.checkBoxPrintLg.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintOg
            // 
            this.checkBoxPrintOg.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxPrintOg.AutoSize = true;
            this.checkBoxPrintOg.Checked = true;
            this.checkBoxPrintOg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPrintOg.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxPrintOg.Name = "checkBoxPrintOg";
            this.checkBoxPrintOg.TabIndex = 1;
            this.checkBoxPrintOg.Text = "Obergruppen";
            this.checkBoxPrintOg.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintHg
            // 
            this.checkBoxPrintHg.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxPrintHg.AutoSize = true;
            this.checkBoxPrintHg.Checked = true;
            this.checkBoxPrintHg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPrintHg.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxPrintHg.Name = "checkBoxPrintHg";
            this.checkBoxPrintHg.TabIndex = 0;
            this.checkBoxPrintHg.Text = "Hauptgruppen";
            this.checkBoxPrintHg.UseVisualStyleBackColor = true;
            // 
            // groupBoxTimeSpan
            // 
            this.tableLayoutPanelMain.SetColumnSpan(this.groupBoxTimeSpan, 3);
            this.groupBoxTimeSpan.Controls.Add(this.tableLayoutPanelTimeSpan);
            this.groupBoxTimeSpan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTimeSpan.Location = new System.Drawing.Point(3, 143);
            this.groupBoxTimeSpan.Margin = new System.Windows.Forms.Padding(3);
            this.groupBoxTimeSpan.Name = "groupBoxTimeSpan";
            this.groupBoxTimeSpan.Padding = new System.Windows.Forms.Padding(3);
            this.groupBoxTimeSpan.Size = new System.Drawing.Size(569, 94);
            this.groupBoxTimeSpan.TabIndex = 17;
            this.groupBoxTimeSpan.TabStop = false;
            this.groupBoxTimeSpan.Text = "Zeitraum";
            // 
            // labelTotalTimeEnd
            // 
            this.labelTotalTimeEnd.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelTotalTimeEnd.AutoSize = true;
            this.labelTotalTimeEnd.Margin = new System.Windows.Forms.Padding(3);
            this.labelTotalTimeEnd.Name = "labelTotalTimeEnd";
            this.labelTotalTimeEnd.TabIndex = 9;
            this.labelTotalTimeEnd.Text = "01.01.2001";
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dateTimePickerTo.Margin = new System.Windows.Forms.Padding(3);
            this.dateTimePickerTo.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.TabIndex = 8;
            this.dateTimePickerTo.Value = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dateTimePickerFrom.Margin = new System.Windows.Forms.Padding(3);
            this.dateTimePickerFrom.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.TabIndex = 7;
            this.dateTimePickerFrom.Value = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            // 
            // labelTotalTimeStart
            // 
            this.labelTotalTimeStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelTotalTimeStart.AutoSize = true;
            this.labelTotalTimeStart.Margin = new System.Windows.Forms.Padding(3);
            this.labelTotalTimeStart.Name = "labelTotalTimeStart";
            this.labelTotalTimeStart.TabIndex = 6;
            this.labelTotalTimeStart.Text = "01.01.2001";
            // 
            // radioButtonTotal
            // 
            this.radioButtonTotal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonTotal.AutoSize = true;
            this.radioButtonTotal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonTotal.Name = "radioButtonTotal";
            this.radioButtonTotal.TabIndex = 3;
            this.radioButtonTotal.Text = "Gesamt";
            this.radioButtonTotal.UseVisualStyleBackColor = true;
            // 
            // radioButtonLast
            // 
            this.radioButtonLast.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonLast.AutoSize = true;
            this.radioButtonLast.Checked = true;
            this.radioButtonLast.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonLast.Name = "radioButtonLast";
            this.radioButtonLast.TabIndex = 2;
            this.radioButtonLast.TabStop = true;
            this.radioButtonLast.Text = "Benutzerdefiniert";
            this.radioButtonLast.UseVisualStyleBackColor = true;
            this.radioButtonLast.CheckedChanged += new System.EventHandler(this.radioButtonLast_CheckedChanged);
            // 
            // labelTo
            // 
            this.labelTo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelTo.AutoSize = true;
            this.labelTo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelTo.Name = "labelTo";
            this.labelTo.TabIndex = 1;
            this.labelTo.Text = "Bis";
            // 
            // labelFrom
            // 
            this.labelFrom.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelFrom.AutoSize = true;
            this.labelFrom.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.TabIndex = 0;
            this.labelFrom.Text = "Von";
            // 
            // groupBoxPrintRow
            // 
            this.groupBoxPrintRow.Controls.Add(this.printOptionDate);
            this.groupBoxPrintRow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPrintRow.Location = new System.Drawing.Point(336, 243);
            this.groupBoxPrintRow.Margin = new System.Windows.Forms.Padding(3);
            this.groupBoxPrintRow.Name = "groupBoxPrintRow";
            this.groupBoxPrintRow.Padding = new System.Windows.Forms.Padding(3);
            this.groupBoxPrintRow.Size = new System.Drawing.Size(236, 114);
            this.groupBoxPrintRow.TabIndex = 38;
            this.groupBoxPrintRow.TabStop = false;
            this.groupBoxPrintRow.Text = "Kopf - und Fußzeile";
            // 
            // printOptionDate
            // 
            this.printOptionDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printOptionDate.Location = new System.Drawing.Point(0, 13);
            this.printOptionDate.Margin = new System.Windows.Forms.Padding(0);
            this.printOptionDate.Name = "printOptionDate";
            this.printOptionDate.Size = new System.Drawing.Size(236, 101);
            this.printOptionDate.TabIndex = 0;
            // 
            // groupBoxNummering
            // 
            this.groupBoxNummering.Controls.Add(this.tableLayoutPanelNumbering);
            this.groupBoxNummering.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxNummering.Location = new System.Drawing.Point(333, 0);
            this.groupBoxNummering.Margin = new System.Windows.Forms.Padding(3);
            this.groupBoxNummering.Name = "groupBoxNummering";
            this.groupBoxNummering.Padding = new System.Windows.Forms.Padding(3);
            this.groupBoxNummering.Size = new System.Drawing.Size(242, 140);
            this.groupBoxNummering.TabIndex = 39;
            this.groupBoxNummering.TabStop = false;
            this.groupBoxNummering.Text = "Nummerierung";
            // 
            // tableLayoutPanelNumbering
            // 
            this.tableLayoutPanelNumbering.ColumnCount = 1;
            this.tableLayoutPanelNumbering.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelNumbering.Controls.Add(this.radioButtonPosNummer, 0, 1);
            this.tableLayoutPanelNumbering.Controls.Add(this.radioButtonPosnummerUndFortlaufendeNummer, 0, 3);
            this.tableLayoutPanelNumbering.Controls.Add(this.radioButtonFortlaufendeNummer, 0, 2);
            this.tableLayoutPanelNumbering.Controls.Add(this.radioButtonNoNumbering, 0, 0);
            this.tableLayoutPanelNumbering.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelNumbering.Location = new System.Drawing.Point(0, 13);
            this.tableLayoutPanelNumbering.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelNumbering.Name = "tableLayoutPanelNumbering";
            this.tableLayoutPanelNumbering.RowCount = 5;
            this.tableLayoutPanelNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelNumbering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelNumbering.Size = new System.Drawing.Size(242, 127);
            this.tableLayoutPanelNumbering.TabIndex = 13;
            // 
            // radioButtonPosNummer
            // 
            this.radioButtonPosNummer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonPosNummer.AutoSize = true;
            this.radioButtonPosNummer.Checked = true;
            this.radioButtonPosNummer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonPosNummer.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.radioButtonPosNummer.Name = "radioButtonPosNummer";
            this.radioButtonPosNummer.TabIndex = 11;
            this.radioButtonPosNummer.TabStop = true;
            this.radioButtonPosNummer.Text = "Positionsnummer";
            this.radioButtonPosNummer.UseVisualStyleBackColor = true;
            // 
            // radioButtonPosnummerUndFortlaufendeNummer
            // 
            this.radioButtonPosnummerUndFortlaufendeNummer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonPosnummerUndFortlaufendeNummer.AutoSize = true;
            this.radioButtonPosnummerUndFortlaufendeNummer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonPosnummerUndFortlaufendeNummer.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.radioButtonPosnummerUndFortlaufendeNummer.Name = "radioButtonPosnummerUndFortlaufendeNummer";
            this.radioButtonPosnummerUndFortlaufendeNummer.TabIndex = 12;
            this.radioButtonPosnummerUndFortlaufendeNummer.Text = "Positionsnummer und fortlaufende Nummer";
            this.radioButtonPosnummerUndFortlaufendeNummer.UseVisualStyleBackColor = true;
            // 
            // radioButtonFortlaufendeNummer
            // 
            this.radioButtonFortlaufendeNummer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonFortlaufendeNummer.AutoSize = true;
            this.radioButtonFortlaufendeNummer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonFortlaufendeNummer.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.radioButtonFortlaufendeNummer.Name = "radioButtonFortlaufendeNummer";
            this.radioButtonFortlaufendeNummer.TabIndex = 9;
            this.radioButtonFortlaufendeNummer.Text = "Fortlaufende Nummer";
            this.radioButtonFortlaufendeNummer.UseVisualStyleBackColor = true;
            // 
            // radioButtonNoNumbering
            // 
            this.radioButtonNoNumbering.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonNoNumbering.AutoSize = true;
            this.radioButtonNoNumbering.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonNoNumbering.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.radioButtonNoNumbering.Name = "radioButtonNoNumbering";
            this.radioButtonNoNumbering.TabIndex = 13;
            this.radioButtonNoNumbering.Text = "Keine Nummerierung";
            this.radioButtonNoNumbering.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanelColumns);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 243);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3);
            this.groupBox1.Size = new System.Drawing.Size(199, 114);
            this.groupBox1.TabIndex = 40;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Spalten";
            // 
            // checkBoxPrintStiichwortColumnn
            // 
            this.checkBoxPrintStiichwortColumnn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxPrintStiichwortColumnn.AutoSize = true;
            this.checkBoxPrintStiichwortColumnn.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxPrintStiichwortColumnn.Name = "checkBoxPrintStiichwortColumnn";
            this.checkBoxPrintStiichwortColumnn.TabIndex = 0;
            this.checkBoxPrintStiichwortColumnn.Text = "Spalte Stichwort";
            this.checkBoxPrintStiichwortColumnn.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintStichwortInData
            // 
            this.checkBoxPrintStichwortInData.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxPrintStichwortInData.AutoSize = true;
            this.checkBoxPrintStichwortInData.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxPrintStichwortInData.Name = "checkBoxPrintStichwortInData";
            this.checkBoxPrintStichwortInData.TabIndex = 1;
            this.checkBoxPrintStichwortInData.Text = "Stichwort in Balken";
            this.checkBoxPrintStichwortInData.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelColumns
            // 
            this.tableLayoutPanelColumns.ColumnCount = 1;
            this.tableLayoutPanelColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelColumns.Controls.Add(this.checkBoxPrintStiichwortColumnn, 0, 0);
            this.tableLayoutPanelColumns.Controls.Add(this.checkBoxPrintStichwortInData, 0, 1);
            this.tableLayoutPanelColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelColumns.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelColumns.Name = "tableLayoutPanelColumns";
            this.tableLayoutPanelColumns.RowCount = 3;
            this.tableLayoutPanelColumns.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelColumns.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelColumns.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelColumns.TabIndex = 0;
            // 
            // tableLayoutPanelTimeSpan
            // 
            this.tableLayoutPanelTimeSpan.ColumnCount = 3;
            this.tableLayoutPanelTimeSpan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 145F));
            this.tableLayoutPanelTimeSpan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTimeSpan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTimeSpan.Controls.Add(this.labelFrom, 1, 0);
            this.tableLayoutPanelTimeSpan.Controls.Add(this.labelTo, 2, 0);
            this.tableLayoutPanelTimeSpan.Controls.Add(this.radioButtonLast, 0, 1);
            this.tableLayoutPanelTimeSpan.Controls.Add(this.dateTimePickerFrom, 1, 1);
            this.tableLayoutPanelTimeSpan.Controls.Add(this.dateTimePickerTo, 2, 1);
            this.tableLayoutPanelTimeSpan.Controls.Add(this.radioButtonTotal, 0, 2);
            this.tableLayoutPanelTimeSpan.Controls.Add(this.labelTotalTimeStart, 1, 2);
            this.tableLayoutPanelTimeSpan.Controls.Add(this.labelTotalTimeEnd, 2, 2);
            this.tableLayoutPanelTimeSpan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTimeSpan.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTimeSpan.Name = "tableLayoutPanelTimeSpan";
            this.tableLayoutPanelTimeSpan.RowCount = 4;
            this.tableLayoutPanelTimeSpan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelTimeSpan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelTimeSpan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelTimeSpan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTimeSpan.TabIndex = 0;
            // 
            // TabPrintBauzeitAva
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "TabPrintBauzeitAva";
            this.Size = new System.Drawing.Size(670, 388);
            this.tableLayoutPanelPositionFilter.ResumeLayout(false);
            this.tableLayoutPanelPositionFilter.PerformLayout();
            this.tableLayoutPanelGridHeader.ResumeLayout(false);
            this.tableLayoutPanelGridHeader.PerformLayout();
            this.tableLayoutPanelColumns.ResumeLayout(false);
            this.tableLayoutPanelColumns.PerformLayout();
            this.tableLayoutPanelTimeSpan.ResumeLayout(false);
            this.tableLayoutPanelTimeSpan.PerformLayout();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.groupBoxGridHeader.ResumeLayout(false);
            this.groupBoxGridHeader.PerformLayout();
            this.groupBoxPositionFilter.ResumeLayout(false);
            this.groupBoxPositionFilter.PerformLayout();
            this.groupBoxTimeSpan.ResumeLayout(false);
            this.groupBoxTimeSpan.PerformLayout();
            this.groupBoxPrintRow.ResumeLayout(false);
            this.groupBoxNummering.ResumeLayout(false);
            this.tableLayoutPanelNumbering.ResumeLayout(false);
            this.tableLayoutPanelNumbering.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPositionFilter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelGridHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelColumns;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTimeSpan;
        private System.Windows.Forms.GroupBox groupBoxPositionFilter;
        private System.Windows.Forms.CheckBox checkBoxPrintUlg;
        private System.Windows.Forms.CheckBox checkBoxPrintLg;
        private System.Windows.Forms.CheckBox checkBoxPrintOg;
        private System.Windows.Forms.CheckBox checkBoxPrintHg;
        private System.Windows.Forms.GroupBox groupBoxTimeSpan;
        private System.Windows.Forms.RadioButton radioButtonTotal;
        private System.Windows.Forms.RadioButton radioButtonLast;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.Label labelFrom;
        private System.Windows.Forms.GroupBox groupBoxGridHeader;
        private System.Windows.Forms.CheckBox checkBoxPrintDay;
        private System.Windows.Forms.CheckBox checkBoxPrintWeek;
        private System.Windows.Forms.CheckBox checkBoxPrintMonth;
        private System.Windows.Forms.CheckBox checkBoxPrintYear;
        private System.Windows.Forms.GroupBox groupBoxPrintRow;
        private System.Windows.Forms.Label labelTotalTimeStart;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.Label labelTotalTimeEnd;
        private TabPrintComponents.PrintOptionDate printOptionDate;
        private System.Windows.Forms.GroupBox groupBoxNummering;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelNumbering;
        private System.Windows.Forms.RadioButton radioButtonPosNummer;
        private System.Windows.Forms.RadioButton radioButtonPosnummerUndFortlaufendeNummer;
        private System.Windows.Forms.RadioButton radioButtonFortlaufendeNummer;
        private System.Windows.Forms.RadioButton radioButtonNoNumbering;
        private System.Windows.Forms.GroupBox groupBox1;

        private System.Windows.Forms.CheckBox checkBoxPrintStichwortInData;
        private System.Windows.Forms.CheckBox checkBoxPrintStiichwortColumnn;
    }
}
