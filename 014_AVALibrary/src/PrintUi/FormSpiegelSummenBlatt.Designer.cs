namespace AVALibrary.PrintUi
{
    partial class FormSpiegelSummenBlatt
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonOkay = new LanbeVio.UiControls.AvaButton();
            this.buttonCancel = new LanbeVio.UiControls.AvaButton();
            this.groupBoxGrafischeUebersicht = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.LabelYellow = new System.Windows.Forms.Label();
            this.labelRed = new System.Windows.Forms.Label();
            this.textBoxGraphYellow = new LanbeVio.UiControls.SydanixPercentTextBox();
            this.textBoxGraphRed = new LanbeVio.UiControls.SydanixPercentTextBox();
            this.checkBoxColorsRanking = new System.Windows.Forms.CheckBox();
            this.checkBoxOverviewGraphic = new System.Windows.Forms.CheckBox();
            this.buttonStatReferenzlinien = new LanbeVio.UiControls.AvaButton();
            this.groupBoxTabellarischeÜbersicht = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxSkonto = new System.Windows.Forms.CheckBox();
            this.checkBoxBruttosumme = new System.Windows.Forms.CheckBox();
            this.checkBoxUmsatzsteuer = new System.Windows.Forms.CheckBox();
            this.checkBoxNettosumme = new System.Windows.Forms.CheckBox();
            this.checkBoxNachlassProzent = new System.Windows.Forms.CheckBox();
            this.checkBoxNachlass = new System.Windows.Forms.CheckBox();
            this.checkBoxAngebotssumme = new System.Windows.Forms.CheckBox();
            this.checkBoxOverviewTable = new System.Windows.Forms.CheckBox();
            this.groupBoxVariannten = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelVarianten = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxBieterNotiz = new System.Windows.Forms.CheckBox();
            this.checkBoxVariantenNotiz = new System.Windows.Forms.CheckBox();
            this.checkBoxOverviewAllVariante = new System.Windows.Forms.CheckBox();
            this.checkBoxUseTotalDiscount = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxGrafischeUebersicht.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.groupBoxTabellarischeÜbersicht.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBoxVariannten.SuspendLayout();
            this.tableLayoutPanelVarianten.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel1.Controls.Add(this.buttonOkay, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.buttonCancel, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxGrafischeUebersicht, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxTabellarischeÜbersicht, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxVariannten, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxUseTotalDiscount, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 212F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(486, 368);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // buttonOkay
            // 
            this.buttonOkay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOkay.Location = new System.Drawing.Point(257, 341);
            this.buttonOkay.Name = "buttonOkay";
            this.buttonOkay.TabIndex = 65;
            this.buttonOkay.Text = "Okay";
            this.buttonOkay.UseVisualStyleBackColor = true;
            this.buttonOkay.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(363, 341);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 66;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxGrafischeUebersicht
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBoxGrafischeUebersicht, 3);
            this.groupBoxGrafischeUebersicht.Controls.Add(this.tableLayoutPanel4);
            this.groupBoxGrafischeUebersicht.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxGrafischeUebersicht.Location = new System.Drawing.Point(3, 3);
            this.groupBoxGrafischeUebersicht.Name = "groupBoxGrafischeUebersicht";
            this.groupBoxGrafischeUebersicht.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxGrafischeUebersicht.Size = new System.Drawing.Size(480, 112);
            this.groupBoxGrafischeUebersicht.TabIndex = 69;
            this.groupBoxGrafischeUebersicht.TabStop = false;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 146F));
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel5, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.checkBoxColorsRanking, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.checkBoxOverviewGraphic, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.buttonStatReferenzlinien, 1, 2);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 16);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 4;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(480, 96);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 4;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Controls.Add(this.LabelYellow, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.labelRed, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.textBoxGraphYellow, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.textBoxGraphRed, 3, 0);
            this.tableLayoutPanel5.Location = new System.Drawing.Point(23, 46);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(192, 28);
            this.tableLayoutPanel5.TabIndex = 24;
            // 
            // LabelYellow
            // 
            this.LabelYellow.AutoSize = true;
            this.LabelYellow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelYellow.Location = new System.Drawing.Point(3, 0);
            this.LabelYellow.Name = "LabelYellow";
            this.LabelYellow.Size = new System.Drawing.Size(41, 28);
            this.LabelYellow.TabIndex = 0;
            this.LabelYellow.Text = "gelb";
            this.LabelYellow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRed
            // 
            this.labelRed.AutoSize = true;
            this.labelRed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRed.Location = new System.Drawing.Point(99, 0);
            this.labelRed.Name = "labelRed";
            this.labelRed.Size = new System.Drawing.Size(41, 28);
            this.labelRed.TabIndex = 1;
            this.labelRed.Text = "rot";
            this.labelRed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxGraphYellow
            // 
            this.textBoxGraphYellow.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxGraphYellow.DecimalDigits = 2;
            this.textBoxGraphYellow.DecimalValue = new decimal(new int[] {0,0,0,131072});
            this.textBoxGraphYellow.DelayedTextChangedTimeout = 3000;
            this.textBoxGraphYellow.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxGraphYellow.InputMask = LanbeVio.UiControls.TextBoxInputMask.RegularText;
            this.textBoxGraphYellow.Location = new System.Drawing.Point(50, 3);
            this.textBoxGraphYellow.MaxValue = new decimal(new int[] {100 , 0, 0, 0});
            this.textBoxGraphYellow.MinValue = new decimal(new int[] {0, 0, 0, 0});
            this.textBoxGraphYellow.Name = "textBoxGraphYellow";
            this.textBoxGraphYellow.ReadOnly = true;
            this.textBoxGraphYellow.TabIndex = 2;
            // 
            // textBoxGraphRed
            // 
            this.textBoxGraphRed.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxGraphRed.DecimalDigits = 2;
            this.textBoxGraphRed.DecimalValue = new decimal(new int[] {0,0,0,131072});
            this.textBoxGraphRed.DelayedTextChangedTimeout = 3000;
            this.textBoxGraphRed.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.textBoxGraphRed.InputMask = LanbeVio.UiControls.TextBoxInputMask.RegularText;
            this.textBoxGraphRed.Location = new System.Drawing.Point(146, 3);
            this.textBoxGraphRed.MaxValue = new decimal(new int[] {100,0, 0, 0});
            this.textBoxGraphRed.MinValue = new decimal(new int[] {0,0,0,0});
            this.textBoxGraphRed.Name = "textBoxGraphRed";
            this.textBoxGraphRed.ReadOnly = true;
            this.textBoxGraphRed.TabIndex = 3;
            // 
            // checkBoxColorsRanking
            // 
            this.checkBoxColorsRanking.AutoSize = true;
            this.checkBoxColorsRanking.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom);
            this.checkBoxColorsRanking.Location = new System.Drawing.Point(27, 25);
            this.checkBoxColorsRanking.Margin = new System.Windows.Forms.Padding(27, 0, 2, 0);
            this.checkBoxColorsRanking.Name = "checkBoxColorsRanking";
            this.checkBoxColorsRanking.Size = new System.Drawing.Size(305, 19);
            this.checkBoxColorsRanking.TabIndex = 23;
            this.checkBoxColorsRanking.Text = "Farben nach Abweichung";
            this.checkBoxColorsRanking.UseVisualStyleBackColor = true;
            this.checkBoxColorsRanking.CheckedChanged += new System.EventHandler(this.checkBoxColorsRanking_CheckedEnabledChanged);
            // 
            // checkBoxOverviewGraphic
            // 
            this.checkBoxOverviewGraphic.AutoSize = true;
            this.checkBoxOverviewGraphic.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom);
            this.checkBoxOverviewGraphic.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxOverviewGraphic.Location = new System.Drawing.Point(3, 2);
            this.checkBoxOverviewGraphic.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            this.checkBoxOverviewGraphic.Name = "checkBoxOverviewGraphic";
            this.checkBoxOverviewGraphic.Size = new System.Drawing.Size(329, 19);
            this.checkBoxOverviewGraphic.TabIndex = 6;
            this.checkBoxOverviewGraphic.Text = "Graphische Übersicht";
            this.checkBoxOverviewGraphic.UseVisualStyleBackColor = true;
            this.checkBoxOverviewGraphic.CheckedChanged += new System.EventHandler(this.checkBoxOverviewGraphic_CheckedChanged);
            // 
            // buttonStatReferenzlinien
            // 
            this.buttonStatReferenzlinien.Enabled = false;
            this.buttonStatReferenzlinien.Location = new System.Drawing.Point(337, 49);
            this.buttonStatReferenzlinien.Name = "buttonStatReferenzlinien";
            this.buttonStatReferenzlinien.Role = LanbeVio.UiControls.ButtonRole.CloseOkayNext;
            this.buttonStatReferenzlinien.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonStatReferenzlinien.TabIndex = 28;
            this.buttonStatReferenzlinien.Text = "Stat. Referenzlinien";
            this.buttonStatReferenzlinien.UseVisualStyleBackColor = true;
            this.buttonStatReferenzlinien.Click += new System.EventHandler(this.ButtonStatReferenzlinien_Click);
            // 
            // groupBoxTabellarischeÜbersicht
            // 
            this.groupBoxTabellarischeÜbersicht.Controls.Add(this.tableLayoutPanel3);
            this.groupBoxTabellarischeÜbersicht.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTabellarischeÜbersicht.Location = new System.Drawing.Point(3, 121);
            this.groupBoxTabellarischeÜbersicht.Name = "groupBoxTabellarischeÜbersicht";
            this.groupBoxTabellarischeÜbersicht.Padding = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.SetRowSpan(this.groupBoxTabellarischeÜbersicht, 2);
            this.groupBoxTabellarischeÜbersicht.Size = new System.Drawing.Size(221, 206);
            this.groupBoxTabellarischeÜbersicht.TabIndex = 68;
            this.groupBoxTabellarischeÜbersicht.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.checkBoxSkonto, 0, 7);
            this.tableLayoutPanel3.Controls.Add(this.checkBoxBruttosumme, 0, 6);
            this.tableLayoutPanel3.Controls.Add(this.checkBoxUmsatzsteuer, 0, 5);
            this.tableLayoutPanel3.Controls.Add(this.checkBoxNettosumme, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.checkBoxNachlassProzent, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.checkBoxNachlass, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.checkBoxAngebotssumme, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.checkBoxOverviewTable, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 8;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(212, 184);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // checkBoxSkonto
            // 
            this.checkBoxSkonto.AutoSize = true;
            this.checkBoxSkonto.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom);
            this.checkBoxSkonto.Enabled = false;
            this.checkBoxSkonto.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxSkonto.Location = new System.Drawing.Point(27, 163);
            this.checkBoxSkonto.Margin = new System.Windows.Forms.Padding(27, 0, 2, 0);
            this.checkBoxSkonto.Name = "checkBoxSkonto";
            this.checkBoxSkonto.Size = new System.Drawing.Size(183, 19);
            this.checkBoxSkonto.TabIndex = 35;
            this.checkBoxSkonto.Text = "Skonto";
            this.checkBoxSkonto.UseVisualStyleBackColor = true;
            // 
            // checkBoxBruttosumme
            // 
            this.checkBoxBruttosumme.AutoSize = true;
            this.checkBoxBruttosumme.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom);
            this.checkBoxBruttosumme.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxBruttosumme.Location = new System.Drawing.Point(27, 140);
            this.checkBoxBruttosumme.Margin = new System.Windows.Forms.Padding(27, 0, 2, 0);
            this.checkBoxBruttosumme.Name = "checkBoxBruttosumme";
            this.checkBoxBruttosumme.Size = new System.Drawing.Size(183, 19);
            this.checkBoxBruttosumme.TabIndex = 34;
            this.checkBoxBruttosumme.Text = "Bruttosumme";
            this.checkBoxBruttosumme.UseVisualStyleBackColor = true;
            // 
            // checkBoxUmsatzsteuer
            // 
            this.checkBoxUmsatzsteuer.AutoSize = true;
            this.checkBoxUmsatzsteuer.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom);
            this.checkBoxUmsatzsteuer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxUmsatzsteuer.Location = new System.Drawing.Point(27, 117);
            this.checkBoxUmsatzsteuer.Margin = new System.Windows.Forms.Padding(27, 0, 2, 0);
            this.checkBoxUmsatzsteuer.Name = "checkBoxUmsatzsteuer";
            this.checkBoxUmsatzsteuer.Size = new System.Drawing.Size(183, 19);
            this.checkBoxUmsatzsteuer.TabIndex = 33;
            this.checkBoxUmsatzsteuer.Text = "Umsatzsteuer";
            this.checkBoxUmsatzsteuer.UseVisualStyleBackColor = true;
            // 
            // checkBoxNettosumme
            // 
            this.checkBoxNettosumme.AutoSize = true;
            this.checkBoxNettosumme.Checked = true;
            this.checkBoxNettosumme.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxNettosumme.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom);
            this.checkBoxNettosumme.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxNettosumme.Location = new System.Drawing.Point(27, 94);
            this.checkBoxNettosumme.Margin = new System.Windows.Forms.Padding(27, 0, 2, 0);
            this.checkBoxNettosumme.Name = "checkBoxNettosumme";
            this.checkBoxNettosumme.Size = new System.Drawing.Size(183, 19);
            this.checkBoxNettosumme.TabIndex = 32;
            this.checkBoxNettosumme.Text = "Nettosumme";
            this.checkBoxNettosumme.UseVisualStyleBackColor = true;
            // 
            // checkBoxNachlassProzent
            // 
            this.checkBoxNachlassProzent.AutoSize = true;
            this.checkBoxNachlassProzent.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom);
            this.checkBoxNachlassProzent.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxNachlassProzent.Location = new System.Drawing.Point(27, 71);
            this.checkBoxNachlassProzent.Margin = new System.Windows.Forms.Padding(27, 0, 2, 0);
            this.checkBoxNachlassProzent.Name = "checkBoxNachlassProzent";
            this.checkBoxNachlassProzent.Size = new System.Drawing.Size(183, 19);
            this.checkBoxNachlassProzent.TabIndex = 31;
            this.checkBoxNachlassProzent.Text = "Nachlass %";
            this.checkBoxNachlassProzent.UseVisualStyleBackColor = true;
            // 
            // checkBoxNachlass
            // 
            this.checkBoxNachlass.AutoSize = true;
            this.checkBoxNachlass.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom);
            this.checkBoxNachlass.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxNachlass.Location = new System.Drawing.Point(27, 48);
            this.checkBoxNachlass.Margin = new System.Windows.Forms.Padding(27, 0, 2, 0);
            this.checkBoxNachlass.Name = "checkBoxNachlass";
            this.checkBoxNachlass.Size = new System.Drawing.Size(183, 19);
            this.checkBoxNachlass.TabIndex = 30;
            this.checkBoxNachlass.Text = "Nachlass";
            this.checkBoxNachlass.UseVisualStyleBackColor = true;
            // 
            // checkBoxAngebotssumme
            // 
            this.checkBoxAngebotssumme.AutoSize = true;
            this.checkBoxAngebotssumme.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom);
            this.checkBoxAngebotssumme.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxAngebotssumme.Location = new System.Drawing.Point(27, 25);
            this.checkBoxAngebotssumme.Margin = new System.Windows.Forms.Padding(27, 0, 2, 0);
            this.checkBoxAngebotssumme.Name = "checkBoxAngebotssumme";
            this.checkBoxAngebotssumme.Size = new System.Drawing.Size(183, 19);
            this.checkBoxAngebotssumme.TabIndex = 29;
            this.checkBoxAngebotssumme.Text = "Angebotssumme";
            this.checkBoxAngebotssumme.UseVisualStyleBackColor = true;
            // 
            // checkBoxOverviewTable
            // 
            this.checkBoxOverviewTable.AutoSize = true;
            this.checkBoxOverviewTable.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom);
            this.checkBoxOverviewTable.Location = new System.Drawing.Point(3, 2);
            this.checkBoxOverviewTable.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            this.checkBoxOverviewTable.Name = "checkBoxOverviewTable";
            this.checkBoxOverviewTable.Size = new System.Drawing.Size(207, 19);
            this.checkBoxOverviewTable.TabIndex = 25;
            this.checkBoxOverviewTable.Text = "Tabellarische Übersicht";
            this.checkBoxOverviewTable.UseVisualStyleBackColor = true;
            this.checkBoxOverviewTable.CheckedChanged += new System.EventHandler(this.checkBoxOverview_CheckedChanged);
            // 
            // groupBoxVariannten
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBoxVariannten, 2);
            this.groupBoxVariannten.Controls.Add(this.tableLayoutPanelVarianten);
            this.groupBoxVariannten.Location = new System.Drawing.Point(257, 121);
            this.groupBoxVariannten.Name = "groupBoxVariannten";
            this.groupBoxVariannten.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxVariannten.Size = new System.Drawing.Size(206, 91);
            this.groupBoxVariannten.TabIndex = 67;
            this.groupBoxVariannten.TabStop = false;
            this.groupBoxVariannten.Text = "Varianten Option";
            // 
            // tableLayoutPanelVarianten
            // 
            this.tableLayoutPanelVarianten.ColumnCount = 1;
            this.tableLayoutPanelVarianten.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelVarianten.Controls.Add(this.checkBoxBieterNotiz, 0, 2);
            this.tableLayoutPanelVarianten.Controls.Add(this.checkBoxVariantenNotiz, 0, 1);
            this.tableLayoutPanelVarianten.Controls.Add(this.checkBoxOverviewAllVariante, 0, 0);
            this.tableLayoutPanelVarianten.Location = new System.Drawing.Point(3, 14);
            this.tableLayoutPanelVarianten.Name = "tableLayoutPanelVarianten";
            this.tableLayoutPanelVarianten.RowCount = 3;
            this.tableLayoutPanelVarianten.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelVarianten.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelVarianten.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelVarianten.Size = new System.Drawing.Size(230, 72);
            this.tableLayoutPanelVarianten.TabIndex = 0;
            // 
            // checkBoxBieterNotiz
            // 
            this.checkBoxBieterNotiz.AutoSize = true;
            this.tableLayoutPanelVarianten.SetColumnSpan(this.checkBoxBieterNotiz, 2);
            this.checkBoxBieterNotiz.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom);
            this.checkBoxBieterNotiz.Location = new System.Drawing.Point(27, 48);
            this.checkBoxBieterNotiz.Margin = new System.Windows.Forms.Padding(27, 0, 2, 0);
            this.checkBoxBieterNotiz.Name = "checkBoxBieterNotiz";
            this.checkBoxBieterNotiz.Size = new System.Drawing.Size(201, 22);
            this.checkBoxBieterNotiz.TabIndex = 28;
            this.checkBoxBieterNotiz.Text = "Beschreibung Bieter";
            this.checkBoxBieterNotiz.UseVisualStyleBackColor = true;
            // 
            // checkBoxVariantenNotiz
            // 
            this.checkBoxVariantenNotiz.AutoSize = true;
            this.tableLayoutPanelVarianten.SetColumnSpan(this.checkBoxVariantenNotiz, 2);
            this.checkBoxVariantenNotiz.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom);
            this.checkBoxVariantenNotiz.Location = new System.Drawing.Point(27, 25);
            this.checkBoxVariantenNotiz.Margin = new System.Windows.Forms.Padding(27, 0, 2, 0);
            this.checkBoxVariantenNotiz.Name = "checkBoxVariantenNotiz";
            this.checkBoxVariantenNotiz.Size = new System.Drawing.Size(201, 19);
            this.checkBoxVariantenNotiz.TabIndex = 27;
            this.checkBoxVariantenNotiz.Text = "Beschreibung Varianten";
            this.checkBoxVariantenNotiz.UseVisualStyleBackColor = true;
            // 
            // checkBoxOverviewAllVariante
            // 
            this.checkBoxOverviewAllVariante.AutoSize = true;
            this.tableLayoutPanelVarianten.SetColumnSpan(this.checkBoxOverviewAllVariante, 2);
            this.checkBoxOverviewAllVariante.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom);
            this.checkBoxOverviewAllVariante.Location = new System.Drawing.Point(27, 2);
            this.checkBoxOverviewAllVariante.Margin = new System.Windows.Forms.Padding(27, 0, 2, 0);
            this.checkBoxOverviewAllVariante.Name = "checkBoxOverviewAllVariante";
            this.checkBoxOverviewAllVariante.Size = new System.Drawing.Size(201, 19);
            this.checkBoxOverviewAllVariante.TabIndex = 26;
            this.checkBoxOverviewAllVariante.Text = "Alle Varianten";
            this.checkBoxOverviewAllVariante.UseVisualStyleBackColor = true;
            // 
            // checkBoxUseTotalDiscount
            // 
            this.checkBoxUseTotalDiscount.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.checkBoxUseTotalDiscount, 2);
            this.checkBoxUseTotalDiscount.Location = new System.Drawing.Point(257, 221);
            this.checkBoxUseTotalDiscount.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom);
            this.checkBoxUseTotalDiscount.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxUseTotalDiscount.Name = "checkBoxUseTotalDiscount";
            this.checkBoxUseTotalDiscount.Size = new System.Drawing.Size(186, 19);
            this.checkBoxUseTotalDiscount.TabIndex = 70;
            this.checkBoxUseTotalDiscount.Text = "Gruppennachlässe kumulieren";
            this.checkBoxUseTotalDiscount.UseVisualStyleBackColor = true;
            // 
            // FormSpiegelSummenBlatt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSpiegelSummenBlatt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Summenblatt";
            this.Load += new System.EventHandler(this.FormSpiegelSummenBlatt_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBoxGrafischeUebersicht.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.groupBoxTabellarischeÜbersicht.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBoxVariannten.ResumeLayout(false);
            this.tableLayoutPanelVarianten.ResumeLayout(false);
            this.tableLayoutPanelVarianten.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private LanbeVio.UiControls.AvaButton buttonOkay;
        private LanbeVio.UiControls.AvaButton buttonCancel;
        private System.Windows.Forms.GroupBox groupBoxVariannten;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelVarianten;
        private System.Windows.Forms.CheckBox checkBoxBieterNotiz;
        private System.Windows.Forms.CheckBox checkBoxVariantenNotiz;
        private System.Windows.Forms.CheckBox checkBoxOverviewAllVariante;
        private System.Windows.Forms.GroupBox groupBoxTabellarischeÜbersicht;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.CheckBox checkBoxSkonto;
        private System.Windows.Forms.CheckBox checkBoxBruttosumme;
        private System.Windows.Forms.CheckBox checkBoxUmsatzsteuer;
        private System.Windows.Forms.CheckBox checkBoxNettosumme;
        private System.Windows.Forms.CheckBox checkBoxNachlassProzent;
        private System.Windows.Forms.CheckBox checkBoxNachlass;
        private System.Windows.Forms.CheckBox checkBoxAngebotssumme;
        private System.Windows.Forms.CheckBox checkBoxOverviewTable;
        private System.Windows.Forms.GroupBox groupBoxGrafischeUebersicht;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label LabelYellow;
        private System.Windows.Forms.Label labelRed;
        private LanbeVio.UiControls.SydanixPercentTextBox textBoxGraphYellow;
        private LanbeVio.UiControls.SydanixPercentTextBox textBoxGraphRed;
        private System.Windows.Forms.CheckBox checkBoxColorsRanking;
        private System.Windows.Forms.CheckBox checkBoxOverviewGraphic;
        private System.Windows.Forms.CheckBox checkBoxUseTotalDiscount;
        private LanbeVio.UiControls.AvaButton buttonStatReferenzlinien;
    }
}
