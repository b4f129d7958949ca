namespace AVALibrary.PrintUi
{
    partial class TabPreisleisten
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
            this.label3 = new System.Windows.Forms.Label();
            this.radioButtonPreviewWahl = new System.Windows.Forms.RadioButton();
            this.radioButtonPreviewNormal = new System.Windows.Forms.RadioButton();
            this.groupBoxAppearance = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelAppearance = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxPositionspreisKz = new LanbeVio.UiControls.SydanixTextBox();
            this.textBoxWahlposPreisFill = new LanbeVio.UiControls.SydanixTextBox();
            this.textBoxPreisanteil1Kz = new LanbeVio.UiControls.SydanixTextBox();
            this.textBoxPositionspreisFill = new LanbeVio.UiControls.SydanixTextBox();
            this.textBoxEinheitspreisKz = new LanbeVio.UiControls.SydanixTextBox();
            this.textBoxEinheitspreisFill = new LanbeVio.UiControls.SydanixTextBox();
            this.textBoxPreisanteil1Fill = new LanbeVio.UiControls.SydanixTextBox();
            this.textBoxPreisanteil2Fill = new LanbeVio.UiControls.SydanixTextBox();
            this.labelPreisanteil2 = new System.Windows.Forms.Label();
            this.textBoxPreisanteil2Kz = new LanbeVio.UiControls.SydanixTextBox();
            this.labelPositionspreisWahl = new System.Windows.Forms.Label();
            this.labelEinheitspreis = new System.Windows.Forms.Label();
            this.labelPositionspreis = new System.Windows.Forms.Label();
            this.labelPreisanteil1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownSpaceBeforePreisleiste = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSpaceAfterPreisleiste = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxPlacement = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelAnordnung = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonPreisleisteZweiteilig = new System.Windows.Forms.RadioButton();
            this.radioButtonPreisleisteDreiteilig = new System.Windows.Forms.RadioButton();
            this.radioButtonPreisleisteEinzeiligOhnePreisanteile = new System.Windows.Forms.RadioButton();
            this.radioButtonPreisleisteEinzeilig = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.fontDialogDruck = new System.Windows.Forms.FontDialog();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxCurrencySettings = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelCurrencySettings = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxSecondCurrency = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelSecondCurrency = new System.Windows.Forms.TableLayoutPanel();
            this.currencySelectorSecondary = new AVALibrary.Localization.CurUi.CurrencySelector();
            this.checkBoxSecondCurrencySums = new System.Windows.Forms.CheckBox();
            this.checkBoxSecondCurrencyPositionspreis = new System.Windows.Forms.CheckBox();
            this.currencySelector = new AVALibrary.Localization.CurUi.CurrencySelector();
            this.checkBoxSecondCurrency = new System.Windows.Forms.CheckBox();
            this.checkBoxPrintCurrencyInPreisleiste = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.documentViewer1 = new DevExpress.XtraPrinting.Preview.DocumentViewer();
            this.groupBoxAppearance.SuspendLayout();
            this.tableLayoutPanelAppearance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpaceBeforePreisleiste)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpaceAfterPreisleiste)).BeginInit();
            this.groupBoxPlacement.SuspendLayout();
            this.tableLayoutPanelAnordnung.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.groupBoxCurrencySettings.SuspendLayout();
            this.tableLayoutPanelCurrencySettings.SuspendLayout();
            this.groupBoxSecondCurrency.SuspendLayout();
            this.tableLayoutPanelSecondCurrency.SuspendLayout();
            this.flowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 5);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 15);
            this.label3.TabIndex = 39;
            this.label3.Text = "Vorschau:";
            // 
            // radioButtonPreviewWahl
            // 
            this.radioButtonPreviewWahl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonPreviewWahl.AutoSize = true;
            this.radioButtonPreviewWahl.Location = new System.Drawing.Point(150, 3);
            this.radioButtonPreviewWahl.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.radioButtonPreviewWahl.Name = "radioButtonPreviewWahl";
            this.radioButtonPreviewWahl.Size = new System.Drawing.Size(103, 19);
            this.radioButtonPreviewWahl.TabIndex = 2;
            this.radioButtonPreviewWahl.Text = "Wahl, Eventual";
            this.radioButtonPreviewWahl.UseVisualStyleBackColor = true;
            // 
            // radioButtonPreviewNormal
            // 
            this.radioButtonPreviewNormal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonPreviewNormal.AutoSize = true;
            this.radioButtonPreviewNormal.Checked = true;
            this.radioButtonPreviewNormal.Location = new System.Drawing.Point(70, 3);
            this.radioButtonPreviewNormal.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.radioButtonPreviewNormal.Name = "radioButtonPreviewNormal";
            this.radioButtonPreviewNormal.Size = new System.Drawing.Size(72, 19);
            this.radioButtonPreviewNormal.TabIndex = 1;
            this.radioButtonPreviewNormal.TabStop = true;
            this.radioButtonPreviewNormal.Text = "Standard";
            this.radioButtonPreviewNormal.UseVisualStyleBackColor = true;
            this.radioButtonPreviewNormal.CheckedChanged += new System.EventHandler(this.OnRefreshPreview);
            // 
            // groupBoxAppearance
            // 
            this.groupBoxAppearance.Controls.Add(this.tableLayoutPanelAppearance);
            this.groupBoxAppearance.Location = new System.Drawing.Point(4, 3);
            this.groupBoxAppearance.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.groupBoxAppearance.Name = "groupBoxAppearance";
            this.groupBoxAppearance.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxAppearance.Size = new System.Drawing.Size(284, 227);
            this.groupBoxAppearance.TabIndex = 1;
            this.groupBoxAppearance.TabStop = false;
            this.groupBoxAppearance.Text = "Darstellung";
            // 
            // tableLayoutPanelAppearance
            // 
            this.tableLayoutPanelAppearance.ColumnCount = 3;
            this.tableLayoutPanelAppearance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
            this.tableLayoutPanelAppearance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tableLayoutPanelAppearance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAppearance.Controls.Add(this.textBoxPositionspreisKz, 1, 4);
            this.tableLayoutPanelAppearance.Controls.Add(this.textBoxWahlposPreisFill, 2, 5);
            this.tableLayoutPanelAppearance.Controls.Add(this.textBoxPreisanteil1Kz, 1, 0);
            this.tableLayoutPanelAppearance.Controls.Add(this.textBoxPositionspreisFill, 2, 4);
            this.tableLayoutPanelAppearance.Controls.Add(this.textBoxEinheitspreisKz, 1, 3);
            this.tableLayoutPanelAppearance.Controls.Add(this.textBoxEinheitspreisFill, 2, 3);
            this.tableLayoutPanelAppearance.Controls.Add(this.textBoxPreisanteil1Fill, 2, 0);
            this.tableLayoutPanelAppearance.Controls.Add(this.textBoxPreisanteil2Fill, 2, 1);
            this.tableLayoutPanelAppearance.Controls.Add(this.labelPreisanteil2, 0, 1);
            this.tableLayoutPanelAppearance.Controls.Add(this.textBoxPreisanteil2Kz, 1, 1);
            this.tableLayoutPanelAppearance.Controls.Add(this.labelPositionspreisWahl, 0, 5);
            this.tableLayoutPanelAppearance.Controls.Add(this.labelEinheitspreis, 0, 3);
            this.tableLayoutPanelAppearance.Controls.Add(this.labelPositionspreis, 0, 4);
            this.tableLayoutPanelAppearance.Controls.Add(this.labelPreisanteil1, 0, 0);
            this.tableLayoutPanelAppearance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAppearance.Location = new System.Drawing.Point(4, 19);
            this.tableLayoutPanelAppearance.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tableLayoutPanelAppearance.Name = "tableLayoutPanelAppearance";
            this.tableLayoutPanelAppearance.RowCount = 7;
            this.tableLayoutPanelAppearance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelAppearance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelAppearance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelAppearance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelAppearance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelAppearance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelAppearance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAppearance.Size = new System.Drawing.Size(276, 205);
            this.tableLayoutPanelAppearance.TabIndex = 27;
            // 
            // textBoxPositionspreisKz
            // 
            this.textBoxPositionspreisKz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPositionspreisKz.Location = new System.Drawing.Point(121, 127);
            this.textBoxPositionspreisKz.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBoxPositionspreisKz.Name = "textBoxPositionspreisKz";
            this.textBoxPositionspreisKz.Size = new System.Drawing.Size(28, 24);
            this.textBoxPositionspreisKz.TabIndex = 9;
            this.textBoxPositionspreisKz.UserInputChanged += new System.EventHandler(this.OnRefreshPreview);
            // 
            // textBoxWahlposPreisFill
            // 
            this.textBoxWahlposPreisFill.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxWahlposPreisFill.Location = new System.Drawing.Point(168, 158);
            this.textBoxWahlposPreisFill.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBoxWahlposPreisFill.Name = "textBoxWahlposPreisFill";
            this.textBoxWahlposPreisFill.Size = new System.Drawing.Size(104, 24);
            this.textBoxWahlposPreisFill.TabIndex = 11;
            this.textBoxWahlposPreisFill.UserInputChanged += new System.EventHandler(this.OnRefreshPreview);
            // 
            // textBoxPreisanteil1Kz
            // 
            this.textBoxPreisanteil1Kz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPreisanteil1Kz.Location = new System.Drawing.Point(121, 3);
            this.textBoxPreisanteil1Kz.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBoxPreisanteil1Kz.Name = "textBoxPreisanteil1Kz";
            this.textBoxPreisanteil1Kz.Size = new System.Drawing.Size(28, 24);
            this.textBoxPreisanteil1Kz.TabIndex = 1;
            this.textBoxPreisanteil1Kz.UserInputChanged += new System.EventHandler(this.OnRefreshPreview);
            // 
            // textBoxPositionspreisFill
            // 
            this.textBoxPositionspreisFill.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPositionspreisFill.Location = new System.Drawing.Point(168, 127);
            this.textBoxPositionspreisFill.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBoxPositionspreisFill.Name = "textBoxPositionspreisFill";
            this.textBoxPositionspreisFill.Size = new System.Drawing.Size(104, 24);
            this.textBoxPositionspreisFill.TabIndex = 10;
            this.textBoxPositionspreisFill.UserInputChanged += new System.EventHandler(this.OnRefreshPreview);
            // 
            // textBoxEinheitspreisKz
            // 
            this.textBoxEinheitspreisKz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEinheitspreisKz.Location = new System.Drawing.Point(121, 96);
            this.textBoxEinheitspreisKz.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBoxEinheitspreisKz.Name = "textBoxEinheitspreisKz";
            this.textBoxEinheitspreisKz.Size = new System.Drawing.Size(28, 24);
            this.textBoxEinheitspreisKz.TabIndex = 7;
            this.textBoxEinheitspreisKz.UserInputChanged += new System.EventHandler(this.OnRefreshPreview);
            // 
            // textBoxEinheitspreisFill
            // 
            this.textBoxEinheitspreisFill.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEinheitspreisFill.Location = new System.Drawing.Point(168, 96);
            this.textBoxEinheitspreisFill.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBoxEinheitspreisFill.Name = "textBoxEinheitspreisFill";
            this.textBoxEinheitspreisFill.Size = new System.Drawing.Size(104, 24);
            this.textBoxEinheitspreisFill.TabIndex = 8;
            this.textBoxEinheitspreisFill.UserInputChanged += new System.EventHandler(this.OnRefreshPreview);
            // 
            // textBoxPreisanteil1Fill
            // 
            this.textBoxPreisanteil1Fill.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPreisanteil1Fill.Location = new System.Drawing.Point(168, 3);
            this.textBoxPreisanteil1Fill.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBoxPreisanteil1Fill.Name = "textBoxPreisanteil1Fill";
            this.textBoxPreisanteil1Fill.Size = new System.Drawing.Size(104, 24);
            this.textBoxPreisanteil1Fill.TabIndex = 2;
            this.textBoxPreisanteil1Fill.UserInputChanged += new System.EventHandler(this.OnRefreshPreview);
            // 
            // textBoxPreisanteil2Fill
            // 
            this.textBoxPreisanteil2Fill.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPreisanteil2Fill.Location = new System.Drawing.Point(168, 34);
            this.textBoxPreisanteil2Fill.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBoxPreisanteil2Fill.Name = "textBoxPreisanteil2Fill";
            this.textBoxPreisanteil2Fill.Size = new System.Drawing.Size(104, 24);
            this.textBoxPreisanteil2Fill.TabIndex = 4;
            this.textBoxPreisanteil2Fill.UserInputChanged += new System.EventHandler(this.OnRefreshPreview);
            // 
            // labelPreisanteil2
            // 
            this.labelPreisanteil2.AutoSize = true;
            this.labelPreisanteil2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPreisanteil2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPreisanteil2.Location = new System.Drawing.Point(4, 31);
            this.labelPreisanteil2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelPreisanteil2.Name = "labelPreisanteil2";
            this.labelPreisanteil2.Size = new System.Drawing.Size(109, 31);
            this.labelPreisanteil2.TabIndex = 22;
            this.labelPreisanteil2.Text = "Preisanteil 2:";
            this.labelPreisanteil2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxPreisanteil2Kz
            // 
            this.textBoxPreisanteil2Kz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPreisanteil2Kz.Location = new System.Drawing.Point(121, 34);
            this.textBoxPreisanteil2Kz.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBoxPreisanteil2Kz.Name = "textBoxPreisanteil2Kz";
            this.textBoxPreisanteil2Kz.Size = new System.Drawing.Size(28, 24);
            this.textBoxPreisanteil2Kz.TabIndex = 3;
            this.textBoxPreisanteil2Kz.UserInputChanged += new System.EventHandler(this.OnRefreshPreview);
            // 
            // labelPositionspreisWahl
            // 
            this.labelPositionspreisWahl.AutoSize = true;
            this.tableLayoutPanelAppearance.SetColumnSpan(this.labelPositionspreisWahl, 2);
            this.labelPositionspreisWahl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPositionspreisWahl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPositionspreisWahl.Location = new System.Drawing.Point(4, 155);
            this.labelPositionspreisWahl.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelPositionspreisWahl.Name = "labelPositionspreisWahl";
            this.labelPositionspreisWahl.Size = new System.Drawing.Size(156, 31);
            this.labelPositionspreisWahl.TabIndex = 26;
            this.labelPositionspreisWahl.Text = "Positionspreis (Wahl, Ev):";
            this.labelPositionspreisWahl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelEinheitspreis
            // 
            this.labelEinheitspreis.AutoSize = true;
            this.labelEinheitspreis.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelEinheitspreis.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelEinheitspreis.Location = new System.Drawing.Point(4, 93);
            this.labelEinheitspreis.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelEinheitspreis.Name = "labelEinheitspreis";
            this.labelEinheitspreis.Size = new System.Drawing.Size(109, 31);
            this.labelEinheitspreis.TabIndex = 24;
            this.labelEinheitspreis.Text = "Einheitspreis:";
            this.labelEinheitspreis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPositionspreis
            // 
            this.labelPositionspreis.AutoSize = true;
            this.labelPositionspreis.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPositionspreis.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPositionspreis.Location = new System.Drawing.Point(4, 124);
            this.labelPositionspreis.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelPositionspreis.Name = "labelPositionspreis";
            this.labelPositionspreis.Size = new System.Drawing.Size(109, 31);
            this.labelPositionspreis.TabIndex = 25;
            this.labelPositionspreis.Text = "Positionspreis:";
            this.labelPositionspreis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPreisanteil1
            // 
            this.labelPreisanteil1.AutoSize = true;
            this.labelPreisanteil1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPreisanteil1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPreisanteil1.Location = new System.Drawing.Point(4, 0);
            this.labelPreisanteil1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelPreisanteil1.Name = "labelPreisanteil1";
            this.labelPreisanteil1.Size = new System.Drawing.Size(109, 31);
            this.labelPreisanteil1.TabIndex = 18;
            this.labelPreisanteil1.Text = "Preisanteil 1:";
            this.labelPreisanteil1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.tableLayoutPanelAnordnung.SetColumnSpan(this.label4, 2);
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(4, 102);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(205, 18);
            this.label4.TabIndex = 34;
            this.label4.Text = "Abstand vor / nach Preisleiste [pt]";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // numericUpDownSpaceBeforePreisleiste
            // 
            this.numericUpDownSpaceBeforePreisleiste.Value = new decimal(8);
            this.numericUpDownSpaceBeforePreisleiste.Location = new System.Drawing.Point(4, 123);
            this.numericUpDownSpaceBeforePreisleiste.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.numericUpDownSpaceBeforePreisleiste.Name = "numericUpDownSpaceBeforePreisleiste";
            this.numericUpDownSpaceBeforePreisleiste.Maximum = new decimal(80);
            this.numericUpDownSpaceBeforePreisleiste.Size = new System.Drawing.Size(72, 20);
            this.numericUpDownSpaceBeforePreisleiste.TabIndex = 33;
            this.numericUpDownSpaceBeforePreisleiste.ValueChanged += new System.EventHandler(this.OnRefreshPreview);
            // 
            // numericUpDownSpaceAfterPreisleiste
            // 
            this.numericUpDownSpaceAfterPreisleiste.Value = new decimal(8);
            this.numericUpDownSpaceAfterPreisleiste.Location = new System.Drawing.Point(103, 123);
            this.numericUpDownSpaceAfterPreisleiste.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.numericUpDownSpaceAfterPreisleiste.Name = "numericUpDownSpaceAfterPreisleiste";
            this.numericUpDownSpaceAfterPreisleiste.Maximum = new decimal(80);
            this.numericUpDownSpaceAfterPreisleiste.Size = new System.Drawing.Size(72, 20);
            this.numericUpDownSpaceAfterPreisleiste.TabIndex = 30;
            this.numericUpDownSpaceAfterPreisleiste.ValueChanged += new System.EventHandler(this.OnRefreshPreview);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.tableLayoutPanelCurrencySettings.SetColumnSpan(this.label2, 2);
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(4, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(179, 21);
            this.label2.TabIndex = 6;
            this.label2.Text = "Währung";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // groupBoxPlacement
            // 
            this.groupBoxPlacement.Controls.Add(this.tableLayoutPanelAnordnung);
            this.groupBoxPlacement.Controls.Add(this.label1);
            this.groupBoxPlacement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPlacement.Location = new System.Drawing.Point(296, 3);
            this.groupBoxPlacement.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.groupBoxPlacement.Name = "groupBoxPlacement";
            this.groupBoxPlacement.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxPlacement.Size = new System.Drawing.Size(221, 228);
            this.groupBoxPlacement.TabIndex = 20;
            this.groupBoxPlacement.TabStop = false;
            this.groupBoxPlacement.Text = "Anordnung";
            // 
            // tableLayoutPanelAnordnung
            // 
            this.tableLayoutPanelAnordnung.ColumnCount = 2;
            this.tableLayoutPanelAnordnung.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
            this.tableLayoutPanelAnordnung.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAnordnung.Controls.Add(this.radioButtonPreisleisteZweiteilig, 0, 0);
            this.tableLayoutPanelAnordnung.Controls.Add(this.radioButtonPreisleisteDreiteilig, 0, 1);
            this.tableLayoutPanelAnordnung.Controls.Add(this.radioButtonPreisleisteEinzeiligOhnePreisanteile, 0, 3);
            this.tableLayoutPanelAnordnung.Controls.Add(this.label4, 0, 4);
            this.tableLayoutPanelAnordnung.Controls.Add(this.radioButtonPreisleisteEinzeilig, 0, 2);
            this.tableLayoutPanelAnordnung.Controls.Add(this.numericUpDownSpaceBeforePreisleiste, 0, 5);
            this.tableLayoutPanelAnordnung.Controls.Add(this.numericUpDownSpaceAfterPreisleiste, 1, 5);
            this.tableLayoutPanelAnordnung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAnordnung.Location = new System.Drawing.Point(4, 19);
            this.tableLayoutPanelAnordnung.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tableLayoutPanelAnordnung.Name = "tableLayoutPanelAnordnung";
            this.tableLayoutPanelAnordnung.RowCount = 7;
            this.tableLayoutPanelAnordnung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelAnordnung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelAnordnung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelAnordnung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelAnordnung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelAnordnung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelAnordnung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAnordnung.Size = new System.Drawing.Size(213, 206);
            this.tableLayoutPanelAnordnung.TabIndex = 6;
            // 
            // radioButtonPreisleisteZweiteilig
            // 
            this.radioButtonPreisleisteZweiteilig.AutoSize = true;
            this.tableLayoutPanelAnordnung.SetColumnSpan(this.radioButtonPreisleisteZweiteilig, 2);
            this.radioButtonPreisleisteZweiteilig.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonPreisleisteZweiteilig.Location = new System.Drawing.Point(4, 2);
            this.radioButtonPreisleisteZweiteilig.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.radioButtonPreisleisteZweiteilig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonPreisleisteZweiteilig.Name = "radioButtonPreisleisteZweiteilig";
            this.radioButtonPreisleisteZweiteilig.Size = new System.Drawing.Size(205, 20);
            this.radioButtonPreisleisteZweiteilig.TabIndex = 1;
            this.radioButtonPreisleisteZweiteilig.TabStop = true;
            this.radioButtonPreisleisteZweiteilig.Text = "zweiteilig";
            this.radioButtonPreisleisteZweiteilig.UseVisualStyleBackColor = true;
            this.radioButtonPreisleisteZweiteilig.CheckedChanged += new System.EventHandler(this.OnRefreshPreview);
            // 
            // radioButtonPreisleisteDreiteilig
            // 
            this.radioButtonPreisleisteDreiteilig.AutoSize = true;
            this.tableLayoutPanelAnordnung.SetColumnSpan(this.radioButtonPreisleisteDreiteilig, 2);
            this.radioButtonPreisleisteDreiteilig.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonPreisleisteDreiteilig.Location = new System.Drawing.Point(4, 26);
            this.radioButtonPreisleisteDreiteilig.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.radioButtonPreisleisteDreiteilig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonPreisleisteDreiteilig.Name = "radioButtonPreisleisteDreiteilig";
            this.radioButtonPreisleisteDreiteilig.Size = new System.Drawing.Size(205, 20);
            this.radioButtonPreisleisteDreiteilig.TabIndex = 2;
            this.radioButtonPreisleisteDreiteilig.TabStop = true;
            this.radioButtonPreisleisteDreiteilig.Text = "dreiteilig";
            this.radioButtonPreisleisteDreiteilig.UseVisualStyleBackColor = true;
            this.radioButtonPreisleisteDreiteilig.CheckedChanged += new System.EventHandler(this.OnRefreshPreview);
            // 
            // radioButtonPreisleisteEinzeiligOhnePreisanteile
            // 
            this.radioButtonPreisleisteEinzeiligOhnePreisanteile.AutoSize = true;
            this.tableLayoutPanelAnordnung.SetColumnSpan(this.radioButtonPreisleisteEinzeiligOhnePreisanteile, 2);
            this.radioButtonPreisleisteEinzeiligOhnePreisanteile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonPreisleisteEinzeiligOhnePreisanteile.Location = new System.Drawing.Point(4, 74);
            this.radioButtonPreisleisteEinzeiligOhnePreisanteile.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.radioButtonPreisleisteEinzeiligOhnePreisanteile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonPreisleisteEinzeiligOhnePreisanteile.Name = "radioButtonPreisleisteEinzeiligOhnePreisanteile";
            this.radioButtonPreisleisteEinzeiligOhnePreisanteile.Size = new System.Drawing.Size(205, 20);
            this.radioButtonPreisleisteEinzeiligOhnePreisanteile.TabIndex = 4;
            this.radioButtonPreisleisteEinzeiligOhnePreisanteile.TabStop = true;
            this.radioButtonPreisleisteEinzeiligOhnePreisanteile.Text = "einzeilig (ohne Preisanteile)";
            this.radioButtonPreisleisteEinzeiligOhnePreisanteile.UseVisualStyleBackColor = true;
            this.radioButtonPreisleisteEinzeiligOhnePreisanteile.CheckedChanged += new System.EventHandler(this.OnRefreshPreview);
            // 
            // radioButtonPreisleisteEinzeilig
            // 
            this.radioButtonPreisleisteEinzeilig.AutoSize = true;
            this.tableLayoutPanelAnordnung.SetColumnSpan(this.radioButtonPreisleisteEinzeilig, 2);
            this.radioButtonPreisleisteEinzeilig.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonPreisleisteEinzeilig.Location = new System.Drawing.Point(4, 50);
            this.radioButtonPreisleisteEinzeilig.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.radioButtonPreisleisteEinzeilig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButtonPreisleisteEinzeilig.Name = "radioButtonPreisleisteEinzeilig";
            this.radioButtonPreisleisteEinzeilig.Size = new System.Drawing.Size(205, 20);
            this.radioButtonPreisleisteEinzeilig.TabIndex = 3;
            this.radioButtonPreisleisteEinzeilig.TabStop = true;
            this.radioButtonPreisleisteEinzeilig.Text = "einzeilig";
            this.radioButtonPreisleisteEinzeilig.UseVisualStyleBackColor = true;
            this.radioButtonPreisleisteEinzeilig.CheckedChanged += new System.EventHandler(this.OnRefreshPreview);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 155);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 15);
            this.label1.TabIndex = 5;
            // 
            // fontDialogDruck
            // 
            this.fontDialogDruck.AllowScriptChange = false;
            this.fontDialogDruck.AllowSimulations = false;
            this.fontDialogDruck.AllowVerticalFonts = false;
            this.fontDialogDruck.FontMustExist = true;
            this.fontDialogDruck.ShowColor = true;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 292F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 229F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.groupBoxCurrencySettings, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.groupBoxAppearance, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.flowLayoutPanel, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.documentViewer1, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.groupBoxPlacement, 1, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 239F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(724, 459);
            this.tableLayoutPanel.TabIndex = 41;
            // 
            // groupBoxCurrencySettings
            // 
            this.groupBoxCurrencySettings.Controls.Add(this.tableLayoutPanelCurrencySettings);
            this.groupBoxCurrencySettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCurrencySettings.Location = new System.Drawing.Point(525, 3);
            this.groupBoxCurrencySettings.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.groupBoxCurrencySettings.Name = "groupBoxCurrencySettings";
            this.groupBoxCurrencySettings.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxCurrencySettings.Size = new System.Drawing.Size(195, 228);
            this.groupBoxCurrencySettings.TabIndex = 35;
            this.groupBoxCurrencySettings.TabStop = false;
            this.groupBoxCurrencySettings.Text = "Währungseinstellungen";
            // 
            // tableLayoutPanelCurrencySettings
            // 
            this.tableLayoutPanelCurrencySettings.ColumnCount = 2;
            this.tableLayoutPanelCurrencySettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelCurrencySettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCurrencySettings.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanelCurrencySettings.Controls.Add(this.groupBoxSecondCurrency, 1, 3);
            this.tableLayoutPanelCurrencySettings.Controls.Add(this.currencySelector, 1, 1);
            this.tableLayoutPanelCurrencySettings.Controls.Add(this.checkBoxSecondCurrency, 0, 3);
            this.tableLayoutPanelCurrencySettings.Controls.Add(this.checkBoxPrintCurrencyInPreisleiste, 0, 2);
            this.tableLayoutPanelCurrencySettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCurrencySettings.Location = new System.Drawing.Point(4, 19);
            this.tableLayoutPanelCurrencySettings.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tableLayoutPanelCurrencySettings.Name = "tableLayoutPanelCurrencySettings";
            this.tableLayoutPanelCurrencySettings.RowCount = 4;
            this.tableLayoutPanelCurrencySettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanelCurrencySettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelCurrencySettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelCurrencySettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCurrencySettings.Size = new System.Drawing.Size(187, 206);
            this.tableLayoutPanelCurrencySettings.TabIndex = 42;
            // 
            // groupBoxSecondCurrency
            // 
            this.groupBoxSecondCurrency.Controls.Add(this.tableLayoutPanelSecondCurrency);
            this.groupBoxSecondCurrency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSecondCurrency.Enabled = false;
            this.groupBoxSecondCurrency.Location = new System.Drawing.Point(27, 79);
            this.groupBoxSecondCurrency.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.groupBoxSecondCurrency.Name = "groupBoxSecondCurrency";
            this.groupBoxSecondCurrency.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxSecondCurrency.Size = new System.Drawing.Size(156, 124);
            this.groupBoxSecondCurrency.TabIndex = 41;
            this.groupBoxSecondCurrency.TabStop = false;
            this.groupBoxSecondCurrency.Text = "Zweite Währung";
            // 
            // tableLayoutPanelSecondCurrency
            // 
            this.tableLayoutPanelSecondCurrency.ColumnCount = 1;
            this.tableLayoutPanelSecondCurrency.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSecondCurrency.Controls.Add(this.currencySelectorSecondary, 0, 0);
            this.tableLayoutPanelSecondCurrency.Controls.Add(this.checkBoxSecondCurrencySums, 0, 2);
            this.tableLayoutPanelSecondCurrency.Controls.Add(this.checkBoxSecondCurrencyPositionspreis, 0, 1);
            this.tableLayoutPanelSecondCurrency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSecondCurrency.Location = new System.Drawing.Point(4, 19);
            this.tableLayoutPanelSecondCurrency.Name = "tableLayoutPanelSecondCurrency";
            this.tableLayoutPanelSecondCurrency.RowCount = 3;
            this.tableLayoutPanelSecondCurrency.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelSecondCurrency.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelSecondCurrency.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelSecondCurrency.Size = new System.Drawing.Size(148, 102);
            this.tableLayoutPanelSecondCurrency.TabIndex = 41;
            // 
            // currencySelectorSecondary
            // 
            this.currencySelectorSecondary.Location = new System.Drawing.Point(5, 3);
            this.currencySelectorSecondary.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.currencySelectorSecondary.MaximumSize = new System.Drawing.Size(0, 0);
            this.currencySelectorSecondary.MinimumSize = new System.Drawing.Size(0, 0);
            this.currencySelectorSecondary.Name = "currencySelectorSecondary";
            this.currencySelectorSecondary.Size = new System.Drawing.Size(138, 24);
            this.currencySelectorSecondary.TabIndex = 36;
            this.currencySelectorSecondary.Value = null;
            this.currencySelectorSecondary.ValueChanged += new System.EventHandler<LanbeVio.EventArgsTyped<LanbeVio.DataTypes.Localization.Currency>>(this.OnRefreshPreview);
            // 
            // checkBoxSecondCurrencySums
            // 
            this.checkBoxSecondCurrencySums.AutoSize = true;
            this.checkBoxSecondCurrencySums.Location = new System.Drawing.Point(4, 58);
            this.checkBoxSecondCurrencySums.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxSecondCurrencySums.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxSecondCurrencySums.Name = "checkBoxSecondCurrencySums";
            this.checkBoxSecondCurrencySums.Size = new System.Drawing.Size(74, 19);
            this.checkBoxSecondCurrencySums.TabIndex = 40;
            this.checkBoxSecondCurrencySums.Text = "Summen";
            this.checkBoxSecondCurrencySums.UseVisualStyleBackColor = true;
            this.checkBoxSecondCurrencySums.CheckedChanged += new System.EventHandler(this.OnRefreshPreview);
            // 
            // checkBoxSecondCurrencyPositionspreis
            // 
            this.checkBoxSecondCurrencyPositionspreis.AutoSize = true;
            this.checkBoxSecondCurrencyPositionspreis.Location = new System.Drawing.Point(4, 34);
            this.checkBoxSecondCurrencyPositionspreis.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxSecondCurrencyPositionspreis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxSecondCurrencyPositionspreis.Name = "checkBoxSecondCurrencyPositionspreis";
            this.checkBoxSecondCurrencyPositionspreis.Size = new System.Drawing.Size(105, 18);
            this.checkBoxSecondCurrencyPositionspreis.TabIndex = 39;
            this.checkBoxSecondCurrencyPositionspreis.Text = "Positionspreise";
            this.checkBoxSecondCurrencyPositionspreis.UseVisualStyleBackColor = true;
            this.checkBoxSecondCurrencyPositionspreis.CheckedChanged += new System.EventHandler(this.OnRefreshPreview);
            // 
            // currencySelector
            // 
            this.currencySelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.currencySelector.Location = new System.Drawing.Point(27, 24);
            this.currencySelector.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.currencySelector.MaximumSize = new System.Drawing.Size(0, 0);
            this.currencySelector.MinimumSize = new System.Drawing.Size(0, 0);
            this.currencySelector.Name = "currencySelector";
            this.currencySelector.Size = new System.Drawing.Size(156, 24);
            this.currencySelector.TabIndex = 31;
            this.currencySelector.Value = null;
            this.currencySelector.ValueChanged += new System.EventHandler<LanbeVio.EventArgsTyped<LanbeVio.DataTypes.Localization.Currency>>(this.OnRefreshPreview);
            // 
            // checkBoxSecondCurrency
            // 
            this.checkBoxSecondCurrency.AutoSize = true;
            this.checkBoxSecondCurrency.Location = new System.Drawing.Point(4, 79);
            this.checkBoxSecondCurrency.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.checkBoxSecondCurrency.Name = "checkBoxSecondCurrency";
            this.checkBoxSecondCurrency.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSecondCurrency.TabIndex = 37;
            this.checkBoxSecondCurrency.UseVisualStyleBackColor = true;
            this.checkBoxSecondCurrency.CheckedChanged += new System.EventHandler(this.CheckBoxSecondCurrency_CheckedChanged);
            // 
            // checkBoxPrintCurrencyInPreisleiste
            // 
            this.checkBoxPrintCurrencyInPreisleiste.AutoSize = true;
            this.tableLayoutPanelCurrencySettings.SetColumnSpan(this.checkBoxPrintCurrencyInPreisleiste, 2);
            this.checkBoxPrintCurrencyInPreisleiste.Location = new System.Drawing.Point(4, 54);
            this.checkBoxPrintCurrencyInPreisleiste.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxPrintCurrencyInPreisleiste.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxPrintCurrencyInPreisleiste.Name = "checkBoxPrintCurrencyInPreisleiste";
            this.checkBoxPrintCurrencyInPreisleiste.Size = new System.Drawing.Size(143, 19);
            this.checkBoxPrintCurrencyInPreisleiste.TabIndex = 38;
            this.checkBoxPrintCurrencyInPreisleiste.Text = "Währung in Preisleiste";
            this.checkBoxPrintCurrencyInPreisleiste.UseVisualStyleBackColor = true;
            this.checkBoxPrintCurrencyInPreisleiste.CheckedChanged += new System.EventHandler(this.OnRefreshPreview);
            // 
            // flowLayoutPanel
            // 
            this.tableLayoutPanel.SetColumnSpan(this.flowLayoutPanel, 3);
            this.flowLayoutPanel.Controls.Add(this.label3);
            this.flowLayoutPanel.Controls.Add(this.radioButtonPreviewNormal);
            this.flowLayoutPanel.Controls.Add(this.radioButtonPreviewWahl);
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.Location = new System.Drawing.Point(2, 424);
            this.flowLayoutPanel.Margin = new System.Windows.Forms.Padding(2);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(720, 33);
            this.flowLayoutPanel.TabIndex = 2;
            // 
            // documentViewer1
            // 
            this.tableLayoutPanel.SetColumnSpan(this.documentViewer1, 3);
            this.documentViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentViewer1.IsMetric = true;
            this.documentViewer1.Location = new System.Drawing.Point(4, 237);
            this.documentViewer1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.documentViewer1.Name = "documentViewer1";
            this.documentViewer1.Size = new System.Drawing.Size(716, 182);
            this.documentViewer1.TabIndex = 38;
            this.documentViewer1.TabStop = false;
            // 
            // TabPreisleisten
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.Name = "TabPreisleisten";
            this.Size = new System.Drawing.Size(724, 459);
            this.groupBoxAppearance.ResumeLayout(false);
            this.tableLayoutPanelAppearance.ResumeLayout(false);
            this.tableLayoutPanelAppearance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpaceBeforePreisleiste)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpaceAfterPreisleiste)).EndInit();
            this.groupBoxPlacement.ResumeLayout(false);
            this.groupBoxPlacement.PerformLayout();
            this.tableLayoutPanelAnordnung.ResumeLayout(false);
            this.tableLayoutPanelAnordnung.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.groupBoxCurrencySettings.ResumeLayout(false);
            this.tableLayoutPanelCurrencySettings.ResumeLayout(false);
            this.tableLayoutPanelCurrencySettings.PerformLayout();
            this.groupBoxSecondCurrency.ResumeLayout(false);
            this.tableLayoutPanelSecondCurrency.ResumeLayout(false);
            this.tableLayoutPanelSecondCurrency.PerformLayout();
            this.flowLayoutPanel.ResumeLayout(false);
            this.flowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton radioButtonPreviewWahl;
        private System.Windows.Forms.RadioButton radioButtonPreviewNormal;
        private System.Windows.Forms.GroupBox groupBoxAppearance;
        private LanbeVio.UiControls.SydanixTextBox textBoxPositionspreisKz;
        private LanbeVio.UiControls.SydanixTextBox textBoxEinheitspreisKz;
        private LanbeVio.UiControls.SydanixTextBox textBoxPreisanteil2Kz;
        private LanbeVio.UiControls.SydanixTextBox textBoxPreisanteil1Kz;
        private System.Windows.Forms.Label labelPositionspreisWahl;
        private System.Windows.Forms.Label labelPositionspreis;
        private System.Windows.Forms.Label labelEinheitspreis;
        private System.Windows.Forms.Label labelPreisanteil2;
        private LanbeVio.UiControls.SydanixTextBox textBoxWahlposPreisFill;
        private LanbeVio.UiControls.SydanixTextBox textBoxPositionspreisFill;
        private System.Windows.Forms.Label labelPreisanteil1;
        private System.Windows.Forms.GroupBox groupBoxPlacement;
        private System.Windows.Forms.RadioButton radioButtonPreisleisteEinzeiligOhnePreisanteile;
        private System.Windows.Forms.RadioButton radioButtonPreisleisteEinzeilig;
        private System.Windows.Forms.RadioButton radioButtonPreisleisteDreiteilig;
        private System.Windows.Forms.RadioButton radioButtonPreisleisteZweiteilig;
        private LanbeVio.UiControls.SydanixTextBox textBoxEinheitspreisFill;
        private LanbeVio.UiControls.SydanixTextBox textBoxPreisanteil2Fill;
        private LanbeVio.UiControls.SydanixTextBox textBoxPreisanteil1Fill;
        private System.Windows.Forms.FontDialog fontDialogDruck;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private DevExpress.XtraPrinting.Preview.DocumentViewer documentViewer1;
        private AVALibrary.Localization.CurUi.CurrencySelector currencySelector;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDownSpaceAfterPreisleiste;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownSpaceBeforePreisleiste;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAppearance;
        private System.Windows.Forms.GroupBox groupBoxCurrencySettings;
        private System.Windows.Forms.CheckBox checkBoxPrintCurrencyInPreisleiste;
        private System.Windows.Forms.CheckBox checkBoxSecondCurrency;
        private AVALibrary.Localization.CurUi.CurrencySelector currencySelectorSecondary;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAnordnung;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCurrencySettings;
        private System.Windows.Forms.GroupBox groupBoxSecondCurrency;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSecondCurrency;
        private System.Windows.Forms.CheckBox checkBoxSecondCurrencySums;
        private System.Windows.Forms.CheckBox checkBoxSecondCurrencyPositionspreis;
    }
}
