namespace AVAUI.Spiegel
{
    partial class FormKriterienManager
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageVergabestimmungen = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxVergabeArt = new AVALibrary.Selectors.ComboBoxVergabeArt();
            this.dateTimePickerBekanntmachungTime = new System.Windows.Forms.DateTimePicker();
            this.checkBoxBekanntmachung = new System.Windows.Forms.CheckBox();
            this.dateTimePickerBekanntmachungDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerAngebotsfristTime = new System.Windows.Forms.DateTimePicker();
            this.checkBoxAngebotsfrist = new System.Windows.Forms.CheckBox();
            this.dateTimePickerAngebotsfristDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerEroeffnungsterminTime = new System.Windows.Forms.DateTimePicker();
            this.checkBoxEroeffnungstermin = new System.Windows.Forms.CheckBox();
            this.dateTimePickerEroeffnungsterminDate = new System.Windows.Forms.DateTimePicker();
            this.checkBoxZuschlagsfrist = new System.Windows.Forms.CheckBox();
            this.dateTimePickerEndeZuschlagsfrist = new System.Windows.Forms.DateTimePicker();
            this.tabPageEignungskriterien = new System.Windows.Forms.TabPage();
            this.dataGridViewEignung = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
            this.tabPageZuschlagskriterien = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelZuschlag = new System.Windows.Forms.TableLayoutPanel();
            this.dataGridViewZuschlag = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
            this.buttonAdjust = new LanbeVio.UiControls.AvaButton();
            this.buttonOK = new LanbeVio.UiControls.AvaButton();
            this.buttonLangtext = new LanbeVio.UiControls.AvaButton();
            this.buttonEdit = new LanbeVio.UiControls.AvaButton();
            this.buttonDelete = new LanbeVio.UiControls.AvaButton();
            this.buttonNeu = new LanbeVio.UiControls.AvaButton();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.buttonCancel = new LanbeVio.UiControls.AvaButton();
            this.tabControl.SuspendLayout();
            this.tabPageVergabestimmungen.SuspendLayout();
            this.tabPageEignungskriterien.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEignung)).BeginInit();
            this.tabPageZuschlagskriterien.SuspendLayout();
            this.tableLayoutPanelZuschlag.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewZuschlag)).BeginInit();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageVergabestimmungen);
            this.tabControl.Controls.Add(this.tabPageEignungskriterien);
            this.tabControl.Controls.Add(this.tabPageZuschlagskriterien);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl.Name = "tabControl";
            this.tabControl.Padding = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.SetRowSpan(this.tabControl, 5);
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(609, 428);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPageVergabestimmungen
            // 
            this.tabPageVergabestimmungen.Controls.Add(this.label1);
            this.tabPageVergabestimmungen.Controls.Add(this.comboBoxVergabeArt);
            this.tabPageVergabestimmungen.Controls.Add(this.dateTimePickerBekanntmachungTime);
            this.tabPageVergabestimmungen.Controls.Add(this.checkBoxBekanntmachung);
            this.tabPageVergabestimmungen.Controls.Add(this.dateTimePickerBekanntmachungDate);
            this.tabPageVergabestimmungen.Controls.Add(this.dateTimePickerAngebotsfristTime);
            this.tabPageVergabestimmungen.Controls.Add(this.checkBoxAngebotsfrist);
            this.tabPageVergabestimmungen.Controls.Add(this.dateTimePickerAngebotsfristDate);
            this.tabPageVergabestimmungen.Controls.Add(this.dateTimePickerEroeffnungsterminTime);
            this.tabPageVergabestimmungen.Controls.Add(this.checkBoxEroeffnungstermin);
            this.tabPageVergabestimmungen.Controls.Add(this.dateTimePickerEroeffnungsterminDate);
            this.tabPageVergabestimmungen.Controls.Add(this.checkBoxZuschlagsfrist);
            this.tabPageVergabestimmungen.Controls.Add(this.dateTimePickerEndeZuschlagsfrist);
            this.tabPageVergabestimmungen.Location = new System.Drawing.Point(4, 24);
            this.tabPageVergabestimmungen.Name = "tabPageVergabestimmungen";
            this.tabPageVergabestimmungen.Size = new System.Drawing.Size(601, 400);
            this.tabPageVergabestimmungen.TabIndex = 2;
            this.tabPageVergabestimmungen.Text = "Vergabebestimmungen";
            this.tabPageVergabestimmungen.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 40);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 15);
            this.label1.TabIndex = 139;
            this.label1.Text = "Vergabeart";
            // 
            // comboBoxVergabeArt
            // 
            this.comboBoxVergabeArt.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxVergabeArt.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxVergabeArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVergabeArt.FormattingEnabled = true;
            this.comboBoxVergabeArt.HideArrowOnReadonly = true;
            this.comboBoxVergabeArt.ItemHeight = 18;
            this.comboBoxVergabeArt.Location = new System.Drawing.Point(113, 37);
            this.comboBoxVergabeArt.Name = "comboBoxVergabeArt";
            this.comboBoxVergabeArt.ReadOnly = false;
            this.comboBoxVergabeArt.Size = new System.Drawing.Size(271, 24);
            this.comboBoxVergabeArt.TabIndex = 138;
            // 
            // dateTimePickerBekanntmachungTime
            // 
            this.dateTimePickerBekanntmachungTime.Enabled = false;
            this.dateTimePickerBekanntmachungTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerBekanntmachungTime.Location = new System.Drawing.Point(425, 70);
            this.dateTimePickerBekanntmachungTime.Name = "dateTimePickerBekanntmachungTime";
            this.dateTimePickerBekanntmachungTime.ShowUpDown = true;
            this.dateTimePickerBekanntmachungTime.Size = new System.Drawing.Size(86, 23);
            this.dateTimePickerBekanntmachungTime.TabIndex = 136;
            this.dateTimePickerBekanntmachungTime.Value = new System.DateTime(2017, 2, 9, 0, 0, 0, 0);
            // 
            // checkBoxBekanntmachung
            // 
            this.checkBoxBekanntmachung.AutoSize = true;
            this.checkBoxBekanntmachung.Location = new System.Drawing.Point(22, 74);
            this.checkBoxBekanntmachung.Name = "checkBoxBekanntmachung";
            this.checkBoxBekanntmachung.Size = new System.Drawing.Size(127, 19);
            this.checkBoxBekanntmachung.TabIndex = 134;
            this.checkBoxBekanntmachung.Text = "Bekanntmachung";
            this.checkBoxBekanntmachung.UseVisualStyleBackColor = true;
            this.checkBoxBekanntmachung.CheckedChanged += new System.EventHandler(this.checkBoxBekanntmachung_CheckedChanged);
            // 
            // dateTimePickerBekanntmachungDate
            // 
            this.dateTimePickerBekanntmachungDate.Enabled = false;
            this.dateTimePickerBekanntmachungDate.Location = new System.Drawing.Point(191, 70);
            this.dateTimePickerBekanntmachungDate.Name = "dateTimePickerBekanntmachungDate";
            this.dateTimePickerBekanntmachungDate.Size = new System.Drawing.Size(226, 23);
            this.dateTimePickerBekanntmachungDate.TabIndex = 135;
            // 
            // dateTimePickerAngebotsfristTime
            // 
            this.dateTimePickerAngebotsfristTime.Enabled = false;
            this.dateTimePickerAngebotsfristTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerAngebotsfristTime.Location = new System.Drawing.Point(425, 100);
            this.dateTimePickerAngebotsfristTime.Name = "dateTimePickerAngebotsfristTime";
            this.dateTimePickerAngebotsfristTime.ShowUpDown = true;
            this.dateTimePickerAngebotsfristTime.Size = new System.Drawing.Size(86, 23);
            this.dateTimePickerAngebotsfristTime.TabIndex = 132;
            this.dateTimePickerAngebotsfristTime.Value = new System.DateTime(2017, 2, 9, 0, 0, 0, 0);
            // 
            // checkBoxAngebotsfrist
            // 
            this.checkBoxAngebotsfrist.AutoSize = true;
            this.checkBoxAngebotsfrist.Location = new System.Drawing.Point(22, 104);
            this.checkBoxAngebotsfrist.Name = "checkBoxAngebotsfrist";
            this.checkBoxAngebotsfrist.Size = new System.Drawing.Size(97, 19);
            this.checkBoxAngebotsfrist.TabIndex = 130;
            this.checkBoxAngebotsfrist.Text = "Angebotsfrist";
            this.checkBoxAngebotsfrist.UseVisualStyleBackColor = true;
            this.checkBoxAngebotsfrist.CheckedChanged += new System.EventHandler(this.checkBoxAngebotsfrist_CheckedChanged);
            // 
            // dateTimePickerAngebotsfristDate
            // 
            this.dateTimePickerAngebotsfristDate.Enabled = false;
            this.dateTimePickerAngebotsfristDate.Location = new System.Drawing.Point(191, 100);
            this.dateTimePickerAngebotsfristDate.Name = "dateTimePickerAngebotsfristDate";
            this.dateTimePickerAngebotsfristDate.Size = new System.Drawing.Size(226, 23);
            this.dateTimePickerAngebotsfristDate.TabIndex = 131;
            // 
            // dateTimePickerEroeffnungsterminTime
            // 
            this.dateTimePickerEroeffnungsterminTime.Enabled = false;
            this.dateTimePickerEroeffnungsterminTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerEroeffnungsterminTime.Location = new System.Drawing.Point(425, 133);
            this.dateTimePickerEroeffnungsterminTime.Name = "dateTimePickerEroeffnungsterminTime";
            this.dateTimePickerEroeffnungsterminTime.ShowUpDown = true;
            this.dateTimePickerEroeffnungsterminTime.Size = new System.Drawing.Size(86, 23);
            this.dateTimePickerEroeffnungsterminTime.TabIndex = 129;
            this.dateTimePickerEroeffnungsterminTime.Value = new System.DateTime(2017, 2, 9, 0, 0, 0, 0);
            // 
            // checkBoxEroeffnungstermin
            // 
            this.checkBoxEroeffnungstermin.AutoSize = true;
            this.checkBoxEroeffnungstermin.Location = new System.Drawing.Point(22, 133);
            this.checkBoxEroeffnungstermin.Name = "checkBoxEroeffnungstermin";
            this.checkBoxEroeffnungstermin.Size = new System.Drawing.Size(119, 19);
            this.checkBoxEroeffnungstermin.TabIndex = 117;
            this.checkBoxEroeffnungstermin.Text = "Eröffnungstermin";
            this.checkBoxEroeffnungstermin.UseVisualStyleBackColor = true;
            this.checkBoxEroeffnungstermin.CheckedChanged += new System.EventHandler(this.checkBoxEroeffnungstermin_CheckedChanged);
            // 
            // dateTimePickerEroeffnungsterminDate
            // 
            this.dateTimePickerEroeffnungsterminDate.Enabled = false;
            this.dateTimePickerEroeffnungsterminDate.Location = new System.Drawing.Point(191, 133);
            this.dateTimePickerEroeffnungsterminDate.Name = "dateTimePickerEroeffnungsterminDate";
            this.dateTimePickerEroeffnungsterminDate.Size = new System.Drawing.Size(226, 23);
            this.dateTimePickerEroeffnungsterminDate.TabIndex = 118;
            // 
            // checkBoxZuschlagsfrist
            // 
            this.checkBoxZuschlagsfrist.AutoSize = true;
            this.checkBoxZuschlagsfrist.Location = new System.Drawing.Point(22, 164);
            this.checkBoxZuschlagsfrist.Name = "checkBoxZuschlagsfrist";
            this.checkBoxZuschlagsfrist.Size = new System.Drawing.Size(99, 19);
            this.checkBoxZuschlagsfrist.TabIndex = 119;
            this.checkBoxZuschlagsfrist.Text = "Zuschlagsfrist";
            this.checkBoxZuschlagsfrist.UseVisualStyleBackColor = true;
            this.checkBoxZuschlagsfrist.CheckedChanged += new System.EventHandler(this.checkBoxEndeZuschlagsfrist_CheckedChanged);
            // 
            // dateTimePickerEndeZuschlagsfrist
            // 
            this.dateTimePickerEndeZuschlagsfrist.Enabled = false;
            this.dateTimePickerEndeZuschlagsfrist.Location = new System.Drawing.Point(191, 164);
            this.dateTimePickerEndeZuschlagsfrist.Name = "dateTimePickerEndeZuschlagsfrist";
            this.dateTimePickerEndeZuschlagsfrist.Size = new System.Drawing.Size(226, 23);
            this.dateTimePickerEndeZuschlagsfrist.TabIndex = 120;
            // 
            // tabPageEignungskriterien
            // 
            this.tabPageEignungskriterien.Controls.Add(this.dataGridViewEignung);
            this.tabPageEignungskriterien.Location = new System.Drawing.Point(4, 24);
            this.tabPageEignungskriterien.Name = "tabPageEignungskriterien";
            this.tabPageEignungskriterien.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageEignungskriterien.Size = new System.Drawing.Size(601, 400);
            this.tabPageEignungskriterien.TabIndex = 0;
            this.tabPageEignungskriterien.Text = "Eignungskriterien";
            this.tabPageEignungskriterien.UseVisualStyleBackColor = true;
            // 
            // dataGridViewEignung
            // 
            this.dataGridViewEignung.AllowUserToAddRows = false;
            this.dataGridViewEignung.AllowUserToDeleteRows = false;
            this.dataGridViewEignung.AllowUserToResizeRows = false;
            this.dataGridViewEignung.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewEignung.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            this.dataGridViewEignung.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewEignung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewEignung.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewEignung.EnableCompactMode = false;
            this.dataGridViewEignung.Location = new System.Drawing.Point(4, 3);
            this.dataGridViewEignung.MultiSelect = false;
            this.dataGridViewEignung.Name = "dataGridViewEignung";
            this.dataGridViewEignung.RowHeadersVisible = false;
            this.dataGridViewEignung.SelectedIndex = "";
            this.dataGridViewEignung.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.FullRowSelect;
            this.dataGridViewEignung.ShowCellToolTips = false;
            this.dataGridViewEignung.Size = new System.Drawing.Size(593, 394);
            this.dataGridViewEignung.TabIndex = 0;
            this.dataGridViewEignung.VirtualMode = true;
            this.dataGridViewEignung.SelectedRowChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            this.dataGridViewEignung.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEignungskriterien_CellEndEdit);
            // 
            // tabPageZuschlagskriterien
            // 
            this.tabPageZuschlagskriterien.Controls.Add(this.tableLayoutPanelZuschlag);
            this.tabPageZuschlagskriterien.Location = new System.Drawing.Point(4, 24);
            this.tabPageZuschlagskriterien.Name = "tabPageZuschlagskriterien";
            this.tabPageZuschlagskriterien.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageZuschlagskriterien.Size = new System.Drawing.Size(601, 400);
            this.tabPageZuschlagskriterien.TabIndex = 1;
            this.tabPageZuschlagskriterien.Text = "Zuschlagskriterien";
            this.tabPageZuschlagskriterien.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelZuschlag
            // 
            this.tableLayoutPanelZuschlag.ColumnCount = 1;
            this.tableLayoutPanelZuschlag.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelZuschlag.Controls.Add(this.dataGridViewZuschlag, 0, 0);
            this.tableLayoutPanelZuschlag.Controls.Add(this.buttonAdjust, 0, 1);
            this.tableLayoutPanelZuschlag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelZuschlag.Location = new System.Drawing.Point(4, 3);
            this.tableLayoutPanelZuschlag.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelZuschlag.Name = "tableLayoutPanelZuschlag";
            this.tableLayoutPanelZuschlag.RowCount = 2;
            this.tableLayoutPanelZuschlag.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelZuschlag.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelZuschlag.Size = new System.Drawing.Size(593, 394);
            this.tableLayoutPanelZuschlag.TabIndex = 0;
            // 
            // dataGridViewZuschlag
            // 
            this.dataGridViewZuschlag.AllowUserToAddRows = false;
            this.dataGridViewZuschlag.AllowUserToDeleteRows = false;
            this.dataGridViewZuschlag.AllowUserToResizeRows = false;
            this.dataGridViewZuschlag.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewZuschlag.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            this.dataGridViewZuschlag.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewZuschlag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewZuschlag.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewZuschlag.EnableCompactMode = false;
            this.dataGridViewZuschlag.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewZuschlag.MultiSelect = false;
            this.dataGridViewZuschlag.Name = "dataGridViewZuschlag";
            this.dataGridViewZuschlag.RowHeadersVisible = false;
            this.dataGridViewZuschlag.SelectedIndex = "";
            this.dataGridViewZuschlag.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.FullRowSelect;
            this.dataGridViewZuschlag.ShowCellToolTips = false;
            this.dataGridViewZuschlag.Size = new System.Drawing.Size(587, 358);
            this.dataGridViewZuschlag.TabIndex = 1;
            this.dataGridViewZuschlag.VirtualMode = true;
            this.dataGridViewZuschlag.SelectedRowChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            this.dataGridViewZuschlag.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewZuschlagskriterien_CellEndEdit);
            this.dataGridViewZuschlag.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewZuschlag_CellEnter);
            // 
            // buttonAdjust
            // 
            this.buttonAdjust.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonAdjust.Location = new System.Drawing.Point(3, 367);
            this.buttonAdjust.Margin = new System.Windows.Forms.Padding(3);
            this.buttonAdjust.Name = "buttonAdjust";
            this.buttonAdjust.Role = LanbeVio.UiControls.ButtonRole.Default;
            this.buttonAdjust.Size = new System.Drawing.Size(140, 24);
            this.buttonAdjust.TabIndex = 6;
            this.buttonAdjust.Text = "Gewichtung anpassen";
            this.buttonAdjust.UseVisualStyleBackColor = true;
            this.buttonAdjust.Click += new System.EventHandler(this.buttonAdjust_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(506, 431);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 24);
            this.buttonOK.TabIndex = 10;
            this.buttonOK.Text = "Okay";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonLangtext
            // 
            this.buttonLangtext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLangtext.Location = new System.Drawing.Point(612, 246);
            this.buttonLangtext.Name = "buttonLangtext";
            this.buttonLangtext.Size = new System.Drawing.Size(100, 24);
            this.buttonLangtext.TabIndex = 9;
            this.buttonLangtext.Text = "Langtext";
            this.buttonLangtext.UseVisualStyleBackColor = true;
            this.buttonLangtext.Click += new System.EventHandler(this.buttonLangtext_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEdit.Location = new System.Drawing.Point(612, 61);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(100, 24);
            this.buttonEdit.TabIndex = 8;
            this.buttonEdit.Text = "Korrektur";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelete.Location = new System.Drawing.Point(612, 91);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(100, 24);
            this.buttonDelete.TabIndex = 7;
            this.buttonDelete.Text = "Löschen";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonNeu
            // 
            this.buttonNeu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNeu.Location = new System.Drawing.Point(612, 31);
            this.buttonNeu.Name = "buttonNeu";
            this.buttonNeu.Size = new System.Drawing.Size(100, 24);
            this.buttonNeu.TabIndex = 6;
            this.buttonNeu.Text = "Erstellen";
            this.buttonNeu.UseVisualStyleBackColor = true;
            this.buttonNeu.Click += new System.EventHandler(this.buttonNeu_Click);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel.Controls.Add(this.buttonCancel, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.tabControl, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonOK, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.buttonNeu, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonLangtext, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.buttonDelete, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.buttonEdit, 1, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 6;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(715, 458);
            this.tableLayoutPanel.TabIndex = 1;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(612, 431);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 24);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormKriterienManager
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(715, 458);
            this.Controls.Add(this.tableLayoutPanel);
            this.MinimumSize = new System.Drawing.Size(731, 497);
            this.Name = "FormKriterienManager";
            this.Text = "Kriterien festlegen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormKriterienFestlegen_FormClosing);
            this.Load += new System.EventHandler(this.FormKriterienManager_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPageVergabestimmungen.ResumeLayout(false);
            this.tabPageVergabestimmungen.PerformLayout();
            this.tabPageEignungskriterien.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEignung)).EndInit();
            this.tabPageZuschlagskriterien.ResumeLayout(false);
            this.tableLayoutPanelZuschlag.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewZuschlag)).EndInit();
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageEignungskriterien;
        private System.Windows.Forms.TabPage tabPageZuschlagskriterien;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelZuschlag;
        private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridViewEignung;
        private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridViewZuschlag;
        private LanbeVio.UiControls.AvaButton buttonAdjust;
        private LanbeVio.UiControls.AvaButton buttonOK;
        private LanbeVio.UiControls.AvaButton buttonLangtext;
        private LanbeVio.UiControls.AvaButton buttonEdit;
        private LanbeVio.UiControls.AvaButton buttonDelete;
        private LanbeVio.UiControls.AvaButton buttonNeu;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private LanbeVio.UiControls.AvaButton buttonCancel;
        private System.Windows.Forms.TabPage tabPageVergabestimmungen;
        private System.Windows.Forms.CheckBox checkBoxEroeffnungstermin;
        private System.Windows.Forms.DateTimePicker dateTimePickerEroeffnungsterminDate;
        private System.Windows.Forms.CheckBox checkBoxZuschlagsfrist;
        private System.Windows.Forms.DateTimePicker dateTimePickerEndeZuschlagsfrist;
        private System.Windows.Forms.DateTimePicker dateTimePickerAngebotsfristTime;
        private System.Windows.Forms.CheckBox checkBoxAngebotsfrist;
        private System.Windows.Forms.DateTimePicker dateTimePickerAngebotsfristDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerEroeffnungsterminTime;
        private System.Windows.Forms.DateTimePicker dateTimePickerBekanntmachungTime;
        private System.Windows.Forms.CheckBox checkBoxBekanntmachung;
        private System.Windows.Forms.DateTimePicker dateTimePickerBekanntmachungDate;
        private AVALibrary.Selectors.ComboBoxVergabeArt comboBoxVergabeArt;
        private System.Windows.Forms.Label label1;
    }
}
