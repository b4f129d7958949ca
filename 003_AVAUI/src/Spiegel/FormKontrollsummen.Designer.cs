namespace AVAUI.Spiegel
{
    partial class FormKontrollsummen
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.buttonOK = new LanbeVio.UiControls.AvaButton();
            this.groupBoxGruppensumme = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelGruppensumme = new System.Windows.Forms.TableLayoutPanel();
            this.groupSelector = new AVALibrary.Selectors.GroupSelector();
            this.dataGridView = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
            this.groupBoxAngebotssumme = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelAngebotssumme = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxCalcSumWithSkonto = new LanbeVio.UiControls.AbisPriceTextBox();
            this.textBoxSumWithoutDiscount = new LanbeVio.UiControls.AbisPriceTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxSumWithSkonto = new LanbeVio.UiControls.AbisPriceTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxSumWithDiscount = new LanbeVio.UiControls.AbisPriceTextBox();
            this.labelUst = new System.Windows.Forms.Label();
            this.textBoxSumWithTax = new LanbeVio.UiControls.AbisPriceTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxTax = new LanbeVio.UiControls.AbisPriceTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxCalcSumWithoutDiscount = new LanbeVio.UiControls.AbisPriceTextBox();
            this.textBoxCalcSumWithDiscount = new LanbeVio.UiControls.AbisPriceTextBox();
            this.textBoxCalcTax = new LanbeVio.UiControls.AbisPriceTextBox();
            this.textBoxCalcSumWithTax = new LanbeVio.UiControls.AbisPriceTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonCancel = new LanbeVio.UiControls.AvaButton();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.labelVariante = new System.Windows.Forms.Label();
            this.comboBoxVariante = new AVALibrary.Selectors.ComboBoxVariante();
            this.groupBoxGruppensumme.SuspendLayout();
            this.tableLayoutPanelGruppensumme.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.groupBoxAngebotssumme.SuspendLayout();
            this.tableLayoutPanelAngebotssumme.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonOK.Location = new System.Drawing.Point(3, 3);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 24);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "Okay";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // groupBoxGruppensumme
            // 
            this.tableLayoutPanel.SetColumnSpan(this.groupBoxGruppensumme, 3);
            this.groupBoxGruppensumme.Controls.Add(this.tableLayoutPanelGruppensumme);
            this.groupBoxGruppensumme.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxGruppensumme.Location = new System.Drawing.Point(3, 33);
            this.groupBoxGruppensumme.Name = "groupBoxGruppensumme";
            this.groupBoxGruppensumme.Size = new System.Drawing.Size(598, 267);
            this.groupBoxGruppensumme.TabIndex = 11;
            this.groupBoxGruppensumme.TabStop = false;
            this.groupBoxGruppensumme.Text = "Gruppensumme";
            // 
            // tableLayoutPanelGruppensumme
            // 
            this.tableLayoutPanelGruppensumme.ColumnCount = 1;
            this.tableLayoutPanelGruppensumme.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelGruppensumme.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelGruppensumme.Controls.Add(this.groupSelector, 0, 0);
            this.tableLayoutPanelGruppensumme.Controls.Add(this.dataGridView, 0, 1);
            this.tableLayoutPanelGruppensumme.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelGruppensumme.Location = new System.Drawing.Point(3, 19);
            this.tableLayoutPanelGruppensumme.Name = "tableLayoutPanelGruppensumme";
            this.tableLayoutPanelGruppensumme.RowCount = 2;
            this.tableLayoutPanelGruppensumme.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tableLayoutPanelGruppensumme.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelGruppensumme.Size = new System.Drawing.Size(592, 245);
            this.tableLayoutPanelGruppensumme.TabIndex = 4;
            // 
            // groupSelector
            // 
            this.groupSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupSelector.EnableUlg = false;
            this.groupSelector.HideStichwort = false;
            this.groupSelector.Location = new System.Drawing.Point(2, 2);
            this.groupSelector.Margin = new System.Windows.Forms.Padding(2);
            this.groupSelector.Name = "groupSelector";
            this.groupSelector.Size = new System.Drawing.Size(588, 47);
            this.groupSelector.TabIndex = 1;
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
            this.dataGridView.Location = new System.Drawing.Point(3, 55);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowHeadersWidth = 62;
            this.dataGridView.SelectedIndex = "";
            this.dataGridView.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.CellSelect;
            this.dataGridView.ShowCellToolTips = false;
            this.dataGridView.Size = new System.Drawing.Size(586, 187);
            this.dataGridView.TabIndex = 2;
            this.dataGridView.VirtualMode = true;
            this.dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEndEdit);
            // 
            // groupBoxAngebotssumme
            // 
            this.tableLayoutPanel.SetColumnSpan(this.groupBoxAngebotssumme, 3);
            this.groupBoxAngebotssumme.Controls.Add(this.tableLayoutPanelAngebotssumme);
            this.groupBoxAngebotssumme.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxAngebotssumme.Location = new System.Drawing.Point(3, 306);
            this.groupBoxAngebotssumme.Name = "groupBoxAngebotssumme";
            this.groupBoxAngebotssumme.Size = new System.Drawing.Size(598, 203);
            this.groupBoxAngebotssumme.TabIndex = 0;
            this.groupBoxAngebotssumme.TabStop = false;
            this.groupBoxAngebotssumme.Text = "Angebotssumme";
            // 
            // tableLayoutPanelAngebotssumme
            // 
            this.tableLayoutPanelAngebotssumme.ColumnCount = 5;
            this.tableLayoutPanelAngebotssumme.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 233F));
            this.tableLayoutPanelAngebotssumme.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.tableLayoutPanelAngebotssumme.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.tableLayoutPanelAngebotssumme.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAngebotssumme.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelAngebotssumme.Controls.Add(this.textBoxCalcSumWithSkonto, 1, 5);
            this.tableLayoutPanelAngebotssumme.Controls.Add(this.textBoxSumWithoutDiscount, 2, 1);
            this.tableLayoutPanelAngebotssumme.Controls.Add(this.label10, 0, 5);
            this.tableLayoutPanelAngebotssumme.Controls.Add(this.textBoxSumWithSkonto, 2, 5);
            this.tableLayoutPanelAngebotssumme.Controls.Add(this.label9, 0, 4);
            this.tableLayoutPanelAngebotssumme.Controls.Add(this.textBoxSumWithDiscount, 2, 2);
            this.tableLayoutPanelAngebotssumme.Controls.Add(this.labelUst, 0, 3);
            this.tableLayoutPanelAngebotssumme.Controls.Add(this.textBoxSumWithTax, 2, 4);
            this.tableLayoutPanelAngebotssumme.Controls.Add(this.label7, 0, 2);
            this.tableLayoutPanelAngebotssumme.Controls.Add(this.textBoxTax, 2, 3);
            this.tableLayoutPanelAngebotssumme.Controls.Add(this.label6, 0, 1);
            this.tableLayoutPanelAngebotssumme.Controls.Add(this.textBoxCalcSumWithoutDiscount, 1, 1);
            this.tableLayoutPanelAngebotssumme.Controls.Add(this.textBoxCalcSumWithDiscount, 1, 2);
            this.tableLayoutPanelAngebotssumme.Controls.Add(this.textBoxCalcTax, 1, 3);
            this.tableLayoutPanelAngebotssumme.Controls.Add(this.textBoxCalcSumWithTax, 1, 4);
            this.tableLayoutPanelAngebotssumme.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanelAngebotssumme.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanelAngebotssumme.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAngebotssumme.Location = new System.Drawing.Point(3, 19);
            this.tableLayoutPanelAngebotssumme.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelAngebotssumme.Name = "tableLayoutPanelAngebotssumme";
            this.tableLayoutPanelAngebotssumme.RowCount = 6;
            this.tableLayoutPanelAngebotssumme.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelAngebotssumme.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelAngebotssumme.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelAngebotssumme.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelAngebotssumme.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelAngebotssumme.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelAngebotssumme.Size = new System.Drawing.Size(592, 181);
            this.tableLayoutPanelAngebotssumme.TabIndex = 8;
            // 
            // textBoxCalcSumWithSkonto
            // 
            this.textBoxCalcSumWithSkonto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCalcSumWithSkonto.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxCalcSumWithSkonto.DecimalDigits = 2;
            this.textBoxCalcSumWithSkonto.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            this.textBoxCalcSumWithSkonto.Location = new System.Drawing.Point(236, 153);
            this.textBoxCalcSumWithSkonto.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxCalcSumWithSkonto.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxCalcSumWithSkonto.Name = "textBoxCalcSumWithSkonto";
            this.textBoxCalcSumWithSkonto.ReadOnly = true;
            this.textBoxCalcSumWithSkonto.Size = new System.Drawing.Size(169, 24);
            this.textBoxCalcSumWithSkonto.TabIndex = 12;
            this.textBoxCalcSumWithSkonto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxSumWithoutDiscount
            // 
            this.textBoxSumWithoutDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSumWithoutDiscount.BackColor = System.Drawing.Color.FromArgb(255, 255, 230);
            this.textBoxSumWithoutDiscount.DecimalDigits = 2;
            this.textBoxSumWithoutDiscount.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            this.textBoxSumWithoutDiscount.Location = new System.Drawing.Point(411, 33);
            this.textBoxSumWithoutDiscount.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxSumWithoutDiscount.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxSumWithoutDiscount.Name = "textBoxSumWithoutDiscount";
            this.textBoxSumWithoutDiscount.Size = new System.Drawing.Size(169, 24);
            this.textBoxSumWithoutDiscount.TabIndex = 3;
            this.textBoxSumWithoutDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.Location = new System.Drawing.Point(3, 153);
            this.label10.Margin = new System.Windows.Forms.Padding(3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(227, 25);
            this.label10.TabIndex = 0;
            this.label10.Text = "Endsumme inkl. Skonto:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxSumWithSkonto
            // 
            this.textBoxSumWithSkonto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSumWithSkonto.BackColor = System.Drawing.Color.FromArgb(255, 255, 230);
            this.textBoxSumWithSkonto.DecimalDigits = 2;
            this.textBoxSumWithSkonto.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            this.textBoxSumWithSkonto.Location = new System.Drawing.Point(411, 153);
            this.textBoxSumWithSkonto.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxSumWithSkonto.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxSumWithSkonto.Name = "textBoxSumWithSkonto";
            this.textBoxSumWithSkonto.Size = new System.Drawing.Size(169, 24);
            this.textBoxSumWithSkonto.TabIndex = 7;
            this.textBoxSumWithSkonto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Location = new System.Drawing.Point(3, 123);
            this.label9.Margin = new System.Windows.Forms.Padding(3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(227, 24);
            this.label9.TabIndex = 0;
            this.label9.Text = "Angebotssumme brutto (inkl. UST):";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxSumWithDiscount
            // 
            this.textBoxSumWithDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSumWithDiscount.BackColor = System.Drawing.Color.FromArgb(255, 255, 230);
            this.textBoxSumWithDiscount.DecimalDigits = 2;
            this.textBoxSumWithDiscount.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            this.textBoxSumWithDiscount.Location = new System.Drawing.Point(411, 63);
            this.textBoxSumWithDiscount.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxSumWithDiscount.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxSumWithDiscount.Name = "textBoxSumWithDiscount";
            this.textBoxSumWithDiscount.Size = new System.Drawing.Size(169, 24);
            this.textBoxSumWithDiscount.TabIndex = 4;
            this.textBoxSumWithDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelUst
            // 
            this.labelUst.AutoSize = true;
            this.labelUst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelUst.Location = new System.Drawing.Point(3, 93);
            this.labelUst.Margin = new System.Windows.Forms.Padding(3);
            this.labelUst.Name = "labelUst";
            this.labelUst.Size = new System.Drawing.Size(227, 24);
            this.labelUst.TabIndex = 0;
            this.labelUst.Text = "20.00% Umsatzsteuer:";
            this.labelUst.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxSumWithTax
            // 
            this.textBoxSumWithTax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSumWithTax.BackColor = System.Drawing.Color.FromArgb(255, 255, 230);
            this.textBoxSumWithTax.DecimalDigits = 2;
            this.textBoxSumWithTax.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            this.textBoxSumWithTax.Location = new System.Drawing.Point(411, 123);
            this.textBoxSumWithTax.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxSumWithTax.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxSumWithTax.Name = "textBoxSumWithTax";
            this.textBoxSumWithTax.Size = new System.Drawing.Size(169, 24);
            this.textBoxSumWithTax.TabIndex = 6;
            this.textBoxSumWithTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Location = new System.Drawing.Point(3, 63);
            this.label7.Margin = new System.Windows.Forms.Padding(3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(227, 24);
            this.label7.TabIndex = 0;
            this.label7.Text = "Angebotssumme (mit Nachlass):";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxTax
            // 
            this.textBoxTax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTax.BackColor = System.Drawing.Color.FromArgb(255, 230, 240);
            this.textBoxTax.DecimalDigits = 2;
            this.textBoxTax.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            this.textBoxTax.Location = new System.Drawing.Point(411, 93);
            this.textBoxTax.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.textBoxTax.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxTax.Name = "textBoxTax";
            this.textBoxTax.Size = new System.Drawing.Size(169, 24);
            this.textBoxTax.TabIndex = 5;
            this.textBoxTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(3, 33);
            this.label6.Margin = new System.Windows.Forms.Padding(3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(227, 24);
            this.label6.TabIndex = 0;
            this.label6.Text = "Angebotssumme (ohne Nachlass):";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxCalcSumWithoutDiscount
            // 
            this.textBoxCalcSumWithoutDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCalcSumWithoutDiscount.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxCalcSumWithoutDiscount.DecimalDigits = 2;
            this.textBoxCalcSumWithoutDiscount.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            this.textBoxCalcSumWithoutDiscount.Location = new System.Drawing.Point(236, 33);
            this.textBoxCalcSumWithoutDiscount.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxCalcSumWithoutDiscount.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxCalcSumWithoutDiscount.Name = "textBoxCalcSumWithoutDiscount";
            this.textBoxCalcSumWithoutDiscount.ReadOnly = true;
            this.textBoxCalcSumWithoutDiscount.Size = new System.Drawing.Size(169, 24);
            this.textBoxCalcSumWithoutDiscount.TabIndex = 8;
            this.textBoxCalcSumWithoutDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxCalcSumWithDiscount
            // 
            this.textBoxCalcSumWithDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCalcSumWithDiscount.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxCalcSumWithDiscount.DecimalDigits = 2;
            this.textBoxCalcSumWithDiscount.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            this.textBoxCalcSumWithDiscount.Location = new System.Drawing.Point(236, 63);
            this.textBoxCalcSumWithDiscount.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxCalcSumWithDiscount.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxCalcSumWithDiscount.Name = "textBoxCalcSumWithDiscount";
            this.textBoxCalcSumWithDiscount.ReadOnly = true;
            this.textBoxCalcSumWithDiscount.Size = new System.Drawing.Size(169, 24);
            this.textBoxCalcSumWithDiscount.TabIndex = 9;
            this.textBoxCalcSumWithDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxCalcTax
            // 
            this.textBoxCalcTax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCalcTax.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxCalcTax.DecimalDigits = 2;
            this.textBoxCalcTax.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            this.textBoxCalcTax.Location = new System.Drawing.Point(236, 93);
            this.textBoxCalcTax.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.textBoxCalcTax.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxCalcTax.Name = "textBoxCalcTax";
            this.textBoxCalcTax.ReadOnly = true;
            this.textBoxCalcTax.Size = new System.Drawing.Size(169, 24);
            this.textBoxCalcTax.TabIndex = 10;
            this.textBoxCalcTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxCalcSumWithTax
            // 
            this.textBoxCalcSumWithTax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCalcSumWithTax.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxCalcSumWithTax.DecimalDigits = 2;
            this.textBoxCalcSumWithTax.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            this.textBoxCalcSumWithTax.Location = new System.Drawing.Point(236, 123);
            this.textBoxCalcSumWithTax.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxCalcSumWithTax.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.textBoxCalcSumWithTax.Name = "textBoxCalcSumWithTax";
            this.textBoxCalcSumWithTax.ReadOnly = true;
            this.textBoxCalcSumWithTax.Size = new System.Drawing.Size(169, 24);
            this.textBoxCalcSumWithTax.TabIndex = 11;
            this.textBoxCalcSumWithTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(235, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(171, 30);
            this.label1.TabIndex = 13;
            this.label1.Text = "Errechnete Summe";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(410, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(171, 30);
            this.label2.TabIndex = 14;
            this.label2.Text = "Kontrollsumme";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(109, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 24);
            this.buttonCancel.TabIndex = 12;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.labelVariante, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.groupBoxAngebotssumme, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.buttonPanel, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.groupBoxGruppensumme, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.comboBoxVariante, 1, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 209F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(604, 542);
            this.tableLayoutPanel.TabIndex = 13;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonPanel.AutoSize = true;
            this.buttonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.SetColumnSpan(this.buttonPanel, 3);
            this.buttonPanel.Controls.Add(this.buttonOK);
            this.buttonPanel.Controls.Add(this.buttonCancel);
            this.buttonPanel.Location = new System.Drawing.Point(392, 512);
            this.buttonPanel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(212, 30);
            this.buttonPanel.TabIndex = 8;
            this.buttonPanel.WrapContents = false;
            // 
            // labelVariante
            // 
            this.labelVariante.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelVariante.AutoSize = true;
            this.labelVariante.Location = new System.Drawing.Point(337, 7);
            this.labelVariante.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.labelVariante.Name = "labelVariante";
            this.labelVariante.Size = new System.Drawing.Size(52, 15);
            this.labelVariante.TabIndex = 13;
            this.labelVariante.Text = "Variante:";
            // 
            // comboBoxVariante
            // 
            this.tableLayoutPanel.SetColumnSpan(this.comboBoxVariante, 2);
            this.comboBoxVariante.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxVariante.Location = new System.Drawing.Point(396, 3);
            this.comboBoxVariante.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBoxVariante.Name = "comboBoxVariante";
            this.comboBoxVariante.Size = new System.Drawing.Size(204, 24);
            this.comboBoxVariante.TabIndex = 3;
            this.comboBoxVariante.Value = null;
            // 
            // FormKontrollsummen
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(604, 542);
            this.Controls.Add(this.tableLayoutPanel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(620, 450);
            this.Name = "FormKontrollsummen";
            this.Text = "Preiskontrolle";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormKontrollsummen_FormClosing);
            this.Load += new System.EventHandler(this.FormKontrollsummen_Load);
            this.groupBoxGruppensumme.ResumeLayout(false);
            this.tableLayoutPanelGruppensumme.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.groupBoxAngebotssumme.ResumeLayout(false);
            this.tableLayoutPanelAngebotssumme.ResumeLayout(false);
            this.tableLayoutPanelAngebotssumme.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private LanbeVio.UiControls.AvaButton buttonOK;
        private System.Windows.Forms.GroupBox groupBoxGruppensumme;
        private System.Windows.Forms.GroupBox groupBoxAngebotssumme;
        private LanbeVio.UiControls.AbisPriceTextBox textBoxSumWithSkonto;
        private LanbeVio.UiControls.AbisPriceTextBox textBoxSumWithTax;
        private LanbeVio.UiControls.AbisPriceTextBox textBoxTax;
        private LanbeVio.UiControls.AbisPriceTextBox textBoxSumWithDiscount;
        private LanbeVio.UiControls.AbisPriceTextBox textBoxSumWithoutDiscount;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label labelUst;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private AVALibrary.Selectors.GroupSelector groupSelector;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel buttonPanel;
        private LanbeVio.UiControls.AvaButton buttonCancel;
        private System.Windows.Forms.Label labelVariante;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAngebotssumme;
        private AVALibrary.Selectors.ComboBoxVariante comboBoxVariante;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelGruppensumme;
        private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridView;
        private LanbeVio.UiControls.AbisPriceTextBox textBoxCalcSumWithSkonto;
        private LanbeVio.UiControls.AbisPriceTextBox textBoxCalcSumWithoutDiscount;
        private LanbeVio.UiControls.AbisPriceTextBox textBoxCalcSumWithDiscount;
        private LanbeVio.UiControls.AbisPriceTextBox textBoxCalcTax;
        private LanbeVio.UiControls.AbisPriceTextBox textBoxCalcSumWithTax;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
