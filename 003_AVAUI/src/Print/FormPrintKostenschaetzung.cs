/*
 * Lets the user edit print settings for a cost estimate and start a report preview. The
 * constructor keeps the passed settings as a baseline and works on a copy, and IsDirty compares
 * the two. Loading attaches five settings tabs to the tab pages, fills the price table selector
 * and price index control, then runs the shared initialization steps that push the working copy
 * into every tab. StoreChanges reads the controls back into the copy and into the shared price
 * table and index state. CommitChanges writes the copy to the config and starts a new copy. The
 * preview path stores and commits, calculates, validates, then builds the report on a worker
 * thread.
 */
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Preis;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.UiControls;
using AVALibrary.PreistabelleUi;
using AVALibrary.PrintUi.TabFormat;
using AVALibrary.PrintUi.TabPrint;
using AVAUI.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Reporting;
using AVALibrary.PrintUi;

namespace AVAUI.Print
{
    public partial class FormPrintKostenschaetzung : AvaForm
    {
        /// <summary>
        /// Raised from StoreChanges only when the selector's price table differs from the one
        /// currently held in Dc.Prt; carries the new selection, which may be null.
        /// </summary>
        public event EventHandler<EventArgsTyped<Preistabelle>> UpdatePreistabelle;
        /// <summary>
        /// Raised from StoreChanges when either of the first two price index values differs from
        /// the config.
        /// </summary>
        public event EventHandler UpdatePreisindexes;

        /// <summary>
        /// Collects errors from loading, tab saving, calculation and report building; several steps
        /// show its report and use the result to decide whether to go on.
        /// </summary>
        private readonly AvaError _ae;

        private TabPrintLvKostenschaetzung tabPrintLvKostenschaetzung;
        private TabFormatKosten tabFormatKosten;
        private TabKopfFusszeile tabKopfFusszeile;
        private TabSeitenformat tabSeitenformat;
        private TabDrucktexte tabDrucktexte;

        /// <summary>
        /// _dpOrg is the baseline for IsDirty and _dp the working copy the tabs edit. After a
        /// commit the config holds the saved object, _dpOrg points to it and _dp is a fresh copy,
        /// so IsDirty is false until the next edit.
        /// </summary>
        private DruckParamsPositionLvKosten _dpOrg;
        private DruckParamsPositionLvKosten _dp;

        /// <summary>
        /// Non-null only while a preview is being built, which also makes it the guard against a
        /// second click; Dispose releases it if the form goes away meanwhile.
        /// </summary>
        private LengthyOperation _lengthyOp;
        private ReportHandler _reportHandler;

        /// <summary>
        /// Set by SaveAndValidate and read by PrintReport on the worker thread.
        /// </summary>
        private CalculatedKostenschaetzung _cks;
        /// <summary>
        /// Starts as the project's current variant group and is replaced by the settings tab's
        /// value on every StoreChanges; the report uses it.
        /// </summary>
        private Variantengruppe _currentVg;
        /// <summary>
        /// True while the form itself writes values into controls, so the radio buttons'
        /// CheckedChanged and the settings tab's update event do not store or rebuild halfway
        /// through.
        /// </summary>
        private bool _settingPrintType;

        public bool IsDirty
        {
            get
            {
                try
                {
                    // Any exception from the comparison counts as not dirty, so closing then asks
                    // nothing.
                    return !_dp.IsEqual(_dpOrg);
                }
                catch
                {
                    return false;
                }
            }
        }

        public FormPrintKostenschaetzung(DataControl dc, DruckParamsPositionLvKosten dp)
            : base(dc, "4510", false)
        {
            _ae = new AvaError("Kostenschätzung drucken");
            _dpOrg = dp;
            // The copy keeps edits away from the caller's object until CommitChanges.
            _dp = new DruckParamsPositionLvKosten(dp);
            _currentVg = dc.Project.CurrentVariantengruppe;
            InitializeComponent();
            EnableLoading(LoadingText("LoadingTitle"));
            EnableCoveredTabTransitions(tabControlPrintOptions, tableLayoutPanel1);
        }

        private static string LoadingText(string name)
        {
            // The loading texts come from this form's resource file; a missing key yields null.
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrintKostenschaetzung));
            return resources.GetString(name);
        }

        protected override async Task LoadContentAsync(AvaLoadingContext loading)
        {
            // Set before any tab exists and cleared in finally, so handlers fired by the setup
            // steps are ignored even when a step throws.
            _settingPrintType = true;
            try
            {
                // The tabs must exist first, because each initialization step calls SetForm on one
                // of them.
                await CreateContentControlsAsync(loading);
                await loading.RunUiStepAsync(LoadingText("LoadingPrices"), () =>
                {
                    priceTableSelector.InitControl(Dc, Preistabelle.Type.Schaetzpreise, Dc.Prt.GetSelectedPreistabelle(Preistabelle.Type.Schaetzpreise));
                    preisIndexControl1.InitPreisIndexEingabe(Dc.Config.PreisanteilNames, Dc.Config.PreisIndexes, Dc.Config.Preisanteile);
                });

                foreach (var (stepName, action) in InitializationSteps())
                {
                    await loading.RunUiStepAsync(stepName, action);
                }

                // Subscribed only after the steps have run, so values written during loading do
                // not trigger a rebuild of the format tab.
                tabPrintLvKostenschaetzung.FormValueUpdated += TabPrintLvKostenschaetzungOnFormValueUpdated;
            }
            finally
            {
                _settingPrintType = false;
            }
        }

        protected async Task CreateContentControlsAsync(AvaLoadingContext loading)
        {
            await loading.RunUiStepAsync(LoadingText("LoadingSettings"), () =>
            {
                tabPrintLvKostenschaetzung = AttachTab<TabPrintLvKostenschaetzung>(tabPageEinstellungen, "tabPrintLvKostenschaetzung");
            });

            await loading.RunUiStepAsync(LoadingText("LoadingFormat"), () =>
            {
                tabFormatKosten = AttachTab<TabFormatKosten>(tabPageFormat, "tabFormatKosten");
            });

            await loading.RunUiStepAsync(LoadingText("LoadingHeaderFooter"), () =>
            {
                tabKopfFusszeile = AttachTab<TabKopfFusszeile>(tabPageHeaderFooter, "tabKopfFusszeile");
            });

            await loading.RunUiStepAsync(LoadingText("LoadingPage"), () =>
            {
                tabSeitenformat = AttachTab<TabSeitenformat>(tabPageSeite, "tabSeitenformat");
                // Only the page tab gets mirrored margins.
                tabSeitenformat.AllowMarginMirror = true;
            });

            await loading.RunUiStepAsync(LoadingText("LoadingTexts"), () =>
            {
                tabDrucktexte = AttachTab<TabDrucktexte>(tabPageDrucktexte, "tabDrucktexte");
                tabDrucktexte.AutoSize = true;
            });
        }

        /// <summary>
        /// If adding to the page throws, the new control is disposed before the exception is
        /// rethrown.
        /// </summary>
        private static T AttachTab<T>(TabPage page, string name)
            where T : AvaUserControl, new()
        {
            var control = new T
            {
                Name = name,
                Dock = DockStyle.Fill,
                Margin = new Padding(5, 3, 5, 3),
                TabIndex = 0
            };
            try
            {
                page.Controls.Add(control);
                return control;
            }
            catch
            {
                control.Dispose();
                throw;
            }
        }

        private void TabPrintLvKostenschaetzungOnFormValueUpdated(object sender, EventArgs e)
        {
            // Settings tab changes rebuild the format tab from the working copy.
            if (!IsLoading && !_settingPrintType)
            {
                tabFormatKosten.ReInit(_dp, _ae);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (IsLoading)
            {
                // Closing while still loading discards print texts that were not committed.
                TabDrucktexte.CancelCommitData();
            }
            base.OnFormClosed(e);
        }

        private void FormPrintKostenschaetzung_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Reads the controls first so IsDirty sees current edits; this also applies a changed
            // price table or price indexes to the shared state whatever the answer.
            StoreChanges();
            if (IsDirty)
            {
                var dialogResult = AvaMessageBox.Show(Resources.QSaveChangesPrintOptions, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
                if (dialogResult == DialogResult.Yes)
                {
                    CommitChanges();
                }
                else if (dialogResult == DialogResult.Cancel)
                {
                    // The form stays open and the edits remain in _dp.
                    e.Cancel = true;
                }
            }
            // Also runs when the user answers No; print texts not yet committed are discarded
            // here, while the Yes path has committed them already. Cancel keeps them.
            if (!e.Cancel)
                TabDrucktexte.CancelCommitData();
        }

        private void preisIndexControl1_TextFieldEntered(object sender, EventArgs e)
        {
            // While a price index field has focus, Enter does not start the preview; leaving the
            // field restores it.
            AcceptButton = null;
        }

        private void preisIndexControl1_TextFieldLeft(object sender, EventArgs e)
        {
            AcceptButton = buttonPdf;
        }

        private void radioButtonPrintType_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading || _settingPrintType)
            {
                return;
            }

            // Current tab values go into _dp first, so the steps below reload them together with
            // the new print type.
            StoreChanges();
            SetForm();
        }

        /// <summary>
        /// Runs the same steps as loading, synchronously and without progress texts.
        /// </summary>
        private void SetForm()
        {
            _settingPrintType = true;
            try
            {
                foreach (var (_, action) in InitializationSteps())
                {
                    action();
                }
            }
            finally
            {
                _settingPrintType = false;
            }
        }

        private IEnumerable<(string StepName, Action Action)> InitializationSteps()
        {
            yield return (LoadingText("LoadingSettings"), () =>
            {
                // Printing by cost groups needs a selected cost group file and at least one
                // LeistungsPosition with a non-empty Kostengruppe. Example: PrintByKgs true but no
                // position has a group gives false, the cost group button disabled and the LV
                // button checked.
                var hasKostengruppen = KostengruppenManager.SelectedKgFile != null && Dc.Project.Positions.Any(pos => pos is LeistungsPosition posLv && !string.IsNullOrEmpty(posLv.Kostengruppe));
                // The &= can only clear the flag, never set it.
                _dp.PrintByKgs &= hasKostengruppen;
                radioButtonNachKg.Enabled = hasKostengruppen;
                radioButtonNachKg.Checked = _dp.PrintByKgs;
                radioButtonAusdruckLV.Checked = !_dp.PrintByKgs;
                tabPrintLvKostenschaetzung.SetForm(Dc, _dp, _ae);
            });

            yield return (LoadingText("LoadingFormat"), () => tabFormatKosten.SetForm(Dc, _dp, _ae));
            yield return (LoadingText("LoadingHeaderFooter"), () => tabKopfFusszeile.SetForm(Dc, _dp.HeaderFooter, false, _ae));
            yield return (LoadingText("LoadingPage"), () => tabSeitenformat.SetForm(Dc, _dp, _ae));
            yield return (LoadingText("LoadingTexts"), () => tabDrucktexte.SetForm(Dc, _dp, _ae));
            // Shows errors gathered in _ae by the earlier steps.
            yield return (LoadingText("LoadingFinish"), () =>
                AvaError.ShowReportWhenError(Dc, "Fehler beim Laden der Druckeinstellungen", _ae));
        }

        private async void buttonOK_Click(object sender, EventArgs e)
        {
            // The handler is async void, so a second click can arrive while the report is still
            // being built; only one preview may run at a time, and the settings it reads stay untouched.
            if (_lengthyOp != null)
            {
                FormUtils.ShowMessageBoxError("Es wird bereits eine Druckansicht erstellt ...");
                return;
            }

            // A preview also saves: SaveAndValidate commits the settings to the config before
            // calculating.
            if (!SaveAndValidate())
                return;

            _lengthyOp = new LengthyOperation(Dc, _ae);
            _lengthyOp.Show();

            try
            {
                // Exceptions from the worker are passed to _ae, since an async void handler has no
                // caller to catch them.
                await Task.Run(PrintReport);
            }
            catch (Exception ex)
            {
                _ae.OnError(ex);
            }

            // Cleared after success or failure, so a later click can start a new preview.
            _lengthyOp.Close();
            _lengthyOp = null;

            // The preview opens only when ShowReportWhenError returns true, the value
            // SaveAndValidate treats as success.
            if (_ae.ShowReportWhenError(Dc, "Fehler beim Drucken der Kostenschätzung"))
            {
                _reportHandler.LaunchReportPreview("Kostenschaetzung");
            }
        }

        private bool SaveAndValidate()
        {
            StoreChanges();
            CommitChanges();

            // Calculates with the settings just committed, since _dp is now a copy equal to them.
            _cks = LogicProject.CalculateKostenschaetzung(Dc, Dc.Project, Dc.Config, new SettingsCalculation(_dp, Dc.Config), _ae);

            // Short-circuit: the input checks run only after the calculation reported success.
            return _ae.ShowReportWhenError(Dc, "Fehler beim Berechnen des Kostenschätzung-LVs") &&
                   ValidateInput();
        }

        private bool ValidateInput()
        {
            // A separate collector keeps settings problems apart from the calculation errors in
            // _ae.
            var aeSettings = new AvaError("Druckeinstellungen");

            // check if pricetables are selected
            if (Dc.Prt.SelectedPreistabelleEst == null)
                aeSettings.OnError("Ausdruck Kostenschätzung", ErrorType.Error, "Es ist keine Preistabelle gewählt!");

            // check if page format is valid
            if (!_dp.IsPageFormatValid())
                aeSettings.OnError("Ausdruck Kostenschätzung", ErrorType.Fatal, "Ungültiges Seitenformat!");

            // check isPreisbasisDate and if it has been set
            if (_dp.PrintPreisbasisDate && !AvaDateTime.IsValid(Dc.Project.Kenndaten.PreisbasisDate))
                aeSettings.OnError("Ausdruck LV", ErrorType.Error, "Die Preisbasis soll gedruckt werden, wurde aber noch nicht angegeben!");

            return aeSettings.ShowReportWhenError(Dc, "Fehler bei den Druckeinstellungen");
        }

        private void StoreChanges()
        {
            // Only the cost group button is read; the LV button is its complement.
            _dp.PrintByKgs = radioButtonNachKg.Checked;

            var selectedTabelle = priceTableSelector.Value as PreistabelleEst;
            // Reference comparison; the selection becomes null when the selector's value is not a
            // PreistabelleEst.
            if (Dc.Prt.SelectedPreistabelleEst != selectedTabelle)
            {
                Dc.Prt.SelectedPreistabelleEst = selectedTabelle;
                UpdatePreistabelle?.Invoke(this, new EventArgsTyped<Preistabelle>(Dc.Prt.SelectedPreistabelleEst));
            }

            // Only indexes 0 and 1 are compared, and both arrays need at least two entries; when
            // they match, the array is not replaced.
            if (Dc.Config.PreisIndexes[0] != preisIndexControl1.Value[0] || Dc.Config.PreisIndexes[1] != preisIndexControl1.Value[1])
            {
                Dc.Config.PreisIndexes = preisIndexControl1.Value;
                UpdatePreisindexes?.Invoke(this, EventArgs.Empty);
            }

            tabPrintLvKostenschaetzung.SaveForm(_dp, _ae);
            tabFormatKosten.SaveForm(_dp, _ae);
            tabKopfFusszeile.SaveForm(_dp.HeaderFooter);
            tabSeitenformat.SaveForm(_dp, _ae);
            tabDrucktexte.SaveForm(_dp, _ae);
            _currentVg = tabPrintLvKostenschaetzung.CurrentVg;
        }

        private void CommitChanges()
        {
            // Print texts are committed before the working copy becomes the config's value.
            TabDrucktexte.CommitData();
            Dc.Config.DpKostenschaetzung = _dp;
            _dpOrg = Dc.Config.DpKostenschaetzung;
            // New copy so later edits do not change the object now held by the config; the
            // settings tab is handed this copy.
            _dp = new DruckParamsPositionLvKosten(_dp);
            tabPrintLvKostenschaetzung.ReInit(_dp);
        }

        private void PrintReport()
        {
            // Kept in a field because buttonOK_Click launches the preview from it after the await.
            _reportHandler = new ReportHandler(Dc);
            _reportHandler.PrintKostenschaetzung(Dc.Project, Dc.Config, _cks, _currentVg, _dp, _ae);
        }
    }
}
