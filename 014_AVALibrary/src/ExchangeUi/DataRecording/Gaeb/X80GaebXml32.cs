/*
 * A WinForms export control that edits the general GAEB data of an LV's Kenndaten. SetForm stores
 * the Kenndaten from the export parameters and copies LvName, LvBezeichnung, BearbeitungsstandDate
 * and ZusatzText into the Allgemein tab, and SaveForm writes those four values back into the same
 * object. SetForm must therefore run before SaveForm or the Projektdaten button. The LV code and
 * description boxes are checked with GaebValidator, both on user input and right after loading,
 * and any message is shown through the error provider.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.RichEdit;
using AVALibrary.RichTextEdit;

namespace AVALibrary.ExchangeUi.DataRecording.Gaeb;

public class X80GaebXml32 : AvaExportDataRecordingControl
{
    /// <summary>
    /// Set by SetForm. SaveFormAllgemein and buttonProjectData_Click work on whatever object it
    /// holds at that time.
    /// </summary>
    private LvKenndaten _lvKenndaten;

    private IContainer components;
    private TabControl tabControl;
    private TabPage tabPageAllgemein;
    private TabPage tabPageErweitert;
    private Label label1;
    private Label label3;
    private Label label2;
    private AvaButton buttonCpvEdit;
    private AbisTextBox textBox3;
    private Label label4;
    private AvaButton button1;
    private AbisTextBox textBox4;
    private Label label5;
    private TabPage tabPagePreisanteile;
    private TabPage tabPageGliederung;
    private TableLayoutPanel tableLayoutPanelPricePartNames;
    private RadioButton radioButtonThreePriceParts;
    private Label labelPreisanteil3;
    private RadioButton radioButtonTwoPriceParts;
    private AbisTextBox textBoxPreisanteil2;
    private RadioButton radioButtonNoPriceparts;
    private Label labelPreisanteil2;
    private AbisTextBox textBoxPreisanteil1;
    private Label labelPreisanteil1;
    private AbisTextBox textBoxPreisanteil3;
    private Label label6;
    private DateTimePicker dateTimePickerLvDate;
    private AbisTextBox textBox5;
    private Label label7;
    private TabPage tabPageSums;
    private Label label8;
    private AbisTextBox textBox6;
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
    private AbisTextBox textBox7;
    private Label label19;
    private AvaButton button3;
    private AbisTextBox textBox8;
    private Label label20;
    private AvaButton button4;
    private Label label21;
    private AbisTextBox textBox9;
    private TabPage tabPageNotiz;
    private AbisTextBox textBoxLvZusatzinfo;
    private AvaButton buttonProjectData;
    private AvaButton button6;
    private AbisTextBox textBox10;
    private Label label22;
    private DevXEditor devXEditorProjektbeschreibung;
    private AbisTextBox textBoxLvBezeichnung;
    private AbisTextBox textBoxLvCode;
    private RadioButton radioButtonSixPriceParts;
    private RadioButton radioButtonFourPriceParts;
    private RadioButton radioButtoFivePriceParts;
    private Label label23;
    private Label label24;
    private Label label25;
    private AbisTextBox textBoxPreisanteil4;
    private AbisTextBox textBoxPreisanteil5;
    private AbisTextBox textBoxPreisanteil6;
    private TableLayoutPanel tableLayoutPanel;
    private Label label26;
    private AvaErrorProvider avaErrorProvider;

    /// <summary>
    /// The designer adds six tab pages, but the constructor then removes all of them and re-adds
    /// only page 0 (Allgemein). Only that page is shown, while the other pages' controls are still
    /// created.
    /// </summary>
    public X80GaebXml32()
    {
        InitializeComponent();
        TabPage firstTab = tabControl.TabPages[0];
        tabControl.TabPages.Clear();
        tabControl.TabPages.Add(firstTab);
    }

    public override void SetForm(ExportSpecificUi eid)
    {
        // SaveForm later writes into the object held here, not into a separate copy kept by this
        // control.
        _lvKenndaten = eid.ParamsLv.Kenndaten;
        SetFormAllgemein();
    }

    public override void SaveForm()
    {
        SaveFormAllgemein();
    }

    /// <summary>
    /// Always returns false, so callers get no error from this control whatever the error provider
    /// currently shows.
    /// </summary>
    public override bool HasError()
    {
        return false;
    }

    #region TabPage Allgemein

    #region Frontend
    private void SetFormAllgemein()
    {
        //-- LV Code
        textBoxLvCode.Text = _lvKenndaten.GaebData.LvName;

        //--LV Bezeichnung
        textBoxLvBezeichnung.Text = _lvKenndaten.GaebData.LvBezeichnung;

        //--LV Date
        dateTimePickerLvDate.Value = _lvKenndaten.BearbeitungsstandDate.ToDateTime();

        //--LV zusatz Info
        textBoxLvZusatzinfo.Text = (string)_lvKenndaten.GaebData.ZusatzText;

        // Validation
        textBoxLvBezeichnung_UserInputChanged(textBoxLvBezeichnung, EventArgs.Empty);
        // Runs both checks once with the loaded values, so error marks appear right after loading
        // and not only after the user edits.
        textBoxLvCode_UserInputChanged(textBoxLvCode, EventArgs.Empty);
    }
    #endregion

    #region Backend
    /// <summary>
    /// Mirrors SetFormAllgemein field for field. The picker's value is wrapped in a new
    /// AvaDateTime, and the note text is cast to LargeString.
    /// </summary>
    private void SaveFormAllgemein()
    {
        //-- LV Code
        _lvKenndaten.GaebData.LvName = textBoxLvCode.Text;

        //--LV Bezeichnung
        _lvKenndaten.GaebData.LvBezeichnung = textBoxLvBezeichnung.Text;

        //--LV Date
        _lvKenndaten.BearbeitungsstandDate = new AvaDateTime(dateTimePickerLvDate.Value, false);

        //--LV zusatz Info
        _lvKenndaten.GaebData.ZusatzText = (LargeString)textBoxLvZusatzinfo.Text;
    }
    #endregion
    #endregion

    #region Events

    private void buttonProjectData_Click(object sender, EventArgs e)
    {
        // Hands the current Kenndaten to subscribers of CallGaebProjektdaten. Nothing is raised
        // when there are no subscribers.
        CallGaebProjektdaten?.Invoke(this, new EventArgsTyped<LvKenndaten>(_lvKenndaten));
    }

    private void textBoxLvBezeichnung_UserInputChanged(object sender, EventArgs e)
    {
        // The sender must be a TextBox. This handler is wired to textBoxLvBezeichnung's
        // UserInputChanged and is also called directly from SetFormAllgemein.
        TextBox tb = (TextBox)sender;
        avaErrorProvider.SetError(tb, GaebValidator.CheckLvBezeichnung(tb.Text, false, ""));
    }

    private void textBoxLvCode_UserInputChanged(object sender, EventArgs e)
    {
        TextBox tb = (TextBox)sender;
        // The validator's result text becomes the error shown next to the LV code box.
        avaErrorProvider.SetError(tb, GaebValidator.CheckLvName(tb.Text, false, ""));
    }

    #endregion

    #region Designer

    protected override void Dispose(bool disposing)
    {
        // Only the components container is disposed here. Child controls are left to base.Dispose.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// On the Allgemein table, column 0 is fixed at 116 px, column 2 at 23 px, and column 1 takes
    /// the rest. Row 4, which holds the multiline Zusatzinfo box, takes all height left over by the
    /// five 30 px rows. Layout is suspended on every container while controls are added and resumed
    /// at the end.
    /// </summary>
    private void InitializeComponent()
    {
        tabControl = new TabControl();
        tabPageAllgemein = new TabPage();
        tableLayoutPanel = new TableLayoutPanel();
        label26 = new Label();
        buttonProjectData = new AvaButton();
        label1 = new Label();
        textBoxLvZusatzinfo = new AbisTextBox();
        textBoxLvBezeichnung = new AbisTextBox();
        label2 = new Label();
        dateTimePickerLvDate = new DateTimePicker();
        textBoxLvCode = new AbisTextBox();
        label3 = new Label();
        label6 = new Label();
        tabPageErweitert = new TabPage();
        button6 = new AvaPenButton();
        textBox10 = new AbisTextBox();
        label22 = new Label();
        button4 = new AvaPenButton();
        label21 = new Label();
        textBox9 = new AbisTextBox();
        button3 = new AvaPenButton();
        textBox8 = new AbisTextBox();
        label20 = new Label();
        button2 = new AvaPenButton();
        textBox7 = new AbisTextBox();
        label19 = new Label();
        textBox5 = new AbisTextBox();
        label7 = new Label();
        button1 = new AvaPenButton();
        textBox4 = new AbisTextBox();
        label5 = new Label();
        buttonCpvEdit = new AvaPenButton();
        textBox3 = new AbisTextBox();
        label4 = new Label();
        tabPagePreisanteile = new TabPage();
        tableLayoutPanelPricePartNames = new TableLayoutPanel();
        radioButtonSixPriceParts = new RadioButton();
        radioButtonThreePriceParts = new RadioButton();
        labelPreisanteil3 = new Label();
        radioButtonTwoPriceParts = new RadioButton();
        textBoxPreisanteil2 = new AbisTextBox();
        radioButtonNoPriceparts = new RadioButton();
        labelPreisanteil2 = new Label();
        textBoxPreisanteil1 = new AbisTextBox();
        labelPreisanteil1 = new Label();
        textBoxPreisanteil3 = new AbisTextBox();
        radioButtonFourPriceParts = new RadioButton();
        radioButtoFivePriceParts = new RadioButton();
        label23 = new Label();
        label24 = new Label();
        label25 = new Label();
        textBoxPreisanteil4 = new AbisTextBox();
        textBoxPreisanteil5 = new AbisTextBox();
        textBoxPreisanteil6 = new AbisTextBox();
        tabPageGliederung = new TabPage();
        tabPageSums = new TabPage();
        label18 = new Label();
        label17 = new Label();
        label16 = new Label();
        label15 = new Label();
        label14 = new Label();
        label13 = new Label();
        label12 = new Label();
        label11 = new Label();
        label10 = new Label();
        label9 = new Label();
        label8 = new Label();
        textBox6 = new AbisTextBox();
        tabPageNotiz = new TabPage();
        devXEditorProjektbeschreibung = new DevXEditor();
        avaErrorProvider = new AvaErrorProvider();
        tabControl.SuspendLayout();
        tabPageAllgemein.SuspendLayout();
        tableLayoutPanel.SuspendLayout();
        tabPageErweitert.SuspendLayout();
        tabPagePreisanteile.SuspendLayout();
        tableLayoutPanelPricePartNames.SuspendLayout();
        tabPageSums.SuspendLayout();
        tabPageNotiz.SuspendLayout();
        ((ISupportInitialize)avaErrorProvider).BeginInit();
        SuspendLayout();
        //
        // tabControl
        //
        tabControl.Controls.Add(tabPageAllgemein);
        tabControl.Controls.Add(tabPageErweitert);
        tabControl.Controls.Add(tabPagePreisanteile);
        tabControl.Controls.Add(tabPageGliederung);
        tabControl.Controls.Add(tabPageSums);
        tabControl.Controls.Add(tabPageNotiz);
        tabControl.Dock = DockStyle.Fill;
        tabControl.Location = new Point(0, 0);
        tabControl.Margin = new Padding(3, 3, 3, 3);
        tabControl.Name = "tabControl";
        tabControl.SelectedIndex = 0;
        tabControl.Size = new Size(712, 495);
        tabControl.TabIndex = 0;
        //
        // tabPageAllgemein
        //
        tabPageAllgemein.Controls.Add(tableLayoutPanel);
        tabPageAllgemein.Location = new Point(4, 24);
        tabPageAllgemein.Margin = new Padding(3, 3, 3, 3);
        tabPageAllgemein.Name = "tabPageAllgemein";
        tabPageAllgemein.Padding = new Padding(4, 3, 4, 3);
        tabPageAllgemein.Size = new Size(704, 467);
        tabPageAllgemein.TabIndex = 0;
        tabPageAllgemein.Text = "Allgemein";
        tabPageAllgemein.UseVisualStyleBackColor = true;
        //
        // tableLayoutPanel
        //
        tableLayoutPanel.ColumnCount = 3;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 116f));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23f));
        tableLayoutPanel.Controls.Add(label26, 0, 4);
        tableLayoutPanel.Controls.Add(buttonProjectData, 0, 5);
        tableLayoutPanel.Controls.Add(label1, 0, 0);
        tableLayoutPanel.Controls.Add(textBoxLvZusatzinfo, 1, 4);
        tableLayoutPanel.Controls.Add(textBoxLvBezeichnung, 1, 2);
        tableLayoutPanel.Controls.Add(label2, 0, 1);
        tableLayoutPanel.Controls.Add(dateTimePickerLvDate, 1, 3);
        tableLayoutPanel.Controls.Add(textBoxLvCode, 1, 1);
        tableLayoutPanel.Controls.Add(label3, 0, 2);
        tableLayoutPanel.Controls.Add(label6, 0, 3);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Location = new Point(4, 3);
        tableLayoutPanel.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 6;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanel.Size = new Size(696, 461);
        tableLayoutPanel.TabIndex = 11;
        //
        // label26
        //
        label26.AutoSize = true;
        label26.Dock = DockStyle.Fill;
        label26.Location = new Point(4, 114);
        label26.Margin = new Padding(3, 0, 3, 0);
        label26.Name = "label26";
        label26.Size = new Size(108, 317);
        label26.TabIndex = 12;
        label26.Text = "Zusatzinfos";
        label26.TextAlign = ContentAlignment.MiddleLeft;
        //
        // buttonProjectData
        //
        buttonProjectData.Location = new Point(4, 434);
        buttonProjectData.Margin = new Padding(3, 3, 3, 3);
        buttonProjectData.Name = "buttonProjectData";
        buttonProjectData.Anchor = AnchorStyles.Left;
        buttonProjectData.TabIndex = 7;
        buttonProjectData.Text = "Projektdaten";
        buttonProjectData.UseVisualStyleBackColor = true;
        buttonProjectData.Click += buttonProjectData_Click;
        //
        // label1
        //
        label1.AutoSize = true;
        tableLayoutPanel.SetColumnSpan(label1, 2);
        label1.Dock = DockStyle.Fill;
        label1.Location = new Point(4, 0);
        label1.Margin = new Padding(3, 0, 3, 0);
        label1.Name = "label1";
        label1.Size = new Size(665, 24);
        label1.TabIndex = 1;
        label1.Text = "Datenaustauschphase: Universelle LV-Daten";
        //
        // textBoxLvZusatzinfo
        //
        textBoxLvZusatzinfo.DelayedTextChangedTimeout = 3000;
        textBoxLvZusatzinfo.Dock = DockStyle.Fill;
        textBoxLvZusatzinfo.InputMask = TextBoxInputMask.None;
        textBoxLvZusatzinfo.Location = new Point(120, 117);
        textBoxLvZusatzinfo.Margin = new Padding(3, 3, 3, 3);
        textBoxLvZusatzinfo.Multiline = true;
        textBoxLvZusatzinfo.Name = "textBoxLvZusatzinfo";
        textBoxLvZusatzinfo.TabIndex = 8;
        //
        // textBoxLvBezeichnung
        //
        textBoxLvBezeichnung.DelayedTextChangedTimeout = 3000;
        textBoxLvBezeichnung.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxLvBezeichnung.InputMask = TextBoxInputMask.None;
        textBoxLvBezeichnung.Location = new Point(120, 57);
        textBoxLvBezeichnung.Margin = new Padding(3, 3, 3, 3);
        textBoxLvBezeichnung.Name = "textBoxLvBezeichnung";
        textBoxLvBezeichnung.TabIndex = 10;
        textBoxLvBezeichnung.UserInputChanged += textBoxLvBezeichnung_UserInputChanged;
        //
        // label2
        //
        label2.AutoSize = true;
        label2.Dock = DockStyle.Fill;
        label2.Location = new Point(4, 24);
        label2.Margin = new Padding(3, 0, 3, 0);
        label2.Name = "label2";
        label2.Size = new Size(108, 30);
        label2.TabIndex = 3;
        label2.Text = "LV - Code*";
        label2.TextAlign = ContentAlignment.MiddleLeft;
        //
        // dateTimePickerLvDate
        //
        dateTimePickerLvDate.Dock = DockStyle.Fill;
        dateTimePickerLvDate.Location = new Point(120, 87);
        dateTimePickerLvDate.Margin = new Padding(3, 3, 3, 3);
        dateTimePickerLvDate.Name = "dateTimePickerLvDate";
        dateTimePickerLvDate.Size = new Size(549, 23);
        dateTimePickerLvDate.TabIndex = 5;
        //
        // textBoxLvCode
        //
        textBoxLvCode.DelayedTextChangedTimeout = 3000;
        textBoxLvCode.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxLvCode.InputMask = TextBoxInputMask.None;
        textBoxLvCode.Location = new Point(120, 27);
        textBoxLvCode.Margin = new Padding(3, 3, 3, 3);
        textBoxLvCode.Name = "textBoxLvCode";
        textBoxLvCode.TabIndex = 9;
        textBoxLvCode.UserInputChanged += textBoxLvCode_UserInputChanged;
        //
        // label3
        //
        label3.AutoSize = true;
        label3.Dock = DockStyle.Fill;
        label3.Location = new Point(4, 54);
        label3.Margin = new Padding(3, 0, 3, 0);
        label3.Name = "label3";
        label3.Size = new Size(108, 30);
        label3.TabIndex = 4;
        label3.Text = "LV - Bezeichnung*";
        label3.TextAlign = ContentAlignment.MiddleLeft;
        //
        // label6
        //
        label6.AutoSize = true;
        label6.Dock = DockStyle.Fill;
        label6.Location = new Point(4, 84);
        label6.Margin = new Padding(3, 0, 3, 0);
        label6.Name = "label6";
        label6.Size = new Size(108, 30);
        label6.TabIndex = 6;
        label6.Text = "LV - Datum";
        label6.TextAlign = ContentAlignment.MiddleLeft;
        //
        // tabPageErweitert
        //
        tabPageErweitert.Controls.Add(button6);
        tabPageErweitert.Controls.Add(textBox10);
        tabPageErweitert.Controls.Add(label22);
        tabPageErweitert.Controls.Add(button4);
        tabPageErweitert.Controls.Add(label21);
        tabPageErweitert.Controls.Add(textBox9);
        tabPageErweitert.Controls.Add(button3);
        tabPageErweitert.Controls.Add(textBox8);
        tabPageErweitert.Controls.Add(label20);
        tabPageErweitert.Controls.Add(button2);
        tabPageErweitert.Controls.Add(textBox7);
        tabPageErweitert.Controls.Add(label19);
        tabPageErweitert.Controls.Add(textBox5);
        tabPageErweitert.Controls.Add(label7);
        tabPageErweitert.Controls.Add(button1);
        tabPageErweitert.Controls.Add(textBox4);
        tabPageErweitert.Controls.Add(label5);
        tabPageErweitert.Controls.Add(buttonCpvEdit);
        tabPageErweitert.Controls.Add(textBox3);
        tabPageErweitert.Controls.Add(label4);
        tabPageErweitert.Location = new Point(4, 24);
        tabPageErweitert.Margin = new Padding(3, 3, 3, 3);
        tabPageErweitert.Name = "tabPageErweitert";
        tabPageErweitert.Padding = new Padding(4, 3, 4, 3);
        tabPageErweitert.Size = new Size(704, 467);
        tabPageErweitert.TabIndex = 1;
        tabPageErweitert.Text = "Erweitert";
        tabPageErweitert.UseVisualStyleBackColor = true;
        //
        // button6
        //
        button6.Location = new Point(479, 62);
        button6.Margin = new Padding(3, 3, 3, 3);
        button6.Name = "button6";
        button6.TabIndex = 129;
        button6.Text = "";
        button6.UseVisualStyleBackColor = true;
        //
        // textBox10
        //
        textBox10.Location = new Point(163, 62);
        textBox10.Margin = new Padding(3, 3, 3, 3);
        textBox10.Name = "textBox10";
        textBox10.Size = new Size(311, 24);
        textBox10.TabIndex = 128;
        textBox10.Text = "GAEB X81 Testbox";
        //
        // label22
        //
        label22.AutoSize = true;
        label22.Location = new Point(33, 68);
        label22.Margin = new Padding(3, 0, 3, 0);
        label22.Name = "label22";
        label22.Size = new Size(56, 15);
        label22.TabIndex = 127;
        label22.Text = "Nachtrag";
        //
        // button4
        //
        button4.Location = new Point(436, 283);
        button4.Margin = new Padding(3, 3, 3, 3);
        button4.Name = "button4";
        button4.TabIndex = 126;
        button4.Text = "";
        button4.UseVisualStyleBackColor = true;
        //
        // label21
        //
        label21.AutoSize = true;
        label21.Location = new Point(65, 288);
        label21.Margin = new Padding(3, 0, 3, 0);
        label21.Name = "label21";
        label21.Size = new Size(85, 15);
        label21.TabIndex = 125;
        label21.Text = "Lohnänderung";
        //
        // textBox9
        //
        textBox9.Location = new Point(178, 288);
        textBox9.Margin = new Padding(3, 3, 3, 3);
        textBox9.Name = "textBox9";
        textBox9.Size = new Size(244, 24);
        textBox9.TabIndex = 124;
        //
        // button3
        //
        button3.Location = new Point(495, 246);
        button3.Margin = new Padding(3, 3, 3, 3);
        button3.Name = "button3";
        button3.TabIndex = 123;
        button3.Text = "";
        button3.UseVisualStyleBackColor = true;
        //
        // textBox8
        //
        textBox8.Location = new Point(178, 243);
        textBox8.Margin = new Padding(3, 3, 3, 3);
        textBox8.Name = "textBox8";
        textBox8.Size = new Size(308, 24);
        textBox8.TabIndex = 122;
        textBox8.Text = "GAEB X81 Testbox";
        //
        // label20
        //
        label20.AutoSize = true;
        label20.Location = new Point(65, 252);
        label20.Margin = new Padding(3, 0, 3, 0);
        label20.Name = "label20";
        label20.Size = new Size(107, 15);
        label20.TabIndex = 121;
        label20.Text = "Mengenermittlung";
        //
        // button2
        //
        button2.Location = new Point(495, 210);
        button2.Margin = new Padding(3, 3, 3, 3);
        button2.Name = "button2";
        button2.TabIndex = 120;
        button2.Text = "";
        button2.UseVisualStyleBackColor = true;
        //
        // textBox7
        //
        textBox7.Location = new Point(178, 213);
        textBox7.Margin = new Padding(3, 3, 3, 3);
        textBox7.Name = "textBox7";
        textBox7.Size = new Size(308, 24);
        textBox7.TabIndex = 119;
        textBox7.Text = "GAEB X81 Testbox";
        //
        // label19
        //
        label19.AutoSize = true;
        label19.Location = new Point(65, 216);
        label19.Margin = new Padding(3, 0, 3, 0);
        label19.Name = "label19";
        label19.Size = new Size(53, 15);
        label19.TabIndex = 118;
        label19.Text = "Kataloge";
        //
        // textBox5
        //
        textBox5.Location = new Point(163, 130);
        textBox5.Margin = new Padding(3, 3, 3, 3);
        textBox5.Name = "textBox5";
        textBox5.Size = new Size(311, 24);
        textBox5.TabIndex = 117;
        textBox5.Text = "GAEB X81 Testbox";
        //
        // label7
        //
        label7.AutoSize = true;
        label7.Location = new Point(33, 134);
        label7.Margin = new Padding(3, 0, 3, 0);
        label7.Name = "label7";
        label7.Size = new Size(63, 15);
        label7.TabIndex = 116;
        label7.Text = "Zeiteinheit";
        //
        // button1
        //
        button1.Location = new Point(510, 170);
        button1.Margin = new Padding(3, 3, 3, 3);
        button1.Name = "button1";
        button1.TabIndex = 114;
        button1.Text = "";
        button1.UseVisualStyleBackColor = true;
        //
        // textBox4
        //
        textBox4.Location = new Point(194, 172);
        textBox4.Margin = new Padding(3, 3, 3, 3);
        textBox4.Name = "textBox4";
        textBox4.Size = new Size(308, 24);
        textBox4.TabIndex = 113;
        textBox4.Text = "GAEB X81 Testbox";
        //
        // label5
        //
        label5.AutoSize = true;
        label5.Location = new Point(49, 180);
        label5.Margin = new Padding(3, 0, 3, 0);
        label5.Name = "label5";
        label5.Size = new Size(118, 15);
        label5.TabIndex = 112;
        label5.Text = "Katalogzuordnungen";
        //
        // buttonCpvEdit
        //
        buttonCpvEdit.Location = new Point(479, 92);
        buttonCpvEdit.Margin = new Padding(3, 3, 3, 3);
        buttonCpvEdit.Name = "buttonCpvEdit";
        buttonCpvEdit.TabIndex = 10;
        buttonCpvEdit.Text = "";
        buttonCpvEdit.UseVisualStyleBackColor = true;
        //
        // textBox3
        //
        textBox3.Location = new Point(163, 92);
        textBox3.Margin = new Padding(3, 3, 3, 3);
        textBox3.Name = "textBox3";
        textBox3.Size = new Size(311, 24);
        textBox3.TabIndex = 9;
        textBox3.Text = "GAEB X81 Testbox";
        //
        // label4
        //
        label4.AutoSize = true;
        label4.Location = new Point(33, 98);
        label4.Margin = new Padding(3, 0, 3, 0);
        label4.Name = "label4";
        label4.Size = new Size(114, 15);
        label4.TabIndex = 8;
        label4.Text = "CPV - Normenklatur";
        //
        // tabPagePreisanteile
        //
        tabPagePreisanteile.Controls.Add(tableLayoutPanelPricePartNames);
        tabPagePreisanteile.Location = new Point(4, 24);
        tabPagePreisanteile.Margin = new Padding(3, 3, 3, 3);
        tabPagePreisanteile.Name = "tabPagePreisanteile";
        tabPagePreisanteile.Size = new Size(704, 467);
        tabPagePreisanteile.TabIndex = 2;
        tabPagePreisanteile.Text = "Preisansteile";
        tabPagePreisanteile.UseVisualStyleBackColor = true;
        //
        // tableLayoutPanelPricePartNames
        //
        tableLayoutPanelPricePartNames.ColumnCount = 3;
        tableLayoutPanelPricePartNames.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140f));
        tableLayoutPanelPricePartNames.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 58f));
        tableLayoutPanelPricePartNames.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        tableLayoutPanelPricePartNames.Controls.Add(radioButtonSixPriceParts, 0, 5);
        tableLayoutPanelPricePartNames.Controls.Add(radioButtonThreePriceParts, 0, 2);
        tableLayoutPanelPricePartNames.Controls.Add(labelPreisanteil3, 1, 2);
        tableLayoutPanelPricePartNames.Controls.Add(radioButtonTwoPriceParts, 0, 1);
        tableLayoutPanelPricePartNames.Controls.Add(textBoxPreisanteil2, 2, 1);
        tableLayoutPanelPricePartNames.Controls.Add(radioButtonNoPriceparts, 0, 0);
        tableLayoutPanelPricePartNames.Controls.Add(labelPreisanteil2, 1, 1);
        tableLayoutPanelPricePartNames.Controls.Add(textBoxPreisanteil1, 2, 0);
        tableLayoutPanelPricePartNames.Controls.Add(labelPreisanteil1, 1, 0);
        tableLayoutPanelPricePartNames.Controls.Add(textBoxPreisanteil3, 2, 2);
        tableLayoutPanelPricePartNames.Controls.Add(radioButtonFourPriceParts, 0, 3);
        tableLayoutPanelPricePartNames.Controls.Add(radioButtoFivePriceParts, 0, 4);
        tableLayoutPanelPricePartNames.Controls.Add(label23, 1, 3);
        tableLayoutPanelPricePartNames.Controls.Add(label24, 1, 4);
        tableLayoutPanelPricePartNames.Controls.Add(label25, 1, 5);
        tableLayoutPanelPricePartNames.Controls.Add(textBoxPreisanteil4, 2, 3);
        tableLayoutPanelPricePartNames.Controls.Add(textBoxPreisanteil5, 2, 4);
        tableLayoutPanelPricePartNames.Controls.Add(textBoxPreisanteil6, 2, 5);
        tableLayoutPanelPricePartNames.Location = new Point(41, 90);
        tableLayoutPanelPricePartNames.Margin = new Padding(0);
        tableLayoutPanelPricePartNames.Name = "tableLayoutPanelPricePartNames";
        tableLayoutPanelPricePartNames.RowCount = 6;
        tableLayoutPanelPricePartNames.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanelPricePartNames.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanelPricePartNames.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanelPricePartNames.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanelPricePartNames.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanelPricePartNames.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        tableLayoutPanelPricePartNames.Size = new Size(444, 196);
        tableLayoutPanelPricePartNames.TabIndex = 116;
        //
        // radioButtonSixPriceParts
        //
        radioButtonSixPriceParts.AutoSize = true;
        radioButtonSixPriceParts.Location = new Point(4, 161);
        radioButtonSixPriceParts.Margin = new Padding(4, 2, 4, 2);
        radioButtonSixPriceParts.Anchor = AnchorStyles.Left;
        radioButtonSixPriceParts.Name = "radioButtonSixPriceParts";
        radioButtonSixPriceParts.Size = new Size(118, 19);
        radioButtonSixPriceParts.TabIndex = 97;
        radioButtonSixPriceParts.TabStop = true;
        radioButtonSixPriceParts.Text = "Sechs Preisanteile";
        radioButtonSixPriceParts.UseVisualStyleBackColor = true;
        //
        // radioButtonThreePriceParts
        //
        radioButtonThreePriceParts.AutoSize = true;
        radioButtonThreePriceParts.Location = new Point(4, 68);
        radioButtonThreePriceParts.Margin = new Padding(4, 2, 4, 2);
        radioButtonThreePriceParts.Anchor = AnchorStyles.Left;
        radioButtonThreePriceParts.Name = "radioButtonThreePriceParts";
        radioButtonThreePriceParts.Size = new Size(109, 19);
        radioButtonThreePriceParts.TabIndex = 3;
        radioButtonThreePriceParts.TabStop = true;
        radioButtonThreePriceParts.Text = "Drei Preisanteile";
        radioButtonThreePriceParts.UseVisualStyleBackColor = true;
        //
        // labelPreisanteil3
        //
        labelPreisanteil3.AutoSize = true;
        labelPreisanteil3.Location = new Point(144, 70);
        labelPreisanteil3.Margin = new Padding(4, 8, 4, 7);
        labelPreisanteil3.Name = "labelPreisanteil3";
        labelPreisanteil3.Size = new Size(30, 15);
        labelPreisanteil3.TabIndex = 94;
        labelPreisanteil3.Text = "PA 3";
        //
        // radioButtonTwoPriceParts
        //
        radioButtonTwoPriceParts.AutoSize = true;
        radioButtonTwoPriceParts.Location = new Point(4, 37);
        radioButtonTwoPriceParts.Margin = new Padding(4, 2, 4, 2);
        radioButtonTwoPriceParts.Anchor = AnchorStyles.Left;
        radioButtonTwoPriceParts.Name = "radioButtonTwoPriceParts";
        radioButtonTwoPriceParts.Size = new Size(113, 19);
        radioButtonTwoPriceParts.TabIndex = 2;
        radioButtonTwoPriceParts.TabStop = true;
        radioButtonTwoPriceParts.Text = "Zwei Preisanteile";
        radioButtonTwoPriceParts.UseVisualStyleBackColor = true;
        //
        // textBoxPreisanteil2
        //
        textBoxPreisanteil2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        textBoxPreisanteil2.Location = new Point(202, 36);
        textBoxPreisanteil2.Margin = new Padding(4, 5, 4, 3);
        textBoxPreisanteil2.Name = "textBoxPreisanteil2";
        textBoxPreisanteil2.Size = new Size(238, 24);
        textBoxPreisanteil2.TabIndex = 2;
        //
        // radioButtonNoPriceparts
        //
        radioButtonNoPriceparts.AutoSize = true;
        radioButtonNoPriceparts.Location = new Point(4, 6);
        radioButtonNoPriceparts.Margin = new Padding(4, 2, 4, 2);
        radioButtonNoPriceparts.Anchor = AnchorStyles.Left;
        radioButtonNoPriceparts.Name = "radioButtonNoPriceparts";
        radioButtonNoPriceparts.Size = new Size(117, 19);
        radioButtonNoPriceparts.TabIndex = 1;
        radioButtonNoPriceparts.TabStop = true;
        radioButtonNoPriceparts.Text = "Keine Preisanteile";
        radioButtonNoPriceparts.UseVisualStyleBackColor = true;
        //
        // labelPreisanteil2
        //
        labelPreisanteil2.AutoSize = true;
        labelPreisanteil2.Location = new Point(144, 39);
        labelPreisanteil2.Margin = new Padding(4, 8, 4, 7);
        labelPreisanteil2.Name = "labelPreisanteil2";
        labelPreisanteil2.Size = new Size(30, 15);
        labelPreisanteil2.TabIndex = 92;
        labelPreisanteil2.Text = "PA 2";
        //
        // textBoxPreisanteil1
        //
        textBoxPreisanteil1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        textBoxPreisanteil1.Location = new Point(202, 5);
        textBoxPreisanteil1.Margin = new Padding(4, 5, 4, 3);
        textBoxPreisanteil1.Name = "textBoxPreisanteil1";
        textBoxPreisanteil1.Size = new Size(238, 24);
        textBoxPreisanteil1.TabIndex = 1;
        //
        // labelPreisanteil1
        //
        labelPreisanteil1.AutoSize = true;
        labelPreisanteil1.Location = new Point(144, 8);
        labelPreisanteil1.Margin = new Padding(4, 8, 4, 7);
        labelPreisanteil1.Name = "labelPreisanteil1";
        labelPreisanteil1.Size = new Size(30, 15);
        labelPreisanteil1.TabIndex = 90;
        labelPreisanteil1.Text = "PA 1";
        //
        // textBoxPreisanteil3
        //
        textBoxPreisanteil3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        textBoxPreisanteil3.Location = new Point(202, 67);
        textBoxPreisanteil3.Margin = new Padding(4, 5, 4, 3);
        textBoxPreisanteil3.Name = "textBoxPreisanteil3";
        textBoxPreisanteil3.Size = new Size(238, 24);
        textBoxPreisanteil3.TabIndex = 93;
        //
        // radioButtonFourPriceParts
        //
        radioButtonFourPriceParts.AutoSize = true;
        radioButtonFourPriceParts.Location = new Point(4, 99);
        radioButtonFourPriceParts.Margin = new Padding(4, 2, 4, 2);
        radioButtonFourPriceParts.Anchor = AnchorStyles.Left;
        radioButtonFourPriceParts.Name = "radioButtonFourPriceParts";
        radioButtonFourPriceParts.Size = new Size(108, 19);
        radioButtonFourPriceParts.TabIndex = 95;
        radioButtonFourPriceParts.TabStop = true;
        radioButtonFourPriceParts.Text = "Vier Preisanteile";
        radioButtonFourPriceParts.UseVisualStyleBackColor = true;
        //
        // radioButtoFivePriceParts
        //
        radioButtoFivePriceParts.AutoSize = true;
        radioButtoFivePriceParts.Location = new Point(4, 130);
        radioButtoFivePriceParts.Margin = new Padding(4, 2, 4, 2);
        radioButtoFivePriceParts.Anchor = AnchorStyles.Left;
        radioButtoFivePriceParts.Name = "radioButtoFivePriceParts";
        radioButtoFivePriceParts.Size = new Size(112, 19);
        radioButtoFivePriceParts.TabIndex = 96;
        radioButtoFivePriceParts.TabStop = true;
        radioButtoFivePriceParts.Text = "Fünf Preisanteile";
        radioButtoFivePriceParts.UseVisualStyleBackColor = true;
        //
        // label23
        //
        label23.AutoSize = true;
        label23.Location = new Point(144, 101);
        label23.Margin = new Padding(4, 8, 4, 7);
        label23.Name = "label23";
        label23.Size = new Size(30, 15);
        label23.TabIndex = 98;
        label23.Text = "PA 4";
        //
        // label24
        //
        label24.AutoSize = true;
        label24.Location = new Point(144, 132);
        label24.Margin = new Padding(4, 8, 4, 7);
        label24.Name = "label24";
        label24.Size = new Size(30, 15);
        label24.TabIndex = 99;
        label24.Text = "PA 5";
        //
        // label25
        //
        label25.AutoSize = true;
        label25.Location = new Point(144, 163);
        label25.Margin = new Padding(4, 8, 4, 7);
        label25.Name = "label25";
        label25.Size = new Size(30, 15);
        label25.TabIndex = 100;
        label25.Text = "PA 6";
        //
        // textBoxPreisanteil4
        //
        textBoxPreisanteil4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        textBoxPreisanteil4.Location = new Point(202, 98);
        textBoxPreisanteil4.Margin = new Padding(4, 5, 4, 3);
        textBoxPreisanteil4.Name = "textBoxPreisanteil4";
        textBoxPreisanteil4.Size = new Size(238, 24);
        textBoxPreisanteil4.TabIndex = 101;
        //
        // textBoxPreisanteil5
        //
        textBoxPreisanteil5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        textBoxPreisanteil5.Location = new Point(202, 129);
        textBoxPreisanteil5.Margin = new Padding(4, 5, 4, 3);
        textBoxPreisanteil5.Name = "textBoxPreisanteil5";
        textBoxPreisanteil5.Size = new Size(238, 24);
        textBoxPreisanteil5.TabIndex = 102;
        //
        // textBoxPreisanteil6
        //
        textBoxPreisanteil6.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        textBoxPreisanteil6.Location = new Point(202, 160);
        textBoxPreisanteil6.Margin = new Padding(4, 5, 4, 3);
        textBoxPreisanteil6.Name = "textBoxPreisanteil6";
        textBoxPreisanteil6.Size = new Size(238, 24);
        textBoxPreisanteil6.TabIndex = 103;
        //
        // tabPageGliederung
        //
        tabPageGliederung.Location = new Point(4, 24);
        tabPageGliederung.Margin = new Padding(3, 3, 3, 3);
        tabPageGliederung.Name = "tabPageGliederung";
        tabPageGliederung.Size = new Size(704, 467);
        tabPageGliederung.TabIndex = 3;
        tabPageGliederung.Text = "Gliederung";
        tabPageGliederung.UseVisualStyleBackColor = true;
        //
        // tabPageSums
        //
        tabPageSums.Controls.Add(label18);
        tabPageSums.Controls.Add(label17);
        tabPageSums.Controls.Add(label16);
        tabPageSums.Controls.Add(label15);
        tabPageSums.Controls.Add(label14);
        tabPageSums.Controls.Add(label13);
        tabPageSums.Controls.Add(label12);
        tabPageSums.Controls.Add(label11);
        tabPageSums.Controls.Add(label10);
        tabPageSums.Controls.Add(label9);
        tabPageSums.Controls.Add(label8);
        tabPageSums.Controls.Add(textBox6);
        tabPageSums.Location = new Point(4, 24);
        tabPageSums.Margin = new Padding(3, 3, 3, 3);
        tabPageSums.Name = "tabPageSums";
        tabPageSums.Padding = new Padding(4, 3, 4, 3);
        tabPageSums.Size = new Size(704, 467);
        tabPageSums.TabIndex = 4;
        tabPageSums.Text = "Summen";
        tabPageSums.UseVisualStyleBackColor = true;
        //
        // label18
        //
        label18.AutoSize = true;
        label18.Location = new Point(79, 284);
        label18.Margin = new Padding(3, 0, 3, 0);
        label18.Name = "label18";
        label18.Size = new Size(121, 15);
        label18.TabIndex = 15;
        label18.Text = "BruttoSumme (Gross)";
        //
        // label17
        //
        label17.AutoSize = true;
        label17.Location = new Point(303, 187);
        label17.Margin = new Padding(3, 0, 3, 0);
        label17.Name = "label17";
        label17.Size = new Size(112, 15);
        label17.TabIndex = 14;
        label17.Text = "UmsatzsteuerBetrag";
        //
        // label16
        //
        label16.AutoSize = true;
        label16.Location = new Point(175, 187);
        label16.Margin = new Padding(3, 0, 3, 0);
        label16.Name = "label16";
        label16.Size = new Size(96, 15);
        label16.TabIndex = 13;
        label16.Text = "UmsatzsteuerTeil";
        //
        // label15
        //
        label15.AutoSize = true;
        label15.Location = new Point(72, 250);
        label15.Margin = new Padding(3, 0, 3, 0);
        label15.Name = "label15";
        label15.Size = new Size(137, 15);
        label15.TabIndex = 12;
        label15.Text = "NettosummePreisanteile";
        //
        // label14
        //
        label14.AutoSize = true;
        label14.Location = new Point(72, 187);
        label14.Margin = new Padding(3, 0, 3, 0);
        label14.Name = "label14";
        label14.Size = new Size(78, 15);
        label14.TabIndex = 11;
        label14.Text = "Umsatzsteuer";
        //
        // label13
        //
        label13.AutoSize = true;
        label13.Location = new Point(72, 223);
        label13.Margin = new Padding(3, 0, 3, 0);
        label13.Name = "label13";
        label13.Size = new Size(77, 15);
        label13.TabIndex = 10;
        label13.Text = "Nettosumme";
        //
        // label12
        //
        label12.AutoSize = true;
        label12.Location = new Point(72, 156);
        label12.Margin = new Padding(3, 0, 3, 0);
        label12.Name = "label12";
        label12.Size = new Size(94, 15);
        label12.TabIndex = 9;
        label12.Text = "Pauschalsumme";
        //
        // label11
        //
        label11.AutoSize = true;
        label11.Location = new Point(72, 127);
        label11.Margin = new Padding(3, 0, 3, 0);
        label11.Name = "label11";
        label11.Size = new Size(127, 15);
        label11.TabIndex = 8;
        label11.Text = "Summe nach Nachlass";
        //
        // label10
        //
        label10.AutoSize = true;
        label10.Location = new Point(72, 90);
        label10.Margin = new Padding(3, 0, 3, 0);
        label10.Name = "label10";
        label10.Size = new Size(108, 15);
        label10.TabIndex = 7;
        label10.Text = "Absoluter Nachlass";
        //
        // label9
        //
        label9.AutoSize = true;
        label9.Location = new Point(72, 63);
        label9.Margin = new Padding(3, 0, 3, 0);
        label9.Name = "label9";
        label9.Size = new Size(133, 15);
        label9.TabIndex = 6;
        label9.Text = "Prozuentueller Nachlass";
        //
        // label8
        //
        label8.AutoSize = true;
        label8.Location = new Point(43, 29);
        label8.Margin = new Padding(3, 0, 3, 0);
        label8.Name = "label8";
        label8.Size = new Size(71, 15);
        label8.TabIndex = 5;
        label8.Text = "LV - Summe";
        //
        // textBox6
        //
        textBox6.Location = new Point(142, 25);
        textBox6.Margin = new Padding(3, 3, 3, 3);
        textBox6.Name = "textBox6";
        textBox6.Size = new Size(196, 24);
        textBox6.TabIndex = 4;
        textBox6.Text = "GAEB X81 Testbox";
        //
        // tabPageNotiz
        //
        tabPageNotiz.Controls.Add(devXEditorProjektbeschreibung);
        tabPageNotiz.Location = new Point(4, 24);
        tabPageNotiz.Margin = new Padding(3, 3, 3, 3);
        tabPageNotiz.Name = "tabPageNotiz";
        tabPageNotiz.Padding = new Padding(4, 3, 4, 3);
        tabPageNotiz.Size = new Size(704, 467);
        tabPageNotiz.TabIndex = 5;
        tabPageNotiz.Text = "Notiz";
        tabPageNotiz.UseVisualStyleBackColor = true;
        //
        // devXEditorProjektbeschreibung
        //
        devXEditorProjektbeschreibung.AcceptsEscape = true;
        devXEditorProjektbeschreibung.Dock = DockStyle.Fill;
        devXEditorProjektbeschreibung.Location = new Point(4, 3);
        devXEditorProjektbeschreibung.Margin = new Padding(5, 5, 5, 5);
        devXEditorProjektbeschreibung.MinimumSize = new Size(0, 0);
        devXEditorProjektbeschreibung.Mode = RichEditMode.Full;
        devXEditorProjektbeschreibung.Name = "devXEditorProjektbeschreibung";
        devXEditorProjektbeschreibung.Size = new Size(696, 461);
        devXEditorProjektbeschreibung.TabIndex = 5;
        //
        // avaErrorProvider
        //
        avaErrorProvider.ContainerControl = this;
        //
        // X80GaebXml32
        //
        AutoScaleDimensions = new SizeF(7f, 15f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tabControl);
        Margin = new Padding(3, 3, 3, 3);
        Name = "X80GaebXml32";
        Size = new Size(712, 495);
        tabControl.ResumeLayout(false);
        tabPageAllgemein.ResumeLayout(false);
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        tabPageErweitert.ResumeLayout(false);
        tabPageErweitert.PerformLayout();
        tabPagePreisanteile.ResumeLayout(false);
        tableLayoutPanelPricePartNames.ResumeLayout(false);
        tableLayoutPanelPricePartNames.PerformLayout();
        tabPageSums.ResumeLayout(false);
        tabPageSums.PerformLayout();
        tabPageNotiz.ResumeLayout(false);
        ((ISupportInitialize)avaErrorProvider).EndInit();
        ResumeLayout(false);
    }

    #endregion
}
