namespace AVALibrary.ExchangeUi.DataRecording.A2063
{
  public partial class LvA2063Allgemein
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

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.avaErrorProvider = new LanbeVio.UiControls.AvaErrorProvider();
      this.textBoxAuftragcode = new LanbeVio.UiControls.AbisTextBox();
      this.labelAuftragcode = new System.Windows.Forms.Label();
      this.dateTimePickerBearbeitungsstand = new System.Windows.Forms.DateTimePicker();
      this.checkBoxLVStand = new System.Windows.Forms.CheckBox();
      this.label6 = new System.Windows.Forms.Label();
      this.textBoxAuftragsgeber = new LanbeVio.UiControls.AbisTextBox();
      this.textBoxVergebendeStelle = new LanbeVio.UiControls.AbisTextBox();
      this.labelVergebendeStelle = new System.Windows.Forms.Label();
      this.labelAuftraggeber = new System.Windows.Forms.Label();
      this.labelBieter = new System.Windows.Forms.Label();
      this.textBoxBieter = new LanbeVio.UiControls.AbisTextBox();
      this.textBoxLvErsteller = new LanbeVio.UiControls.AbisTextBox();
      this.textBoxLVCode = new LanbeVio.UiControls.AbisTextBox();
      this.labelLvErsteller = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.textBoxLVBezeichnung = new LanbeVio.UiControls.AbisTextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.textBoxLVVorhaben = new LanbeVio.UiControls.AbisTextBox();
      this.tableLayoutPanelPreisanteile = new System.Windows.Forms.TableLayoutPanel();
      this.label5 = new System.Windows.Forms.Label();
      this.textBoxPreisanteil2 = new LanbeVio.UiControls.AbisTextBox();
      this.radioButtonTwoPriceParts = new System.Windows.Forms.RadioButton();
      this.radioButtonNoPriceparts = new System.Windows.Forms.RadioButton();
      this.checkBoxCustomPreisanteilNames = new System.Windows.Forms.CheckBox();
      this.label4 = new System.Windows.Forms.Label();
      this.textBoxPreisanteil1 = new LanbeVio.UiControls.AbisTextBox();
      this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.currencySelector = new AVALibrary.Localization.CurUi.CurrencySelector();
      this.contactEditControlAuftraggeber = new AVALibrary.ContactUi.ContactEditControl();
      this.contactEditControlVergebendeStelle = new AVALibrary.ContactUi.ContactEditControl();
      this.contactEditControlLvErsteller = new AVALibrary.ContactUi.ContactEditControl();
      this.contactEditControlBieter = new AVALibrary.ContactUi.ContactEditControl();
      ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).BeginInit();
      this.tableLayoutPanelPreisanteile.SuspendLayout();
      this.tableLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // textBoxAuftragcode
      // 
      this.textBoxAuftragcode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxAuftragcode.DelayedTextChangedTimeout = 3000;
      this.textBoxAuftragcode.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
      this.textBoxAuftragcode.Location = new System.Drawing.Point(178, 93);
      this.textBoxAuftragcode.MaxLength = 60;
      this.textBoxAuftragcode.Name = "textBoxAuftragcode";
      this.textBoxAuftragcode.TabIndex = 4;
      // 
      // labelAuftragcode
      // 
      this.labelAuftragcode.AutoSize = true;
      this.labelAuftragcode.Location = new System.Drawing.Point(4, 96);
      this.labelAuftragcode.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
      this.labelAuftragcode.Name = "labelAuftragcode";
      this.labelAuftragcode.Size = new System.Drawing.Size(78, 15);
      this.labelAuftragcode.TabIndex = 93;
      this.labelAuftragcode.Text = "Auftragcode*";
      // 
      // dateTimePickerBearbeitungsstand
      // 
      this.dateTimePickerBearbeitungsstand.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dateTimePickerBearbeitungsstand.Location = new System.Drawing.Point(178, 342);
      this.dateTimePickerBearbeitungsstand.Name = "dateTimePickerBearbeitungsstand";
      this.dateTimePickerBearbeitungsstand.Size = new System.Drawing.Size(519, 23);
      this.dateTimePickerBearbeitungsstand.TabIndex = 15;
      // 
      // checkBoxLVStand
      // 
      this.checkBoxLVStand.AutoSize = true;
      this.checkBoxLVStand.Checked = true;
      this.checkBoxLVStand.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxLVStand.Location = new System.Drawing.Point(4, 345);
      this.checkBoxLVStand.Margin = new System.Windows.Forms.Padding(4, 2, 0, 2);
      this.checkBoxLVStand.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.checkBoxLVStand.Name = "checkBoxLVStand";
      this.checkBoxLVStand.Size = new System.Drawing.Size(141, 19);
      this.checkBoxLVStand.TabIndex = 40;
      this.checkBoxLVStand.Text = "LV-Bearbeitungsstand";
      this.checkBoxLVStand.UseVisualStyleBackColor = true;
      this.checkBoxLVStand.CheckedChanged += new System.EventHandler(this.checkBoxLVStand_CheckedChanged);
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(4, 315);
      this.label6.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(59, 15);
      this.label6.TabIndex = 86;
      this.label6.Text = "Währung:";
      // 
      // textBoxAuftragsgeber
      // 
      this.textBoxAuftragsgeber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxAuftragsgeber.DelayedTextChangedTimeout = 3000;
      this.textBoxAuftragsgeber.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
      this.textBoxAuftragsgeber.Location = new System.Drawing.Point(177, 131);
      this.textBoxAuftragsgeber.Margin = new System.Windows.Forms.Padding(2);
      this.textBoxAuftragsgeber.MaxLength = 60;
      this.textBoxAuftragsgeber.Name = "textBoxAuftragsgeber";
      this.textBoxAuftragsgeber.TabIndex = 5;
      // 
      // textBoxVergebendeStelle
      // 
      this.textBoxVergebendeStelle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxVergebendeStelle.DelayedTextChangedTimeout = 3000;
      this.textBoxVergebendeStelle.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
      this.textBoxVergebendeStelle.Location = new System.Drawing.Point(177, 161);
      this.textBoxVergebendeStelle.Margin = new System.Windows.Forms.Padding(2);
      this.textBoxVergebendeStelle.MaxLength = 60;
      this.textBoxVergebendeStelle.Name = "textBoxVergebendeStelle";
      this.textBoxVergebendeStelle.TabIndex = 6;
      // 
      // labelVergebendeStelle
      // 
      this.labelVergebendeStelle.AutoSize = true;
      this.labelVergebendeStelle.Location = new System.Drawing.Point(4, 165);
      this.labelVergebendeStelle.Margin = new System.Windows.Forms.Padding(4, 6, 4, 3);
      this.labelVergebendeStelle.Name = "labelVergebendeStelle";
      this.labelVergebendeStelle.Size = new System.Drawing.Size(100, 15);
      this.labelVergebendeStelle.TabIndex = 82;
      this.labelVergebendeStelle.Text = "Vergebende Stelle";
      // 
      // labelAuftraggeber
      // 
      this.labelAuftraggeber.AutoSize = true;
      this.labelAuftraggeber.Location = new System.Drawing.Point(4, 135);
      this.labelAuftraggeber.Margin = new System.Windows.Forms.Padding(4, 6, 4, 3);
      this.labelAuftraggeber.Name = "labelAuftraggeber";
      this.labelAuftraggeber.Size = new System.Drawing.Size(82, 15);
      this.labelAuftraggeber.TabIndex = 81;
      this.labelAuftraggeber.Text = "Auftraggeber*";
      // 
      // labelBieter
      // 
      this.labelBieter.AutoSize = true;
      this.labelBieter.Location = new System.Drawing.Point(4, 225);
      this.labelBieter.Margin = new System.Windows.Forms.Padding(4, 6, 4, 3);
      this.labelBieter.Name = "labelBieter";
      this.labelBieter.Size = new System.Drawing.Size(42, 15);
      this.labelBieter.TabIndex = 74;
      this.labelBieter.Text = "Bieter*";
      // 
      // textBoxBieter
      // 
      this.textBoxBieter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxBieter.DelayedTextChangedTimeout = 3000;
      this.textBoxBieter.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
      this.textBoxBieter.Location = new System.Drawing.Point(177, 221);
      this.textBoxBieter.Margin = new System.Windows.Forms.Padding(2);
      this.textBoxBieter.MaxLength = 60;
      this.textBoxBieter.Name = "textBoxBieter";
      this.textBoxBieter.TabIndex = 8;
      // 
      // textBoxLvErsteller
      // 
      this.textBoxLvErsteller.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxLvErsteller.DelayedTextChangedTimeout = 3000;
      this.textBoxLvErsteller.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
      this.textBoxLvErsteller.Location = new System.Drawing.Point(177, 191);
      this.textBoxLvErsteller.Margin = new System.Windows.Forms.Padding(2);
      this.textBoxLvErsteller.MaxLength = 60;
      this.textBoxLvErsteller.Name = "textBoxLvErsteller";
      this.textBoxLvErsteller.TabIndex = 7;
      // 
      // textBoxLVCode
      // 
      this.textBoxLVCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxLVCode.DelayedTextChangedTimeout = 3000;
      this.textBoxLVCode.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
      this.textBoxLVCode.Location = new System.Drawing.Point(178, 3);
      this.textBoxLVCode.MaxLength = 60;
      this.textBoxLVCode.Name = "textBoxLVCode";
      this.textBoxLVCode.TabIndex = 1;
      // 
      // labelLvErsteller
      // 
      this.labelLvErsteller.AutoSize = true;
      this.labelLvErsteller.Location = new System.Drawing.Point(4, 195);
      this.labelLvErsteller.Margin = new System.Windows.Forms.Padding(4, 6, 4, 3);
      this.labelLvErsteller.Name = "labelLvErsteller";
      this.labelLvErsteller.Size = new System.Drawing.Size(65, 15);
      this.labelLvErsteller.TabIndex = 83;
      this.labelLvErsteller.Text = "LV-Ersteller";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(4, 36);
      this.label1.Margin = new System.Windows.Forms.Padding(4, 6, 4, 3);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(103, 15);
      this.label1.TabIndex = 37;
      this.label1.Text = "LV - Bezeichnung*";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(4, 6);
      this.label3.Margin = new System.Windows.Forms.Padding(4, 6, 4, 3);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(63, 15);
      this.label3.TabIndex = 35;
      this.label3.Text = "LV - Code*";
      // 
      // textBoxLVBezeichnung
      // 
      this.textBoxLVBezeichnung.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxLVBezeichnung.DelayedTextChangedTimeout = 3000;
      this.textBoxLVBezeichnung.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
      this.textBoxLVBezeichnung.Location = new System.Drawing.Point(178, 33);
      this.textBoxLVBezeichnung.MaxLength = 60;
      this.textBoxLVBezeichnung.Name = "textBoxLVBezeichnung";
      this.textBoxLVBezeichnung.Size = new System.Drawing.Size(517, 24);
      this.textBoxLVBezeichnung.TabIndex = 2;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(4, 66);
      this.label2.Margin = new System.Windows.Forms.Padding(4, 6, 4, 3);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(62, 15);
      this.label2.TabIndex = 39;
      this.label2.Text = "Vorhaben*";
      // 
      // textBoxLVVorhaben
      // 
      this.textBoxLVVorhaben.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxLVVorhaben.DelayedTextChangedTimeout = 3000;
      this.textBoxLVVorhaben.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
      this.textBoxLVVorhaben.Location = new System.Drawing.Point(178, 63);
      this.textBoxLVVorhaben.MaxLength = 60;
      this.textBoxLVVorhaben.Name = "textBoxLVVorhaben";
      this.textBoxLVVorhaben.TabIndex = 3;
      // 
      // tableLayoutPanelPreisanteile
      // 
      this.tableLayoutPanelPreisanteile.ColumnCount = 4;
      this.tableLayoutPanel.SetColumnSpan(this.tableLayoutPanelPreisanteile, 2);
      this.tableLayoutPanelPreisanteile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
      this.tableLayoutPanelPreisanteile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
      this.tableLayoutPanelPreisanteile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 47F));
      this.tableLayoutPanelPreisanteile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelPreisanteile.Controls.Add(this.label5, 2, 1);
      this.tableLayoutPanelPreisanteile.Controls.Add(this.textBoxPreisanteil2, 3, 1);
      this.tableLayoutPanelPreisanteile.Controls.Add(this.radioButtonTwoPriceParts, 0, 1);
      this.tableLayoutPanelPreisanteile.Controls.Add(this.radioButtonNoPriceparts, 0, 0);
      this.tableLayoutPanelPreisanteile.Controls.Add(this.checkBoxCustomPreisanteilNames, 1, 0);
      this.tableLayoutPanelPreisanteile.Controls.Add(this.label4, 2, 0);
      this.tableLayoutPanelPreisanteile.Controls.Add(this.textBoxPreisanteil1, 3, 0);
      this.tableLayoutPanelPreisanteile.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelPreisanteile.Location = new System.Drawing.Point(0, 249);
      this.tableLayoutPanelPreisanteile.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanelPreisanteile.Name = "tableLayoutPanelPreisanteile";
      this.tableLayoutPanelPreisanteile.RowCount = 2;
      this.tableLayoutPanelPreisanteile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tableLayoutPanelPreisanteile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tableLayoutPanelPreisanteile.Size = new System.Drawing.Size(700, 60);
      this.tableLayoutPanelPreisanteile.TabIndex = 91;
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(354, 39);
      this.label5.Margin = new System.Windows.Forms.Padding(4, 8, 4, 7);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(30, 15);
      this.label5.TabIndex = 92;
      this.label5.Text = "PA 2";
      // 
      // textBoxPreisanteil2
      // 
      this.textBoxPreisanteil2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxPreisanteil2.DelayedTextChangedTimeout = 3000;
      this.textBoxPreisanteil2.Enabled = false;
      this.textBoxPreisanteil2.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
      this.textBoxPreisanteil2.Location = new System.Drawing.Point(400, 34);
      this.textBoxPreisanteil2.Name = "textBoxPreisanteil2";
      this.textBoxPreisanteil2.TabIndex = 13;
      // 
      // radioButtonTwoPriceParts
      // 
      this.radioButtonTwoPriceParts.AutoSize = true;
      this.radioButtonTwoPriceParts.Location = new System.Drawing.Point(4, 34);
      this.radioButtonTwoPriceParts.Margin = new System.Windows.Forms.Padding(4, 2, 7, 2);
      this.radioButtonTwoPriceParts.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.radioButtonTwoPriceParts.Name = "radioButtonTwoPriceParts";
      this.radioButtonTwoPriceParts.Size = new System.Drawing.Size(113, 19);
      this.radioButtonTwoPriceParts.TabIndex = 10;
      this.radioButtonTwoPriceParts.Text = "Zwei Preisanteile";
      this.radioButtonTwoPriceParts.UseVisualStyleBackColor = true;
      this.radioButtonTwoPriceParts.CheckedChanged += new System.EventHandler(this.radioButtonTwoPriceParts_CheckedChanged);
      // 
      // radioButtonNoPriceparts
      // 
      this.radioButtonNoPriceparts.AutoSize = true;
      this.radioButtonNoPriceparts.Location = new System.Drawing.Point(4, 3);
      this.radioButtonNoPriceparts.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
      this.radioButtonNoPriceparts.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.radioButtonNoPriceparts.Name = "radioButtonNoPriceparts";
      this.radioButtonNoPriceparts.Size = new System.Drawing.Size(117, 19);
      this.radioButtonNoPriceparts.TabIndex = 9;
      this.radioButtonNoPriceparts.Text = "Keine Preisanteile";
      this.radioButtonNoPriceparts.UseVisualStyleBackColor = true;
      // 
      // checkBoxCustomPreisanteilNames
      // 
      this.checkBoxCustomPreisanteilNames.AutoSize = true;
      this.checkBoxCustomPreisanteilNames.Location = new System.Drawing.Point(178, 5);
      this.checkBoxCustomPreisanteilNames.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
      this.checkBoxCustomPreisanteilNames.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.checkBoxCustomPreisanteilNames.Name = "checkBoxCustomPreisanteilNames";
      this.checkBoxCustomPreisanteilNames.Size = new System.Drawing.Size(158, 19);
      this.checkBoxCustomPreisanteilNames.TabIndex = 11;
      this.checkBoxCustomPreisanteilNames.Text = "individuelle Bezeichnung";
      this.checkBoxCustomPreisanteilNames.UseVisualStyleBackColor = true;
      this.checkBoxCustomPreisanteilNames.CheckedChanged += new System.EventHandler(this.checkBoxCustomPreisanteilNames_CheckedChanged);
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(354, 8);
      this.label4.Margin = new System.Windows.Forms.Padding(4, 8, 4, 7);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(30, 15);
      this.label4.TabIndex = 90;
      this.label4.Text = "PA 1";
      // 
      // textBoxPreisanteil1
      // 
      this.textBoxPreisanteil1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxPreisanteil1.DelayedTextChangedTimeout = 3000;
      this.textBoxPreisanteil1.Enabled = false;
      this.textBoxPreisanteil1.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
      this.textBoxPreisanteil1.Location = new System.Drawing.Point(400, 3);
      this.textBoxPreisanteil1.Name = "textBoxPreisanteil1";
      this.textBoxPreisanteil1.TabIndex = 12;
      // 
      // tableLayoutPanel
      // 
      this.tableLayoutPanel.ColumnCount = 3;
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
      this.tableLayoutPanel.Controls.Add(this.label2, 0, 2);
      this.tableLayoutPanel.Controls.Add(this.label3, 0, 0);
      this.tableLayoutPanel.Controls.Add(this.label1, 0, 1);
      this.tableLayoutPanel.Controls.Add(this.labelLvErsteller, 0, 7);
      this.tableLayoutPanel.Controls.Add(this.textBoxLVCode, 1, 0);
      this.tableLayoutPanel.Controls.Add(this.textBoxLvErsteller, 1, 7);
      this.tableLayoutPanel.Controls.Add(this.textBoxBieter, 1, 8);
      this.tableLayoutPanel.Controls.Add(this.labelBieter, 0, 8);
      this.tableLayoutPanel.Controls.Add(this.labelAuftraggeber, 0, 5);
      this.tableLayoutPanel.Controls.Add(this.labelVergebendeStelle, 0, 6);
      this.tableLayoutPanel.Controls.Add(this.textBoxVergebendeStelle, 1, 6);
      this.tableLayoutPanel.Controls.Add(this.textBoxAuftragsgeber, 1, 5);
      this.tableLayoutPanel.Controls.Add(this.label6, 0, 10);
      this.tableLayoutPanel.Controls.Add(this.checkBoxLVStand, 0, 11);
      this.tableLayoutPanel.Controls.Add(this.dateTimePickerBearbeitungsstand, 1, 11);
      this.tableLayoutPanel.Controls.Add(this.currencySelector, 1, 10);
      this.tableLayoutPanel.Controls.Add(this.labelAuftragcode, 0, 3);
      this.tableLayoutPanel.Controls.Add(this.textBoxAuftragcode, 1, 3);
      this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelPreisanteile, 0, 9);
      this.tableLayoutPanel.Controls.Add(this.contactEditControlAuftraggeber, 2, 5);
      this.tableLayoutPanel.Controls.Add(this.contactEditControlVergebendeStelle, 2, 6);
      this.tableLayoutPanel.Controls.Add(this.contactEditControlLvErsteller, 2, 7);
      this.tableLayoutPanel.Controls.Add(this.contactEditControlBieter, 2, 8);
      this.tableLayoutPanel.Controls.Add(this.textBoxLVVorhaben, 1, 2);
      this.tableLayoutPanel.Controls.Add(this.textBoxLVBezeichnung, 1, 1);
      this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanel.MinimumSize = new System.Drawing.Size(0, 0);
      this.tableLayoutPanel.Name = "tableLayoutPanel";
      this.tableLayoutPanel.RowCount = 13;
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel.Size = new System.Drawing.Size(817, 369);
      this.tableLayoutPanel.TabIndex = 90;
      // 
      // currencySelector
      // 
      this.currencySelector.Dock = System.Windows.Forms.DockStyle.Fill;
      this.currencySelector.Location = new System.Drawing.Point(180, 312);
      this.currencySelector.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
      this.currencySelector.MaximumSize = new System.Drawing.Size(0, 0);
      this.currencySelector.MinimumSize = new System.Drawing.Size(0, 0);
      this.currencySelector.Name = "currencySelector";
      this.currencySelector.Size = new System.Drawing.Size(233, 24);
      this.currencySelector.TabIndex = 14;
      this.currencySelector.Value = null;
      // 
      // contactEditControlAuftraggeber
      // 
      this.contactEditControlAuftraggeber.AllowExport = true;
      this.contactEditControlAuftraggeber.AllowImport = true;
      this.contactEditControlAuftraggeber.Location = new System.Drawing.Point(700, 129);
      this.contactEditControlAuftraggeber.Margin = new System.Windows.Forms.Padding(0);
      this.contactEditControlAuftraggeber.Name = "contactEditControlAuftraggeber";
      this.contactEditControlAuftraggeber.ReadOnly = false;
      this.contactEditControlAuftraggeber.ShowContactEdit = true;
      this.contactEditControlAuftraggeber.Size = new System.Drawing.Size(115, 30);
      this.contactEditControlAuftraggeber.TabIndex = 95;
      this.contactEditControlAuftraggeber.TabStop = false;
      // 
      // contactEditControlVergebendeStelle
      // 
      this.contactEditControlVergebendeStelle.AllowExport = true;
      this.contactEditControlVergebendeStelle.AllowImport = true;
      this.contactEditControlVergebendeStelle.Location = new System.Drawing.Point(700, 159);
      this.contactEditControlVergebendeStelle.Margin = new System.Windows.Forms.Padding(0);
      this.contactEditControlVergebendeStelle.Name = "contactEditControlVergebendeStelle";
      this.contactEditControlVergebendeStelle.ReadOnly = false;
      this.contactEditControlVergebendeStelle.ShowContactEdit = true;
      this.contactEditControlVergebendeStelle.Size = new System.Drawing.Size(115, 30);
      this.contactEditControlVergebendeStelle.TabIndex = 96;
      this.contactEditControlVergebendeStelle.TabStop = false;
      // 
      // contactEditControlLvErsteller
      // 
      this.contactEditControlLvErsteller.AllowExport = true;
      this.contactEditControlLvErsteller.AllowImport = true;
      this.contactEditControlLvErsteller.Location = new System.Drawing.Point(700, 189);
      this.contactEditControlLvErsteller.Margin = new System.Windows.Forms.Padding(0);
      this.contactEditControlLvErsteller.Name = "contactEditControlLvErsteller";
      this.contactEditControlLvErsteller.ReadOnly = false;
      this.contactEditControlLvErsteller.ShowContactEdit = true;
      this.contactEditControlLvErsteller.Size = new System.Drawing.Size(115, 30);
      this.contactEditControlLvErsteller.TabIndex = 97;
      this.contactEditControlLvErsteller.TabStop = false;
      // 
      // contactEditControlBieter
      // 
      this.contactEditControlBieter.AllowExport = true;
      this.contactEditControlBieter.AllowImport = true;
      this.contactEditControlBieter.Location = new System.Drawing.Point(700, 219);
      this.contactEditControlBieter.Margin = new System.Windows.Forms.Padding(0);
      this.contactEditControlBieter.Name = "contactEditControlBieter";
      this.contactEditControlBieter.ReadOnly = false;
      this.contactEditControlBieter.ShowContactEdit = true;
      this.contactEditControlBieter.Size = new System.Drawing.Size(115, 30);
      this.contactEditControlBieter.TabIndex = 98;
      this.contactEditControlBieter.TabStop = false;
      // 
      // avaErrorProvider
      // 
      this.avaErrorProvider.ContainerControl = this;
      // 
      // LvA2063Allgemein
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutPanel);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.MinimumSize = new System.Drawing.Size(0, 0);
      this.Name = "LvA2063Allgemein";
      this.Size = new System.Drawing.Size(817, 369);
      ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).EndInit();
      this.tableLayoutPanelPreisanteile.ResumeLayout(false);
      this.tableLayoutPanelPreisanteile.PerformLayout();
      this.tableLayoutPanel.ResumeLayout(false);
      this.tableLayoutPanel.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private LanbeVio.UiControls.AvaErrorProvider avaErrorProvider;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.RadioButton radioButtonTwoPriceParts;
    private System.Windows.Forms.RadioButton radioButtonNoPriceparts;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPreisanteile;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private LanbeVio.UiControls.AbisTextBox textBoxPreisanteil1;
    private LanbeVio.UiControls.AbisTextBox textBoxPreisanteil2;
    private LanbeVio.UiControls.AbisTextBox textBoxLVVorhaben;
    private System.Windows.Forms.Label label2;
    private LanbeVio.UiControls.AbisTextBox textBoxLVBezeichnung;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label labelLvErsteller;
    private LanbeVio.UiControls.AbisTextBox textBoxLVCode;
    private LanbeVio.UiControls.AbisTextBox textBoxLvErsteller;
    private LanbeVio.UiControls.AbisTextBox textBoxBieter;
    private System.Windows.Forms.Label labelBieter;
    private System.Windows.Forms.Label labelAuftraggeber;
    private System.Windows.Forms.Label labelVergebendeStelle;
    private LanbeVio.UiControls.AbisTextBox textBoxVergebendeStelle;
    private LanbeVio.UiControls.AbisTextBox textBoxAuftragsgeber;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.CheckBox checkBoxLVStand;
    private System.Windows.Forms.DateTimePicker dateTimePickerBearbeitungsstand;
    private AVALibrary.Localization.CurUi.CurrencySelector currencySelector;
    private System.Windows.Forms.Label labelAuftragcode;
    private LanbeVio.UiControls.AbisTextBox textBoxAuftragcode;
    private System.Windows.Forms.CheckBox checkBoxCustomPreisanteilNames;
    private AVALibrary.ContactUi.ContactEditControl contactEditControlAuftraggeber;
    private AVALibrary.ContactUi.ContactEditControl contactEditControlVergebendeStelle;
    private AVALibrary.ContactUi.ContactEditControl contactEditControlLvErsteller;
    private AVALibrary.ContactUi.ContactEditControl contactEditControlBieter;
  }
}
