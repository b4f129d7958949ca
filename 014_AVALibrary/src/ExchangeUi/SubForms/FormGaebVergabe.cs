/*
 * Edits the award (Vergabe) details of a GAEB project in a dialog that works on a separate
 * VergabeinformationGaeb built from the project's own. The Load handler fills the controls from
 * that working object with SetForm. While the user types, the validation handlers record problems
 * in the error provider, and each checkbox enables its date picker. On closing, SaveForm writes
 * the controls back into the working object, but only when no errors are recorded. IsDirty then
 * compares it with the project's object, and CommitData replaces the project's object with the
 * working one.
 */
using System;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Kenndaten.Gaeb;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using AVALibrary.Localization.CurUi;

namespace AVALibrary.ExchangeUi.SubForms
{
    /// <summary>
    /// Modal editor form; the owning DataControl goes to the AvaForm base, and the project info is
    /// kept for the final commit.
    /// </summary>
    public class FormGaebVergabe : AvaForm
    {
        private System.ComponentModel.IContainer components;
        private CheckBox checkBoxBeginnAusfuerhungszeit;
        private Label labelDauerDerGewaehrleistung;
        private Label labelAuftragsnummer;
        private Label labelArtDerAbnahme;
        private Label labelAbgabeort;
        private Label labelCurrency;
        private Label labelVergabeart;
        private Label labelBesVergabe;
        private TableLayoutPanel tableLayoutPanel4;
        private Label labelPercentAbrechnungsbuergschaft;
        private SydanixPercentTextBox textBoxAbrechnungsbuergschaft;
        private TableLayoutPanel tableLayoutPanel3;
        private Label labelPercentAusfuehrungsbuergschaft;
        private SydanixPercentTextBox textBoxAusfuehrungsbuergschaft;
        /// <summary>
        /// Time half of the opening date; it pairs with dateTimePickerEroeffnungsterminDatum, and
        /// the two are merged into one value on save.
        /// </summary>
        private DateTimePicker dateTimePickerEroeffnungsterminZeit;
        private CheckBox checkBoxAuftragsdatum;
        private DateTimePicker dateTimePickerEndeAusfuehrung;
        private DateTimePicker dateTimePickerAuftragsdatum;
        private CheckBox checkBoxEndeAusfuehrungszeit;
        private DateTimePicker dateTimePickerBeginnAusfuehrung;
        private CheckBox checkBoxBeginnAusfuehrungszeit;
        private CheckBox checkBoxAbnahme;
        private DateTimePicker dateTimePickerAbnahme;
        private DateTimePicker dateTimePickerEndeZuschlagsfrist;
        private CheckBox checkBoxEndeZuschlagsfrist;
        private DateTimePicker dateTimePickerEroeffnungsterminDatum;
        private CheckBox checkBoxEndeGewaehrleistung;
        private CheckBox checkBoxEroeffnungstermin;
        private DateTimePicker dateTimePickerEndeGewaehrleistung;
        private DateTimePicker dateTimePickerAngebotsdatum;
        private CheckBox checkBoxAngebotsdatum;
        private CurrencySelector currencySelector;
        private Selectors.Gaeb.ComboBoxVergabeArtGaeb comboBoxVergabeArt;
        private Selectors.Gaeb.ComboBoxVergabeArtSpezial comboBoxVergabeArtSpezial;
        private Selectors.Gaeb.ComboBoxZeitEinheitGewaehrleistung comboBoxZeitEinheitGewaehrleistung;
        /// <summary>
        /// Project whose VergabeInfo is compared against and finally replaced; the form never
        /// writes into its existing VergabeInfo directly.
        /// </summary>
        private readonly ProjektInfoGaeb _proInfo;
        /// <summary>
        /// Working object that the controls read from and write to; it reaches the project only
        /// through CommitData.
        /// </summary>
        private readonly VergabeinformationGaeb _vergabeinfoCurrent;



        private TableLayoutPanel tableLayoutPanelActionBar;
        private TableLayoutPanel tableLayoutPanel;
        private Label labelLvGuid;
        private Label labelAusfuehrungsbuergschaft;
        private Label labelAbrechnungsbuergschaft;
        private SydanixTextBox textBoxLvGuid;
        private SydanixTextBox textBoxAuftragsnummer;
        private SydanixTextBox textBoxArtDerAbnahme;
        private SydanixTextBox textBoxDauerGewaehrleistung;
        private AvaButton buttonCancel;
        private AvaButton buttonOkay;
        private AvaButton buttonInstandhaltung;
        private AvaButton buttonNachtrag;
        private AvaButton buttonRahmenvertrag;
        private SydanixTextBox textboxAbgabeort;
        /// <summary>
        /// Holds the validation errors of the text boxes; a count of zero is the only condition
        /// under which SaveForm writes anything.
        /// </summary>
        private AvaErrorProvider avaErrorProv;
        private AvaButton button1;
        public FormGaebVergabe(DataControl dc, ProjektInfoGaeb proInfo)
            : base(dc)
        {
            _proInfo = proInfo;
            // The working object is built before InitializeComponent, so it already exists when
            // the designer-wired Load handler reads it.
            _vergabeinfoCurrent = new VergabeinformationGaeb(proInfo.VergabeInfo);
            InitializeComponent();
        }

        /// <summary>
        /// True when the project's VergabeInfo and the working object differ according to IsEqual;
        /// it is only meaningful after SaveForm has written the current control values.
        /// </summary>
        private bool IsDirty
        {
            get
            {
                return !_proInfo.VergabeInfo.IsEqual(_vergabeinfoCurrent);
            }
        }

        private void FormGaebVergabe_Load(object sender, EventArgs e)
        {
            SetForm();
        }

        /// <summary>
        /// Fills every control from the working object; it runs on Load, after InitializeComponent
        /// has wired the CheckedChanged handlers, so setting a checkbox also enables or disables
        /// its picker.
        /// </summary>
        private void SetForm()
        {
            textBoxLvGuid.Text = _vergabeinfoCurrent.LvGuid;
            comboBoxVergabeArt.InitializeComboBox(_vergabeinfoCurrent.VergabeArt);
            comboBoxVergabeArtSpezial.InitializeComboBox(_vergabeinfoCurrent.VergabeArtSpezial);
            // The stored currency value is looked up through LocalizationManager to preselect an
            // entry among all currencies.
            currencySelector.InitializeComboBox(LocalizationManager.Currencies, true, LocalizationManager.GetCurrencyById(_vergabeinfoCurrent.Currency));

            // For each optional date the checkbox mirrors IsValid; an invalid or empty date leaves
            // the picker at its designer value and disabled.
            checkBoxAngebotsdatum.Checked = _vergabeinfoCurrent.Angebotsdatum.IsValid();
            if (checkBoxAngebotsdatum.Checked)
            {
                dateTimePickerAngebotsdatum.Value = _vergabeinfoCurrent.Angebotsdatum.ToDateTime();
            }

            checkBoxEroeffnungstermin.Checked = _vergabeinfoCurrent.Eroeffnungstermin.IsValid();
            if (checkBoxEroeffnungstermin.Checked)
            {
                // Both pickers receive the same full DateTime; the date picker shows its date, and
                // the time picker (Format Time with up/down) shows its time of day.
                dateTimePickerEroeffnungsterminDatum.Value = _vergabeinfoCurrent.Eroeffnungstermin.ToDateTime();
                dateTimePickerEroeffnungsterminZeit.Value = _vergabeinfoCurrent.Eroeffnungstermin.ToDateTime();
            }

            checkBoxEndeZuschlagsfrist.Checked = _vergabeinfoCurrent.Zuschlagsfrist.IsValid();
            if(checkBoxEndeZuschlagsfrist.Checked)
            {
                dateTimePickerEndeZuschlagsfrist.Value = _vergabeinfoCurrent.Zuschlagsfrist.ToDateTime();
            }

            textboxAbgabeort.Text = _vergabeinfoCurrent.Abgabeort;

            checkBoxBeginnAusfuehrungszeit.Checked = _vergabeinfoCurrent.AusfuehrungBeginn.IsValid();
            if (checkBoxBeginnAusfuehrungszeit.Checked)
            {
                dateTimePickerBeginnAusfuehrung.Value = _vergabeinfoCurrent.AusfuehrungBeginn.ToDateTime();
            }

            checkBoxEndeAusfuehrungszeit.Checked = _vergabeinfoCurrent.AusfuehrungEnde.IsValid();
            if (checkBoxEndeAusfuehrungszeit.Checked)
            {
                dateTimePickerEndeAusfuehrung.Value = _vergabeinfoCurrent.AusfuehrungEnde.ToDateTime();
            }

            textBoxAuftragsnummer.Text = _vergabeinfoCurrent.Auftragsnummer;

            checkBoxAuftragsdatum.Checked = _vergabeinfoCurrent.Auftragsdatum.IsValid();
            if (checkBoxAuftragsdatum.Checked)
            {
                dateTimePickerAuftragsdatum.Value = _vergabeinfoCurrent.Auftragsdatum.ToDateTime();
            }

            textBoxArtDerAbnahme.Text = _vergabeinfoCurrent.Abnahmeart;

            checkBoxAbnahme.Checked = _vergabeinfoCurrent.Abnahmedatum.IsValid();
            if (checkBoxAbnahme.Checked)
            {
                dateTimePickerAbnahme.Value = _vergabeinfoCurrent.Abnahmedatum.ToDateTime();
            }

            // The warranty duration is shown as the text of its value; the time unit is set
            // separately in the combo box.
            textBoxDauerGewaehrleistung.Text = _vergabeinfoCurrent.GewaehrleistungDauer.ToString();
            comboBoxZeitEinheitGewaehrleistung.InitializeComboBox(_vergabeinfoCurrent.GewaehrleistungZeitEinheit);
            checkBoxEndeGewaehrleistung.Checked = _vergabeinfoCurrent.GewaehrleistungEnde.IsValid();
            if (checkBoxEndeGewaehrleistung.Checked)
            {
                dateTimePickerEndeGewaehrleistung.Value = _vergabeinfoCurrent.GewaehrleistungEnde.ToDateTime();
            }

            textBoxAusfuehrungsbuergschaft.DecimalValue = _vergabeinfoCurrent.Ausfuehrungsbuergschaft;
            textBoxAbrechnungsbuergschaft.DecimalValue = _vergabeinfoCurrent.Abrechnungsbuergschaft;
        }

        /// <summary>
        /// Copies all control values into the working object and returns true, or returns false
        /// without changing anything while the error provider holds any error.
        /// </summary>
        private bool SaveForm()
        {
            if (avaErrorProv.Count == 0)
            {
                _vergabeinfoCurrent.LvGuid = textBoxLvGuid.Text;
                _vergabeinfoCurrent.VergabeArt = comboBoxVergabeArt.Value;
                _vergabeinfoCurrent.VergabeArtSpezial = comboBoxVergabeArtSpezial.Value;
                _vergabeinfoCurrent.Currency = currencySelector.Value.Kennzeichen;
                // Each date is first reset to a default AvaDateTime and then replaced only when
                // its checkbox is checked, so unchecking a box clears a date that was stored
                // before.
                _vergabeinfoCurrent.Angebotsdatum = new AvaDateTime();
                if (checkBoxAngebotsdatum.Checked) _vergabeinfoCurrent.Angebotsdatum = new AvaDateTime(dateTimePickerAngebotsdatum.Value);
                _vergabeinfoCurrent.Eroeffnungstermin = new AvaDateTime();
                // The opening date and time are merged: the date part of one picker plus the
                // TimeOfDay of the other. For example, 09.02.2017 plus 10:30 gives 09.02.2017
                // 10:30.
                if (checkBoxEroeffnungstermin.Checked) _vergabeinfoCurrent.Eroeffnungstermin = new AvaDateTime(dateTimePickerEroeffnungsterminDatum.Value.Date + dateTimePickerEroeffnungsterminZeit.Value.TimeOfDay, true);
                _vergabeinfoCurrent.Zuschlagsfrist = new AvaDateTime();
                if (checkBoxEndeZuschlagsfrist.Checked) _vergabeinfoCurrent.Zuschlagsfrist = new AvaDateTime(dateTimePickerEndeZuschlagsfrist.Value);

                _vergabeinfoCurrent.Abgabeort = textboxAbgabeort.Text;

                _vergabeinfoCurrent.AusfuehrungBeginn = new AvaDateTime();
                if (checkBoxBeginnAusfuehrungszeit.Checked) _vergabeinfoCurrent.AusfuehrungBeginn = new AvaDateTime(dateTimePickerBeginnAusfuehrung.Value);
                _vergabeinfoCurrent.AusfuehrungEnde = new AvaDateTime();
                if (checkBoxEndeAusfuehrungszeit.Checked) _vergabeinfoCurrent.AusfuehrungEnde = new AvaDateTime(dateTimePickerEndeAusfuehrung.Value);

                _vergabeinfoCurrent.Auftragsnummer = textBoxAuftragsnummer.Text;
                _vergabeinfoCurrent.Auftragsdatum = new AvaDateTime();
                if (checkBoxAuftragsdatum.Checked) _vergabeinfoCurrent.Auftragsdatum = new AvaDateTime(dateTimePickerAuftragsdatum.Value);

                _vergabeinfoCurrent.Abnahmeart = textBoxArtDerAbnahme.Text;
                _vergabeinfoCurrent.Abnahmedatum = new AvaDateTime();
                if (checkBoxAbnahme.Checked) _vergabeinfoCurrent.Abnahmedatum = new AvaDateTime(dateTimePickerAbnahme.Value);

                // The text is converted with ConvertUtils.StringToInt, passing null as the second
                // argument; the same conversion is used by the live validation of this box.
                _vergabeinfoCurrent.GewaehrleistungDauer = ConvertUtils.StringToInt(textBoxDauerGewaehrleistung.Text, null);
                _vergabeinfoCurrent.GewaehrleistungZeitEinheit = comboBoxZeitEinheitGewaehrleistung.Value;
                _vergabeinfoCurrent.GewaehrleistungEnde = new AvaDateTime();
                if (checkBoxEndeGewaehrleistung.Checked) _vergabeinfoCurrent.GewaehrleistungEnde = new AvaDateTime(dateTimePickerEndeGewaehrleistung.Value);

                _vergabeinfoCurrent.Ausfuehrungsbuergschaft = textBoxAusfuehrungsbuergschaft.DecimalValue;
                _vergabeinfoCurrent.Abrechnungsbuergschaft = textBoxAbrechnungsbuergschaft.DecimalValue;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Replaces the project's VergabeInfo with the working object itself, so after this call
        /// both references point to the same instance.
        /// </summary>
        private void CommitData()
        {
            _proInfo.VergabeInfo = _vergabeinfoCurrent;
        }

        /// <summary>
        /// Runs on every close. SaveForm must run first, because IsDirty compares the freshly
        /// written working object with the project.
        /// </summary>
        private void FormGaebVergabe_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Invalid input blocks OK with a warning, but a Cancel close still goes through and
            // drops the edits.
            if (!SaveForm())
            {
                if (DialogResult != DialogResult.Cancel)
                {
                    e.Cancel = true;
                    FormUtils.ShowMessageBoxWarning("Fehler in den Kontaktdaten");
                }
            }
            else
            {
                // Nothing is committed when the values equal the project's, whichever button
                // closed the form.
                if (IsDirty)
                {
                    // On Cancel with changes, the user is asked: Yes commits, No closes without
                    // committing, and Cancel keeps the form open.
                    if (DialogResult == DialogResult.Cancel)
                    {
                        DialogResult res = AvaMessageBox.Show(Properties.Resources.DefaultQSaveChanges, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (res == DialogResult.Cancel) e.Cancel = true;
                        if (res != DialogResult.Yes) return;
                    }

                    // Reached after OK with changes, or after Cancel answered with Yes.
                    CommitData();
                }
            }
        }

        /// <summary>
        /// Each of these text handlers asks GaebValidator about the current text and stores the
        /// result for that box in the error provider; this is what SaveForm later checks through
        /// the error count.
        /// </summary>
        private void textBoxLvGuid_UserInputChanged(object sender, EventArgs e)
        {
            SydanixTextBox item = sender as SydanixTextBox;
            // The handler returns early when the sender is not a SydanixTextBox.
            if (item == null) return;
            avaErrorProv.SetError(item, GaebValidator.CheckLvGuid(item.Text, ""));
        }

        private void textboxAbgabeort_UserInputChanged(object sender, EventArgs e)
        {
            SydanixTextBox item = sender as SydanixTextBox;
            if (item == null) return;
            avaErrorProv.SetError(item, GaebValidator.CheckAbgabeOrt(item.Text, ""));
        }

        private void textBoxAuftragsnummer_UserInputChanged(object sender, EventArgs e)
        {
            SydanixTextBox item = sender as SydanixTextBox;
            if (item == null) return;
            avaErrorProv.SetError(item, GaebValidator.CheckAuftragsnummer(item.Text, ""));
        }

        private void textBoxArtDerAbnahme_UserInputChanged(object sender, EventArgs e)
        {
            SydanixTextBox item = sender as SydanixTextBox;
            if (item == null) return;
            avaErrorProv.SetError(item, GaebValidator.CheckAbnahmeart(item.Text, ""));
        }

        private void textBoxDauerGewaehrleistung_UserInputChanged(object sender, EventArgs e)
        {
            SydanixTextBox item = sender as SydanixTextBox;
            if (item == null) return;
            // The duration is converted to an int before validation, the same way SaveForm
            // converts it.
            avaErrorProv.SetError(item, GaebValidator.CheckDauerGewaehrleistung(ConvertUtils.StringToInt(item.Text, null), ""));
        }

        /// <summary>
        /// Shared by both percent boxes; the sender tells which box is meant.
        /// </summary>
        private void textBoxBuergschaft_UserInputChanged(object sender, EventArgs e)
        {
            SydanixTextBox item = sender as SydanixTextBox;
            if (item == null) return;
            ValidationError res = GaebValidator.CheckBuergschaftInput(item.Text, "");
            // Only a non-empty validation result is passed to the error provider; an empty result
            // leaves the provider's entry for this box as it is.
            if (!res.IsEmpty()) avaErrorProv.SetError(item, res);
        }

        /// <summary>
        /// The pickers start disabled in the designer; these handlers keep each one enabled exactly
        /// while its checkbox is checked.
        /// </summary>
        private void checkBoxAngebotsdatum_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerAngebotsdatum.Enabled = ((CheckBox)sender).Checked;
        }

        private void checkBoxEroeffnungstermin_CheckedChanged(object sender, EventArgs e)
        {
            // The opening date uses two pickers, and both follow the single checkbox.
            dateTimePickerEroeffnungsterminDatum.Enabled = ((CheckBox)sender).Checked;
            dateTimePickerEroeffnungsterminZeit.Enabled = ((CheckBox)sender).Checked;
        }

        private void checkBoxEndeZuschlagsfrist_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerEndeZuschlagsfrist.Enabled = ((CheckBox)sender).Checked;
        }

        private void checkBoxBeginnAusfuehrungszeit_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerBeginnAusfuehrung.Enabled = ((CheckBox)sender).Checked;
        }

        private void checkBoxEndeAusfuehrungszeit_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerEndeAusfuehrung.Enabled = ((CheckBox)sender).Checked;
        }

        private void checkBoxAuftragsdatum_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerAuftragsdatum.Enabled = ((CheckBox)sender).Checked;
        }

        private void checkBoxAbnahme_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerAbnahme.Enabled = ((CheckBox)sender).Checked;
        }

        private void checkBoxEndeGewaehrleistung_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerEndeGewaehrleistung.Enabled = ((CheckBox)sender).Checked;
        }

        /// <summary>
        /// Setting DialogResult before Close lets FormClosing tell OK (validate and commit) apart
        /// from Cancel (ask or discard).
        /// </summary>
        private void buttonOkay_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// buttonCancel is also the form's CancelButton and carries DialogResult.Cancel in the
        /// designer, so the Escape key leads to the same closing path.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonNachtrag_Click(object sender, EventArgs e)
        {

        }

        private void buttonInstandhaltung_Click(object sender, EventArgs e)
        {

        }

        private void buttonRahmenvertrag_Click(object sender, EventArgs e)
        {

        }

        #region designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only for an explicit Dispose call and only when it was
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The base class cleanup runs in both the disposing and the finalizer paths.
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the 5-column, 14-row grid, creates all controls, wires the Load, FormClosing,
        /// CheckedChanged and UserInputChanged handlers, and limits both percent boxes to the range
        /// 0 to 100 with 6 decimal digits.
        /// </summary>
        private void InitializeComponent()
        {
            checkBoxBeginnAusfuerhungszeit = new CheckBox();
            labelDauerDerGewaehrleistung = new Label();
            labelAuftragsnummer = new Label();
            labelArtDerAbnahme = new Label();
            labelAbgabeort = new Label();
            labelCurrency = new Label();
            labelVergabeart = new Label();
            labelBesVergabe = new Label();
            tableLayoutPanel4 = new TableLayoutPanel();
            labelPercentAbrechnungsbuergschaft = new Label();
            textBoxAbrechnungsbuergschaft = new SydanixPercentTextBox();
            tableLayoutPanel3 = new TableLayoutPanel();
            labelPercentAusfuehrungsbuergschaft = new Label();
            textBoxAusfuehrungsbuergschaft = new SydanixPercentTextBox();
            dateTimePickerEroeffnungsterminZeit = new DateTimePicker();
            checkBoxAuftragsdatum = new CheckBox();
            dateTimePickerEndeAusfuehrung = new DateTimePicker();
            dateTimePickerAuftragsdatum = new DateTimePicker();
            checkBoxEndeAusfuehrungszeit = new CheckBox();
            dateTimePickerBeginnAusfuehrung = new DateTimePicker();
            checkBoxBeginnAusfuehrungszeit = new CheckBox();
            checkBoxAbnahme = new CheckBox();
            dateTimePickerAbnahme = new DateTimePicker();
            dateTimePickerEndeZuschlagsfrist = new DateTimePicker();
            checkBoxEndeZuschlagsfrist = new CheckBox();
            dateTimePickerEroeffnungsterminDatum = new DateTimePicker();
            checkBoxEndeGewaehrleistung = new CheckBox();
            checkBoxEroeffnungstermin = new CheckBox();
            dateTimePickerEndeGewaehrleistung = new DateTimePicker();
            dateTimePickerAngebotsdatum = new DateTimePicker();
            checkBoxAngebotsdatum = new CheckBox();
            tableLayoutPanelActionBar = new TableLayoutPanel();
            buttonCancel = new AvaButton();
            buttonOkay = new AvaButton();
            buttonRahmenvertrag = new AvaButton();
            buttonInstandhaltung = new AvaButton();
            buttonNachtrag = new AvaButton();
            button1 = new AvaButton();
            labelLvGuid = new Label();
            tableLayoutPanel = new TableLayoutPanel();
            comboBoxZeitEinheitGewaehrleistung = new Selectors.Gaeb.ComboBoxZeitEinheitGewaehrleistung();
            comboBoxVergabeArtSpezial = new Selectors.Gaeb.ComboBoxVergabeArtSpezial();
            comboBoxVergabeArt = new Selectors.Gaeb.ComboBoxVergabeArtGaeb();
            currencySelector = new CurrencySelector();
            labelAusfuehrungsbuergschaft = new Label();
            labelAbrechnungsbuergschaft = new Label();
            textBoxLvGuid = new SydanixTextBox();
            textBoxAuftragsnummer = new SydanixTextBox();
            textBoxArtDerAbnahme = new SydanixTextBox();
            textBoxDauerGewaehrleistung = new SydanixTextBox();
            textboxAbgabeort = new SydanixTextBox();
            avaErrorProv = new AvaErrorProvider();
            tableLayoutPanel4.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            tableLayoutPanelActionBar.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)avaErrorProv).BeginInit();
            SuspendLayout();
            // 
            // checkBoxBeginnAusfuerhungszeit
            // 
            checkBoxBeginnAusfuerhungszeit.AutoSize = true;
            checkBoxBeginnAusfuerhungszeit.Anchor = AnchorStyles.Left;
            checkBoxBeginnAusfuerhungszeit.Location = new System.Drawing.Point(3, 192);
            checkBoxBeginnAusfuerhungszeit.Name = "checkBoxBeginnAusfuerhungszeit";
            checkBoxBeginnAusfuerhungszeit.Size = new System.Drawing.Size(179, 21);
            checkBoxBeginnAusfuerhungszeit.TabIndex = 73;
            checkBoxBeginnAusfuerhungszeit.Text = "Beginn AusfÜhruingszeit";
            checkBoxBeginnAusfuerhungszeit.UseVisualStyleBackColor = true;
            // 
            // labelDauerDerGewaehrleistung
            // 
            labelDauerDerGewaehrleistung.AutoSize = true;
            labelDauerDerGewaehrleistung.Dock = DockStyle.Fill;
            labelDauerDerGewaehrleistung.Location = new System.Drawing.Point(22, 300);
            labelDauerDerGewaehrleistung.Margin = new Padding(22, 0, 4, 0);
            labelDauerDerGewaehrleistung.Name = "labelDauerDerGewaehrleistung";
            labelDauerDerGewaehrleistung.Size = new System.Drawing.Size(143, 30);
            labelDauerDerGewaehrleistung.TabIndex = 117;
            labelDauerDerGewaehrleistung.Text = "Dauer der Gewährleistung";
            labelDauerDerGewaehrleistung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAuftragsnummer
            // 
            labelAuftragsnummer.AutoSize = true;
            labelAuftragsnummer.Dock = DockStyle.Fill;
            labelAuftragsnummer.Location = new System.Drawing.Point(22, 240);
            labelAuftragsnummer.Margin = new Padding(22, 0, 4, 0);
            labelAuftragsnummer.Name = "labelAuftragsnummer";
            labelAuftragsnummer.Size = new System.Drawing.Size(143, 30);
            labelAuftragsnummer.TabIndex = 116;
            labelAuftragsnummer.Text = "Auftragsnummer";
            labelAuftragsnummer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelArtDerAbnahme
            // 
            labelArtDerAbnahme.AutoSize = true;
            labelArtDerAbnahme.Dock = DockStyle.Fill;
            labelArtDerAbnahme.Location = new System.Drawing.Point(22, 270);
            labelArtDerAbnahme.Margin = new Padding(22, 0, 4, 0);
            labelArtDerAbnahme.Name = "labelArtDerAbnahme";
            labelArtDerAbnahme.Size = new System.Drawing.Size(143, 30);
            labelArtDerAbnahme.TabIndex = 115;
            labelArtDerAbnahme.Text = "Art der Abnahme";
            labelArtDerAbnahme.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAbgabeort
            // 
            labelAbgabeort.AutoSize = true;
            labelAbgabeort.Dock = DockStyle.Fill;
            labelAbgabeort.Location = new System.Drawing.Point(22, 180);
            labelAbgabeort.Margin = new Padding(22, 0, 4, 0);
            labelAbgabeort.Name = "labelAbgabeort";
            labelAbgabeort.Size = new System.Drawing.Size(143, 30);
            labelAbgabeort.TabIndex = 114;
            labelAbgabeort.Text = "Abgabeort";
            labelAbgabeort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCurrency
            // 
            labelCurrency.AutoSize = true;
            labelCurrency.Dock = DockStyle.Fill;
            labelCurrency.Location = new System.Drawing.Point(22, 60);
            labelCurrency.Margin = new Padding(22, 0, 4, 0);
            labelCurrency.Name = "labelCurrency";
            labelCurrency.Size = new System.Drawing.Size(143, 30);
            labelCurrency.TabIndex = 113;
            labelCurrency.Text = "Währung";
            labelCurrency.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelVergabeart
            // 
            labelVergabeart.AutoSize = true;
            labelVergabeart.Dock = DockStyle.Fill;
            labelVergabeart.Location = new System.Drawing.Point(22, 30);
            labelVergabeart.Margin = new Padding(22, 0, 4, 0);
            labelVergabeart.Name = "labelVergabeart";
            labelVergabeart.Size = new System.Drawing.Size(143, 30);
            labelVergabeart.TabIndex = 111;
            labelVergabeart.Text = "Vergabeart";
            labelVergabeart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelBesVergabe
            // 
            labelBesVergabe.AutoSize = true;
            labelBesVergabe.Dock = DockStyle.Fill;
            labelBesVergabe.Location = new System.Drawing.Point(499, 30);
            labelBesVergabe.Name = "labelBesVergabe";
            labelBesVergabe.Size = new System.Drawing.Size(152, 30);
            labelBesVergabe.TabIndex = 110;
            labelBesVergabe.Text = "Besondere Vergabeart";
            labelBesVergabe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.ColumnCount = 2;
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel4.Controls.Add(labelPercentAbrechnungsbuergschaft, 1, 0);
            tableLayoutPanel4.Controls.Add(textBoxAbrechnungsbuergschaft, 0, 0);
            tableLayoutPanel4.Dock = DockStyle.Fill;
            tableLayoutPanel4.Location = new System.Drawing.Point(654, 330);
            tableLayoutPanel4.Margin = new Padding(0);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 1;
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel4.Size = new System.Drawing.Size(234, 30);
            tableLayoutPanel4.TabIndex = 28;
            // 
            // labelPercentAbrechnungsbuergschaft
            // 
            labelPercentAbrechnungsbuergschaft.AutoSize = true;
            labelPercentAbrechnungsbuergschaft.Dock = DockStyle.Fill;
            labelPercentAbrechnungsbuergschaft.Location = new System.Drawing.Point(120, 0);
            labelPercentAbrechnungsbuergschaft.Name = "labelPercentAbrechnungsbuergschaft";
            labelPercentAbrechnungsbuergschaft.Size = new System.Drawing.Size(111, 30);
            labelPercentAbrechnungsbuergschaft.TabIndex = 108;
            labelPercentAbrechnungsbuergschaft.Text = "%";
            labelPercentAbrechnungsbuergschaft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxAbrechnungsbuergschaft
            // 
            textBoxAbrechnungsbuergschaft.BackColor = System.Drawing.Color.FromArgb(255, 230, 240);
            textBoxAbrechnungsbuergschaft.DecimalDigits = 6;
            textBoxAbrechnungsbuergschaft.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            textBoxAbrechnungsbuergschaft.DelayedTextChangedTimeout = 3000;
            textBoxAbrechnungsbuergschaft.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxAbrechnungsbuergschaft.InputMask = TextBoxInputMask.None;
            textBoxAbrechnungsbuergschaft.Location = new System.Drawing.Point(3, 3);
            textBoxAbrechnungsbuergschaft.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            textBoxAbrechnungsbuergschaft.MinimumSize = new System.Drawing.Size(0, 0);
            textBoxAbrechnungsbuergschaft.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxAbrechnungsbuergschaft.Name = "textBoxAbrechnungsbuergschaft";
            textBoxAbrechnungsbuergschaft.TabIndex = 28;
            textBoxAbrechnungsbuergschaft.UserInputChanged += textBoxBuergschaft_UserInputChanged;
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 2;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel3.Controls.Add(labelPercentAusfuehrungsbuergschaft, 1, 0);
            tableLayoutPanel3.Controls.Add(textBoxAusfuehrungsbuergschaft, 0, 0);
            tableLayoutPanel3.Dock = DockStyle.Fill;
            tableLayoutPanel3.Location = new System.Drawing.Point(169, 330);
            tableLayoutPanel3.Margin = new Padding(0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel3.Size = new System.Drawing.Size(234, 30);
            tableLayoutPanel3.TabIndex = 27;
            // 
            // labelPercentAusfuehrungsbuergschaft
            // 
            labelPercentAusfuehrungsbuergschaft.AutoSize = true;
            labelPercentAusfuehrungsbuergschaft.Dock = DockStyle.Fill;
            labelPercentAusfuehrungsbuergschaft.Location = new System.Drawing.Point(120, 0);
            labelPercentAusfuehrungsbuergschaft.Name = "labelPercentAusfuehrungsbuergschaft";
            labelPercentAusfuehrungsbuergschaft.Size = new System.Drawing.Size(111, 30);
            labelPercentAusfuehrungsbuergschaft.TabIndex = 92;
            labelPercentAusfuehrungsbuergschaft.Text = "%";
            labelPercentAusfuehrungsbuergschaft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxAusfuehrungsbuergschaft
            // 
            textBoxAusfuehrungsbuergschaft.BackColor = System.Drawing.Color.FromArgb(255, 230, 240);
            textBoxAusfuehrungsbuergschaft.DecimalDigits = 6;
            textBoxAusfuehrungsbuergschaft.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            textBoxAusfuehrungsbuergschaft.DelayedTextChangedTimeout = 3000;
            textBoxAusfuehrungsbuergschaft.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxAusfuehrungsbuergschaft.InputMask = TextBoxInputMask.None;
            textBoxAusfuehrungsbuergschaft.Location = new System.Drawing.Point(3, 3);
            textBoxAusfuehrungsbuergschaft.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            textBoxAusfuehrungsbuergschaft.MinimumSize = new System.Drawing.Size(0, 0);
            textBoxAusfuehrungsbuergschaft.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxAusfuehrungsbuergschaft.Name = "textBoxAusfuehrungsbuergschaft";
            textBoxAusfuehrungsbuergschaft.TabIndex = 27;
            textBoxAusfuehrungsbuergschaft.UserInputChanged += textBoxBuergschaft_UserInputChanged;
            // 
            // dateTimePickerEroeffnungsterminZeit
            // 
            dateTimePickerEroeffnungsterminZeit.Dock = DockStyle.Fill;
            dateTimePickerEroeffnungsterminZeit.Enabled = false;
            dateTimePickerEroeffnungsterminZeit.Format = DateTimePickerFormat.Time;
            dateTimePickerEroeffnungsterminZeit.Location = new System.Drawing.Point(406, 123);
            dateTimePickerEroeffnungsterminZeit.Name = "dateTimePickerEroeffnungsterminZeit";
            dateTimePickerEroeffnungsterminZeit.ShowUpDown = true;
            dateTimePickerEroeffnungsterminZeit.Size = new System.Drawing.Size(87, 23);
            dateTimePickerEroeffnungsterminZeit.TabIndex = 9;
            dateTimePickerEroeffnungsterminZeit.Value = new System.DateTime(2017, 2, 9, 0, 0, 0, 0);
            // 
            // checkBoxAuftragsdatum
            // 
            checkBoxAuftragsdatum.AutoSize = true;
            checkBoxAuftragsdatum.Anchor = AnchorStyles.Left;
            checkBoxAuftragsdatum.Location = new System.Drawing.Point(499, 243);
            checkBoxAuftragsdatum.Margin = new Padding(3, 2, 3, 2);
            checkBoxAuftragsdatum.Name = "checkBoxAuftragsdatum";
            checkBoxAuftragsdatum.Size = new System.Drawing.Size(152, 24);
            checkBoxAuftragsdatum.TabIndex = 18;
            checkBoxAuftragsdatum.Text = "Auftragsdatum";
            checkBoxAuftragsdatum.UseVisualStyleBackColor = true;
            checkBoxAuftragsdatum.CheckedChanged += checkBoxAuftragsdatum_CheckedChanged;
            // 
            // dateTimePickerEndeAusfuehrung
            // 
            dateTimePickerEndeAusfuehrung.Dock = DockStyle.Fill;
            dateTimePickerEndeAusfuehrung.Enabled = false;
            dateTimePickerEndeAusfuehrung.Location = new System.Drawing.Point(657, 213);
            dateTimePickerEndeAusfuehrung.Name = "dateTimePickerEndeAusfuehrung";
            dateTimePickerEndeAusfuehrung.Size = new System.Drawing.Size(228, 23);
            dateTimePickerEndeAusfuehrung.TabIndex = 16;
            // 
            // dateTimePickerAuftragsdatum
            // 
            dateTimePickerAuftragsdatum.Dock = DockStyle.Fill;
            dateTimePickerAuftragsdatum.Enabled = false;
            dateTimePickerAuftragsdatum.Location = new System.Drawing.Point(657, 243);
            dateTimePickerAuftragsdatum.Name = "dateTimePickerAuftragsdatum";
            dateTimePickerAuftragsdatum.Size = new System.Drawing.Size(228, 23);
            dateTimePickerAuftragsdatum.TabIndex = 19;
            // 
            // checkBoxEndeAusfuehrungszeit
            // 
            checkBoxEndeAusfuehrungszeit.AutoSize = true;
            checkBoxEndeAusfuehrungszeit.Anchor = AnchorStyles.Left;
            checkBoxEndeAusfuehrungszeit.Location = new System.Drawing.Point(499, 213);
            checkBoxEndeAusfuehrungszeit.Margin = new Padding(3, 2, 3, 2);
            checkBoxEndeAusfuehrungszeit.Name = "checkBoxEndeAusfuehrungszeit";
            checkBoxEndeAusfuehrungszeit.Size = new System.Drawing.Size(152, 24);
            checkBoxEndeAusfuehrungszeit.TabIndex = 15;
            checkBoxEndeAusfuehrungszeit.Text = "Ende Ausführung";
            checkBoxEndeAusfuehrungszeit.UseVisualStyleBackColor = true;
            checkBoxEndeAusfuehrungszeit.CheckedChanged += checkBoxEndeAusfuehrungszeit_CheckedChanged;
            // 
            // dateTimePickerBeginnAusfuehrung
            // 
            dateTimePickerBeginnAusfuehrung.Dock = DockStyle.Fill;
            dateTimePickerBeginnAusfuehrung.Enabled = false;
            dateTimePickerBeginnAusfuehrung.Location = new System.Drawing.Point(172, 213);
            dateTimePickerBeginnAusfuehrung.Name = "dateTimePickerBeginnAusfuehrung";
            dateTimePickerBeginnAusfuehrung.Size = new System.Drawing.Size(228, 23);
            dateTimePickerBeginnAusfuehrung.TabIndex = 14;
            // 
            // checkBoxBeginnAusfuehrungszeit
            // 
            checkBoxBeginnAusfuehrungszeit.AutoSize = true;
            checkBoxBeginnAusfuehrungszeit.Anchor = AnchorStyles.Left;
            checkBoxBeginnAusfuehrungszeit.Location = new System.Drawing.Point(3, 213);
            checkBoxBeginnAusfuehrungszeit.Margin = new Padding(3, 2, 3, 2);
            checkBoxBeginnAusfuehrungszeit.Name = "checkBoxBeginnAusfuehrungszeit";
            checkBoxBeginnAusfuehrungszeit.Size = new System.Drawing.Size(163, 24);
            checkBoxBeginnAusfuehrungszeit.TabIndex = 13;
            checkBoxBeginnAusfuehrungszeit.Text = "Beginn Ausführung";
            checkBoxBeginnAusfuehrungszeit.UseVisualStyleBackColor = true;
            checkBoxBeginnAusfuehrungszeit.CheckedChanged += checkBoxBeginnAusfuehrungszeit_CheckedChanged;
            // 
            // checkBoxAbnahme
            // 
            checkBoxAbnahme.AutoSize = true;
            checkBoxAbnahme.Anchor = AnchorStyles.Left;
            checkBoxAbnahme.Location = new System.Drawing.Point(499, 273);
            checkBoxAbnahme.Margin = new Padding(3, 2, 3, 2);
            checkBoxAbnahme.Name = "checkBoxAbnahme";
            checkBoxAbnahme.Size = new System.Drawing.Size(152, 24);
            checkBoxAbnahme.TabIndex = 21;
            checkBoxAbnahme.Text = "Datum der Abnahme";
            checkBoxAbnahme.UseVisualStyleBackColor = true;
            checkBoxAbnahme.CheckedChanged += checkBoxAbnahme_CheckedChanged;
            // 
            // dateTimePickerAbnahme
            // 
            dateTimePickerAbnahme.Dock = DockStyle.Fill;
            dateTimePickerAbnahme.Enabled = false;
            dateTimePickerAbnahme.Location = new System.Drawing.Point(657, 273);
            dateTimePickerAbnahme.Name = "dateTimePickerAbnahme";
            dateTimePickerAbnahme.Size = new System.Drawing.Size(228, 23);
            dateTimePickerAbnahme.TabIndex = 22;
            // 
            // dateTimePickerEndeZuschlagsfrist
            // 
            dateTimePickerEndeZuschlagsfrist.Dock = DockStyle.Fill;
            dateTimePickerEndeZuschlagsfrist.Enabled = false;
            dateTimePickerEndeZuschlagsfrist.Location = new System.Drawing.Point(172, 153);
            dateTimePickerEndeZuschlagsfrist.Name = "dateTimePickerEndeZuschlagsfrist";
            dateTimePickerEndeZuschlagsfrist.Size = new System.Drawing.Size(228, 23);
            dateTimePickerEndeZuschlagsfrist.TabIndex = 11;
            // 
            // checkBoxEndeZuschlagsfrist
            // 
            checkBoxEndeZuschlagsfrist.AutoSize = true;
            checkBoxEndeZuschlagsfrist.Anchor = AnchorStyles.Left;
            checkBoxEndeZuschlagsfrist.Location = new System.Drawing.Point(3, 153);
            checkBoxEndeZuschlagsfrist.Margin = new Padding(3, 2, 3, 2);
            checkBoxEndeZuschlagsfrist.Name = "checkBoxEndeZuschlagsfrist";
            checkBoxEndeZuschlagsfrist.Size = new System.Drawing.Size(163, 24);
            checkBoxEndeZuschlagsfrist.TabIndex = 10;
            checkBoxEndeZuschlagsfrist.Text = "Ende Zuschlagsfrist";
            checkBoxEndeZuschlagsfrist.UseVisualStyleBackColor = true;
            checkBoxEndeZuschlagsfrist.CheckedChanged += checkBoxEndeZuschlagsfrist_CheckedChanged;
            // 
            // dateTimePickerEroeffnungsterminDatum
            // 
            dateTimePickerEroeffnungsterminDatum.Dock = DockStyle.Fill;
            dateTimePickerEroeffnungsterminDatum.Enabled = false;
            dateTimePickerEroeffnungsterminDatum.Location = new System.Drawing.Point(172, 123);
            dateTimePickerEroeffnungsterminDatum.Name = "dateTimePickerEroeffnungsterminDatum";
            dateTimePickerEroeffnungsterminDatum.Size = new System.Drawing.Size(228, 23);
            dateTimePickerEroeffnungsterminDatum.TabIndex = 8;
            // 
            // checkBoxEndeGewaehrleistung
            // 
            checkBoxEndeGewaehrleistung.AutoSize = true;
            checkBoxEndeGewaehrleistung.Anchor = AnchorStyles.Left;
            checkBoxEndeGewaehrleistung.Location = new System.Drawing.Point(499, 303);
            checkBoxEndeGewaehrleistung.Margin = new Padding(3, 2, 3, 2);
            checkBoxEndeGewaehrleistung.Name = "checkBoxEndeGewaehrleistung";
            checkBoxEndeGewaehrleistung.Size = new System.Drawing.Size(152, 24);
            checkBoxEndeGewaehrleistung.TabIndex = 25;
            checkBoxEndeGewaehrleistung.Text = "Ende Gewährleistung";
            checkBoxEndeGewaehrleistung.UseVisualStyleBackColor = true;
            checkBoxEndeGewaehrleistung.CheckedChanged += checkBoxEndeGewaehrleistung_CheckedChanged;
            // 
            // checkBoxEroeffnungstermin
            // 
            checkBoxEroeffnungstermin.AutoSize = true;
            checkBoxEroeffnungstermin.Anchor = AnchorStyles.Left;
            checkBoxEroeffnungstermin.Location = new System.Drawing.Point(3, 123);
            checkBoxEroeffnungstermin.Margin = new Padding(3, 2, 3, 2);
            checkBoxEroeffnungstermin.Name = "checkBoxEroeffnungstermin";
            checkBoxEroeffnungstermin.Size = new System.Drawing.Size(163, 24);
            checkBoxEroeffnungstermin.TabIndex = 7;
            checkBoxEroeffnungstermin.Text = "Eröffnungstermin";
            checkBoxEroeffnungstermin.UseVisualStyleBackColor = true;
            checkBoxEroeffnungstermin.CheckedChanged += checkBoxEroeffnungstermin_CheckedChanged;
            // 
            // dateTimePickerEndeGewaehrleistung
            // 
            dateTimePickerEndeGewaehrleistung.Dock = DockStyle.Fill;
            dateTimePickerEndeGewaehrleistung.Enabled = false;
            dateTimePickerEndeGewaehrleistung.Location = new System.Drawing.Point(657, 303);
            dateTimePickerEndeGewaehrleistung.Name = "dateTimePickerEndeGewaehrleistung";
            dateTimePickerEndeGewaehrleistung.Size = new System.Drawing.Size(228, 23);
            dateTimePickerEndeGewaehrleistung.TabIndex = 26;
            // 
            // dateTimePickerAngebotsdatum
            // 
            dateTimePickerAngebotsdatum.Dock = DockStyle.Fill;
            dateTimePickerAngebotsdatum.Enabled = false;
            dateTimePickerAngebotsdatum.Location = new System.Drawing.Point(172, 93);
            dateTimePickerAngebotsdatum.Name = "dateTimePickerAngebotsdatum";
            dateTimePickerAngebotsdatum.Size = new System.Drawing.Size(228, 23);
            dateTimePickerAngebotsdatum.TabIndex = 6;
            // 
            // checkBoxAngebotsdatum
            // 
            checkBoxAngebotsdatum.AutoSize = true;
            checkBoxAngebotsdatum.Anchor = AnchorStyles.Left;
            checkBoxAngebotsdatum.Location = new System.Drawing.Point(3, 93);
            checkBoxAngebotsdatum.Margin = new Padding(3, 2, 3, 2);
            checkBoxAngebotsdatum.Name = "checkBoxAngebotsdatum";
            checkBoxAngebotsdatum.Size = new System.Drawing.Size(163, 24);
            checkBoxAngebotsdatum.TabIndex = 5;
            checkBoxAngebotsdatum.Text = "Angebotsdatum";
            checkBoxAngebotsdatum.UseVisualStyleBackColor = true;
            checkBoxAngebotsdatum.CheckedChanged += checkBoxAngebotsdatum_CheckedChanged;
            // 
            // tableLayoutPanelActionBar
            // 
            tableLayoutPanelActionBar.AutoSize = true;
            tableLayoutPanelActionBar.ColumnCount = 7;
            tableLayoutPanel.SetColumnSpan(tableLayoutPanelActionBar, 5);
            tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelActionBar.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelActionBar.Controls.Add(buttonCancel, 6, 0);
            tableLayoutPanelActionBar.Controls.Add(buttonOkay, 5, 0);
            tableLayoutPanelActionBar.Controls.Add(buttonRahmenvertrag, 2, 0);
            tableLayoutPanelActionBar.Controls.Add(buttonInstandhaltung, 1, 0);
            tableLayoutPanelActionBar.Controls.Add(buttonNachtrag, 0, 0);
            tableLayoutPanelActionBar.Controls.Add(button1, 3, 0);
            tableLayoutPanelActionBar.Dock = DockStyle.Fill;
            tableLayoutPanelActionBar.Location = new System.Drawing.Point(0, 387);
            tableLayoutPanelActionBar.Margin = new Padding(0);
            tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
            tableLayoutPanelActionBar.RowCount = 1;
            tableLayoutPanelActionBar.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelActionBar.Size = new System.Drawing.Size(888, 30);
            tableLayoutPanelActionBar.TabIndex = 105;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Right;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(785, 3);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 44;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // buttonOkay
            // 
            buttonOkay.Anchor = AnchorStyles.Right;
            buttonOkay.Location = new System.Drawing.Point(679, 3);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 43;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // 
            // buttonRahmenvertrag
            // 
            buttonRahmenvertrag.Anchor = AnchorStyles.Left;
            buttonRahmenvertrag.Enabled = false;
            buttonRahmenvertrag.Location = new System.Drawing.Point(235, 3);
            buttonRahmenvertrag.Name = "buttonRahmenvertrag";
            buttonRahmenvertrag.Role = ButtonRole.Objekt;
            buttonRahmenvertrag.TabIndex = 42;
            buttonRahmenvertrag.Text = "Rahmenvertrag ...";
            buttonRahmenvertrag.UseVisualStyleBackColor = true;
            buttonRahmenvertrag.Visible = false;
            buttonRahmenvertrag.Click += buttonRahmenvertrag_Click;
            // 
            // buttonInstandhaltung
            // 
            buttonInstandhaltung.Anchor = AnchorStyles.Left;
            buttonInstandhaltung.Enabled = false;
            buttonInstandhaltung.Location = new System.Drawing.Point(119, 3);
            buttonInstandhaltung.Name = "buttonInstandhaltung";
            buttonInstandhaltung.Role = ButtonRole.Objekt;
            buttonInstandhaltung.TabIndex = 41;
            buttonInstandhaltung.Text = "Instandhaltung ...";
            buttonInstandhaltung.UseVisualStyleBackColor = true;
            buttonInstandhaltung.Visible = false;
            buttonInstandhaltung.Click += buttonInstandhaltung_Click;
            // 
            // buttonNachtrag
            // 
            buttonNachtrag.Anchor = AnchorStyles.Left;
            buttonNachtrag.Enabled = false;
            buttonNachtrag.Location = new System.Drawing.Point(3, 3);
            buttonNachtrag.Name = "buttonNachtrag";
            buttonNachtrag.TabIndex = 40;
            buttonNachtrag.Text = "Nachtrag  ...";
            buttonNachtrag.UseVisualStyleBackColor = true;
            buttonNachtrag.Visible = false;
            buttonNachtrag.Click += buttonNachtrag_Click;
            // 
            // button1
            // 
            button1.Anchor = AnchorStyles.Left;
            button1.Enabled = false;
            button1.Location = new System.Drawing.Point(351, 3);
            button1.Name = "button1";
            button1.TabIndex = 45;
            button1.Text = "Skonto ...";
            button1.UseVisualStyleBackColor = true;
            button1.Visible = false;
            // 
            // labelLvGuid
            // 
            labelLvGuid.AutoSize = true;
            labelLvGuid.Dock = DockStyle.Fill;
            labelLvGuid.Location = new System.Drawing.Point(22, 0);
            labelLvGuid.Margin = new Padding(22, 0, 4, 0);
            labelLvGuid.Name = "labelLvGuid";
            labelLvGuid.Size = new System.Drawing.Size(143, 30);
            labelLvGuid.TabIndex = 112;
            labelLvGuid.Text = "LV - GUID";
            labelLvGuid.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 5;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 169F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 93F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 158F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel.Controls.Add(labelLvGuid, 0, 0);
            tableLayoutPanel.Controls.Add(tableLayoutPanelActionBar, 0, 13);
            tableLayoutPanel.Controls.Add(comboBoxZeitEinheitGewaehrleistung, 2, 10);
            tableLayoutPanel.Controls.Add(comboBoxVergabeArtSpezial, 4, 1);
            tableLayoutPanel.Controls.Add(comboBoxVergabeArt, 1, 1);
            tableLayoutPanel.Controls.Add(currencySelector, 1, 2);
            tableLayoutPanel.Controls.Add(checkBoxAngebotsdatum, 0, 3);
            tableLayoutPanel.Controls.Add(dateTimePickerAngebotsdatum, 1, 3);
            tableLayoutPanel.Controls.Add(dateTimePickerEndeGewaehrleistung, 4, 10);
            tableLayoutPanel.Controls.Add(checkBoxEroeffnungstermin, 0, 4);
            tableLayoutPanel.Controls.Add(checkBoxEndeGewaehrleistung, 3, 10);
            tableLayoutPanel.Controls.Add(dateTimePickerEroeffnungsterminDatum, 1, 4);
            tableLayoutPanel.Controls.Add(checkBoxEndeZuschlagsfrist, 0, 5);
            tableLayoutPanel.Controls.Add(dateTimePickerEndeZuschlagsfrist, 1, 5);
            tableLayoutPanel.Controls.Add(dateTimePickerAbnahme, 4, 9);
            tableLayoutPanel.Controls.Add(checkBoxAbnahme, 3, 9);
            tableLayoutPanel.Controls.Add(checkBoxBeginnAusfuehrungszeit, 0, 7);
            tableLayoutPanel.Controls.Add(dateTimePickerBeginnAusfuehrung, 1, 7);
            tableLayoutPanel.Controls.Add(checkBoxEndeAusfuehrungszeit, 3, 7);
            tableLayoutPanel.Controls.Add(dateTimePickerAuftragsdatum, 4, 8);
            tableLayoutPanel.Controls.Add(dateTimePickerEndeAusfuehrung, 4, 7);
            tableLayoutPanel.Controls.Add(checkBoxAuftragsdatum, 3, 8);
            tableLayoutPanel.Controls.Add(dateTimePickerEroeffnungsterminZeit, 2, 4);
            tableLayoutPanel.Controls.Add(tableLayoutPanel3, 1, 11);
            tableLayoutPanel.Controls.Add(tableLayoutPanel4, 4, 11);
            tableLayoutPanel.Controls.Add(labelBesVergabe, 3, 1);
            tableLayoutPanel.Controls.Add(labelVergabeart, 0, 1);
            tableLayoutPanel.Controls.Add(labelCurrency, 0, 2);
            tableLayoutPanel.Controls.Add(labelAbgabeort, 0, 6);
            tableLayoutPanel.Controls.Add(labelArtDerAbnahme, 0, 9);
            tableLayoutPanel.Controls.Add(labelAuftragsnummer, 0, 8);
            tableLayoutPanel.Controls.Add(labelDauerDerGewaehrleistung, 0, 10);
            tableLayoutPanel.Controls.Add(labelAusfuehrungsbuergschaft, 0, 11);
            tableLayoutPanel.Controls.Add(labelAbrechnungsbuergschaft, 3, 11);
            tableLayoutPanel.Controls.Add(textBoxLvGuid, 1, 0);
            tableLayoutPanel.Controls.Add(textBoxAuftragsnummer, 1, 8);
            tableLayoutPanel.Controls.Add(textBoxArtDerAbnahme, 1, 9);
            tableLayoutPanel.Controls.Add(textBoxDauerGewaehrleistung, 1, 10);
            tableLayoutPanel.Controls.Add(textboxAbgabeort, 1, 6);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 14;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.Size = new System.Drawing.Size(888, 417);
            tableLayoutPanel.TabIndex = 103;
            // 
            // comboBoxZeitEinheitGewaehrleistung
            // 
            comboBoxZeitEinheitGewaehrleistung.BackColor = System.Drawing.SystemColors.Control;
            comboBoxZeitEinheitGewaehrleistung.Dock = DockStyle.Fill;
            comboBoxZeitEinheitGewaehrleistung.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxZeitEinheitGewaehrleistung.HideArrowOnReadonly = true;
            comboBoxZeitEinheitGewaehrleistung.Location = new System.Drawing.Point(406, 303);
            comboBoxZeitEinheitGewaehrleistung.Name = "comboBoxZeitEinheitGewaehrleistung";
            comboBoxZeitEinheitGewaehrleistung.ReadOnly = false;
            comboBoxZeitEinheitGewaehrleistung.Size = new System.Drawing.Size(87, 23);
            comboBoxZeitEinheitGewaehrleistung.TabIndex = 24;
            // 
            // comboBoxVergabeArtSpezial
            // 
            comboBoxVergabeArtSpezial.BackColor = System.Drawing.SystemColors.Control;
            comboBoxVergabeArtSpezial.Dock = DockStyle.Fill;
            comboBoxVergabeArtSpezial.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxVergabeArtSpezial.HideArrowOnReadonly = true;
            comboBoxVergabeArtSpezial.Location = new System.Drawing.Point(657, 33);
            comboBoxVergabeArtSpezial.Name = "comboBoxVergabeArtSpezial";
            comboBoxVergabeArtSpezial.ReadOnly = false;
            comboBoxVergabeArtSpezial.Size = new System.Drawing.Size(228, 23);
            comboBoxVergabeArtSpezial.TabIndex = 3;
            // 
            // comboBoxVergabeArt
            // 
            comboBoxVergabeArt.BackColor = System.Drawing.SystemColors.Control;
            comboBoxVergabeArt.Dock = DockStyle.Fill;
            comboBoxVergabeArt.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxVergabeArt.HideArrowOnReadonly = true;
            comboBoxVergabeArt.Location = new System.Drawing.Point(172, 33);
            comboBoxVergabeArt.Name = "comboBoxVergabeArt";
            comboBoxVergabeArt.ReadOnly = false;
            comboBoxVergabeArt.Size = new System.Drawing.Size(228, 23);
            comboBoxVergabeArt.TabIndex = 2;
            // 
            // currencySelector
            // 
            currencySelector.Dock = DockStyle.Fill;
            currencySelector.Location = new System.Drawing.Point(174, 63);
            currencySelector.Margin = new Padding(5, 3, 5, 3);
            currencySelector.MaximumSize = new System.Drawing.Size(0, 0);
            currencySelector.MinimumSize = new System.Drawing.Size(0, 0);
            currencySelector.Name = "currencySelector";
            currencySelector.Size = new System.Drawing.Size(224, 24);
            currencySelector.TabIndex = 4;
            currencySelector.Value = null;
            // 
            // labelAusfuehrungsbuergschaft
            // 
            labelAusfuehrungsbuergschaft.AutoSize = true;
            labelAusfuehrungsbuergschaft.Dock = DockStyle.Fill;
            labelAusfuehrungsbuergschaft.Location = new System.Drawing.Point(22, 330);
            labelAusfuehrungsbuergschaft.Margin = new Padding(22, 0, 4, 0);
            labelAusfuehrungsbuergschaft.Name = "labelAusfuehrungsbuergschaft";
            labelAusfuehrungsbuergschaft.Size = new System.Drawing.Size(143, 30);
            labelAusfuehrungsbuergschaft.TabIndex = 118;
            labelAusfuehrungsbuergschaft.Text = "Ausführungsbürgschaft";
            labelAusfuehrungsbuergschaft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAbrechnungsbuergschaft
            // 
            labelAbrechnungsbuergschaft.AutoSize = true;
            labelAbrechnungsbuergschaft.Dock = DockStyle.Fill;
            labelAbrechnungsbuergschaft.Location = new System.Drawing.Point(499, 330);
            labelAbrechnungsbuergschaft.Name = "labelAbrechnungsbuergschaft";
            labelAbrechnungsbuergschaft.Size = new System.Drawing.Size(152, 30);
            labelAbrechnungsbuergschaft.TabIndex = 119;
            labelAbrechnungsbuergschaft.Text = "Abrechnungsbürgschaft";
            labelAbrechnungsbuergschaft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxLvGuid
            // 
            textBoxLvGuid.DelayedTextChangedTimeout = 3000;
            textBoxLvGuid.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxLvGuid.InputMask = TextBoxInputMask.None;
            textBoxLvGuid.Location = new System.Drawing.Point(172, 3);
            textBoxLvGuid.MinimumSize = new System.Drawing.Size(0, 0);
            textBoxLvGuid.Name = "textBoxLvGuid";
            textBoxLvGuid.TabIndex = 1;
            textBoxLvGuid.UserInputChanged += textBoxLvGuid_UserInputChanged;
            // 
            // textBoxAuftragsnummer
            // 
            textBoxAuftragsnummer.DelayedTextChangedTimeout = 3000;
            textBoxAuftragsnummer.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxAuftragsnummer.InputMask = TextBoxInputMask.None;
            textBoxAuftragsnummer.Location = new System.Drawing.Point(172, 243);
            textBoxAuftragsnummer.MinimumSize = new System.Drawing.Size(0, 0);
            textBoxAuftragsnummer.Name = "textBoxAuftragsnummer";
            textBoxAuftragsnummer.TabIndex = 17;
            textBoxAuftragsnummer.UserInputChanged += textBoxAuftragsnummer_UserInputChanged;
            // 
            // textBoxArtDerAbnahme
            // 
            textBoxArtDerAbnahme.DelayedTextChangedTimeout = 3000;
            textBoxArtDerAbnahme.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxArtDerAbnahme.InputMask = TextBoxInputMask.None;
            textBoxArtDerAbnahme.Location = new System.Drawing.Point(172, 273);
            textBoxArtDerAbnahme.MinimumSize = new System.Drawing.Size(0, 0);
            textBoxArtDerAbnahme.Name = "textBoxArtDerAbnahme";
            textBoxArtDerAbnahme.TabIndex = 20;
            textBoxArtDerAbnahme.UserInputChanged += textBoxArtDerAbnahme_UserInputChanged;
            // 
            // textBoxDauerGewaehrleistung
            // 
            textBoxDauerGewaehrleistung.DelayedTextChangedTimeout = 3000;
            textBoxDauerGewaehrleistung.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxDauerGewaehrleistung.InputMask = TextBoxInputMask.None;
            textBoxDauerGewaehrleistung.Location = new System.Drawing.Point(172, 303);
            textBoxDauerGewaehrleistung.MinimumSize = new System.Drawing.Size(0, 0);
            textBoxDauerGewaehrleistung.Name = "textBoxDauerGewaehrleistung";
            textBoxDauerGewaehrleistung.TabIndex = 23;
            textBoxDauerGewaehrleistung.UserInputChanged += textBoxDauerGewaehrleistung_UserInputChanged;
            // 
            // textboxAbgabeort
            // 
            textboxAbgabeort.DelayedTextChangedTimeout = 3000;
            textboxAbgabeort.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textboxAbgabeort.InputMask = TextBoxInputMask.None;
            textboxAbgabeort.Location = new System.Drawing.Point(172, 183);
            textboxAbgabeort.MinimumSize = new System.Drawing.Size(0, 0);
            textboxAbgabeort.Name = "textboxAbgabeort";
            textboxAbgabeort.TabIndex = 12;
            textboxAbgabeort.UserInputChanged += textboxAbgabeort_UserInputChanged;
            // 
            // avaErrorProv
            // 
            avaErrorProv.ContainerControl = this;
            // 
            // FormGaebVergabe
            // 
            AcceptButton = buttonOkay;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(888, 417);
            Controls.Add(tableLayoutPanel);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(904, 456);
            Name = "FormGaebVergabe";
            Text = "Vergabeinformationen";
            FormClosing += FormGaebVergabe_FormClosing;
            Load += FormGaebVergabe_Load;
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            tableLayoutPanelActionBar.ResumeLayout(false);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)avaErrorProv).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
