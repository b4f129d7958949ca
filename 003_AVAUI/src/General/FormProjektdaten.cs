/*
 * Edits a project's identification data, contacts, price-part mode, currency, tax rate, dates,
 * notes and GAEB data, shows project statistics, and lets the user rename the project. The
 * constructor builds separate working objects from the project's Kenndaten and local bidder and
 * from Dc.Config. LoadContentAsync then fills the controls in loading steps, creating the notes
 * editor and the GAEB control at runtime. On closing, SaveForm writes every control back into
 * those working objects, and IsDirty compares them with the live ones. Only when something
 * differs, the user agrees (or pressed OK) and the price conversion succeeds does CommitData put
 * the working objects into the project and Dc.Config.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.Config;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Kenndaten.Gaeb;
using LanbeVio.DataTypes.Localization;
using LanbeVio.FileOperations;
using static LanbeVio.Globals;
using LanbeVio.Logics.Parser;
using LanbeVio.Logics.Validator;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using LanbeVio.UiControls.RichEdit;
using LanbeVio.UiControls;
using AVALibrary;
using AVALibrary.ContactUi;
using AVALibrary.ExchangeUi;
using AVALibrary.General;
using AVALibrary.Localization.CurUi;
using AVALibrary.PrintUi;
using AVALibrary.RichTextEdit;
using AVAUI.Properties;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AVAUI.General
{
    //-------------------------------------------------------------

    public sealed partial class FormProjektdaten : AvaForm
    {
        // Inhalts-Variablen
        LvProjectData _project;
        /// <summary>
        /// Kenndaten edited by the dialog; its GaebData is the object the GAEB tab edits, and
        /// CommitData assigns this object itself to the project.
        /// </summary>
        readonly LvKenndaten _lvKenndaten;                              // Arbeitskopie Kenndaten
        readonly ProjektInfoGaeb _gaebKenndaten;                        // Arbeitskopie Kenndaten GAEB
        /// <summary>
        /// Not readonly because the header/footer dialog receives it by ref and may replace it;
        /// CommitData makes it Dc.Config.
        /// </summary>
        ProjectConfig _projectConfig;                                   // Arbeitskopie Projektkonfiguration
        readonly BieterClass _localBieter;                              // Arbeitskopie Lokaler Bieter
        readonly bool _suspendTaxLeaveEvent;
        /// <summary>
        /// Collects errors from all loading steps so that they are reported once, at the end of
        /// LoadContentAsync.
        /// </summary>
        readonly AvaError _ae;                                          // generelle Fehlerausgabe
        /// <summary>
        /// Tab that was active before the latest switch; used to know when the notes tab is being
        /// left.
        /// </summary>
        TabPage _lastSelectedTabPage = null;

        // Steuervariablen

        bool _isEditingProjectName;

        //Events
        public event EventHandler ProjectNameChanged;
        /// <summary>
        /// Raised by CommitData with null event args after the working data has been committed.
        /// </summary>
        public event EventHandler FormMainUpdate;
        /// <summary>
        /// Raised after a commit only if the committed price-part mode differs from the mode
        /// Dc.Config had before closing.
        /// </summary>
        public event EventHandler PreisanteileChanged;

        /// <summary>
        /// Supplies the loading-step titles and both captions of the rename button.
        /// </summary>
        private static readonly System.ComponentModel.ComponentResourceManager ComponentResources = new(typeof(FormProjektdaten));

        /// <summary>
        /// Only meaningful after SaveForm has pushed the control values into the working objects.
        /// Any single difference, whether Kenndaten, bidder company, bidder person or project
        /// configuration, counts as a change.
        /// </summary>
        bool IsDirty =>
            !_project.Kenndaten.IsEqual(_lvKenndaten) ||
            !_project.LocalBieter.Company.IsEqual(_localBieter.Company) ||
            !_project.LocalBieter.Person.IsEqual(_localBieter.Person) ||
            !_projectConfig.IsEqual(Dc.Config);

        //-------------------------------------------------------------

        /// <summary>
        /// Konstruktor
        /// </summary>
        public FormProjektdaten(DataControl dc, LvProjectData project, bool showBieter) : base(dc, "WsFormProjektdaten", "800", false)
        {
            // Must run first: RemoveBieterLine and the logo dialog setup below use controls that
            // are created here.
            InitializeComponent();

            EnableLoading(ComponentResources.GetString("LoadingTitle")!);

            _project = project;
            // The working configuration comes from the data control's current config, not from the
            // project passed in.
            _projectConfig = new ProjectConfig(Dc.Config);
            _localBieter = new BieterClass(project.LocalBieter);

            _lvKenndaten = new LvKenndaten(project.Kenndaten);
            // This is not a separate object: edits made through the GAEB control land inside
            // _lvKenndaten.
            _gaebKenndaten = _lvKenndaten.GaebData;

            _suspendTaxLeaveEvent = false;

            // Hiding the bidder row leaves an empty gap, so the form is shrunk by that row's
            // former height, e.g. 30 pixels with the designer's absolute row style.
            if (!showBieter)
            {
                var removedHeight = RemoveBieterLine();
                Height -= (int)removedHeight;
            }

            // Sets up the logo file dialog for every image type the helper knows.
            FormUtils.SetDialogToAllAvailableImageTypes(openFileDialogLogo);

            _ae = new("Projekt-Kenndaten");
        }

        protected override async Task LoadContentAsync(AvaLoadingContext loading)
        {
            // Contact controls are bound to the working contact objects and their text boxes
            // before SetForm writes the short contact texts.
            await loading.RunUiStepAsync(ComponentResources.GetString("LoadingContacts")!, InitControls);

            await loading.RunUiStepAsync(ComponentResources.GetString("LoadingData")!, () =>
            {
                // Tab header size is recalculated for the current DPI before the data is shown.
                tabControl.ItemSize = DpiLayout.GetTabItemBaselineSize(tabControl);

                //Daten Laden
                SetForm();

                // The rename button becomes usable only after SetForm has filled the name boxes.
                buttonRenameProject.Enabled = true;
            });

            await loading.RunUiStepAsync(ComponentResources.GetString("LoadingNotes")!, () =>
            {
                //Notiz erstellen
                devXEditorNotiz = new DevXEditor
                {
                    AcceptsEscape = true,
                    Dock = DockStyle.Fill,
                    Margin = new Padding(5, 3, 5, 3),
                    Mode = RichEditMode.NoGaeb,
                    Name = "devXEditorNotiz",
                    TabIndex = 0
                };
                tabPageNotes.Controls.Add(devXEditorNotiz);

                // Tabs are switched during loading; tabControl_SelectedIndexChanged ignores this
                // while IsLoading, so the still-empty editor is not saved over the notes.
                tabControl.SelectedTab = tabPageNotes;
            });

            await loading.RunUiStepAsync(ComponentResources.GetString("LoadingNotes")!, () =>
            {
                // Loads the working notes into the editor; problems are recorded in _ae rather
                // than shown immediately.
                devXEditorNotiz.SetText(Dc, _lvKenndaten.Notiz, Dc.ConfigPrg.UiP.FLangtext, false, _ae, new IRefItem("Projektkenndaten / Notiz"));
            });

            await loading.RunUiStepAsync(ComponentResources.GetString("LoadingGaeb")!, () =>
            {
                //GAEB - Daten
                projektdatenGaebControl = new ProjektdatenGaebControl
                {
                    Dock = DockStyle.Fill,
                    Name = "projektdatenGaebControl",
                    TabIndex = 0
                };
                tabPageGaeb.Controls.Add(projektdatenGaebControl);

                // Selects the GAEB tab during loading, as for the notes tab; the selection-changed
                // handler ignores it.
                tabControl.SelectedTab = tabPageGaeb;
            });

            await loading.RunUiStepAsync(ComponentResources.GetString("LoadingGaeb")!, () =>
            {
                // The GAEB control edits _gaebKenndaten, which lives inside _lvKenndaten.
                SetFormProjektdatenGaeb(_ae);

                // The GAEB tab's Projektbezeichnung is the Vorhaben of the Daten tab (one field):
                // each box shows what is typed into the other, so SaveForm keeps the value typed last.
                var projektbezeichnung = projektdatenGaebControl.Controls.Find("textBoxProjektbezeichnung", true).Single();
                // Find searches all nested children, and Single throws unless exactly one box with
                // that name exists.
                textBoxLVVorhaben.TextChanged += (_, _) => projektbezeichnung.Text = textBoxLVVorhaben.Text;
                projektbezeichnung.TextChanged += (_, _) => textBoxLVVorhaben.Text = projektbezeichnung.Text;
            });

            await loading.RunUiStepAsync(ComponentResources.GetString("LoadingStatistics")!, () =>
            {
                InitDataGridStatistics();
                FillDataGridStatistics();

                // Ends loading on the Daten tab and records it as last selected, so the first
                // later tab switch does not save notes.
                tabControl.SelectedTab = tabPageMain;
                _lastSelectedTabPage = tabPageMain;
            });

            // Shows the errors collected by all loading steps in one report, if there are any.
            _ae.ShowReportWhenError(Dc, "Fehler beim Laden der Kenndaten", true);
        }

        protected override void ApplyCustomDpiLayout()
        {
            // This may run when the tab control is missing or already disposed, so it is skipped
            // in that case.
            if (tabControl is not null && !tabControl.IsDisposed)
            {
                tabControl.ItemSize = DpiLayout.GetTabItemBaselineSize(tabControl);
                tabControl.Invalidate();
            }
        }

        //-------------------------------------------------------------

        /// <summary>
        /// Überträgt die Daten zu den einzelnen Controls.
        /// </summary>
        void SetForm()
        {
            //ProjektInfo
            textBoxProjekt.Text = _project.Id.Name;
            // The name boxes start read-only; only the rename button unlocks them.
            textBoxLv.Text = _project.Id.LeistungsverzeichnisName;
            
            //Kenndaten
            textBoxLVCode.Text = _lvKenndaten.LvCode;
            textBoxLVVorhaben.Text = _lvKenndaten.Vorhaben;
            textBoxLVBezeichnung.Text = _lvKenndaten.LvBezeichnung;
            textBoxAuftragcode.Text = _lvKenndaten.AuftragCode;

            // Each party is shown as one short text built from its company and person; export is
            // allowed only when that text is not empty.
            textBoxAuftragsgeber.Text = FormUtils.GetShortContact(_lvKenndaten.AuftraggeberFirma, _lvKenndaten.AuftraggeberPerson);
            contactEditControlAuftraggeber.AllowExport = !string.IsNullOrEmpty(textBoxAuftragsgeber.Text);
            textBoxVergebendeStelle.Text = FormUtils.GetShortContact(_lvKenndaten.VergebendeStelleFirma, _lvKenndaten.VergebendeStellePerson);
            contactEditControlVergebendeStelle.AllowExport = !string.IsNullOrEmpty(textBoxVergebendeStelle.Text);
            textBoxLvErsteller.Text = FormUtils.GetShortContact(_lvKenndaten.LvErstellerFirma, _lvKenndaten.LvErstellerPerson);
            contactEditControlLvErsteller.AllowExport = !string.IsNullOrEmpty(textBoxLvErsteller.Text);
            textBoxBieter.Text = FormUtils.GetShortContact(_localBieter.Company, _localBieter.Person);
            contactEditControlBieter.AllowExport = !string.IsNullOrEmpty(textBoxBieter.Text);

            // Two parts is checked first, so every mode other than KeinePreisanteile appears as
            // two parts. Each check raises radioButtonPriceparts_CheckedChanged, which enables or
            // disables the part name boxes.
            radioButtonTwoPriceParts.Checked = true;
            if (_projectConfig.Preisanteile == PreisanteileMode.KeinePreisanteile)
            {
                radioButtonNoPriceparts.Checked = true;
            }
            // Expects at least two names in PreisanteilNames.
            textBoxPreisanteil1.Text = _projectConfig.PreisanteilNames[0];
            textBoxPreisanteil2.Text = _projectConfig.PreisanteilNames[1];

            // Preselects the currency whose id is stored in the working config.
            currencySelector.InitializeComboBox(LocalizationManager.Currencies, true, LocalizationManager.GetCurrencyById(_projectConfig.Currency));

            // Tax
            SetTaxValue();

            // Only a present and valid date checks the box. Otherwise the designer defaults stay:
            // unchecked, with a disabled picker showing its own default value.
            if (_lvKenndaten.BearbeitungsstandDate is not null && _lvKenndaten.BearbeitungsstandDate.IsValid())
            {
                // Checking raises CheckedChanged, which enables the matching picker.
                checkBoxLVStand.Checked = true;
                dateTimePickerBearbeitungsstand.Value = _lvKenndaten.BearbeitungsstandDate.ToDateTime();
            }

            if (_lvKenndaten.PreisbasisDate is not null && _lvKenndaten.PreisbasisDate.IsValid())
            {
                checkBoxPreisbasis.Checked = true;
                dateTimePickerPreisbasis.Value = _lvKenndaten.PreisbasisDate.ToDateTime();
            }

            if (_lvKenndaten.AngebotsfristDate is not null && _lvKenndaten.AngebotsfristDate.IsValid())
            {
                checkBoxAngebotsfrist.Checked = true;
                dateTimePickerAngebotsfristDate.Value = _lvKenndaten.AngebotsfristDate.ToDateTime();
                // Both pickers get the full value; the time picker shows only the time of day.
                dateTimePickerAngebotsfristTime.Value = _lvKenndaten.AngebotsfristDate.ToDateTime();
            }
        }

        private void SetFormProjektdatenGaeb(AvaError ae)
        {
            // Hands the GAEB control the Dc, the GAEB data nested in the working Kenndaten and the
            // shared error collector.
            projektdatenGaebControl.InitControl(Dc, _gaebKenndaten, ae);
        }
        //-------------------------------------------------------------

        /// <summary>
        /// Formatierung des Statistiken
        /// </summary>
        private void InitDataGridStatistics()
        {
            // The grid is built from a DataTable with three text columns; rows are added later by
            // AddNewStaticEntry.
            dataGridViewStatistics.InitDataTable(Dc.ConfigPrg.UiP);

            //Spalten
            dataGridViewStatistics.InitDataColumns(
                    "Name",
                    "Wert",
                    "Prozent"
                );

            dataGridViewStatistics.SetColumn("Name", Resources.FormStatistics_ColName, AvaDataType.STRING, 150, true, true, true, false);
            dataGridViewStatistics.SetColumn("Wert", Resources.FormStatistics_ColValue, AvaDataType.STRING, 70, false, true, true, false);
            dataGridViewStatistics.SetColumn("Prozent", Resources.FormStatistics_ColProzent, AvaDataType.STRING, 50, false, true, true, false);

            // Overrides the designer's row height of 24 for the statistics rows.
            dataGridViewStatistics.RowTemplate.Height = 30;

            // Enables exporting the grid under the statistics export name.
            dataGridViewStatistics.InitExportOutput(Dc, Resources.FormStatistics_GirdExportName);
        }

        /// <summary>
        /// Statische Statistiken einfügen
        /// </summary>
        private void FillDataGridStatistics()
        {
            // Adds one row for each of these twelve statistics, in this order.
            AddNewStaticEntry(LvProjectData.ProjectStats.TotalPosCount);
            AddNewStaticEntry(LvProjectData.ProjectStats.TotalHgCount);
            AddNewStaticEntry(LvProjectData.ProjectStats.TotalOgCount);
            AddNewStaticEntry(LvProjectData.ProjectStats.TotalLgCount);
            AddNewStaticEntry(LvProjectData.ProjectStats.TotalUlgCount);
            AddNewStaticEntry(LvProjectData.ProjectStats.TotalGPosCount);
            AddNewStaticEntry(LvProjectData.ProjectStats.TotalVorbemerkungen);
            AddNewStaticEntry(LvProjectData.ProjectStats.TotalVorbemerkungenFree);
            AddNewStaticEntry(LvProjectData.ProjectStats.TotalVorbemerkungenFreeInfluenced);
            AddNewStaticEntry(LvProjectData.ProjectStats.TotalPricePositions);
            AddNewStaticEntry(LvProjectData.ProjectStats.TotalPricePositionsFree);
            AddNewStaticEntry(LvProjectData.ProjectStats.TotalPricePositionsFreeInfluenced);
        }

        /// <summary>
        /// Eintrag in DataGridView einfügen
        /// </summary>
        /// <param name="pps"></param>
        private void AddNewStaticEntry(LvProjectData.ProjectStats pps)
        {
            // Statistics are read from Dc.Project, not from the _project passed to the
            // constructor.
            LanbeVio.DataTypes.Project.LvProjectData.Stat tempStat = Dc.Project.GetStat(pps);

            DataRow myRow = dataGridViewStatistics.DataTable.NewRow();
            myRow["Name"] = tempStat.Name;
            myRow["Wert"] = tempStat.Value;
            myRow["Prozent"] = tempStat.PercentValue;
            dataGridViewStatistics.DataTable.Rows.Add(myRow);
        }

        //-------------------------------------------------------------

        private void InitControls()
        {

            # region Form - Kontakt - Controls
            // Each contact control edits the company and person objects of the working Kenndaten
            // and updates the text box passed last.
            contactEditControlAuftraggeber.InitControl(Dc, _lvKenndaten.AuftraggeberFirma, _lvKenndaten.AuftraggeberPerson, "Auftraggeber",
                            ValidatorType.NORMAL, _projectConfig.ContactDbFile, textBoxAuftragsgeber);
            contactEditControlVergebendeStelle.InitControl(Dc, _lvKenndaten.VergebendeStelleFirma, _lvKenndaten.VergebendeStellePerson, "Vergebende Stelle",
                            ValidatorType.NORMAL, _projectConfig.ContactDbFile, textBoxVergebendeStelle);
            contactEditControlLvErsteller.InitControl(Dc, _lvKenndaten.LvErstellerFirma, _lvKenndaten.LvErstellerPerson, "LV-Ersteller",
                            ValidatorType.NORMAL, _projectConfig.ContactDbFile, textBoxLvErsteller);
            // The bidder control uses an overload that takes the whole working bidder object.
            contactEditControlBieter.InitControl(Dc, _localBieter, ValidatorType.NORMAL, _projectConfig.ContactDbFile, textBoxBieter);

            // Importing from the contact database is offered only when the contact manager holds
            // at least one contact.
            bool existContacts = Dc.ContactMgr.Contacts.Count > 0;

            ContactEditControl[] contactControls = [
                contactEditControlAuftraggeber,
                contactEditControlVergebendeStelle,
                contactEditControlLvErsteller,
                contactEditControlBieter
                ];

            foreach (ContactEditControl o in contactControls)
            {
                o.ShowContactEdit = true;
                o.AllowImport = existContacts;
            }
            #endregion Form - Kontakt - Controls
        }

        //-------------------------------------------------------------

        /// <summary>
        /// Entfernt die Layoutzeile für den Bieter.
        /// </summary>
        /// <returns></returns>
        double RemoveBieterLine()
        {
            // Row 10 of the data table is the bidder row; its height is returned before being set
            // to zero so the caller can shrink the form.
            var height = tableLayoutPanelData.RowStyles[10].Height;
            tableLayoutPanelData.RowStyles[10].Height = 0;
            // The two hidden controls no longer take space once the row height is zero.
            contactEditControlBieter.Visible = false;

            textBoxBieter.Visible = false;
            return height;
        }

        //-------------------------------------------------------------

        /// <summary>
        /// Prüfung, ob Daten geändert wurden, Rückgabejustieren
        /// </summary>
        private void FormProjektdaten_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Formulardaten in die Speichervariablen übertragen
            SaveForm();

            // SaveForm runs on every close, even when it ends as a discard. With no differences
            // the form just closes and nothing is committed.
            if (!IsDirty) return;

            // OK sets DialogResult before closing, so OK commits without asking. Cancel, Escape
            // and the window close button ask the user.
            if (DialogResult != DialogResult.OK)
            {
                var result = AvaMessageBox.Show(Resources.DefaultQSaveChanges, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (result)
                {
                    // No closes the form and discards the working data.
                    case DialogResult.No:
                        return;
                    case DialogResult.Cancel:
                        // Cancel keeps the form open; the working data already holds the control
                        // values from SaveForm.
                        e.Cancel = true;
                        return;
                    case DialogResult.Yes:
                        break;
                }
            }

            var newPreisanteilMode = Dc.Config.Preisanteile;
            // Keeps the mode that applied before closing, so the change can be detected after
            // CommitData replaces Dc.Config.
            var currentPreisanteilMode = newPreisanteilMode;
            // The conversion gets the current mode and the newly chosen mode together with the
            // price data. If it returns false, closing is cancelled and nothing is committed.
            if (!ExternalFormCalls.DoPriceConversion(Dc, ref newPreisanteilMode, _projectConfig.Preisanteile, Dc.Project.Spiegel, _localBieter.ProjectPreise, _localBieter.Discounts, null))
            {
                e.Cancel = true;
                return;
            }

            //Änderungen commiten.
            CommitData();

            if (currentPreisanteilMode != Dc.Config.Preisanteile)
            {
                // Raised only when the commit changed the price-part mode.
                PreisanteileChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void textBoxTax_UserInputChanged(object sender, EventArgs e)
        {
            if (_suspendTaxLeaveEvent)
            {
                return;
            }

            // Every user edit of the tax box is written into the selected tax entry of the working
            // config right away.
            SaveTaxValue();
        }

        /// <summary>
        /// OK-Button
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // DialogResult must be set before Close so that FormClosing commits without asking.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Abbrechen-Button
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closes the form; FormClosing asks about unsaved changes if the working data differs.
            Close();
        }

        /// <summary>
        /// Daten aus Controls in Arbeitsvariablen sichern
        /// </summary>
        private void SaveForm()
        {
            _lvKenndaten.LvCode = textBoxLVCode.Text;
            _lvKenndaten.LvBezeichnung = textBoxLVBezeichnung.Text;
            _lvKenndaten.Vorhaben = textBoxLVVorhaben.Text;
            _lvKenndaten.AuftragCode = textBoxAuftragcode.Text;

            // Parses each short contact text back into the working company and person objects.
            FormUtils.SaveShortContact(textBoxAuftragsgeber.Text, _lvKenndaten.AuftraggeberFirma, _lvKenndaten.AuftraggeberPerson);
            FormUtils.SaveShortContact(textBoxVergebendeStelle.Text, _lvKenndaten.VergebendeStelleFirma, _lvKenndaten.VergebendeStellePerson);
            FormUtils.SaveShortContact(textBoxLvErsteller.Text, _lvKenndaten.LvErstellerFirma, _lvKenndaten.LvErstellerPerson);
            FormUtils.SaveShortContact(textBoxBieter.Text, _localBieter.Company, _localBieter.Person);

            // If neither radio button is checked, the configured mode is left as it was.
            if (radioButtonNoPriceparts.Checked)
            {
                _projectConfig.Preisanteile = PreisanteileMode.KeinePreisanteile;
            }
            else
            if (radioButtonTwoPriceParts.Checked)
            {
                _projectConfig.Preisanteile = PreisanteileMode.ZweiPreisanteile;
            }

            _projectConfig.PreisanteilNames[0] = textBoxPreisanteil1.Text;
            _projectConfig.PreisanteilNames[1] = textBoxPreisanteil2.Text;

            // The currency is stored by its code.
            _projectConfig.Currency = currencySelector.Value!.Kennzeichen;

            SaveTaxValue();

            if (checkBoxLVStand.Checked)
            {
                _lvKenndaten.BearbeitungsstandDate = new AvaDateTime(dateTimePickerBearbeitungsstand.Value, false);
            }
            else
            {
                // An unchecked box invalidates the existing date object in place instead of
                // removing it.
                _lvKenndaten.BearbeitungsstandDate.SetInvalid();
            }

            if (checkBoxPreisbasis.Checked)
            {
                _lvKenndaten.PreisbasisDate = new AvaDateTime(dateTimePickerPreisbasis.Value, false);
            }
            else
            {
                _lvKenndaten.PreisbasisDate.SetInvalid();
            }

            if (checkBoxAngebotsfrist.Checked)
            {
#pragma warning disable CA1305 // Specify IFormatProvider
                // Joins the day from the date picker with the time of day from the time picker; a
                // day D plus 14:30 gives D at 14:30.
                _lvKenndaten.AngebotsfristDate = new AvaDateTime(dateTimePickerAngebotsfristDate.Value.Date + dateTimePickerAngebotsfristTime.Value.TimeOfDay, true);
#pragma warning restore CA1305 // Specify IFormatProvider
            }
            else
            {
                _lvKenndaten.AngebotsfristDate.SetInvalid();
            }

            // Notes are saved here as well as on tab switches, so edits made while the notes tab
            // is still open are kept.
            _lvKenndaten.Notiz = devXEditorNotiz.Save().LangtextInternal;

            // GAEB Daten
            SaveFormGaeb();
        }

        private void SaveFormGaeb()
        {
            // The GAEB control writes its values into _gaebKenndaten, which is part of
            // _lvKenndaten.
            projektdatenGaebControl.SaveForm();
        }

        /// <summary>
        /// Aktiviert die zwischengespeicherten Parameter
        /// </summary>
        private void CommitData()
        {
            // The working objects themselves become the live project data and config; the dialog
            // keeps references to them.
            _project.LocalBieter = _localBieter;
            _project.Kenndaten = _lvKenndaten;
            Dc.Config = _projectConfig;

            // Erneute Initialisierung der Variablen
            TextVariables.SetLvVariables(Tv, _project.Kenndaten, _project.Vergabe, Dc.Config);

            // Tells listeners that committed project data is now live.
            FormMainUpdate?.Invoke(this, null);
        }

        //-------------------------------------------------------------
        private void buttonRenameProject_Click(object sender, EventArgs e)
        {
            // The first click only unlocks both name boxes and changes the caption to its confirm
            // text; the second click renames.
            if (!_isEditingProjectName)
            {
                textBoxProjekt.ReadOnly = false;
                textBoxLv.ReadOnly = false;

                _isEditingProjectName = true;
                buttonRenameProject.Text = ComponentResources.GetString("buttonRenameProject.ConfirmText");
                return;
            }

            var ae = new AvaError("Projekt umbenennen");

            var newProjectName = textBoxProjekt.Text;
            var newLVName = textBoxLv.Text;

            // On failure the error is shown and the boxes stay editable, so the user can correct
            // the names and click again.
            if (!FileHandler.RenameProject(Dc, _project, newProjectName, newLVName, ae))
            {
                ae.ShowReportWhenError(Dc, "Fehler beim Umbenennen des Projekts", false);
                return;
            }

            // Update UI mit dem tatsächlichen (ggf. bereinigten) Namen
            textBoxProjekt.Text = _project.Id.Name;
            // After a rename the boxes show the names actually stored in the project id.
            textBoxLv.Text = _project.Id.LeistungsverzeichnisName;

            textBoxProjekt.ReadOnly = true;
            textBoxLv.ReadOnly = true;

            _isEditingProjectName = false;

            // Raised only after a successful rename; renaming does not depend on OK or on the
            // commit in FormClosing.
            ProjectNameChanged?.Invoke(this, EventArgs.Empty);

            buttonRenameProject.Text = ComponentResources.GetString("buttonRenameProject.Text");

            // Shows either the success message or the errors recorded during the rename.
            ae.ShowReportConfirmationOrError(Dc, "Projekt erfolgreich umbenannt", "Fehler beim Umbenennen des Projekts", false);
        }

        /// <summary>
        /// Daten im Druckformat angeben
        /// </summary>
        private void buttonDruckDaten_Click(object sender, EventArgs e)
        {
            // Passes the working config by ref, so header/footer changes stay in _projectConfig
            // until CommitData.
            using (var formPrintHF = new FormKopfFussZeile(Dc, ref _projectConfig))
            {
                formPrintHF.ShowDialog();
            }
        }

        //-------------------------------------------------------------
        private void checkBoxLVStand_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerBearbeitungsstand.Enabled = checkBoxLVStand.Checked;
        }

        private void checkBoxPreisbasis_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerPreisbasis.Enabled = checkBoxPreisbasis.Checked;
        }

        private void checkBoxAngebotsfrist_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerAngebotsfristDate.Enabled = checkBoxAngebotsfrist.Checked;
            dateTimePickerAngebotsfristTime.Enabled = checkBoxAngebotsfrist.Checked;
        }

        private void radioButtonPriceparts_CheckedChanged(object sender, EventArgs e)
        {
            // The two part name boxes can be edited only when "no price parts" is not selected.
            textBoxPreisanteil1.Enabled = textBoxPreisanteil2.Enabled = !radioButtonNoPriceparts.Checked;
        }

        private void buttonTaxRate_Click(object sender, EventArgs e)
        {
            // The tax dialog edits the working tax list by ref; the text box is refreshed
            // afterwards.
            using (var form = new FormTaxRate(Dc, _project.Positions, ref _projectConfig.Taxes, null))
            {
                form.ShowDialog();
            }

            SetTaxValue();
        }

        private void SetTaxValue()
        {
            // Shows the rate of the entry whose Id equals Dc.SelectedTaxId. If no entry matches,
            // it shows the first entry, so the list must not be empty.
            textBoxTax.DecimalValue = _projectConfig.Taxes.FirstOrDefault(x => x.Id == Dc.SelectedTaxId)?.Value ?? _projectConfig.Taxes[0].Value;
        }

        private void SaveTaxValue()
        {
            var taxValue = textBoxTax.DecimalValue;

            // Uses the same lookup as SetTaxValue: the selected entry if it exists, otherwise the
            // first entry.
            var tax = _projectConfig.Taxes.FirstOrDefault(x => x.Id == Dc.SelectedTaxId);
            if (tax is not null)
            {
                tax.Value = taxValue;
            }
            else
            {
                _projectConfig.Taxes[0].Value = taxValue;
            }
        }

        //-------------------------------------------------------------

        private void tabControl_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The tabs are owner-drawn, so every header is painted here with its text centred.
            Graphics g = e.Graphics;
            var actTab = tabControl.TabPages[e.Index];
            var actFont = tabControl.Font;

            var stringFormat = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            var attentionText = "";
            // The text rectangle starts 2 pixels lower and is 2 pixels shorter than the tab
            // bounds.
            var actTabRect = new RectangleF
                (
                   e.Bounds.X,
                   e.Bounds.Y + 2,
                   e.Bounds.Width,
                   e.Bounds.Height - 2
                );

            var FillBrush = new SolidBrush(SystemColors.Control);

            // The notes tab header is drawn bold while the working notes are not empty.
            if (_lvKenndaten is not null && !LargeString.IsEmpty(_lvKenndaten.Notiz) && actTab == tabPageNotes)
            {
                actFont = new Font(actFont, FontStyle.Bold);
            }

            g.FillRectangle(FillBrush, e.Bounds);
            g.DrawString(actTab.Text + attentionText, actFont, new SolidBrush(SystemColors.ControlText), actTabRect, stringFormat);
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tab switches made by the loading steps are ignored.
            if (IsLoading) return;

            // Leaving the notes tab stores the editor text into the working Kenndaten. The refresh
            // repaints the headers so the bold notes title matches the new text.
            if (_lastSelectedTabPage == tabPageNotes && _lvKenndaten is not null)
            {
                _lvKenndaten.Notiz = devXEditorNotiz.Save().LangtextInternal;

                tabControl.Refresh();
            }

            // Remembers the new tab so the next switch knows whether the notes tab is being left.
            _lastSelectedTabPage = tabControl.SelectedTab;
        }
        //-------------------------------------------------------------
    }

    //-------------------------------------------------------------
}
