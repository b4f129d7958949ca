/*
 * A settings dialog that edits the invoice defaults for three groups (Ar, Sr, Er) and the
 * EnableKostentraegerAufteilung flag. The constructor builds a working SettingsRechnungStandard in
 * _srs from Dc.Config.Srs, and Load fills the controls from it through SetForm. When the dialog
 * closes, SaveForm writes the controls back into _srs. On OK, or on a confirmed cancel with
 * changes, CommitChanges then assigns _srs to Dc.Config.Srs. The change handlers enable a
 * dependent input only while the choice that governs it is active.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Abre;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.UiControls;
using AVAAbrechnung.Properties;
using AVAAbrechnung.UiControls;
using AVALibrary.PreisUi;
using AVALibrary.PrintUi;

namespace AVAAbrechnung
{
    public class FormRechnungSettings : AvaForm
    {
        /// <summary>
        /// Working settings object that SaveForm edits; it reaches Dc.Config.Srs only through
        /// CommitChanges, and a cancel compares it with Dc.Config.Srs to detect changes.
        /// </summary>
        private readonly SettingsRechnungStandard _srs;
        /// <summary>
        /// Supplies the AuftraggeberFirma and AuftragnehmerFirma passed to the header text block's
        /// contacts import.
        /// </summary>
        private readonly AbreKenndaten _kenndaten;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanelAr;
        private TableLayoutPanel tableLayoutPanelSr;
        private TableLayoutPanel tableLayoutPanelEr;
        private HeaderTextblockControl headerTextblockControl;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Label labelRuecklass;
        private ComboBoxRuecklass comboBoxRuecklassAr;
        private CheckBox checkBoxSicherstellungAr;
        private SydanixTextBox textBoxSicherstellungArText;
        private SydanixPercentTextBox textBoxRuecklassArValue;
        private SydanixPriceTextBox textBoxSicherstellungArValue;
        private Label label4;
        private SydanixPriceTextBox textBoxSicherstellungSrValue;
        private SydanixPercentTextBox textBoxRuecklassSrValue;
        private SydanixTextBox textBoxSicherstellungSrText;
        private CheckBox checkBoxSicherstellungSr;
        private ComboBoxRuecklass comboBoxRuecklassSr;
        private AvaButton buttonOkay;
        private AvaButton buttonCancel;
        private CheckBox checkBoxEnableKostentraegerAufteilung;
        private SkontoControl skontoControlAr;
        private SkontoControl skontoControlSr;
        private SkontoControl skontoControlEr;
        private TableLayoutPanel tableLayoutPanel1;
        private SydanixPriceTextBox textBoxSicherstellungErValue;
        private SydanixTextBox textBoxSicherstellungErText;
        private CheckBox checkBoxSicherstellungEr;
        private CheckBox checkBoxRuecklassEr;
        private SydanixPercentTextBox textBoxRuecklassErValue;

        /// <summary>
        /// Raised only by CommitChanges, and only when EnableKostentraegerAufteilung actually
        /// changes value.
        /// </summary>
        public event EventHandler UpdateRechnungsControl;

        public FormRechnungSettings(DataControl dc) : base(dc, null, false)
        {
            InitializeComponent();

            _kenndaten = Dc.AbreData.Kenndaten;
            // The form edits this separate object rather than Dc.Config.Srs, so that FormClosing
            // can still decide whether the edits are kept.
            _srs = new SettingsRechnungStandard(dc.Config.Srs);
        }

        /// <summary>
        /// The combo handlers are attached before SetForm assigns values, so any ValueChanged
        /// raised by those assignments reaches ComboBoxRuecklassOnValueChanged. The skonto controls
        /// get their SkontoData here because SetForm calls SetControl on them without arguments.
        /// </summary>
        private void FormRechnungSettings_Load(object sender, EventArgs e)
        {
            comboBoxRuecklassAr.InitializeComboBox(RuecklassCalculation.None, true);
            comboBoxRuecklassAr.ValueChanged += ComboBoxRuecklassOnValueChanged;

            comboBoxRuecklassSr.InitializeComboBox(RuecklassCalculation.None, true);
            comboBoxRuecklassSr.ValueChanged += ComboBoxRuecklassOnValueChanged;

            skontoControlAr.InitControl(Dc, _srs.Ar.SkontoData, false);
            skontoControlSr.InitControl(Dc, _srs.Sr.SkontoData, true);
            skontoControlEr.InitControl(Dc, _srs.Er.SkontoData, false);

            SetForm();
        }

        /// <summary>
        /// SaveForm runs first whatever the DialogResult, so _srs always holds the current control
        /// values when it is compared or committed.
        /// </summary>
        private void FormRechnungSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveForm();

            if (DialogResult == DialogResult.Cancel)
            {
                // If nothing differs from the stored configuration, the dialog closes without
                // committing.
                if (_srs.IsEqual(Dc.Config.Srs) 
                    && Dc.Config.EnableKostentraegerAufteilung == checkBoxEnableKostentraegerAufteilung.Checked)
                {
                    return;
                }

                // Yes falls through to CommitChanges, Cancel keeps the dialog open through
                // e.Cancel, and No closes it without committing.
                var dr = AvaMessageBox.Show(Resources.FormRechnungSettings_QSaveChanges,
                    ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }

                if (dr == DialogResult.No)
                {
                    return;
                }
            }

            // Reached on OK, or on Yes after a cancel.
            CommitChanges();
        }

        /// <summary>
        /// Er has a checkbox instead of a combo: only VonNetto shows as checked. SaveForm maps the
        /// checkbox back to VonNetto or None, so any other stored Er value comes back as None after
        /// a save.
        /// </summary>
        private void SetForm()
        {
            comboBoxRuecklassAr.Value = _srs.Ar.Ruecklass;
            comboBoxRuecklassSr.Value = _srs.Sr.Ruecklass;
            checkBoxRuecklassEr.Checked = _srs.Er.Ruecklass == RuecklassCalculation.VonNetto;

            textBoxRuecklassArValue.DecimalValue = _srs.Ar.RuecklassValue;
            textBoxRuecklassSrValue.DecimalValue = _srs.Sr.RuecklassValue;
            textBoxRuecklassErValue.DecimalValue = _srs.Er.RuecklassValue;

            checkBoxSicherstellungAr.Checked = _srs.Ar.UseSicherstellung;
            checkBoxSicherstellungSr.Checked = _srs.Sr.UseSicherstellung;
            checkBoxSicherstellungEr.Checked = _srs.Er.UseSicherstellung;

            textBoxSicherstellungArText.Text = _srs.Ar.SicherstellungText;
            textBoxSicherstellungSrText.Text = _srs.Sr.SicherstellungText;
            textBoxSicherstellungErText.Text = _srs.Er.SicherstellungText;

            textBoxSicherstellungArValue.DecimalValue = _srs.Ar.SicherstellungValue;
            textBoxSicherstellungSrValue.DecimalValue = _srs.Sr.SicherstellungValue;
            textBoxSicherstellungErValue.DecimalValue = _srs.Er.SicherstellungValue;

            // Each control uses the SkontoData it was given in InitControl during Load.
            skontoControlAr.SetControl();
            skontoControlSr.SetControl();
            skontoControlEr.SetControl();

            headerTextblockControl.SetControl(_srs.TextblockInfo, null);
            headerTextblockControl.InitContactsImport(_kenndaten.AuftraggeberFirma, _kenndaten.AuftragnehmerFirma);
            // This flag is not part of _srs; it is read from and written to Dc.Config directly.
            checkBoxEnableKostentraegerAufteilung.Checked = Dc.Config.EnableKostentraegerAufteilung;
        }

        /// <summary>
        /// Mirrors SetForm field by field; a field added to one method must be added to the other,
        /// or it will not round-trip.
        /// </summary>
        private void SaveForm()
        {
            _srs.Ar.Ruecklass = comboBoxRuecklassAr.Value;
            _srs.Sr.Ruecklass = comboBoxRuecklassSr.Value;
            _srs.Er.Ruecklass = checkBoxRuecklassEr.Checked ? RuecklassCalculation.VonNetto : RuecklassCalculation.None;

            _srs.Ar.RuecklassValue = textBoxRuecklassArValue.DecimalValue;
            _srs.Sr.RuecklassValue = textBoxRuecklassSrValue.DecimalValue;
            _srs.Er.RuecklassValue = textBoxRuecklassErValue.DecimalValue;

            _srs.Ar.UseSicherstellung = checkBoxSicherstellungAr.Checked;
            _srs.Sr.UseSicherstellung = checkBoxSicherstellungSr.Checked;
            _srs.Er.UseSicherstellung = checkBoxSicherstellungEr.Checked;

            _srs.Ar.SicherstellungText = textBoxSicherstellungArText.Text;
            _srs.Sr.SicherstellungText = textBoxSicherstellungSrText.Text;
            _srs.Er.SicherstellungText = textBoxSicherstellungErText.Text;

            _srs.Ar.SicherstellungValue = textBoxSicherstellungArValue.DecimalValue;
            _srs.Sr.SicherstellungValue = textBoxSicherstellungSrValue.DecimalValue;
            _srs.Er.SicherstellungValue = textBoxSicherstellungErValue.DecimalValue;

            // SaveControl writes into the SkontoData objects held by _srs, not into Dc.Config.
            skontoControlAr.SaveControl(_srs.Ar.SkontoData);
            skontoControlSr.SaveControl(_srs.Sr.SkontoData);
            skontoControlEr.SaveControl(_srs.Er.SkontoData);

            headerTextblockControl.SaveControl(_srs.TextblockInfo);
        }

        /// <summary>
        /// infoChanged must be computed before the assignment below, otherwise it would always be
        /// false. Example: the config holds false and the box is checked, so infoChanged is true
        /// and UpdateRechnungsControl fires.
        /// </summary>
        private void CommitChanges()
        {
            Dc.Config.Srs = _srs;

            var infoChanged = Dc.Config.EnableKostentraegerAufteilung != checkBoxEnableKostentraegerAufteilung.Checked;
            Dc.Config.EnableKostentraegerAufteilung = checkBoxEnableKostentraegerAufteilung.Checked;
            if (infoChanged)
            {
                UpdateRechnungsControl?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Bound to both CheckedChanged and EnabledChanged of the three Sicherstellung checkboxes.
        /// The text and value boxes are enabled only while the checkbox is both checked and
        /// enabled. Example: setting the Ar combo to None disables checkBoxSicherstellungAr, which
        /// raises EnabledChanged and disables its inputs even though the box stays checked.
        /// </summary>
        private void checkBoxSicherstellung_EnabledCheckedChanged(object sender, EventArgs e)
        {
            var checkBox = sender as CheckBox;
            if (checkBox == null)
            {
                return;
            }

            if (sender == checkBoxSicherstellungAr)
            {
                textBoxSicherstellungArText.Enabled = textBoxSicherstellungArValue.Enabled = checkBox.Checked && checkBox.Enabled;
            }
            else if (sender == checkBoxSicherstellungSr)
            {
                textBoxSicherstellungSrText.Enabled = textBoxSicherstellungSrValue.Enabled = checkBox.Checked && checkBox.Enabled;
            }
            else if (sender == checkBoxSicherstellungEr)
            {
                textBoxSicherstellungErText.Enabled = textBoxSicherstellungErValue.Enabled = checkBox.Checked && checkBox.Enabled;
            }
        }

        /// <summary>
        /// Serves only the Ar and Sr combos: any value other than None enables the percent box and
        /// the Sicherstellung checkbox. Er uses checkBoxRuecklassEr_CheckedChanged instead.
        /// </summary>
        private void ComboBoxRuecklassOnValueChanged(object sender, EventArgsTyped<RuecklassCalculation> e)
        {
            var cb = sender as ComboBoxRuecklass;
            if (cb == null)
            {
                return;
            }

            var cbValue = cb.Value != RuecklassCalculation.None;

            if (sender == comboBoxRuecklassAr)
            {
                checkBoxSicherstellungAr.Enabled = textBoxRuecklassArValue.Enabled = cbValue;
            }
            else if (sender == comboBoxRuecklassSr)
            {
                checkBoxSicherstellungSr.Enabled = textBoxRuecklassSrValue.Enabled = cbValue;
            }
        }

        /// <summary>
        /// DialogResult is set before Close, so FormClosing skips the cancel branch and commits.
        /// </summary>
        private void buttonOkay_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Er counterpart of the combo handler; changing checkBoxSicherstellungEr.Enabled in turn
        /// runs checkBoxSicherstellung_EnabledCheckedChanged for the Er text and value boxes.
        /// </summary>
        private void checkBoxRuecklassEr_CheckedChanged(object sender, EventArgs e)
        {
            textBoxRuecklassErValue.Enabled = checkBoxSicherstellungEr.Enabled = checkBoxRuecklassEr.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls. The Sicherstellung inputs and the Er inputs start
        /// disabled until the handlers enable them. The preset texts and values are replaced by
        /// SetForm on Load; for example, new decimal(new int[] { 500, 0, 0, 131072 }) is 5.00,
        /// because 131072 puts a scale of 2 in the flags word.
        /// </summary>
        private void InitializeComponent()
        {
            headerTextblockControl = new HeaderTextblockControl();
            groupBox1 = new GroupBox();
            skontoControlAr = new SkontoControl();
            labelRuecklass = new Label();
            comboBoxRuecklassAr = new ComboBoxRuecklass();
            checkBoxSicherstellungAr = new CheckBox();
            textBoxSicherstellungArText = new SydanixTextBox();
            textBoxRuecklassArValue = new SydanixPercentTextBox();
            textBoxSicherstellungArValue = new SydanixPriceTextBox();
            groupBox2 = new GroupBox();
            skontoControlSr = new SkontoControl();
            label4 = new Label();
            textBoxSicherstellungSrValue = new SydanixPriceTextBox();
            textBoxRuecklassSrValue = new SydanixPercentTextBox();
            textBoxSicherstellungSrText = new SydanixTextBox();
            checkBoxSicherstellungSr = new CheckBox();
            comboBoxRuecklassSr = new ComboBoxRuecklass();
            groupBox3 = new GroupBox();
            checkBoxRuecklassEr = new CheckBox();
            textBoxRuecklassErValue = new SydanixPercentTextBox();
            textBoxSicherstellungErValue = new SydanixPriceTextBox();
            textBoxSicherstellungErText = new SydanixTextBox();
            checkBoxSicherstellungEr = new CheckBox();
            skontoControlEr = new SkontoControl();
            buttonOkay = new AvaButton();
            buttonCancel = new AvaButton();
            checkBoxEnableKostentraegerAufteilung = new CheckBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanelAr = new TableLayoutPanel();
            tableLayoutPanelAr.SuspendLayout();
            tableLayoutPanelSr = new TableLayoutPanel();
            tableLayoutPanelSr.SuspendLayout();
            tableLayoutPanelEr = new TableLayoutPanel();
            tableLayoutPanelEr.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // headerTextblockControl
            // 
            tableLayoutPanel1.SetColumnSpan(headerTextblockControl, 3);
            headerTextblockControl.Dock = DockStyle.Fill;
            headerTextblockControl.Location = new Point(5, 417);
            headerTextblockControl.Margin = new Padding(5, 3, 5, 3);
            headerTextblockControl.Name = "headerTextblockControl";
            headerTextblockControl.Size = new Size(707, 204);
            headerTextblockControl.TabIndex = 0;
            // 
            // groupBox1
            // 
            tableLayoutPanel1.SetColumnSpan(groupBox1, 3);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Location = new Point(4, 3);
            groupBox1.Margin = new Padding(3, 3, 3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new Padding(3);
            groupBox1.Size = new Size(709, 124);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "Abschlagsrechnung";
            // 
            // skontoControlAr
            // 
            skontoControlAr.Location = new Point(7, 82);
            skontoControlAr.Margin = new Padding(0);
            skontoControlAr.Name = "skontoControlAr";
            skontoControlAr.Size = new Size(697, 30);
            skontoControlAr.TabIndex = 57;
            // 
            // labelRuecklass
            // 
            labelRuecklass.AutoSize = true;
            labelRuecklass.Location = new Point(7, 25);
            labelRuecklass.Margin = new Padding(3, 0, 3, 0);
            labelRuecklass.Name = "labelRuecklass";
            labelRuecklass.Size = new Size(101, 15);
            labelRuecklass.TabIndex = 50;
            labelRuecklass.Text = "Deckungsrücklass";
            // 
            // comboBoxRuecklassAr
            // 
            comboBoxRuecklassAr.BackColor = SystemColors.Control;
            comboBoxRuecklassAr.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxRuecklassAr.FormattingEnabled = true;
            comboBoxRuecklassAr.HideArrowOnReadonly = true;
            comboBoxRuecklassAr.Location = new Point(118, 25);
            comboBoxRuecklassAr.Margin = new Padding(3, 3, 3, 3);
            comboBoxRuecklassAr.Name = "comboBoxRuecklassAr";
            comboBoxRuecklassAr.ReadOnly = false;
            comboBoxRuecklassAr.Size = new Size(204, 24);
            comboBoxRuecklassAr.TabIndex = 49;
            // 
            // checkBoxSicherstellungAr
            // 
            checkBoxSicherstellungAr.AutoSize = true;
            checkBoxSicherstellungAr.Location = new Point(10, 55);
            checkBoxSicherstellungAr.Name = "checkBoxSicherstellungAr";
            checkBoxSicherstellungAr.Size = new Size(70, 19);
            checkBoxSicherstellungAr.TabIndex = 55;
            checkBoxSicherstellungAr.Text = "Sicherstellung";
            checkBoxSicherstellungAr.UseVisualStyleBackColor = true;
            checkBoxSicherstellungAr.CheckedChanged += checkBoxSicherstellung_EnabledCheckedChanged;
            checkBoxSicherstellungAr.EnabledChanged += checkBoxSicherstellung_EnabledCheckedChanged;
            // 
            // textBoxSicherstellungArText
            // 
            textBoxSicherstellungArText.DelayedTextChangedTimeout = 3000;
            textBoxSicherstellungArText.Enabled = false;
            textBoxSicherstellungArText.InputMask = TextBoxInputMask.None;
            textBoxSicherstellungArText.Location = new Point(118, 55);
            textBoxSicherstellungArText.Margin = new Padding(3, 3, 3, 3);
            textBoxSicherstellungArText.Name = "textBoxSicherstellungArText";
            textBoxSicherstellungArText.Size = new Size(247, 24);
            textBoxSicherstellungArText.TabIndex = 56;
            textBoxSicherstellungArText.Text = "Haftbrief";
            // 
            // textBoxRuecklassArValue
            // 
            textBoxRuecklassArValue.DecimalDigits = 2;
            textBoxRuecklassArValue.DecimalValue = new decimal(new int[] { 500, 0, 0, 131072 });
            textBoxRuecklassArValue.DelayedTextChangedTimeout = 3000;
            textBoxRuecklassArValue.InputMask = TextBoxInputMask.None;
            textBoxRuecklassArValue.Location = new Point(383, 25);
            textBoxRuecklassArValue.Margin = new Padding(3, 3, 3, 3);
            textBoxRuecklassArValue.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            textBoxRuecklassArValue.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxRuecklassArValue.Name = "textBoxRuecklassArValue";
            textBoxRuecklassArValue.Size = new Size(62, 24);
            textBoxRuecklassArValue.TabIndex = 52;
            textBoxRuecklassArValue.Text = "5.00";
            // 
            // textBoxSicherstellungArValue
            // 
            textBoxSicherstellungArValue.DecimalDigits = 2;
            textBoxSicherstellungArValue.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            textBoxSicherstellungArValue.DelayedTextChangedTimeout = 3000;
            textBoxSicherstellungArValue.Enabled = false;
            textBoxSicherstellungArValue.InputMask = TextBoxInputMask.None;
            textBoxSicherstellungArValue.Location = new Point(383, 55);
            textBoxSicherstellungArValue.Margin = new Padding(3, 3, 3, 3);
            textBoxSicherstellungArValue.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxSicherstellungArValue.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxSicherstellungArValue.Name = "textBoxSicherstellungArValue";
            textBoxSicherstellungArValue.Size = new Size(106, 24);
            textBoxSicherstellungArValue.TabIndex = 54;
            // 
            // groupBox2
            // 
            tableLayoutPanel1.SetColumnSpan(groupBox2, 3);
            groupBox2.Dock = DockStyle.Fill;
            groupBox2.Location = new Point(4, 133);
            groupBox2.Margin = new Padding(3, 3, 3, 3);
            groupBox2.Name = "groupBox2";
            groupBox2.Padding = new Padding(3);
            groupBox2.Size = new Size(709, 124);
            groupBox2.TabIndex = 2;
            groupBox2.TabStop = false;
            groupBox2.Text = "(Teil)Schlussrechnung";
            // 
            // skontoControlSr
            // 
            skontoControlSr.Location = new Point(7, 84);
            skontoControlSr.Margin = new Padding(0);
            skontoControlSr.Name = "skontoControlSr";
            skontoControlSr.Size = new Size(697, 30);
            skontoControlSr.TabIndex = 68;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(7, 25);
            label4.Margin = new Padding(3, 0, 3, 0);
            label4.Name = "label4";
            label4.Size = new Size(98, 15);
            label4.TabIndex = 62;
            label4.Text = "Haftungsrücklass";
            // 
            // textBoxSicherstellungSrValue
            // 
            textBoxSicherstellungSrValue.DecimalDigits = 2;
            textBoxSicherstellungSrValue.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            textBoxSicherstellungSrValue.DelayedTextChangedTimeout = 3000;
            textBoxSicherstellungSrValue.Enabled = false;
            textBoxSicherstellungSrValue.InputMask = TextBoxInputMask.None;
            textBoxSicherstellungSrValue.Location = new Point(383, 54);
            textBoxSicherstellungSrValue.Margin = new Padding(3, 3, 3, 3);
            textBoxSicherstellungSrValue.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxSicherstellungSrValue.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxSicherstellungSrValue.Name = "textBoxSicherstellungSrValue";
            textBoxSicherstellungSrValue.Size = new Size(106, 24);
            textBoxSicherstellungSrValue.TabIndex = 65;
            // 
            // textBoxRuecklassSrValue
            // 
            textBoxRuecklassSrValue.AcceptsReturn = true;
            textBoxRuecklassSrValue.DecimalDigits = 2;
            textBoxRuecklassSrValue.DecimalValue = new decimal(new int[] { 200, 0, 0, 131072 });
            textBoxRuecklassSrValue.DelayedTextChangedTimeout = 3000;
            textBoxRuecklassSrValue.InputMask = TextBoxInputMask.None;
            textBoxRuecklassSrValue.Location = new Point(383, 25);
            textBoxRuecklassSrValue.Margin = new Padding(3, 3, 3, 3);
            textBoxRuecklassSrValue.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            textBoxRuecklassSrValue.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxRuecklassSrValue.Name = "textBoxRuecklassSrValue";
            textBoxRuecklassSrValue.Size = new Size(62, 24);
            textBoxRuecklassSrValue.TabIndex = 63;
            textBoxRuecklassSrValue.Text = "2.00";
            // 
            // textBoxSicherstellungSrText
            // 
            textBoxSicherstellungSrText.DelayedTextChangedTimeout = 3000;
            textBoxSicherstellungSrText.Enabled = false;
            textBoxSicherstellungSrText.InputMask = TextBoxInputMask.None;
            textBoxSicherstellungSrText.Location = new Point(118, 55);
            textBoxSicherstellungSrText.Margin = new Padding(3, 3, 3, 3);
            textBoxSicherstellungSrText.Name = "textBoxSicherstellungSrText";
            textBoxSicherstellungSrText.Size = new Size(247, 24);
            textBoxSicherstellungSrText.TabIndex = 67;
            textBoxSicherstellungSrText.Text = "Haftbrief";
            // 
            // checkBoxSicherstellungSr
            // 
            checkBoxSicherstellungSr.AutoSize = true;
            checkBoxSicherstellungSr.Location = new Point(10, 57);
            checkBoxSicherstellungSr.Name = "checkBoxSicherstellungSr";
            checkBoxSicherstellungSr.Size = new Size(70, 19);
            checkBoxSicherstellungSr.TabIndex = 66;
            checkBoxSicherstellungSr.Text = "Sicherstellung";
            checkBoxSicherstellungSr.UseVisualStyleBackColor = true;
            checkBoxSicherstellungSr.CheckedChanged += checkBoxSicherstellung_EnabledCheckedChanged;
            checkBoxSicherstellungSr.EnabledChanged += checkBoxSicherstellung_EnabledCheckedChanged;
            // 
            // comboBoxRuecklassSr
            // 
            comboBoxRuecklassSr.BackColor = SystemColors.Control;
            comboBoxRuecklassSr.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxRuecklassSr.FormattingEnabled = true;
            comboBoxRuecklassSr.HideArrowOnReadonly = true;
            comboBoxRuecklassSr.Location = new Point(118, 25);
            comboBoxRuecklassSr.Margin = new Padding(3, 3, 3, 3);
            comboBoxRuecklassSr.Name = "comboBoxRuecklassSr";
            comboBoxRuecklassSr.ReadOnly = false;
            comboBoxRuecklassSr.Size = new Size(204, 24);
            comboBoxRuecklassSr.TabIndex = 61;
            // 
            // groupBox3
            // 
            tableLayoutPanel1.SetColumnSpan(groupBox3, 3);
            groupBox3.Dock = DockStyle.Fill;
            groupBox3.Location = new Point(4, 263);
            groupBox3.Margin = new Padding(3, 3, 3, 3);
            groupBox3.Name = "groupBox3";
            groupBox3.Padding = new Padding(3);
            groupBox3.Size = new Size(709, 124);
            groupBox3.TabIndex = 2;
            groupBox3.TabStop = false;
            groupBox3.Text = "Einzelrechnung / Regierechnung";
            // 
            // checkBoxRuecklassEr
            // 
            checkBoxRuecklassEr.AutoSize = true;
            checkBoxRuecklassEr.Location = new Point(10, 28);
            checkBoxRuecklassEr.Name = "checkBoxRuecklassEr";
            checkBoxRuecklassEr.Size = new Size(304, 19);
            checkBoxRuecklassEr.TabIndex = 76;
            checkBoxRuecklassEr.Text = "Haftungsrücklass       (von Rechnungssumme brutto)";
            checkBoxRuecklassEr.UseVisualStyleBackColor = true;
            checkBoxRuecklassEr.CheckedChanged += checkBoxRuecklassEr_CheckedChanged;
            // 
            // textBoxRuecklassErValue
            // 
            textBoxRuecklassErValue.AcceptsReturn = true;
            textBoxRuecklassErValue.DecimalDigits = 2;
            textBoxRuecklassErValue.DecimalValue = new decimal(new int[] { 200, 0, 0, 131072 });
            textBoxRuecklassErValue.DelayedTextChangedTimeout = 3000;
            textBoxRuecklassErValue.Enabled = false;
            textBoxRuecklassErValue.InputMask = TextBoxInputMask.None;
            textBoxRuecklassErValue.Location = new Point(383, 28);
            textBoxRuecklassErValue.Margin = new Padding(3, 3, 3, 3);
            textBoxRuecklassErValue.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            textBoxRuecklassErValue.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxRuecklassErValue.Name = "textBoxRuecklassErValue";
            textBoxRuecklassErValue.Size = new Size(62, 24);
            textBoxRuecklassErValue.TabIndex = 74;
            textBoxRuecklassErValue.Text = "2.00";
            // 
            // textBoxSicherstellungErValue
            // 
            textBoxSicherstellungErValue.DecimalDigits = 2;
            textBoxSicherstellungErValue.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            textBoxSicherstellungErValue.DelayedTextChangedTimeout = 3000;
            textBoxSicherstellungErValue.Enabled = false;
            textBoxSicherstellungErValue.InputMask = TextBoxInputMask.None;
            textBoxSicherstellungErValue.Location = new Point(383, 57);
            textBoxSicherstellungErValue.Margin = new Padding(3, 3, 3, 3);
            textBoxSicherstellungErValue.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxSicherstellungErValue.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxSicherstellungErValue.Name = "textBoxSicherstellungErValue";
            textBoxSicherstellungErValue.Size = new Size(106, 24);
            textBoxSicherstellungErValue.TabIndex = 70;
            // 
            // textBoxSicherstellungErText
            // 
            textBoxSicherstellungErText.DelayedTextChangedTimeout = 3000;
            textBoxSicherstellungErText.Enabled = false;
            textBoxSicherstellungErText.InputMask = TextBoxInputMask.None;
            textBoxSicherstellungErText.Location = new Point(118, 58);
            textBoxSicherstellungErText.Margin = new Padding(3, 3, 3, 3);
            textBoxSicherstellungErText.Name = "textBoxSicherstellungErText";
            textBoxSicherstellungErText.Size = new Size(247, 24);
            textBoxSicherstellungErText.TabIndex = 72;
            textBoxSicherstellungErText.Text = "Haftbrief";
            // 
            // checkBoxSicherstellungEr
            // 
            checkBoxSicherstellungEr.AutoSize = true;
            checkBoxSicherstellungEr.Enabled = false;
            checkBoxSicherstellungEr.Location = new Point(10, 60);
            checkBoxSicherstellungEr.Name = "checkBoxSicherstellungEr";
            checkBoxSicherstellungEr.Size = new Size(70, 19);
            checkBoxSicherstellungEr.TabIndex = 71;
            checkBoxSicherstellungEr.Text = "Sicherstellung";
            checkBoxSicherstellungEr.UseVisualStyleBackColor = true;
            checkBoxSicherstellungEr.CheckedChanged += checkBoxSicherstellung_EnabledCheckedChanged;
            checkBoxSicherstellungEr.EnabledChanged += checkBoxSicherstellung_EnabledCheckedChanged;
            // 
            // skontoControlEr
            // 
            skontoControlEr.Location = new Point(7, 87);
            skontoControlEr.Margin = new Padding(0);
            skontoControlEr.Name = "skontoControlEr";
            skontoControlEr.Size = new Size(697, 30);
            skontoControlEr.TabIndex = 69;
            // 
            // buttonOkay
            // 
            buttonOkay.Location = new Point(509, 627);
            buttonOkay.Margin = new Padding(3, 3, 3, 3);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 3;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(615, 627);
            buttonCancel.Margin = new Padding(3, 3, 3, 3);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 4;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableKostentraegerAufteilung
            // 
            checkBoxEnableKostentraegerAufteilung.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxEnableKostentraegerAufteilung.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(checkBoxEnableKostentraegerAufteilung, 2);
            checkBoxEnableKostentraegerAufteilung.Location = new Point(3, 393);
            checkBoxEnableKostentraegerAufteilung.Margin = new Padding(3, 0, 3, 0);
            checkBoxEnableKostentraegerAufteilung.Name = "checkBoxEnableKostentraegerAufteilung";
            checkBoxEnableKostentraegerAufteilung.Size = new Size(202, 19);
            checkBoxEnableKostentraegerAufteilung.TabIndex = 5;
            checkBoxEnableKostentraegerAufteilung.Text = "Mehrere Kostenträger definierbar";
            checkBoxEnableKostentraegerAufteilung.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel1.Controls.Add(buttonCancel, 2, 5);
            tableLayoutPanel1.Controls.Add(buttonOkay, 1, 5);
            tableLayoutPanel1.Controls.Add(headerTextblockControl, 0, 4);
            tableLayoutPanel1.Controls.Add(groupBox3, 0, 2);
            tableLayoutPanel1.Controls.Add(groupBox1, 0, 0);
            tableLayoutPanel1.Controls.Add(groupBox2, 0, 1);
            tableLayoutPanel1.Controls.Add(checkBoxEnableKostentraegerAufteilung, 0, 3);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 6;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 130F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 130F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 130F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new Size(717, 654);
            tableLayoutPanel1.TabIndex = 6;
            // 
            // tableLayoutPanelAr
            // 
            tableLayoutPanelAr.Name = "tableLayoutPanelAr";
            tableLayoutPanelAr.Dock = DockStyle.Fill;
            tableLayoutPanelAr.Margin = new Padding(0);
            tableLayoutPanelAr.ColumnCount = 4;
            tableLayoutPanelAr.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 115F));
            tableLayoutPanelAr.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelAr.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 112F));
            tableLayoutPanelAr.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 25F));
            tableLayoutPanelAr.RowCount = 4;
            tableLayoutPanelAr.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelAr.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelAr.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelAr.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelAr.Controls.Add(labelRuecklass, 0, 0);
            labelRuecklass.Anchor = AnchorStyles.Left;
            tableLayoutPanelAr.Controls.Add(textBoxRuecklassArValue, 2, 0);
            textBoxRuecklassArValue.Anchor = AnchorStyles.Left;
            tableLayoutPanelAr.Controls.Add(checkBoxSicherstellungAr, 0, 1);
            checkBoxSicherstellungAr.Anchor = AnchorStyles.Left;
            checkBoxSicherstellungAr.Margin = new Padding(3, 2, 3, 2);
            tableLayoutPanelAr.Controls.Add(textBoxSicherstellungArText, 1, 1);
            textBoxSicherstellungArText.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanelAr.Controls.Add(textBoxSicherstellungArValue, 2, 1);
            textBoxSicherstellungArValue.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanelAr.Controls.Add(skontoControlAr, 0, 2);
            skontoControlAr.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanelAr.Controls.Add(comboBoxRuecklassAr, 1, 0);
            comboBoxRuecklassAr.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanelAr.SetColumnSpan(skontoControlAr, 3);
            groupBox1.Controls.Add(tableLayoutPanelAr);
            // 
            // tableLayoutPanelSr
            // 
            tableLayoutPanelSr.Name = "tableLayoutPanelSr";
            tableLayoutPanelSr.Dock = DockStyle.Fill;
            tableLayoutPanelSr.Margin = new Padding(0);
            tableLayoutPanelSr.ColumnCount = 4;
            tableLayoutPanelSr.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 115F));
            tableLayoutPanelSr.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelSr.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 112F));
            tableLayoutPanelSr.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 25F));
            tableLayoutPanelSr.RowCount = 4;
            tableLayoutPanelSr.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelSr.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelSr.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelSr.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelSr.Controls.Add(label4, 0, 0);
            label4.Anchor = AnchorStyles.Left;
            tableLayoutPanelSr.Controls.Add(textBoxRuecklassSrValue, 2, 0);
            textBoxRuecklassSrValue.Anchor = AnchorStyles.Left;
            tableLayoutPanelSr.Controls.Add(checkBoxSicherstellungSr, 0, 1);
            checkBoxSicherstellungSr.Anchor = AnchorStyles.Left;
            checkBoxSicherstellungSr.Margin = new Padding(3, 2, 3, 2);
            tableLayoutPanelSr.Controls.Add(textBoxSicherstellungSrText, 1, 1);
            textBoxSicherstellungSrText.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanelSr.Controls.Add(textBoxSicherstellungSrValue, 2, 1);
            textBoxSicherstellungSrValue.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanelSr.Controls.Add(skontoControlSr, 0, 2);
            skontoControlSr.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanelSr.Controls.Add(comboBoxRuecklassSr, 1, 0);
            comboBoxRuecklassSr.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanelSr.SetColumnSpan(skontoControlSr, 3);
            groupBox2.Controls.Add(tableLayoutPanelSr);
            // 
            // tableLayoutPanelEr
            // 
            tableLayoutPanelEr.Name = "tableLayoutPanelEr";
            tableLayoutPanelEr.Dock = DockStyle.Fill;
            tableLayoutPanelEr.Margin = new Padding(0);
            tableLayoutPanelEr.ColumnCount = 4;
            tableLayoutPanelEr.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 115F));
            tableLayoutPanelEr.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelEr.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 112F));
            tableLayoutPanelEr.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 25F));
            tableLayoutPanelEr.RowCount = 4;
            tableLayoutPanelEr.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelEr.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelEr.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelEr.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelEr.SetColumnSpan(checkBoxRuecklassEr, 2);
            tableLayoutPanelEr.Controls.Add(checkBoxRuecklassEr, 0, 0);
            checkBoxRuecklassEr.Anchor = AnchorStyles.Left;
            checkBoxRuecklassEr.Margin = new Padding(3, 2, 3, 2);
            tableLayoutPanelEr.Controls.Add(textBoxRuecklassErValue, 2, 0);
            textBoxRuecklassErValue.Anchor = AnchorStyles.Left;
            tableLayoutPanelEr.Controls.Add(checkBoxSicherstellungEr, 0, 1);
            checkBoxSicherstellungEr.Anchor = AnchorStyles.Left;
            checkBoxSicherstellungEr.Margin = new Padding(3, 2, 3, 2);
            tableLayoutPanelEr.Controls.Add(textBoxSicherstellungErText, 1, 1);
            textBoxSicherstellungErText.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanelEr.Controls.Add(textBoxSicherstellungErValue, 2, 1);
            textBoxSicherstellungErValue.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanelEr.Controls.Add(skontoControlEr, 0, 2);
            skontoControlEr.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanelEr.SetColumnSpan(skontoControlEr, 3);
            groupBox3.Controls.Add(tableLayoutPanelEr);
            // 
            // FormRechnungSettings
            // 
            AcceptButton = buttonOkay;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(717, 654);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(3);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormRechnungSettings";
            Text = "Rechnungseinstellungen";
            FormClosing += FormRechnungSettings_FormClosing;
            Load += FormRechnungSettings_Load;
            tableLayoutPanelAr.ResumeLayout(false);
            tableLayoutPanelAr.PerformLayout();
            tableLayoutPanelSr.ResumeLayout(false);
            tableLayoutPanelSr.PerformLayout();
            tableLayoutPanelEr.ResumeLayout(false);
            tableLayoutPanelEr.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
