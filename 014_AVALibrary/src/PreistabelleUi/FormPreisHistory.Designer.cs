namespace AVALibrary.PreistabelleUi
{
    partial class FormPreisHistory
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dataGridView = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelPriceMode = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonPreisanteile = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanelBottomBar = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxMinpreis = new LanbeVio.UiControls.AbisPriceTextBox();
            this.textBoxStreuung = new LanbeVio.UiControls.AbisPriceTextBox();
            this.buttonOkay = new LanbeVio.UiControls.AvaButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxMittelpreis = new LanbeVio.UiControls.AbisPriceTextBox();
            this.buttonCancel = new LanbeVio.UiControls.AvaButton();
            this.tableLayoutPanelRightBar = new System.Windows.Forms.TableLayoutPanel();
            this.buttonNew = new LanbeVio.UiControls.AvaButton();
            this.buttonEdit = new LanbeVio.UiControls.AvaButton();
            this.buttonCopy = new LanbeVio.UiControls.AvaButton();
            this.buttonDelete = new LanbeVio.UiControls.AvaButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxFixPreis = new System.Windows.Forms.CheckBox();
            this.preisIndexControl = new PreisIndexControl();
            this.labelManualPreisPp2 = new System.Windows.Forms.Label();
            this.labelManualPreisPp1 = new System.Windows.Forms.Label();
            this.textBoxPa2 = new LanbeVio.UiControls.AbisPriceTextBox();
            this.textBoxPa1 = new LanbeVio.UiControls.AbisPriceTextBox();
            this.radioButtonEinheitspreis = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanelPriceMode.SuspendLayout();
            this.tableLayoutPanelBottomBar.SuspendLayout();
            this.tableLayoutPanelRightBar.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeColumns = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.EnableCompactMode = false;
            this.dataGridView.Location = new System.Drawing.Point(3, 29);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectedIndex = "";
            this.dataGridView.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.SingleSelection;
            this.dataGridView.ShowCellToolTips = false;
            this.dataGridView.Size = new System.Drawing.Size(649, 169);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.VirtualMode = true;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelPriceMode, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelBottomBar, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.dataGridView, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.buttonCancel, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelRightBar, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.groupBox1, 0, 2);
            this.tableLayoutPanel.SetColumnSpan(this.tableLayoutPanelPriceMode, 2);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(761, 309);
            this.tableLayoutPanel.TabIndex = 1;
            // 
            // tableLayoutPanelPriceMode
            // 
            this.tableLayoutPanelPriceMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelPriceMode.AutoSize = true;
            this.tableLayoutPanelPriceMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelPriceMode.ColumnCount = 2;
            this.tableLayoutPanelPriceMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelPriceMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelPriceMode.Controls.Add(this.radioButtonPreisanteile, 0, 0);
            this.tableLayoutPanelPriceMode.Controls.Add(this.radioButtonEinheitspreis, 1, 0);
            this.tableLayoutPanelPriceMode.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelPriceMode.Name = "tableLayoutPanelPriceMode";
            this.tableLayoutPanelPriceMode.RowCount = 1;
            this.tableLayoutPanelPriceMode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPriceMode.TabIndex = 7;
            // 
            // radioButtonPreisanteile
            // 
            this.radioButtonPreisanteile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonPreisanteile.AutoSize = true;
            this.radioButtonPreisanteile.Checked = true;
            this.radioButtonPreisanteile.Location = new System.Drawing.Point(567, 0);
            this.radioButtonPreisanteile.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.radioButtonPreisanteile.Name = "radioButtonPreisanteile";
            this.radioButtonPreisanteile.Size = new System.Drawing.Size(85, 26);
            this.radioButtonPreisanteile.TabIndex = 7;
            this.radioButtonPreisanteile.TabStop = true;
            this.radioButtonPreisanteile.Text = "Preisanteile";
            this.radioButtonPreisanteile.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelBottomBar
            // 
            this.tableLayoutPanelBottomBar.ColumnCount = 8;
            this.tableLayoutPanelBottomBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanelBottomBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanelBottomBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanelBottomBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanelBottomBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanelBottomBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanelBottomBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBottomBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelBottomBar.Controls.Add(this.textBoxMinpreis, 5, 0);
            this.tableLayoutPanelBottomBar.Controls.Add(this.textBoxStreuung, 3, 0);
            this.tableLayoutPanelBottomBar.Controls.Add(this.buttonOkay, 7, 0);
            this.tableLayoutPanelBottomBar.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanelBottomBar.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanelBottomBar.Controls.Add(this.label3, 4, 0);
            this.tableLayoutPanelBottomBar.Controls.Add(this.textBoxMittelpreis, 1, 0);
            this.tableLayoutPanelBottomBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelBottomBar.Location = new System.Drawing.Point(0, 279);
            this.tableLayoutPanelBottomBar.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelBottomBar.Name = "tableLayoutPanelBottomBar";
            this.tableLayoutPanelBottomBar.RowCount = 1;
            this.tableLayoutPanelBottomBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBottomBar.Size = new System.Drawing.Size(655, 30);
            this.tableLayoutPanelBottomBar.TabIndex = 3;
            // 
            // textBoxMinpreis
            // 
            this.textBoxMinpreis.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxMinpreis.DecimalDigits = 2;
            this.textBoxMinpreis.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            this.textBoxMinpreis.Location = new System.Drawing.Point(455, 3);
            this.textBoxMinpreis.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxMinpreis.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxMinpreis.Name = "textBoxMinpreis";
            this.textBoxMinpreis.ReadOnly = true;
            this.textBoxMinpreis.Size = new System.Drawing.Size(98, 24);
            this.textBoxMinpreis.TabIndex = 8;
            this.textBoxMinpreis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxStreuung
            // 
            this.textBoxStreuung.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxStreuung.DecimalDigits = 2;
            this.textBoxStreuung.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            this.textBoxStreuung.Location = new System.Drawing.Point(269, 3);
            this.textBoxStreuung.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxStreuung.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxStreuung.Name = "textBoxStreuung";
            this.textBoxStreuung.ReadOnly = true;
            this.textBoxStreuung.Size = new System.Drawing.Size(98, 24);
            this.textBoxStreuung.TabIndex = 7;
            this.textBoxStreuung.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // buttonOkay
            // 
            this.buttonOkay.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonOkay.Location = new System.Drawing.Point(552, 3);
            this.buttonOkay.Name = "buttonOkay";
            this.buttonOkay.Size = new System.Drawing.Size(100, 24);
            this.buttonOkay.TabIndex = 1;
            this.buttonOkay.Text = "Okay";
            this.buttonOkay.UseVisualStyleBackColor = true;
            this.buttonOkay.Click += new System.EventHandler(this.buttonOkay_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 1);
            this.label1.TabIndex = 3;
            this.label1.Text = "Mittelpreis";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(189, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 1);
            this.label2.TabIndex = 4;
            this.label2.Text = "Streuung";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(375, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 1);
            this.label3.TabIndex = 5;
            this.label3.Text = "Minpreis";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxMittelpreis
            // 
            this.textBoxMittelpreis.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxMittelpreis.DecimalDigits = 2;
            this.textBoxMittelpreis.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            this.textBoxMittelpreis.Location = new System.Drawing.Point(83, 3);
            this.textBoxMittelpreis.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxMittelpreis.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxMittelpreis.Name = "textBoxMittelpreis";
            this.textBoxMittelpreis.ReadOnly = true;
            this.textBoxMittelpreis.Size = new System.Drawing.Size(98, 24);
            this.textBoxMittelpreis.TabIndex = 6;
            this.textBoxMittelpreis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(658, 282);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 24);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelRightBar
            // 
            this.tableLayoutPanelRightBar.AutoSize = true;
            this.tableLayoutPanelRightBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelRightBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRightBar.ColumnCount = 1;
            this.tableLayoutPanelRightBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRightBar.Controls.Add(this.buttonNew, 0, 1);
            this.tableLayoutPanelRightBar.Controls.Add(this.buttonEdit, 0, 2);
            this.tableLayoutPanelRightBar.Controls.Add(this.buttonCopy, 0, 3);
            this.tableLayoutPanelRightBar.Controls.Add(this.buttonDelete, 0, 4);
            this.tableLayoutPanelRightBar.Location = new System.Drawing.Point(655, 26);
            this.tableLayoutPanelRightBar.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelRightBar.Name = "tableLayoutPanelRightBar";
            this.tableLayoutPanelRightBar.RowCount = 6;
            this.tableLayoutPanelRightBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelRightBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelRightBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelRightBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelRightBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelRightBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRightBar.Size = new System.Drawing.Size(106, 175);
            this.tableLayoutPanelRightBar.TabIndex = 4;
            // 
            // buttonNew
            // 
            this.buttonNew.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonNew.Location = new System.Drawing.Point(3, 33);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(100, 24);
            this.buttonNew.TabIndex = 0;
            this.buttonNew.Text = "Neu";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonEdit.Location = new System.Drawing.Point(3, 63);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(100, 24);
            this.buttonEdit.TabIndex = 1;
            this.buttonEdit.Text = "Korrektur";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonCopy
            // 
            this.buttonCopy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonCopy.Location = new System.Drawing.Point(3, 93);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(100, 24);
            this.buttonCopy.TabIndex = 2;
            this.buttonCopy.Text = "Kopieren";
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonDelete.Location = new System.Drawing.Point(3, 123);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(100, 24);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.Text = "Löschen";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxFixPreis);
            this.groupBox1.Controls.Add(this.preisIndexControl);
            this.groupBox1.Controls.Add(this.labelManualPreisPp2);
            this.groupBox1.Controls.Add(this.labelManualPreisPp1);
            this.groupBox1.Controls.Add(this.textBoxPa2);
            this.groupBox1.Controls.Add(this.textBoxPa1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 204);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox1.Size = new System.Drawing.Size(649, 72);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Manuelle Preiseingabe";
            // 
            // checkBoxFixPreis
            // 
            this.checkBoxFixPreis.AutoSize = true;
            this.checkBoxFixPreis.Location = new System.Drawing.Point(7, 30);
            this.checkBoxFixPreis.Name = "checkBoxFixPreis";
            this.checkBoxFixPreis.Size = new System.Drawing.Size(64, 34);
            this.checkBoxFixPreis.TabIndex = 4;
            this.checkBoxFixPreis.Text = "Preis\r\nfixieren";
            this.checkBoxFixPreis.UseVisualStyleBackColor = true;
            this.checkBoxFixPreis.CheckedChanged += new System.EventHandler(this.checkBoxFixPreis_CheckedChanged);
            // 
            // preisIndexControl
            // 
            this.preisIndexControl.Enabled = false;
            this.preisIndexControl.Location = new System.Drawing.Point(356, 16);
            this.preisIndexControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.preisIndexControl.Name = "preisIndexControl";
            this.preisIndexControl.Size = new System.Drawing.Size(382, 48);
            this.preisIndexControl.TabIndex = 3;
            // 
            // labelManualPreisPp2
            // 
            this.labelManualPreisPp2.AutoSize = true;
            this.labelManualPreisPp2.Location = new System.Drawing.Point(214, 23);
            this.labelManualPreisPp2.Name = "labelManualPreisPp2";
            this.labelManualPreisPp2.Size = new System.Drawing.Size(27, 15);
            this.labelManualPreisPp2.TabIndex = 3;
            this.labelManualPreisPp2.Text = "PA2";
            // 
            // labelManualPreisPp1
            // 
            this.labelManualPreisPp1.AutoSize = true;
            this.labelManualPreisPp1.Location = new System.Drawing.Point(86, 23);
            this.labelManualPreisPp1.Name = "labelManualPreisPp1";
            this.labelManualPreisPp1.Size = new System.Drawing.Size(27, 15);
            this.labelManualPreisPp1.TabIndex = 2;
            this.labelManualPreisPp1.Text = "PA1";
            // 
            // textBoxPa2
            // 
            this.textBoxPa2.BackColor = System.Drawing.Color.FromArgb(255, 255, 230);
            this.textBoxPa2.DecimalDigits = 2;
            this.textBoxPa2.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            this.textBoxPa2.Enabled = false;
            this.textBoxPa2.Location = new System.Drawing.Point(214, 42);
            this.textBoxPa2.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxPa2.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxPa2.Name = "textBoxPa2";
            this.textBoxPa2.Size = new System.Drawing.Size(116, 24);
            this.textBoxPa2.TabIndex = 2;
            this.textBoxPa2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxPa1
            // 
            this.textBoxPa1.BackColor = System.Drawing.Color.FromArgb(255, 255, 230);
            this.textBoxPa1.DecimalDigits = 2;
            this.textBoxPa1.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            this.textBoxPa1.Enabled = false;
            this.textBoxPa1.Location = new System.Drawing.Point(90, 42);
            this.textBoxPa1.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxPa1.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxPa1.Name = "textBoxPa1";
            this.textBoxPa1.Size = new System.Drawing.Size(116, 24);
            this.textBoxPa1.TabIndex = 1;
            this.textBoxPa1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // radioButtonEinheitspreis
            // 
            this.radioButtonEinheitspreis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonEinheitspreis.AutoSize = true;
            this.radioButtonEinheitspreis.Location = new System.Drawing.Point(658, 0);
            this.radioButtonEinheitspreis.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.radioButtonEinheitspreis.Name = "radioButtonEinheitspreis";
            this.radioButtonEinheitspreis.Size = new System.Drawing.Size(97, 26);
            this.radioButtonEinheitspreis.TabIndex = 6;
            this.radioButtonEinheitspreis.TabStop = true;
            this.radioButtonEinheitspreis.Text = "Einheitspreise";
            this.radioButtonEinheitspreis.UseVisualStyleBackColor = true;
            this.radioButtonEinheitspreis.CheckedChanged += new System.EventHandler(this.radioButtonEinheitspreis_CheckedChanged);
            // 
            // FormPreisHistory
            // 
            this.AcceptButton = this.buttonOkay;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(761, 309);
            this.Controls.Add(this.tableLayoutPanel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(780, 330);
            this.Name = "FormPreisHistory";
            this.Text = "Preishistorie";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPreisHistory_FormClosing);
            this.Load += new System.EventHandler(this.FormPreisHistory_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.tableLayoutPanelPriceMode.ResumeLayout(false);
            this.tableLayoutPanelPriceMode.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.tableLayoutPanelBottomBar.ResumeLayout(false);
            this.tableLayoutPanelBottomBar.PerformLayout();
            this.tableLayoutPanelRightBar.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPriceMode;
        private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private LanbeVio.UiControls.AvaButton buttonOkay;
        private LanbeVio.UiControls.AvaButton buttonCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBottomBar;
        private LanbeVio.UiControls.AbisPriceTextBox textBoxMinpreis;
        private LanbeVio.UiControls.AbisPriceTextBox textBoxStreuung;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private LanbeVio.UiControls.AbisPriceTextBox textBoxMittelpreis;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRightBar;
        private LanbeVio.UiControls.AvaButton buttonNew;
        private LanbeVio.UiControls.AvaButton buttonEdit;
        private LanbeVio.UiControls.AvaButton buttonCopy;
        private LanbeVio.UiControls.AvaButton buttonDelete;
        private System.Windows.Forms.GroupBox groupBox1;
        private PreisIndexControl preisIndexControl;
        private System.Windows.Forms.Label labelManualPreisPp2;
        private System.Windows.Forms.Label labelManualPreisPp1;
        private LanbeVio.UiControls.AbisPriceTextBox textBoxPa2;
        private LanbeVio.UiControls.AbisPriceTextBox textBoxPa1;
        private System.Windows.Forms.CheckBox checkBoxFixPreis;
        private System.Windows.Forms.RadioButton radioButtonPreisanteile;
        private System.Windows.Forms.RadioButton radioButtonEinheitspreis;
    }
}
