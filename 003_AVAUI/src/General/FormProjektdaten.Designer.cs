using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.ContactUi;
using AVALibrary.ExchangeUi;
using AVALibrary.Localization.CurUi;
using AVALibrary.RichTextEdit;

namespace AVAUI.General
{
    partial class FormProjektdaten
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProjektdaten));
            this.openFileDialogLogo = new System.Windows.Forms.OpenFileDialog();
            this.buttonOk = new AvaButton();
            this.buttonCancel = new AvaButton();
            this.avaErrorProvider = new AvaErrorProvider();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageMain = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelData = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxPreisanteil2 = new SydanixTextBox();
            this.labelTax = new System.Windows.Forms.Label();
            this.textBoxPreisanteil1 = new SydanixTextBox();
            this.labelPreisanteil2 = new System.Windows.Forms.Label();
            this.textBoxTax = new SydanixPercentTextBox();
            this.textBoxLVVorhaben = new SydanixTextBox();
            this.labelPreisanteil1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxLVBezeichnung = new SydanixTextBox();
            this.buttonHeaderFooter = new AvaButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelLvErsteller = new System.Windows.Forms.Label();
            this.textBoxLVCode = new SydanixTextBox();
            this.textBoxLvErsteller = new SydanixTextBox();
            this.labelBieter = new System.Windows.Forms.Label();
            this.labelAuftraggeber = new System.Windows.Forms.Label();
            this.labelVergebendeStelle = new System.Windows.Forms.Label();
            this.textBoxVergebendeStelle = new SydanixTextBox();
            this.textBoxAuftragsgeber = new SydanixTextBox();
            this.checkBoxLVStand = new System.Windows.Forms.CheckBox();
            this.dateTimePickerBearbeitungsstand = new System.Windows.Forms.DateTimePicker();
            this.labelAuftragcode = new System.Windows.Forms.Label();
            this.textBoxAuftragcode = new SydanixTextBox();
            this.checkBoxPreisbasis = new System.Windows.Forms.CheckBox();
            this.dateTimePickerPreisbasis = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerAngebotsfristDate = new System.Windows.Forms.DateTimePicker();
            this.checkBoxAngebotsfrist = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.currencySelector = new CurrencySelector();
            this.dateTimePickerAngebotsfristTime = new System.Windows.Forms.DateTimePicker();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.textBoxBieter = new SydanixTextBox();
            this.contactEditControlAuftraggeber = new ContactEditControl();
            this.contactEditControlVergebendeStelle = new ContactEditControl();
            this.contactEditControlLvErsteller = new ContactEditControl();
            this.contactEditControlBieter = new ContactEditControl();
            this.radioButtonNoPriceparts = new System.Windows.Forms.RadioButton();
            this.radioButtonTwoPriceParts = new System.Windows.Forms.RadioButton();
            this.buttonTaxDetail = new AvaPenButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelSpeichername = new System.Windows.Forms.TableLayoutPanel();
            this.buttonRenameProject = new AvaButton();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxLv = new SydanixTextBox();
            this.textBoxProjekt = new SydanixTextBox();
            this.tabPageNotes = new System.Windows.Forms.TabPage();
            this.tabPageGaeb = new System.Windows.Forms.TabPage();
            this.tabPageStatistics = new System.Windows.Forms.TabPage();
            this.dataGridViewStatistics = new AvaDataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).BeginInit();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageMain.SuspendLayout();
            this.tableLayoutPanelData.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanelSpeichername.SuspendLayout();
            this.tabPageNotes.SuspendLayout();
            this.tabPageGaeb.SuspendLayout();
            this.tabPageStatistics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStatistics)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileDialogLogo
            // 
            this.openFileDialogLogo.FileName = "openFileDialog";
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(769, 739);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonOk.TabIndex = 51;
            this.buttonOk.Text = "Okay";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(875, 739);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.TabIndex = 52;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // avaErrorProvider
            // 
            this.avaErrorProvider.ContainerControl = this;
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 3;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelMain.Controls.Add(this.tabControl, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonOk, 1, 1);
            this.tableLayoutPanelMain.Controls.Add(this.buttonCancel, 2, 1);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(978, 766);
            this.tableLayoutPanelMain.TabIndex = 93;
            // 
            // tabControl
            // 
            this.tableLayoutPanelMain.SetColumnSpan(this.tabControl, 3);
            this.tabControl.Controls.Add(this.tabPageMain);
            this.tabControl.Controls.Add(this.tabPageNotes);
            this.tabControl.Controls.Add(this.tabPageGaeb);
            this.tabControl.Controls.Add(this.tabPageStatistics);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl.ItemSize = new System.Drawing.Size(80, 21);
            this.tabControl.Location = new System.Drawing.Point(3, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(972, 730);
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl.TabIndex = 92;
            this.tabControl.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControl_DrawItem);
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPageMain
            // 
            this.tabPageMain.Controls.Add(this.tableLayoutPanelData);
            this.tabPageMain.Location = new System.Drawing.Point(4, 25);
            this.tabPageMain.Name = "tabPageMain";
            this.tabPageMain.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageMain.Size = new System.Drawing.Size(964, 701);
            this.tabPageMain.TabIndex = 0;
            this.tabPageMain.Text = "Daten";
            this.tabPageMain.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelData
            // 
            this.tableLayoutPanelData.ColumnCount = 4;
            this.tableLayoutPanelData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.tableLayoutPanelData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
            this.tableLayoutPanelData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.tableLayoutPanelData.Controls.Add(this.textBoxPreisanteil2, 2, 13);
            this.tableLayoutPanelData.Controls.Add(this.labelTax, 0, 15);
            this.tableLayoutPanelData.Controls.Add(this.textBoxPreisanteil1, 2, 12);
            this.tableLayoutPanelData.Controls.Add(this.labelPreisanteil2, 1, 13);
            this.tableLayoutPanelData.Controls.Add(this.textBoxTax, 1, 15);
            this.tableLayoutPanelData.Controls.Add(this.textBoxLVVorhaben, 1, 4);
            this.tableLayoutPanelData.Controls.Add(this.labelPreisanteil1, 1, 12);
            this.tableLayoutPanelData.Controls.Add(this.label2, 0, 4);
            this.tableLayoutPanelData.Controls.Add(this.textBoxLVBezeichnung, 1, 3);
            this.tableLayoutPanelData.Controls.Add(this.buttonHeaderFooter, 3, 2);
            this.tableLayoutPanelData.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanelData.Controls.Add(this.label1, 0, 3);
            this.tableLayoutPanelData.Controls.Add(this.labelLvErsteller, 0, 9);
            this.tableLayoutPanelData.Controls.Add(this.textBoxLVCode, 1, 2);
            this.tableLayoutPanelData.Controls.Add(this.textBoxLvErsteller, 1, 9);
            this.tableLayoutPanelData.Controls.Add(this.labelBieter, 0, 10);
            this.tableLayoutPanelData.Controls.Add(this.labelAuftraggeber, 0, 7);
            this.tableLayoutPanelData.Controls.Add(this.labelVergebendeStelle, 0, 8);
            this.tableLayoutPanelData.Controls.Add(this.textBoxVergebendeStelle, 1, 8);
            this.tableLayoutPanelData.Controls.Add(this.textBoxAuftragsgeber, 1, 7);
            this.tableLayoutPanelData.Controls.Add(this.checkBoxLVStand, 0, 16);
            this.tableLayoutPanelData.Controls.Add(this.dateTimePickerBearbeitungsstand, 1, 16);
            this.tableLayoutPanelData.Controls.Add(this.labelAuftragcode, 0, 5);
            this.tableLayoutPanelData.Controls.Add(this.textBoxAuftragcode, 1, 5);
            this.tableLayoutPanelData.Controls.Add(this.checkBoxPreisbasis, 0, 17);
            this.tableLayoutPanelData.Controls.Add(this.dateTimePickerPreisbasis, 1, 17);
            this.tableLayoutPanelData.Controls.Add(this.dateTimePickerAngebotsfristDate, 1, 18);
            this.tableLayoutPanelData.Controls.Add(this.checkBoxAngebotsfrist, 0, 18);
            this.tableLayoutPanelData.Controls.Add(this.label6, 0, 14);
            this.tableLayoutPanelData.Controls.Add(this.currencySelector, 1, 14);
            this.tableLayoutPanelData.Controls.Add(this.dateTimePickerAngebotsfristTime, 3, 18);
            this.tableLayoutPanelData.Controls.Add(this.flowLayoutPanel1, 1, 20);
            this.tableLayoutPanelData.Controls.Add(this.textBoxBieter, 1, 10);
            this.tableLayoutPanelData.Controls.Add(this.contactEditControlAuftraggeber, 3, 7);
            this.tableLayoutPanelData.Controls.Add(this.contactEditControlVergebendeStelle, 3, 8);
            this.tableLayoutPanelData.Controls.Add(this.contactEditControlLvErsteller, 3, 9);
            this.tableLayoutPanelData.Controls.Add(this.contactEditControlBieter, 3, 10);
            this.tableLayoutPanelData.Controls.Add(this.radioButtonNoPriceparts, 0, 12);
            this.tableLayoutPanelData.Controls.Add(this.radioButtonTwoPriceParts, 0, 13);
            this.tableLayoutPanelData.Controls.Add(this.buttonTaxDetail, 2, 15);
            this.tableLayoutPanelData.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanelData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelData.Location = new System.Drawing.Point(4, 3);
            this.tableLayoutPanelData.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.tableLayoutPanelData.Name = "tableLayoutPanelData";
            this.tableLayoutPanelData.RowCount = 18;
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanelData.Size = new System.Drawing.Size(956, 695);
            this.tableLayoutPanelData.TabIndex = 91;
            // 
            // textBoxPreisanteil2
            // 
            this.textBoxPreisanteil2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPreisanteil2.DelayedTextChangedTimeout = 3000;
            this.textBoxPreisanteil2.InputMask = TextBoxInputMask.None;
            this.textBoxPreisanteil2.Location = new System.Drawing.Point(295, 344);
            this.textBoxPreisanteil2.MinimumSize = new System.Drawing.Size(0, 0);
            this.textBoxPreisanteil2.Name = "textBoxPreisanteil2";
            this.textBoxPreisanteil2.Size = new System.Drawing.Size(483, 24);
            this.textBoxPreisanteil2.TabIndex = 2;
            // 
            // labelTax
            // 
            this.labelTax.AutoSize = true;
            this.labelTax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTax.Location = new System.Drawing.Point(3, 404);
            this.labelTax.Margin = new System.Windows.Forms.Padding(3);
            this.labelTax.Name = "labelTax";
            this.labelTax.Size = new System.Drawing.Size(169, 24);
            this.labelTax.TabIndex = 83;
            this.labelTax.Text = "Umsatzsteuer [%]";
            this.labelTax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxPreisanteil1
            // 
            this.textBoxPreisanteil1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPreisanteil1.DelayedTextChangedTimeout = 3000;
            this.textBoxPreisanteil1.InputMask = TextBoxInputMask.None;
            this.textBoxPreisanteil1.Location = new System.Drawing.Point(295, 314);
            this.textBoxPreisanteil1.MinimumSize = new System.Drawing.Size(0, 0);
            this.textBoxPreisanteil1.Name = "textBoxPreisanteil1";
            this.textBoxPreisanteil1.Size = new System.Drawing.Size(483, 24);
            this.textBoxPreisanteil1.TabIndex = 1;
            // 
            // labelPreisanteil2
            // 
            this.labelPreisanteil2.AutoSize = true;
            this.labelPreisanteil2.Location = new System.Drawing.Point(179, 349);
            this.labelPreisanteil2.Margin = new System.Windows.Forms.Padding(4, 8, 4, 7);
            this.labelPreisanteil2.Name = "labelPreisanteil2";
            this.labelPreisanteil2.Size = new System.Drawing.Size(70, 15);
            this.labelPreisanteil2.TabIndex = 92;
            this.labelPreisanteil2.Text = "Preisanteil 2";
            // 
            // textBoxTax
            // 
            this.textBoxTax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(240)))));
            this.textBoxTax.DecimalDigits = 2;
            this.textBoxTax.DecimalValue = 0.00m;
            this.textBoxTax.DelayedTextChangedTimeout = 3000;
            this.textBoxTax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTax.InputMask = TextBoxInputMask.None;
            this.textBoxTax.Location = new System.Drawing.Point(178, 404);
            this.textBoxTax.MaxLength = 10;
            this.textBoxTax.MaxValue = 0m;
            this.textBoxTax.MinimumSize = new System.Drawing.Size(0, 0);
            this.textBoxTax.MinValue = 0m;
            this.textBoxTax.Name = "textBoxTax";
            this.textBoxTax.TabIndex = 28;
            this.textBoxTax.UserInputChanged += new System.EventHandler(this.textBoxTax_UserInputChanged);
            // 
            // textBoxLVVorhaben
            // 
            this.tableLayoutPanelData.SetColumnSpan(this.textBoxLVVorhaben, 2);
            this.textBoxLVVorhaben.DelayedTextChangedTimeout = 3000;
            this.textBoxLVVorhaben.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLVVorhaben.InputMask = TextBoxInputMask.None;
            this.textBoxLVVorhaben.Location = new System.Drawing.Point(178, 116);
            this.textBoxLVVorhaben.MaxLength = 255;
            this.textBoxLVVorhaben.MinimumSize = new System.Drawing.Size(0, 0);
            this.textBoxLVVorhaben.Name = "textBoxLVVorhaben";
            this.textBoxLVVorhaben.TabIndex = 4;
            // 
            // labelPreisanteil1
            // 
            this.labelPreisanteil1.AutoSize = true;
            this.labelPreisanteil1.Location = new System.Drawing.Point(179, 319);
            this.labelPreisanteil1.Margin = new System.Windows.Forms.Padding(4, 8, 4, 7);
            this.labelPreisanteil1.Name = "labelPreisanteil1";
            this.labelPreisanteil1.Size = new System.Drawing.Size(70, 15);
            this.labelPreisanteil1.TabIndex = 90;
            this.labelPreisanteil1.Text = "Preisanteil 1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 116);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(169, 24);
            this.label2.TabIndex = 39;
            this.label2.Text = "Vorhaben";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxLVBezeichnung
            // 
            this.tableLayoutPanelData.SetColumnSpan(this.textBoxLVBezeichnung, 2);
            this.textBoxLVBezeichnung.DelayedTextChangedTimeout = 3000;
            this.textBoxLVBezeichnung.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLVBezeichnung.InputMask = TextBoxInputMask.None;
            this.textBoxLVBezeichnung.Location = new System.Drawing.Point(178, 86);
            this.textBoxLVBezeichnung.MaxLength = 255;
            this.textBoxLVBezeichnung.MinimumSize = new System.Drawing.Size(0, 0);
            this.textBoxLVBezeichnung.Name = "textBoxLVBezeichnung";
            this.textBoxLVBezeichnung.TabIndex = 3;
            // 
            // buttonHeaderFooter
            // 
            this.buttonHeaderFooter.Location = new System.Drawing.Point(784, 56);
            this.buttonHeaderFooter.Name = "buttonHeaderFooter";
            this.buttonHeaderFooter.Role = ButtonRole.Secondary;
            this.buttonHeaderFooter.TabIndex = 2;
            this.buttonHeaderFooter.Text = "Kopf- und Fußzeile";
            this.buttonHeaderFooter.UseVisualStyleBackColor = true;
            this.buttonHeaderFooter.Click += new System.EventHandler(this.buttonDruckDaten_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(3, 56);
            this.label3.Margin = new System.Windows.Forms.Padding(3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(169, 24);
            this.label3.TabIndex = 35;
            this.label3.Text = "LV - Code";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 86);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(169, 24);
            this.label1.TabIndex = 37;
            this.label1.Text = "LV - Bezeichnung";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLvErsteller
            // 
            this.labelLvErsteller.AutoSize = true;
            this.labelLvErsteller.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelLvErsteller.Location = new System.Drawing.Point(3, 245);
            this.labelLvErsteller.Margin = new System.Windows.Forms.Padding(3);
            this.labelLvErsteller.Name = "labelLvErsteller";
            this.labelLvErsteller.Size = new System.Drawing.Size(169, 24);
            this.labelLvErsteller.TabIndex = 83;
            this.labelLvErsteller.Text = "LV-Ersteller";
            this.labelLvErsteller.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxLVCode
            // 
            this.tableLayoutPanelData.SetColumnSpan(this.textBoxLVCode, 2);
            this.textBoxLVCode.DelayedTextChangedTimeout = 3000;
            this.textBoxLVCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLVCode.InputMask = TextBoxInputMask.None;
            this.textBoxLVCode.Location = new System.Drawing.Point(178, 56);
            this.textBoxLVCode.MaxLength = 255;
            this.textBoxLVCode.MinimumSize = new System.Drawing.Size(0, 0);
            this.textBoxLVCode.Name = "textBoxLVCode";
            this.textBoxLVCode.TabIndex = 1;
            // 
            // textBoxLvErsteller
            // 
            this.tableLayoutPanelData.SetColumnSpan(this.textBoxLvErsteller, 2);
            this.textBoxLvErsteller.DelayedTextChangedTimeout = 3000;
            this.textBoxLvErsteller.InputMask = TextBoxInputMask.None;
            this.textBoxLvErsteller.Location = new System.Drawing.Point(178, 245);
            this.textBoxLvErsteller.MaxLength = 255;
            this.textBoxLvErsteller.MinimumSize = new System.Drawing.Size(0, 0);
            this.textBoxLvErsteller.Name = "textBoxLvErsteller";
            this.textBoxLvErsteller.Size = new System.Drawing.Size(596, 24);
            this.textBoxLvErsteller.TabIndex = 10;
            // 
            // labelBieter
            // 
            this.labelBieter.AutoSize = true;
            this.labelBieter.Location = new System.Drawing.Point(4, 278);
            this.labelBieter.Margin = new System.Windows.Forms.Padding(4, 6, 4, 3);
            this.labelBieter.Name = "labelBieter";
            this.labelBieter.Size = new System.Drawing.Size(37, 15);
            this.labelBieter.TabIndex = 74;
            this.labelBieter.Text = "Bieter";
            // 
            // labelAuftraggeber
            // 
            this.labelAuftraggeber.AutoSize = true;
            this.labelAuftraggeber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAuftraggeber.Location = new System.Drawing.Point(3, 185);
            this.labelAuftraggeber.Margin = new System.Windows.Forms.Padding(3);
            this.labelAuftraggeber.Name = "labelAuftraggeber";
            this.labelAuftraggeber.Size = new System.Drawing.Size(169, 24);
            this.labelAuftraggeber.TabIndex = 81;
            this.labelAuftraggeber.Text = "Auftraggeber";
            this.labelAuftraggeber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelVergebendeStelle
            // 
            this.labelVergebendeStelle.AutoSize = true;
            this.labelVergebendeStelle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelVergebendeStelle.Location = new System.Drawing.Point(3, 215);
            this.labelVergebendeStelle.Margin = new System.Windows.Forms.Padding(3);
            this.labelVergebendeStelle.Name = "labelVergebendeStelle";
            this.labelVergebendeStelle.Size = new System.Drawing.Size(169, 24);
            this.labelVergebendeStelle.TabIndex = 82;
            this.labelVergebendeStelle.Text = "Vergebende Stelle";
            this.labelVergebendeStelle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxVergebendeStelle
            // 
            this.tableLayoutPanelData.SetColumnSpan(this.textBoxVergebendeStelle, 2);
            this.textBoxVergebendeStelle.DelayedTextChangedTimeout = 3000;
            this.textBoxVergebendeStelle.InputMask = TextBoxInputMask.None;
            this.textBoxVergebendeStelle.Location = new System.Drawing.Point(178, 215);
            this.textBoxVergebendeStelle.MaxLength = 255;
            this.textBoxVergebendeStelle.MinimumSize = new System.Drawing.Size(0, 0);
            this.textBoxVergebendeStelle.Name = "textBoxVergebendeStelle";
            this.textBoxVergebendeStelle.Size = new System.Drawing.Size(596, 24);
            this.textBoxVergebendeStelle.TabIndex = 8;
            // 
            // textBoxAuftragsgeber
            // 
            this.tableLayoutPanelData.SetColumnSpan(this.textBoxAuftragsgeber, 2);
            this.textBoxAuftragsgeber.DelayedTextChangedTimeout = 3000;
            this.textBoxAuftragsgeber.InputMask = TextBoxInputMask.None;
            this.textBoxAuftragsgeber.Location = new System.Drawing.Point(178, 185);
            this.textBoxAuftragsgeber.MaxLength = 255;
            this.textBoxAuftragsgeber.MinimumSize = new System.Drawing.Size(0, 0);
            this.textBoxAuftragsgeber.Name = "textBoxAuftragsgeber";
            this.textBoxAuftragsgeber.Size = new System.Drawing.Size(596, 24);
            this.textBoxAuftragsgeber.TabIndex = 6;
            // 
            // checkBoxLVStand
            // 
            this.checkBoxLVStand.AutoSize = true;
            this.checkBoxLVStand.Location = new System.Drawing.Point(4, 437);
            this.checkBoxLVStand.Margin = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.checkBoxLVStand.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxLVStand.Name = "checkBoxLVStand";
            this.checkBoxLVStand.Size = new System.Drawing.Size(141, 19);
            this.checkBoxLVStand.TabIndex = 30;
            this.checkBoxLVStand.Text = "LV-Bearbeitungsstand";
            this.checkBoxLVStand.UseVisualStyleBackColor = true;
            this.checkBoxLVStand.CheckedChanged += new System.EventHandler(this.checkBoxLVStand_CheckedChanged);
            // 
            // dateTimePickerBearbeitungsstand
            // 
            this.tableLayoutPanelData.SetColumnSpan(this.dateTimePickerBearbeitungsstand, 2);
            this.dateTimePickerBearbeitungsstand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimePickerBearbeitungsstand.Enabled = false;
            this.dateTimePickerBearbeitungsstand.Location = new System.Drawing.Point(178, 434);
            this.dateTimePickerBearbeitungsstand.Name = "dateTimePickerBearbeitungsstand";
            this.dateTimePickerBearbeitungsstand.Size = new System.Drawing.Size(600, 23);
            this.dateTimePickerBearbeitungsstand.TabIndex = 31;
            // 
            // labelAuftragcode
            // 
            this.labelAuftragcode.AutoSize = true;
            this.labelAuftragcode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAuftragcode.Location = new System.Drawing.Point(3, 146);
            this.labelAuftragcode.Margin = new System.Windows.Forms.Padding(3);
            this.labelAuftragcode.Name = "labelAuftragcode";
            this.labelAuftragcode.Size = new System.Drawing.Size(169, 24);
            this.labelAuftragcode.TabIndex = 93;
            this.labelAuftragcode.Text = "Auftragcode";
            this.labelAuftragcode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxAuftragcode
            // 
            this.tableLayoutPanelData.SetColumnSpan(this.textBoxAuftragcode, 2);
            this.textBoxAuftragcode.DelayedTextChangedTimeout = 3000;
            this.textBoxAuftragcode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAuftragcode.InputMask = TextBoxInputMask.None;
            this.textBoxAuftragcode.Location = new System.Drawing.Point(178, 146);
            this.textBoxAuftragcode.MaxLength = 255;
            this.textBoxAuftragcode.MinimumSize = new System.Drawing.Size(0, 0);
            this.textBoxAuftragcode.Name = "textBoxAuftragcode";
            this.textBoxAuftragcode.TabIndex = 5;
            // 
            // checkBoxPreisbasis
            // 
            this.checkBoxPreisbasis.AutoSize = true;
            this.checkBoxPreisbasis.Location = new System.Drawing.Point(4, 467);
            this.checkBoxPreisbasis.Margin = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.checkBoxPreisbasis.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxPreisbasis.Name = "checkBoxPreisbasis";
            this.checkBoxPreisbasis.Size = new System.Drawing.Size(124, 19);
            this.checkBoxPreisbasis.TabIndex = 32;
            this.checkBoxPreisbasis.Text = "Preisbasis - Datum";
            this.checkBoxPreisbasis.UseVisualStyleBackColor = true;
            this.checkBoxPreisbasis.CheckedChanged += new System.EventHandler(this.checkBoxPreisbasis_CheckedChanged);
            // 
            // dateTimePickerPreisbasis
            // 
            this.tableLayoutPanelData.SetColumnSpan(this.dateTimePickerPreisbasis, 2);
            this.dateTimePickerPreisbasis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimePickerPreisbasis.Enabled = false;
            this.dateTimePickerPreisbasis.Location = new System.Drawing.Point(178, 464);
            this.dateTimePickerPreisbasis.Name = "dateTimePickerPreisbasis";
            this.dateTimePickerPreisbasis.Size = new System.Drawing.Size(600, 23);
            this.dateTimePickerPreisbasis.TabIndex = 33;
            // 
            // dateTimePickerAngebotsfristDate
            // 
            this.tableLayoutPanelData.SetColumnSpan(this.dateTimePickerAngebotsfristDate, 2);
            this.dateTimePickerAngebotsfristDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimePickerAngebotsfristDate.Enabled = false;
            this.dateTimePickerAngebotsfristDate.Location = new System.Drawing.Point(178, 494);
            this.dateTimePickerAngebotsfristDate.Name = "dateTimePickerAngebotsfristDate";
            this.dateTimePickerAngebotsfristDate.Size = new System.Drawing.Size(600, 23);
            this.dateTimePickerAngebotsfristDate.TabIndex = 35;
            // 
            // checkBoxAngebotsfrist
            // 
            this.checkBoxAngebotsfrist.AutoSize = true;
            this.checkBoxAngebotsfrist.Location = new System.Drawing.Point(4, 497);
            this.checkBoxAngebotsfrist.Margin = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.checkBoxAngebotsfrist.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxAngebotsfrist.Name = "checkBoxAngebotsfrist";
            this.checkBoxAngebotsfrist.Size = new System.Drawing.Size(97, 19);
            this.checkBoxAngebotsfrist.TabIndex = 34;
            this.checkBoxAngebotsfrist.Text = "Angebotsfrist";
            this.checkBoxAngebotsfrist.UseVisualStyleBackColor = true;
            this.checkBoxAngebotsfrist.CheckedChanged += new System.EventHandler(this.checkBoxAngebotsfrist_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(3, 374);
            this.label6.Margin = new System.Windows.Forms.Padding(3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(169, 24);
            this.label6.TabIndex = 86;
            this.label6.Text = "Währung:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // currencySelector
            // 
            this.tableLayoutPanelData.SetColumnSpan(this.currencySelector, 2);
            this.currencySelector.Enabled = false;
            this.currencySelector.Location = new System.Drawing.Point(179, 374);
            this.currencySelector.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.currencySelector.MaximumSize = new System.Drawing.Size(0, 0);
            this.currencySelector.MinimumSize = new System.Drawing.Size(0, 0);
            this.currencySelector.Name = "currencySelector";
            this.currencySelector.Size = new System.Drawing.Size(233, 24);
            this.currencySelector.TabIndex = 18;
            this.currencySelector.Value = null;
            // 
            // dateTimePickerAngebotsfristTime
            // 
            this.dateTimePickerAngebotsfristTime.Enabled = false;
            this.dateTimePickerAngebotsfristTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerAngebotsfristTime.Location = new System.Drawing.Point(784, 494);
            this.dateTimePickerAngebotsfristTime.Name = "dateTimePickerAngebotsfristTime";
            this.dateTimePickerAngebotsfristTime.ShowUpDown = true;
            this.dateTimePickerAngebotsfristTime.Size = new System.Drawing.Size(167, 23);
            this.dateTimePickerAngebotsfristTime.TabIndex = 36;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(175, 660);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(117, 35);
            this.flowLayoutPanel1.TabIndex = 102;
            // 
            // textBoxBieter
            // 
            this.tableLayoutPanelData.SetColumnSpan(this.textBoxBieter, 2);
            this.textBoxBieter.DelayedTextChangedTimeout = 3000;
            this.textBoxBieter.InputMask = TextBoxInputMask.None;
            this.textBoxBieter.Location = new System.Drawing.Point(178, 275);
            this.textBoxBieter.MaxLength = 255;
            this.textBoxBieter.MinimumSize = new System.Drawing.Size(0, 0);
            this.textBoxBieter.Name = "textBoxBieter";
            this.textBoxBieter.Size = new System.Drawing.Size(596, 24);
            this.textBoxBieter.TabIndex = 12;
            // 
            // contactEditControlAuftraggeber
            // 
            this.contactEditControlAuftraggeber.AllowExport = false;
            this.contactEditControlAuftraggeber.AllowImport = false;
            this.contactEditControlAuftraggeber.Location = new System.Drawing.Point(781, 182);
            this.contactEditControlAuftraggeber.Margin = new System.Windows.Forms.Padding(0);
            this.contactEditControlAuftraggeber.Name = "contactEditControlAuftraggeber";
            this.contactEditControlAuftraggeber.ReadOnly = false;
            this.contactEditControlAuftraggeber.ShowContactEdit = true;
            this.contactEditControlAuftraggeber.Size = new System.Drawing.Size(115, 30);
            this.contactEditControlAuftraggeber.TabIndex = 7;
            // 
            // contactEditControlVergebendeStelle
            // 
            this.contactEditControlVergebendeStelle.AllowExport = false;
            this.contactEditControlVergebendeStelle.AllowImport = false;
            this.contactEditControlVergebendeStelle.Location = new System.Drawing.Point(781, 212);
            this.contactEditControlVergebendeStelle.Margin = new System.Windows.Forms.Padding(0);
            this.contactEditControlVergebendeStelle.Name = "contactEditControlVergebendeStelle";
            this.contactEditControlVergebendeStelle.ReadOnly = false;
            this.contactEditControlVergebendeStelle.ShowContactEdit = true;
            this.contactEditControlVergebendeStelle.Size = new System.Drawing.Size(115, 30);
            this.contactEditControlVergebendeStelle.TabIndex = 9;
            // 
            // contactEditControlLvErsteller
            // 
            this.contactEditControlLvErsteller.AllowExport = false;
            this.contactEditControlLvErsteller.AllowImport = false;
            this.contactEditControlLvErsteller.Location = new System.Drawing.Point(781, 242);
            this.contactEditControlLvErsteller.Margin = new System.Windows.Forms.Padding(0);
            this.contactEditControlLvErsteller.Name = "contactEditControlLvErsteller";
            this.contactEditControlLvErsteller.ReadOnly = false;
            this.contactEditControlLvErsteller.ShowContactEdit = true;
            this.contactEditControlLvErsteller.Size = new System.Drawing.Size(115, 30);
            this.contactEditControlLvErsteller.TabIndex = 11;
            // 
            // contactEditControlBieter
            // 
            this.contactEditControlBieter.AllowExport = false;
            this.contactEditControlBieter.AllowImport = false;
            this.contactEditControlBieter.Location = new System.Drawing.Point(781, 272);
            this.contactEditControlBieter.Margin = new System.Windows.Forms.Padding(0);
            this.contactEditControlBieter.Name = "contactEditControlBieter";
            this.contactEditControlBieter.ReadOnly = false;
            this.contactEditControlBieter.ShowContactEdit = true;
            this.contactEditControlBieter.Size = new System.Drawing.Size(115, 30);
            this.contactEditControlBieter.TabIndex = 13;
            // 
            // radioButtonNoPriceparts
            // 
            this.radioButtonNoPriceparts.AutoSize = true;
            this.radioButtonNoPriceparts.Location = new System.Drawing.Point(3, 313);
            this.radioButtonNoPriceparts.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonNoPriceparts.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonNoPriceparts.Name = "radioButtonNoPriceparts";
            this.radioButtonNoPriceparts.Size = new System.Drawing.Size(169, 26);
            this.radioButtonNoPriceparts.TabIndex = 1;
            this.radioButtonNoPriceparts.TabStop = true;
            this.radioButtonNoPriceparts.Text = "Keine Preisanteile";
            this.radioButtonNoPriceparts.UseVisualStyleBackColor = true;
            this.radioButtonNoPriceparts.CheckedChanged += new System.EventHandler(this.radioButtonPriceparts_CheckedChanged);
            // 
            // radioButtonTwoPriceParts
            // 
            this.radioButtonTwoPriceParts.AutoSize = true;
            this.radioButtonTwoPriceParts.Location = new System.Drawing.Point(3, 343);
            this.radioButtonTwoPriceParts.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonTwoPriceParts.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonTwoPriceParts.Name = "radioButtonTwoPriceParts";
            this.radioButtonTwoPriceParts.Size = new System.Drawing.Size(169, 26);
            this.radioButtonTwoPriceParts.TabIndex = 2;
            this.radioButtonTwoPriceParts.TabStop = true;
            this.radioButtonTwoPriceParts.Text = "Zwei Preisanteile";
            this.radioButtonTwoPriceParts.UseVisualStyleBackColor = true;
            this.radioButtonTwoPriceParts.CheckedChanged += new System.EventHandler(this.radioButtonPriceparts_CheckedChanged);
            // 
            // buttonTaxDetail
            // 
            this.buttonTaxDetail.Location = new System.Drawing.Point(295, 404);
            this.buttonTaxDetail.Name = "buttonTaxDetail";
            this.buttonTaxDetail.TabIndex = 29;
            this.buttonTaxDetail.UseVisualStyleBackColor = true;
            this.buttonTaxDetail.Click += new System.EventHandler(this.buttonTaxRate_Click);
            // 
            // groupBox1
            // 
            this.tableLayoutPanelData.SetColumnSpan(this.groupBox1, 3);
            this.groupBox1.Controls.Add(this.tableLayoutPanelSpeichername);
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tableLayoutPanelData.SetRowSpan(this.groupBox1, 2);
            this.groupBox1.Size = new System.Drawing.Size(770, 47);
            this.groupBox1.TabIndex = 103;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Speichername";
            // 
            // tableLayoutPanelSpeichername
            // 
            this.tableLayoutPanelSpeichername.AutoSize = true;
            this.tableLayoutPanelSpeichername.ColumnCount = 5;
            this.tableLayoutPanelSpeichername.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelSpeichername.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSpeichername.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelSpeichername.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSpeichername.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelSpeichername.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanelSpeichername.Controls.Add(this.textBoxProjekt, 1, 0);
            this.tableLayoutPanelSpeichername.Controls.Add(this.label5, 2, 0);
            this.tableLayoutPanelSpeichername.Controls.Add(this.textBoxLv, 3, 0);
            this.tableLayoutPanelSpeichername.Controls.Add(this.buttonRenameProject, 4, 0);
            this.tableLayoutPanelSpeichername.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSpeichername.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelSpeichername.Name = "tableLayoutPanelSpeichername";
            this.tableLayoutPanelSpeichername.RowCount = 1;
            this.tableLayoutPanelSpeichername.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelSpeichername.TabIndex = 0;
            // 
            // buttonRenameProject
            // 
            this.buttonRenameProject.Location = new System.Drawing.Point(639, 18);
            this.buttonRenameProject.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonRenameProject.Name = "buttonRenameProject";
            this.buttonRenameProject.TabIndex = 4;
            this.buttonRenameProject.Text = resources.GetString("buttonRenameProject.Text");
            this.buttonRenameProject.UseVisualStyleBackColor = true;
            this.buttonRenameProject.Click += new System.EventHandler(this.buttonRenameProject_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(351, 24);
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(19, 15);
            this.label5.TabIndex = 3;
            this.label5.Text = "LV";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 22);
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 15);
            this.label4.TabIndex = 2;
            this.label4.Text = "Projekt";
            // 
            // textBoxLv
            // 
            this.textBoxLv.DelayedTextChangedTimeout = 3000;
            this.textBoxLv.InputMask = TextBoxInputMask.None;
            this.textBoxLv.Location = new System.Drawing.Point(382, 18);
            this.textBoxLv.MinimumSize = new System.Drawing.Size(0, 0);
            this.textBoxLv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLv.Name = "textBoxLv";
            this.textBoxLv.ReadOnly = true;
            this.textBoxLv.Size = new System.Drawing.Size(250, 24);
            this.textBoxLv.TabIndex = 1;
            // 
            // textBoxProjekt
            // 
            this.textBoxProjekt.DelayedTextChangedTimeout = 3000;
            this.textBoxProjekt.InputMask = TextBoxInputMask.None;
            this.textBoxProjekt.Location = new System.Drawing.Point(58, 18);
            this.textBoxProjekt.MinimumSize = new System.Drawing.Size(0, 0);
            this.textBoxProjekt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxProjekt.Name = "textBoxProjekt";
            this.textBoxProjekt.ReadOnly = true;
            this.textBoxProjekt.Size = new System.Drawing.Size(279, 24);
            this.textBoxProjekt.TabIndex = 0;
            // 
            // tabPageNotes
            // 
            this.tabPageNotes.Location = new System.Drawing.Point(4, 25);
            this.tabPageNotes.Name = "tabPageNotes";
            this.tabPageNotes.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageNotes.Size = new System.Drawing.Size(964, 701);
            this.tabPageNotes.TabIndex = 1;
            this.tabPageNotes.Text = "Notiz";
            this.tabPageNotes.UseVisualStyleBackColor = true;
            // 
            // tabPageGaeb
            // 
            this.tabPageGaeb.Location = new System.Drawing.Point(4, 25);
            this.tabPageGaeb.Name = "tabPageGaeb";
            this.tabPageGaeb.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageGaeb.Size = new System.Drawing.Size(964, 701);
            this.tabPageGaeb.TabIndex = 2;
            this.tabPageGaeb.Text = "GAEB-Daten";
            this.tabPageGaeb.UseVisualStyleBackColor = true;
            // 
            // tabPageStatistics
            // 
            this.tabPageStatistics.Controls.Add(this.dataGridViewStatistics);
            this.tabPageStatistics.Location = new System.Drawing.Point(4, 25);
            this.tabPageStatistics.Name = "tabPageStatistics";
            this.tabPageStatistics.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageStatistics.Size = new System.Drawing.Size(964, 701);
            this.tabPageStatistics.TabIndex = 3;
            this.tabPageStatistics.Text = "Statistiken";
            this.tabPageStatistics.UseVisualStyleBackColor = true;
            // 
            // dataGridViewStatistics
            // 
            this.dataGridViewStatistics.AllowUserToAddRows = false;
            this.dataGridViewStatistics.AllowUserToDeleteRows = false;
            this.dataGridViewStatistics.AllowUserToResizeColumns = false;
            this.dataGridViewStatistics.AllowUserToResizeRows = false;
            this.dataGridViewStatistics.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewStatistics.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewStatistics.EnableCompactMode = false;
            this.dataGridViewStatistics.Location = new System.Drawing.Point(4, 3);
            this.dataGridViewStatistics.MultiSelect = false;
            this.dataGridViewStatistics.Name = "dataGridViewStatistics";
            this.dataGridViewStatistics.ReadOnly = true;
            this.dataGridViewStatistics.RowHeadersVisible = false;
            this.dataGridViewStatistics.RowTemplate.Height = 24;
            this.dataGridViewStatistics.SelectedIndex = "";
            this.dataGridViewStatistics.SelectionMode = AvaSelectionMode.CellSelect;
            this.dataGridViewStatistics.ShowCellToolTips = false;
            this.dataGridViewStatistics.Size = new System.Drawing.Size(956, 695);
            this.dataGridViewStatistics.TabIndex = 9;
            this.dataGridViewStatistics.VirtualMode = true;
            // 
            // FormProjektdaten
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(978, 766);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormProjektdaten";
            this.Text = "Projektdaten";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormProjektdaten_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).EndInit();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPageMain.ResumeLayout(false);
            this.tableLayoutPanelData.ResumeLayout(false);
            this.tableLayoutPanelData.PerformLayout();
            this.tableLayoutPanelSpeichername.ResumeLayout(false);
            this.tableLayoutPanelSpeichername.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPageNotes.ResumeLayout(false);
            this.tabPageGaeb.ResumeLayout(false);
            this.tabPageStatistics.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStatistics)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private AvaErrorProvider avaErrorProvider;
        private System.Windows.Forms.OpenFileDialog openFileDialogLogo;
        private SydanixPercentTextBox textBoxTax;
        private System.Windows.Forms.Label labelTax;
        private AvaButton buttonHeaderFooter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelData;
        private System.Windows.Forms.RadioButton radioButtonTwoPriceParts;
        private System.Windows.Forms.RadioButton radioButtonNoPriceparts;
        private SydanixTextBox textBoxLVVorhaben;
        private System.Windows.Forms.Label label2;
        private SydanixTextBox textBoxLVBezeichnung;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelLvErsteller;
        private SydanixTextBox textBoxLVCode;
        private SydanixTextBox textBoxLvErsteller;
        private SydanixTextBox textBoxBieter;
        private System.Windows.Forms.Label labelBieter;
        private System.Windows.Forms.Label labelAuftraggeber;
        private System.Windows.Forms.Label labelVergebendeStelle;
        private SydanixTextBox textBoxVergebendeStelle;
        private SydanixTextBox textBoxAuftragsgeber;
        private System.Windows.Forms.CheckBox checkBoxLVStand;
        private System.Windows.Forms.DateTimePicker dateTimePickerBearbeitungsstand;
        private System.Windows.Forms.Label labelAuftragcode;
        private SydanixTextBox textBoxAuftragcode;
        private System.Windows.Forms.CheckBox checkBoxPreisbasis;
        private System.Windows.Forms.DateTimePicker dateTimePickerPreisbasis;
        private System.Windows.Forms.DateTimePicker dateTimePickerAngebotsfristDate;
        private System.Windows.Forms.CheckBox checkBoxAngebotsfrist;
        private System.Windows.Forms.Label label6;
        private CurrencySelector currencySelector;
        private AvaPenButton buttonTaxDetail;
        private System.Windows.Forms.DateTimePicker dateTimePickerAngebotsfristTime;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private AvaButton buttonCancel;
        private AvaButton buttonOk;
        private SydanixTextBox textBoxPreisanteil2;
        private System.Windows.Forms.Label labelPreisanteil2;
        private System.Windows.Forms.Label labelPreisanteil1;
        private SydanixTextBox textBoxPreisanteil1;
        private ContactEditControl contactEditControlAuftraggeber;
        private ContactEditControl contactEditControlVergebendeStelle;
        private ContactEditControl contactEditControlLvErsteller;
        private ContactEditControl contactEditControlBieter;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageMain;
        private System.Windows.Forms.TabPage tabPageNotes;
        private DevXEditor devXEditorNotiz;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSpeichername;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private SydanixTextBox textBoxLv;
        private SydanixTextBox textBoxProjekt;
        private System.Windows.Forms.TabPage tabPageGaeb;
        private ProjektdatenGaebControl projektdatenGaebControl;
        private System.Windows.Forms.TabPage tabPageStatistics;
        private AvaDataGridView dataGridViewStatistics;
        private AvaButton buttonRenameProject;
    }
}
