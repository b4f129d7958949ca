/*
 * A WinForms control that edits a few header values of an LV for an export. SetForm takes the
 * Kenndaten from the export parameters and fills the first tab with LV code, designation, date and
 * additional text. SaveForm writes those control values back into the same object. Code and
 * designation are checked by GaebValidator, and the messages are shown through the error provider,
 * both right after loading and whenever the user changes the text. SetForm must run before
 * SaveForm or the project-data button, because only SetForm sets the held Kenndaten.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using AVALibrary.RichTextEdit;

namespace AVALibrary.ExchangeUi.DataRecording.Gaeb;

public class X81GaebXml32 : AvaExportDataRecordingControl
{
    #region private: fields

    /// <summary>
    /// Stays null until SetForm runs. SaveFormAllgemein writes into this object's GaebData and date
    /// fields, so it is the target of every save.
    /// </summary>
    private LvKenndaten _lvKenndaten;

    #endregion

    #region DesignerCode

    public X81GaebXml32()
    {
        InitializeComponent();

        // Keeps only the first designed page, Allgemein. Clear drops all six pages and Add puts
        // back just this one, so the other designed pages and their controls never appear.
        var prevTabPage = tabControl.TabPages[0];
        tabControl.TabPages.Clear();
        tabControl.TabPages.Add(prevTabPage);
    }

    private void buttonProjectData_Click(object sender, EventArgs e)
    {
        // The null-conditional call skips raising when no handler is attached. Handlers receive
        // whatever _lvKenndaten holds at click time.
        CallGaebProjektdaten?.Invoke(this, new EventArgsTyped<LvKenndaten>(_lvKenndaten));
    }

    #endregion

    private IContainer components;
    private TabControl tabControl;
    private TabPage tabPageAllgemein;
    private TabPage tabPageErweitert;
    private Label label1;
    private Label label3;
    private Label label2;
    private AvaButton buttonCpvEdit;
    private SydanixTextBox textBox3;
    private Label label4;
    private AvaButton button1;
    private SydanixTextBox textBox4;
    private Label label5;
    private TabPage tabPagePreisanteile;
    private TabPage tabPageGliederung;
    private TableLayoutPanel tableLayoutPanelPricePartNames;
    private RadioButton radioButtonThreePriceParts;
    private Label labelPreisanteil3;
    private RadioButton radioButtonTwoPriceParts;
    private SydanixTextBox textBoxPreisanteil2;
    private RadioButton radioButtonNoPriceparts;
    private Label labelPreisanteil2;
    private SydanixTextBox textBoxPreisanteil1;
    private Label labelPreisanteil1;
    private SydanixTextBox textBoxPreisanteil3;
    private Label label6;
    private DateTimePicker dateTimePickerLvDate;
    private SydanixTextBox textBox5;
    private Label label7;
    private TabPage tabPageSums;
    private Label label8;
    private SydanixTextBox textBox6;
    private Label label11;
    private Label label10;
    private Label label9;
    private Label label15;
    private Label label14;
    private Label label13;
    private Label label12;
    private Label label18;
    private Label label17;
    private Label label16;
    private AvaButton button2;
    private SydanixTextBox textBox7;
    private Label label19;
    private AvaButton button3;
    private SydanixTextBox textBox8;
    private Label label20;
    private AvaButton button4;
    private Label label21;
    private SydanixTextBox textBox9;
    private TabPage tabPageNotiz;
    private SydanixTextBox textBoxLvZusatzinfo;
    private AvaButton buttonProjectData;
    private AvaButton button6;
    private SydanixTextBox textBox10;
    private Label label22;
    private DevXEditor devXEditorProjektbeschreibung;
    private SydanixTextBox textBoxLvBezeichnung;
    private SydanixTextBox textBoxLvCode;
    private RadioButton radioButtonSixPriceParts;
    private RadioButton radioButtonFourPriceParts;
    private RadioButton radioButtoFivePriceParts;
    private Label label23;
    private Label label24;
    private Label label25;
    private SydanixTextBox textBoxPreisanteil4;
    private SydanixTextBox textBoxPreisanteil5;
    private SydanixTextBox textBoxPreisanteil6;
    private TableLayoutPanel tableLayoutPanel;
    private Label label26;
    private AvaErrorProvider avaErrorProvider;

    public override void SetForm(ExportSpecificUi eid)
    {
        _lvKenndaten = eid.ParamsLv.Kenndaten;
        SetFormAllgemein();
    }

    public override void SaveForm()
    {
        SaveFormAllgemein();
    }

    /// <summary>
    /// Always returns false, whatever messages the error provider currently shows.
    /// </summary>
    public override bool HasError()
    {
       return false;
    }

    private void SetFormAllgemein()
    {
        // The LV code box shows GaebData.LvName and the designation box shows LvBezeichnung;
        // SaveFormAllgemein writes them back to the same members.
        textBoxLvCode.Text = _lvKenndaten.GaebData.LvName;
        textBoxLvBezeichnung.Text = _lvKenndaten.GaebData.LvBezeichnung;
        dateTimePickerLvDate.Value = _lvKenndaten.BearbeitungsstandDate.ToDateTime();
        // The stored LargeString is cast to string for the text box; SaveFormAllgemein casts it
        // back.
        textBoxLvZusatzinfo.Text = (string)_lvKenndaten.GaebData.ZusatzText;

        // Calls both handlers once so loaded values that fail validation are marked at once, not
        // only after the user edits. They need the real boxes as sender, since each casts sender
        // to TextBox.
        textBoxLvBezeichnung_UserInputChanged(textBoxLvBezeichnung, EventArgs.Empty);
        textBoxLvCode_UserInputChanged(textBoxLvCode, EventArgs.Empty);
    }

    private void SaveFormAllgemein()
    {
        _lvKenndaten.GaebData.LvName = textBoxLvCode.Text;
        _lvKenndaten.GaebData.LvBezeichnung = textBoxLvBezeichnung.Text;
        // Converts the picker value back into the AvaDateTime type that the load step read through
        // ToDateTime.
        _lvKenndaten.BearbeitungsstandDate = new AvaDateTime(dateTimePickerLvDate.Value, false);
        _lvKenndaten.GaebData.ZusatzText = (LargeString)textBoxLvZusatzinfo.Text;
    }

    private void textBoxLvBezeichnung_UserInputChanged(object sender, EventArgs e)
    {
        var box = (TextBox)sender;
        // The validator's return value becomes the error text shown next to this box.
        avaErrorProvider.SetError(box, GaebValidator.CheckLvBezeichnung(box.Text, false, ""));
    }

    private void textBoxLvCode_UserInputChanged(object sender, EventArgs e)
    {
        var box = (TextBox)sender;
        // Same pattern as the designation check, but CheckLvName takes only the text.
        avaErrorProvider.SetError(box, GaebValidator.CheckLvName(box.Text));
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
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
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageAllgemein = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label26 = new System.Windows.Forms.Label();
            this.buttonProjectData = new LanbeVio.UiControls.AvaButton();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxLvZusatzinfo = new LanbeVio.UiControls.SydanixTextBox();
            this.textBoxLvBezeichnung = new LanbeVio.UiControls.SydanixTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePickerLvDate = new System.Windows.Forms.DateTimePicker();
            this.textBoxLvCode = new LanbeVio.UiControls.SydanixTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tabPageErweitert = new System.Windows.Forms.TabPage();
            this.button6 = new LanbeVio.UiControls.AvaPenButton();
            this.textBox10 = new LanbeVio.UiControls.SydanixTextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.button4 = new LanbeVio.UiControls.AvaPenButton();
            this.label21 = new System.Windows.Forms.Label();
            this.textBox9 = new LanbeVio.UiControls.SydanixTextBox();
            this.button3 = new LanbeVio.UiControls.AvaPenButton();
            this.textBox8 = new LanbeVio.UiControls.SydanixTextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.button2 = new LanbeVio.UiControls.AvaPenButton();
            this.textBox7 = new LanbeVio.UiControls.SydanixTextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.textBox5 = new LanbeVio.UiControls.SydanixTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.button1 = new LanbeVio.UiControls.AvaPenButton();
            this.textBox4 = new LanbeVio.UiControls.SydanixTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonCpvEdit = new LanbeVio.UiControls.AvaPenButton();
            this.textBox3 = new LanbeVio.UiControls.SydanixTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPagePreisanteile = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelPricePartNames = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonSixPriceParts = new System.Windows.Forms.RadioButton();
            this.radioButtonThreePriceParts = new System.Windows.Forms.RadioButton();
            this.labelPreisanteil3 = new System.Windows.Forms.Label();
            this.radioButtonTwoPriceParts = new System.Windows.Forms.RadioButton();
            this.textBoxPreisanteil2 = new LanbeVio.UiControls.SydanixTextBox();
            this.radioButtonNoPriceparts = new System.Windows.Forms.RadioButton();
            this.labelPreisanteil2 = new System.Windows.Forms.Label();
            this.textBoxPreisanteil1 = new LanbeVio.UiControls.SydanixTextBox();
            this.labelPreisanteil1 = new System.Windows.Forms.Label();
            this.textBoxPreisanteil3 = new LanbeVio.UiControls.SydanixTextBox();
            this.radioButtonFourPriceParts = new System.Windows.Forms.RadioButton();
            this.radioButtoFivePriceParts = new System.Windows.Forms.RadioButton();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.textBoxPreisanteil4 = new LanbeVio.UiControls.SydanixTextBox();
            this.textBoxPreisanteil5 = new LanbeVio.UiControls.SydanixTextBox();
            this.textBoxPreisanteil6 = new LanbeVio.UiControls.SydanixTextBox();
            this.tabPageGliederung = new System.Windows.Forms.TabPage();
            this.tabPageSums = new System.Windows.Forms.TabPage();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox6 = new LanbeVio.UiControls.SydanixTextBox();
            this.tabPageNotiz = new System.Windows.Forms.TabPage();
            this.devXEditorProjektbeschreibung = new AVALibrary.RichTextEdit.DevXEditor();
            this.avaErrorProvider = new LanbeVio.UiControls.AvaErrorProvider();
            this.tabControl.SuspendLayout();
            this.tabPageAllgemein.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.tabPageErweitert.SuspendLayout();
            this.tabPagePreisanteile.SuspendLayout();
            this.tableLayoutPanelPricePartNames.SuspendLayout();
            this.tabPageSums.SuspendLayout();
            this.tabPageNotiz.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageAllgemein);
            this.tabControl.Controls.Add(this.tabPageErweitert);
            this.tabControl.Controls.Add(this.tabPagePreisanteile);
            this.tabControl.Controls.Add(this.tabPageGliederung);
            this.tabControl.Controls.Add(this.tabPageSums);
            this.tabControl.Controls.Add(this.tabPageNotiz);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(712, 495);
            this.tabControl.TabIndex = 0;
            // 
            // tabPageAllgemein
            // 
            this.tabPageAllgemein.Controls.Add(this.tableLayoutPanel);
            this.tabPageAllgemein.Location = new System.Drawing.Point(4, 24);
            this.tabPageAllgemein.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPageAllgemein.Name = "tabPageAllgemein";
            this.tabPageAllgemein.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageAllgemein.Size = new System.Drawing.Size(704, 467);
            this.tabPageAllgemein.TabIndex = 0;
            this.tabPageAllgemein.Text = "Allgemein";
            this.tabPageAllgemein.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 116F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel.Controls.Add(this.label26, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.buttonProjectData, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.textBoxLvZusatzinfo, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.textBoxLvBezeichnung, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.dateTimePickerLvDate, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.textBoxLvCode, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.label6, 0, 3);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(4, 3);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 6;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(696, 461);
            this.tableLayoutPanel.TabIndex = 11;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label26.Location = new System.Drawing.Point(4, 114);
            this.label26.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(108, 317);
            this.label26.TabIndex = 12;
            this.label26.Text = "Zusatzinfos";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonProjectData
            // 
            this.buttonProjectData.Location = new System.Drawing.Point(4, 434);
            this.buttonProjectData.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.buttonProjectData.Name = "buttonProjectData";
            this.buttonProjectData.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonProjectData.TabIndex = 7;
            this.buttonProjectData.Text = "Projektdaten";
            this.buttonProjectData.UseVisualStyleBackColor = true;
            this.buttonProjectData.Click += new System.EventHandler(this.buttonProjectData_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.label1, 2);
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(4, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(665, 24);
            this.label1.TabIndex = 1;
            this.label1.Text = "Datenaustauschphase: Leistungsbeschreibung";
            // 
            // textBoxLvZusatzinfo
            // 
            this.textBoxLvZusatzinfo.DelayedTextChangedTimeout = 3000;
            this.textBoxLvZusatzinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxLvZusatzinfo.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            this.textBoxLvZusatzinfo.Location = new System.Drawing.Point(120, 117);
            this.textBoxLvZusatzinfo.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBoxLvZusatzinfo.Multiline = true;
            this.textBoxLvZusatzinfo.Name = "textBoxLvZusatzinfo";
            this.textBoxLvZusatzinfo.TabIndex = 8;
            // 
            // textBoxLvBezeichnung
            // 
            this.textBoxLvBezeichnung.DelayedTextChangedTimeout = 3000;
            this.textBoxLvBezeichnung.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left;
            this.textBoxLvBezeichnung.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            this.textBoxLvBezeichnung.Location = new System.Drawing.Point(120, 57);
            this.textBoxLvBezeichnung.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBoxLvBezeichnung.Name = "textBoxLvBezeichnung";
            this.textBoxLvBezeichnung.TabIndex = 10;
            this.textBoxLvBezeichnung.UserInputChanged += new System.EventHandler(this.textBoxLvBezeichnung_UserInputChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(4, 24);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(108, 30);
            this.label2.TabIndex = 3;
            this.label2.Text = "LV - Code*";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dateTimePickerLvDate
            // 
            this.dateTimePickerLvDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimePickerLvDate.Location = new System.Drawing.Point(120, 87);
            this.dateTimePickerLvDate.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.dateTimePickerLvDate.Name = "dateTimePickerLvDate";
            this.dateTimePickerLvDate.Size = new System.Drawing.Size(549, 23);
            this.dateTimePickerLvDate.TabIndex = 5;
            // 
            // textBoxLvCode
            // 
            this.textBoxLvCode.DelayedTextChangedTimeout = 3000;
            this.textBoxLvCode.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left;
            this.textBoxLvCode.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            this.textBoxLvCode.Location = new System.Drawing.Point(120, 27);
            this.textBoxLvCode.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBoxLvCode.Name = "textBoxLvCode";
            this.textBoxLvCode.TabIndex = 9;
            this.textBoxLvCode.UserInputChanged += new System.EventHandler(this.textBoxLvCode_UserInputChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(4, 54);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 30);
            this.label3.TabIndex = 4;
            this.label3.Text = "LV - Bezeichnung*";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(4, 84);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(108, 30);
            this.label6.TabIndex = 6;
            this.label6.Text = "LV - Datum";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageErweitert
            // 
            this.tabPageErweitert.Controls.Add(this.button6);
            this.tabPageErweitert.Controls.Add(this.textBox10);
            this.tabPageErweitert.Controls.Add(this.label22);
            this.tabPageErweitert.Controls.Add(this.button4);
            this.tabPageErweitert.Controls.Add(this.label21);
            this.tabPageErweitert.Controls.Add(this.textBox9);
            this.tabPageErweitert.Controls.Add(this.button3);
            this.tabPageErweitert.Controls.Add(this.textBox8);
            this.tabPageErweitert.Controls.Add(this.label20);
            this.tabPageErweitert.Controls.Add(this.button2);
            this.tabPageErweitert.Controls.Add(this.textBox7);
            this.tabPageErweitert.Controls.Add(this.label19);
            this.tabPageErweitert.Controls.Add(this.textBox5);
            this.tabPageErweitert.Controls.Add(this.label7);
            this.tabPageErweitert.Controls.Add(this.button1);
            this.tabPageErweitert.Controls.Add(this.textBox4);
            this.tabPageErweitert.Controls.Add(this.label5);
            this.tabPageErweitert.Controls.Add(this.buttonCpvEdit);
            this.tabPageErweitert.Controls.Add(this.textBox3);
            this.tabPageErweitert.Controls.Add(this.label4);
            this.tabPageErweitert.Location = new System.Drawing.Point(4, 24);
            this.tabPageErweitert.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPageErweitert.Name = "tabPageErweitert";
            this.tabPageErweitert.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageErweitert.Size = new System.Drawing.Size(704, 467);
            this.tabPageErweitert.TabIndex = 1;
            this.tabPageErweitert.Text = "Erweitert";
            this.tabPageErweitert.UseVisualStyleBackColor = true;
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(479, 62);
            this.button6.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.button6.Name = "button6";
            this.button6.TabIndex = 129;
            this.button6.Text = "…";
            this.button6.UseVisualStyleBackColor = true;
            // 
            // textBox10
            // 
            this.textBox10.Location = new System.Drawing.Point(163, 62);
            this.textBox10.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new System.Drawing.Size(311, 24);
            this.textBox10.TabIndex = 128;
            this.textBox10.Text = "GAEB X81 Testbox";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(33, 68);
            this.label22.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(56, 15);
            this.label22.TabIndex = 127;
            this.label22.Text = "Nachtrag";
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(436, 283);
            this.button4.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.button4.Name = "button4";
            this.button4.TabIndex = 126;
            this.button4.Text = "…";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(65, 288);
            this.label21.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(85, 15);
            this.label21.TabIndex = 125;
            this.label21.Text = "Lohnänderung";
            // 
            // textBox9
            // 
            this.textBox9.Location = new System.Drawing.Point(178, 288);
            this.textBox9.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new System.Drawing.Size(244, 24);
            this.textBox9.TabIndex = 124;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(495, 246);
            this.button3.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.button3.Name = "button3";
            this.button3.TabIndex = 123;
            this.button3.Text = "…";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // textBox8
            // 
            this.textBox8.Location = new System.Drawing.Point(178, 243);
            this.textBox8.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new System.Drawing.Size(308, 24);
            this.textBox8.TabIndex = 122;
            this.textBox8.Text = "GAEB X81 Testbox";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(65, 252);
            this.label20.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(107, 15);
            this.label20.TabIndex = 121;
            this.label20.Text = "Mengenermittlung";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(495, 210);
            this.button2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.button2.Name = "button2";
            this.button2.TabIndex = 120;
            this.button2.Text = "…";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // textBox7
            // 
            this.textBox7.Location = new System.Drawing.Point(178, 213);
            this.textBox7.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new System.Drawing.Size(308, 24);
            this.textBox7.TabIndex = 119;
            this.textBox7.Text = "GAEB X81 Testbox";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(65, 216);
            this.label19.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 15);
            this.label19.TabIndex = 118;
            this.label19.Text = "Kataloge";
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(163, 130);
            this.textBox5.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(311, 24);
            this.textBox5.TabIndex = 117;
            this.textBox5.Text = "GAEB X81 Testbox";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(33, 134);
            this.label7.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(63, 15);
            this.label7.TabIndex = 116;
            this.label7.Text = "Zeiteinheit";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(510, 170);
            this.button1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.button1.Name = "button1";
            this.button1.TabIndex = 114;
            this.button1.Text = "…";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(194, 172);
            this.textBox4.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(308, 24);
            this.textBox4.TabIndex = 113;
            this.textBox4.Text = "GAEB X81 Testbox";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(49, 180);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(118, 15);
            this.label5.TabIndex = 112;
            this.label5.Text = "Katalogzuordnungen";
            // 
            // buttonCpvEdit
            // 
            this.buttonCpvEdit.Location = new System.Drawing.Point(479, 92);
            this.buttonCpvEdit.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.buttonCpvEdit.Name = "buttonCpvEdit";
            this.buttonCpvEdit.TabIndex = 10;
            this.buttonCpvEdit.Text = "…";
            this.buttonCpvEdit.UseVisualStyleBackColor = true;
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(163, 92);
            this.textBox3.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(311, 24);
            this.textBox3.TabIndex = 9;
            this.textBox3.Text = "GAEB X81 Testbox";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(33, 98);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(114, 15);
            this.label4.TabIndex = 8;
            this.label4.Text = "CPV - Normenklatur";
            // 
            // tabPagePreisanteile
            // 
            this.tabPagePreisanteile.Controls.Add(this.tableLayoutPanelPricePartNames);
            this.tabPagePreisanteile.Location = new System.Drawing.Point(4, 24);
            this.tabPagePreisanteile.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPagePreisanteile.Name = "tabPagePreisanteile";
            this.tabPagePreisanteile.Size = new System.Drawing.Size(704, 467);
            this.tabPagePreisanteile.TabIndex = 2;
            this.tabPagePreisanteile.Text = "Preisansteile";
            this.tabPagePreisanteile.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelPricePartNames
            // 
            this.tableLayoutPanelPricePartNames.ColumnCount = 3;
            this.tableLayoutPanelPricePartNames.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanelPricePartNames.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tableLayoutPanelPricePartNames.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPricePartNames.Controls.Add(this.radioButtonSixPriceParts, 0, 5);
            this.tableLayoutPanelPricePartNames.Controls.Add(this.radioButtonThreePriceParts, 0, 2);
            this.tableLayoutPanelPricePartNames.Controls.Add(this.labelPreisanteil3, 1, 2);
            this.tableLayoutPanelPricePartNames.Controls.Add(this.radioButtonTwoPriceParts, 0, 1);
            this.tableLayoutPanelPricePartNames.Controls.Add(this.textBoxPreisanteil2, 2, 1);
            this.tableLayoutPanelPricePartNames.Controls.Add(this.radioButtonNoPriceparts, 0, 0);
            this.tableLayoutPanelPricePartNames.Controls.Add(this.labelPreisanteil2, 1, 1);
            this.tableLayoutPanelPricePartNames.Controls.Add(this.textBoxPreisanteil1, 2, 0);
            this.tableLayoutPanelPricePartNames.Controls.Add(this.labelPreisanteil1, 1, 0);
            this.tableLayoutPanelPricePartNames.Controls.Add(this.textBoxPreisanteil3, 2, 2);
            this.tableLayoutPanelPricePartNames.Controls.Add(this.radioButtonFourPriceParts, 0, 3);
            this.tableLayoutPanelPricePartNames.Controls.Add(this.radioButtoFivePriceParts, 0, 4);
            this.tableLayoutPanelPricePartNames.Controls.Add(this.label23, 1, 3);
            this.tableLayoutPanelPricePartNames.Controls.Add(this.label24, 1, 4);
            this.tableLayoutPanelPricePartNames.Controls.Add(this.label25, 1, 5);
            this.tableLayoutPanelPricePartNames.Controls.Add(this.textBoxPreisanteil4, 2, 3);
            this.tableLayoutPanelPricePartNames.Controls.Add(this.textBoxPreisanteil5, 2, 4);
            this.tableLayoutPanelPricePartNames.Controls.Add(this.textBoxPreisanteil6, 2, 5);
            this.tableLayoutPanelPricePartNames.Location = new System.Drawing.Point(41, 90);
            this.tableLayoutPanelPricePartNames.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanelPricePartNames.Name = "tableLayoutPanelPricePartNames";
            this.tableLayoutPanelPricePartNames.RowCount = 6;
            this.tableLayoutPanelPricePartNames.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelPricePartNames.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelPricePartNames.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelPricePartNames.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelPricePartNames.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelPricePartNames.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelPricePartNames.Size = new System.Drawing.Size(444, 196);
            this.tableLayoutPanelPricePartNames.TabIndex = 116;
            // 
            // radioButtonSixPriceParts
            // 
            this.radioButtonSixPriceParts.AutoSize = true;
            this.radioButtonSixPriceParts.Location = new System.Drawing.Point(4, 161);
            this.radioButtonSixPriceParts.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.radioButtonSixPriceParts.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonSixPriceParts.Name = "radioButtonSixPriceParts";
            this.radioButtonSixPriceParts.Size = new System.Drawing.Size(118, 19);
            this.radioButtonSixPriceParts.TabIndex = 97;
            this.radioButtonSixPriceParts.TabStop = true;
            this.radioButtonSixPriceParts.Text = "Sechs Preisanteile";
            this.radioButtonSixPriceParts.UseVisualStyleBackColor = true;
            // 
            // radioButtonThreePriceParts
            // 
            this.radioButtonThreePriceParts.AutoSize = true;
            this.radioButtonThreePriceParts.Location = new System.Drawing.Point(4, 68);
            this.radioButtonThreePriceParts.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.radioButtonThreePriceParts.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonThreePriceParts.Name = "radioButtonThreePriceParts";
            this.radioButtonThreePriceParts.Size = new System.Drawing.Size(109, 19);
            this.radioButtonThreePriceParts.TabIndex = 3;
            this.radioButtonThreePriceParts.TabStop = true;
            this.radioButtonThreePriceParts.Text = "Drei Preisanteile";
            this.radioButtonThreePriceParts.UseVisualStyleBackColor = true;
            // 
            // labelPreisanteil3
            // 
            this.labelPreisanteil3.AutoSize = true;
            this.labelPreisanteil3.Location = new System.Drawing.Point(144, 70);
            this.labelPreisanteil3.Margin = new System.Windows.Forms.Padding(4, 8, 4, 7);
            this.labelPreisanteil3.Name = "labelPreisanteil3";
            this.labelPreisanteil3.Size = new System.Drawing.Size(30, 15);
            this.labelPreisanteil3.TabIndex = 94;
            this.labelPreisanteil3.Text = "PA 3";
            // 
            // radioButtonTwoPriceParts
            // 
            this.radioButtonTwoPriceParts.AutoSize = true;
            this.radioButtonTwoPriceParts.Location = new System.Drawing.Point(4, 37);
            this.radioButtonTwoPriceParts.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.radioButtonTwoPriceParts.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonTwoPriceParts.Name = "radioButtonTwoPriceParts";
            this.radioButtonTwoPriceParts.Size = new System.Drawing.Size(113, 19);
            this.radioButtonTwoPriceParts.TabIndex = 2;
            this.radioButtonTwoPriceParts.TabStop = true;
            this.radioButtonTwoPriceParts.Text = "Zwei Preisanteile";
            this.radioButtonTwoPriceParts.UseVisualStyleBackColor = true;
            // 
            // textBoxPreisanteil2
            // 
            this.textBoxPreisanteil2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxPreisanteil2.Location = new System.Drawing.Point(202, 36);
            this.textBoxPreisanteil2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 3);
            this.textBoxPreisanteil2.Name = "textBoxPreisanteil2";
            this.textBoxPreisanteil2.Size = new System.Drawing.Size(238, 24);
            this.textBoxPreisanteil2.TabIndex = 2;
            // 
            // radioButtonNoPriceparts
            // 
            this.radioButtonNoPriceparts.AutoSize = true;
            this.radioButtonNoPriceparts.Location = new System.Drawing.Point(4, 6);
            this.radioButtonNoPriceparts.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.radioButtonNoPriceparts.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonNoPriceparts.Name = "radioButtonNoPriceparts";
            this.radioButtonNoPriceparts.Size = new System.Drawing.Size(117, 19);
            this.radioButtonNoPriceparts.TabIndex = 1;
            this.radioButtonNoPriceparts.TabStop = true;
            this.radioButtonNoPriceparts.Text = "Keine Preisanteile";
            this.radioButtonNoPriceparts.UseVisualStyleBackColor = true;
            // 
            // labelPreisanteil2
            // 
            this.labelPreisanteil2.AutoSize = true;
            this.labelPreisanteil2.Location = new System.Drawing.Point(144, 39);
            this.labelPreisanteil2.Margin = new System.Windows.Forms.Padding(4, 8, 4, 7);
            this.labelPreisanteil2.Name = "labelPreisanteil2";
            this.labelPreisanteil2.Size = new System.Drawing.Size(30, 15);
            this.labelPreisanteil2.TabIndex = 92;
            this.labelPreisanteil2.Text = "PA 2";
            // 
            // textBoxPreisanteil1
            // 
            this.textBoxPreisanteil1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxPreisanteil1.Location = new System.Drawing.Point(202, 5);
            this.textBoxPreisanteil1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 3);
            this.textBoxPreisanteil1.Name = "textBoxPreisanteil1";
            this.textBoxPreisanteil1.Size = new System.Drawing.Size(238, 24);
            this.textBoxPreisanteil1.TabIndex = 1;
            // 
            // labelPreisanteil1
            // 
            this.labelPreisanteil1.AutoSize = true;
            this.labelPreisanteil1.Location = new System.Drawing.Point(144, 8);
            this.labelPreisanteil1.Margin = new System.Windows.Forms.Padding(4, 8, 4, 7);
            this.labelPreisanteil1.Name = "labelPreisanteil1";
            this.labelPreisanteil1.Size = new System.Drawing.Size(30, 15);
            this.labelPreisanteil1.TabIndex = 90;
            this.labelPreisanteil1.Text = "PA 1";
            // 
            // textBoxPreisanteil3
            // 
            this.textBoxPreisanteil3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxPreisanteil3.Location = new System.Drawing.Point(202, 67);
            this.textBoxPreisanteil3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 3);
            this.textBoxPreisanteil3.Name = "textBoxPreisanteil3";
            this.textBoxPreisanteil3.Size = new System.Drawing.Size(238, 24);
            this.textBoxPreisanteil3.TabIndex = 93;
            // 
            // radioButtonFourPriceParts
            // 
            this.radioButtonFourPriceParts.AutoSize = true;
            this.radioButtonFourPriceParts.Location = new System.Drawing.Point(4, 99);
            this.radioButtonFourPriceParts.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.radioButtonFourPriceParts.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonFourPriceParts.Name = "radioButtonFourPriceParts";
            this.radioButtonFourPriceParts.Size = new System.Drawing.Size(108, 19);
            this.radioButtonFourPriceParts.TabIndex = 95;
            this.radioButtonFourPriceParts.TabStop = true;
            this.radioButtonFourPriceParts.Text = "Vier Preisanteile";
            this.radioButtonFourPriceParts.UseVisualStyleBackColor = true;
            // 
            // radioButtoFivePriceParts
            // 
            this.radioButtoFivePriceParts.AutoSize = true;
            this.radioButtoFivePriceParts.Location = new System.Drawing.Point(4, 130);
            this.radioButtoFivePriceParts.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.radioButtoFivePriceParts.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtoFivePriceParts.Name = "radioButtoFivePriceParts";
            this.radioButtoFivePriceParts.Size = new System.Drawing.Size(112, 19);
            this.radioButtoFivePriceParts.TabIndex = 96;
            this.radioButtoFivePriceParts.TabStop = true;
            this.radioButtoFivePriceParts.Text = "Fünf Preisanteile";
            this.radioButtoFivePriceParts.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(144, 101);
            this.label23.Margin = new System.Windows.Forms.Padding(4, 8, 4, 7);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(30, 15);
            this.label23.TabIndex = 98;
            this.label23.Text = "PA 4";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(144, 132);
            this.label24.Margin = new System.Windows.Forms.Padding(4, 8, 4, 7);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(30, 15);
            this.label24.TabIndex = 99;
            this.label24.Text = "PA 5";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(144, 163);
            this.label25.Margin = new System.Windows.Forms.Padding(4, 8, 4, 7);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(30, 15);
            this.label25.TabIndex = 100;
            this.label25.Text = "PA 6";
            // 
            // textBoxPreisanteil4
            // 
            this.textBoxPreisanteil4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxPreisanteil4.Location = new System.Drawing.Point(202, 98);
            this.textBoxPreisanteil4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 3);
            this.textBoxPreisanteil4.Name = "textBoxPreisanteil4";
            this.textBoxPreisanteil4.Size = new System.Drawing.Size(238, 24);
            this.textBoxPreisanteil4.TabIndex = 101;
            // 
            // textBoxPreisanteil5
            // 
            this.textBoxPreisanteil5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxPreisanteil5.Location = new System.Drawing.Point(202, 129);
            this.textBoxPreisanteil5.Margin = new System.Windows.Forms.Padding(4, 5, 4, 3);
            this.textBoxPreisanteil5.Name = "textBoxPreisanteil5";
            this.textBoxPreisanteil5.Size = new System.Drawing.Size(238, 24);
            this.textBoxPreisanteil5.TabIndex = 102;
            // 
            // textBoxPreisanteil6
            // 
            this.textBoxPreisanteil6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxPreisanteil6.Location = new System.Drawing.Point(202, 160);
            this.textBoxPreisanteil6.Margin = new System.Windows.Forms.Padding(4, 5, 4, 3);
            this.textBoxPreisanteil6.Name = "textBoxPreisanteil6";
            this.textBoxPreisanteil6.Size = new System.Drawing.Size(238, 24);
            this.textBoxPreisanteil6.TabIndex = 103;
            // 
            // tabPageGliederung
            // 
            this.tabPageGliederung.Location = new System.Drawing.Point(4, 24);
            this.tabPageGliederung.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPageGliederung.Name = "tabPageGliederung";
            this.tabPageGliederung.Size = new System.Drawing.Size(704, 467);
            this.tabPageGliederung.TabIndex = 3;
            this.tabPageGliederung.Text = "Gliederung";
            this.tabPageGliederung.UseVisualStyleBackColor = true;
            // 
            // tabPageSums
            // 
            this.tabPageSums.Controls.Add(this.label18);
            this.tabPageSums.Controls.Add(this.label17);
            this.tabPageSums.Controls.Add(this.label16);
            this.tabPageSums.Controls.Add(this.label15);
            this.tabPageSums.Controls.Add(this.label14);
            this.tabPageSums.Controls.Add(this.label13);
            this.tabPageSums.Controls.Add(this.label12);
            this.tabPageSums.Controls.Add(this.label11);
            this.tabPageSums.Controls.Add(this.label10);
            this.tabPageSums.Controls.Add(this.label9);
            this.tabPageSums.Controls.Add(this.label8);
            this.tabPageSums.Controls.Add(this.textBox6);
            this.tabPageSums.Location = new System.Drawing.Point(4, 24);
            this.tabPageSums.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPageSums.Name = "tabPageSums";
            this.tabPageSums.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageSums.Size = new System.Drawing.Size(704, 467);
            this.tabPageSums.TabIndex = 4;
            this.tabPageSums.Text = "Summen";
            this.tabPageSums.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(79, 284);
            this.label18.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(121, 15);
            this.label18.TabIndex = 15;
            this.label18.Text = "BruttoSumme (Gross)";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(303, 187);
            this.label17.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(112, 15);
            this.label17.TabIndex = 14;
            this.label17.Text = "UmsatzsteuerBetrag";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(175, 187);
            this.label16.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(96, 15);
            this.label16.TabIndex = 13;
            this.label16.Text = "UmsatzsteuerTeil";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(72, 250);
            this.label15.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(137, 15);
            this.label15.TabIndex = 12;
            this.label15.Text = "NettosummePreisanteile";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(72, 187);
            this.label14.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(78, 15);
            this.label14.TabIndex = 11;
            this.label14.Text = "Umsatzsteuer";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(72, 223);
            this.label13.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(77, 15);
            this.label13.TabIndex = 10;
            this.label13.Text = "Nettosumme";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(72, 156);
            this.label12.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(94, 15);
            this.label12.TabIndex = 9;
            this.label12.Text = "Pauschalsumme";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(72, 127);
            this.label11.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(127, 15);
            this.label11.TabIndex = 8;
            this.label11.Text = "Summe nach Nachlass";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(72, 90);
            this.label10.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(108, 15);
            this.label10.TabIndex = 7;
            this.label10.Text = "Absoluter Nachlass";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(72, 63);
            this.label9.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(133, 15);
            this.label9.TabIndex = 6;
            this.label9.Text = "Prozuentueller Nachlass";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(43, 29);
            this.label8.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(71, 15);
            this.label8.TabIndex = 5;
            this.label8.Text = "LV - Summe";
            // 
            // textBox6
            // 
            this.textBox6.Location = new System.Drawing.Point(142, 25);
            this.textBox6.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new System.Drawing.Size(196, 24);
            this.textBox6.TabIndex = 4;
            this.textBox6.Text = "GAEB X81 Testbox";
            // 
            // tabPageNotiz
            // 
            this.tabPageNotiz.Controls.Add(this.devXEditorProjektbeschreibung);
            this.tabPageNotiz.Location = new System.Drawing.Point(4, 24);
            this.tabPageNotiz.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPageNotiz.Name = "tabPageNotiz";
            this.tabPageNotiz.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageNotiz.Size = new System.Drawing.Size(704, 467);
            this.tabPageNotiz.TabIndex = 5;
            this.tabPageNotiz.Text = "Notiz";
            this.tabPageNotiz.UseVisualStyleBackColor = true;
            // 
            // devXEditorProjektbeschreibung
            // 
            this.devXEditorProjektbeschreibung.AcceptsEscape = true;
            this.devXEditorProjektbeschreibung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.devXEditorProjektbeschreibung.Location = new System.Drawing.Point(4, 3);
            this.devXEditorProjektbeschreibung.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.devXEditorProjektbeschreibung.MinimumSize = new System.Drawing.Size(0, 0);
            this.devXEditorProjektbeschreibung.Mode = LanbeVio.UiControls.RichEdit.RichEditMode.Memo;
            this.devXEditorProjektbeschreibung.Name = "devXEditorProjektbeschreibung";
            this.devXEditorProjektbeschreibung.Size = new System.Drawing.Size(696, 461);
            this.devXEditorProjektbeschreibung.TabIndex = 5;
            // 
            // avaErrorProvider
            // 
            this.avaErrorProvider.ContainerControl = this;
            // 
            // X81GaebXml32
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.Name = "X81GaebXml32";
            this.Size = new System.Drawing.Size(712, 495);
            this.tabControl.ResumeLayout(false);
            this.tabPageAllgemein.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.tabPageErweitert.ResumeLayout(false);
            this.tabPageErweitert.PerformLayout();
            this.tabPagePreisanteile.ResumeLayout(false);
            this.tableLayoutPanelPricePartNames.ResumeLayout(false);
            this.tableLayoutPanelPricePartNames.PerformLayout();
            this.tabPageSums.ResumeLayout(false);
            this.tabPageSums.PerformLayout();
            this.tabPageNotiz.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.avaErrorProvider)).EndInit();
            this.ResumeLayout(false);
    }

    #endregion
}
