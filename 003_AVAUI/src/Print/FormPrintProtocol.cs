/*
 * A dialog where the user picks one protocol printout, edits its print parameters on a set of
 * tabs, and opens a report preview. All tabs edit one working copy `_dp`. `_dpOrg` holds the last
 * committed parameters, and `IsDirty` compares the two. Loading creates the tab controls one step
 * at a time, fills them from `_dp`, shows the tabs for the initial protocol, and only then
 * subscribes to protocol changes. A protocol switch writes the previous protocol's tab values into
 * `_dp` before the tabs are rebuilt. OK saves, validates, calculates the offer for the chosen
 * bidder, commits to `Dc.Config`, builds the report on a worker task and previews it.
 */
#region Using

using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using AVALibrary.PrintUi;
using AVALibrary.PrintUi.TabFormat;
using AVALibrary.PrintUi.TabPrint;
using AVAUI.Properties;

#endregion

namespace AVAUI.Print
{
    /// <summary>
    /// Form für Einstellungen für die Drucklayouts der Protokolle
    /// </summary>
    public class FormPrintProtocol : AvaForm
    {
        #region Private members

        /// <summary>
        /// Error collector handed to every tab and report call. Errors gather here until
        /// `ShowReportWhenError` reports them.
        /// </summary>
        private readonly AvaError _ae;
        /// <summary>
        /// Protocol type passed by the caller. Loading uses it to select the combo box entry and
        /// the first tab set.
        /// </summary>
        private readonly PrintProtokoll _initialPrintProtokoll;
        /// <summary>
        /// Working copy the tabs write into. After each commit it is replaced by a new copy of the
        /// committed parameters.
        /// </summary>
        private DruckParamsPositionLvProtokoll _dp;
        /// <summary>
        /// Last committed parameters, compared with `_dp` for `IsDirty`. At first this is the
        /// caller's object itself; this form never writes into it.
        /// </summary>
        private DruckParamsPositionLvProtokoll _dpOrg;
        /// <summary>
        /// Set by `PrintProtocol` on the worker task and read back on the UI thread for the
        /// preview.
        /// </summary>
        private AvaReport _report;
        /// <summary>
        /// Not null while a print runs, so a second OK click shows a warning instead of starting
        /// another run.
        /// </summary>
        private LengthyOperation _lengthyOp;
        /// <summary>
        /// Bidder captured by `SaveForm`, falling back to the project's local bidder;
        /// `SaveAndValidate` calculates the offer for it.
        /// </summary>
        private BieterClass _bieter;
        /// <summary>
        /// Offer calculated in `SaveAndValidate`; every report except the Fehlerprotokoll uses it.
        /// </summary>
        private CalculatedLeistungsverzeichnisProjekt _clv;
        /// <summary>
        /// Protocol whose values the tabs currently hold. The change handler needs it because the
        /// combo box already shows the new value when the event fires.
        /// </summary>
        private PrintProtokoll _prevPrintMode;
        /// <summary>
        /// Re-entrancy guard: a `ValueChanged` raised while a switch is in progress is ignored.
        /// </summary>
        private bool _changingMode;
        
        #endregion

        #region Constructor and Eventhandling

        /// <summary>
        /// Konstruktor - Initialisieren der Steuerlemente und Tabs
        /// </summary>
        public FormPrintProtocol(DataControl dc, DruckParamsPositionLvProtokoll dp, PrintProtokoll pp) : base(dc, FormModeToHelpIndex(pp), false)
        {
            // The caller's object becomes the committed baseline, and edits go to a separate copy.
            _dpOrg = dp;
            _dp = new DruckParamsPositionLvProtokoll(dp);
            _initialPrintProtokoll = pp;
            _prevPrintMode = pp;

            _ae = new AvaError(@"Protokoll drucken");

            // Only the designer layout is built here. The tab contents are created and filled
            // later in `LoadContentAsync`, behind the loading display.
            InitializeComponent();
            EnableLoading(LoadingText(@"LoadingTitle"));
            EnableCoveredTabTransitions(tabControlPrintOptions, tableLayoutPanel);
        }

        /// <summary>
        /// Reads a string from this form's own resources with a new resource manager on each call;
        /// a missing key gives null.
        /// </summary>
        private static string LoadingText(string key)
        {
            return new System.ComponentModel.ComponentResourceManager(typeof(FormPrintProtocol)).GetString(key);
        }

        /// <summary>
        /// Creates each tab control in its own UI step so the loading display can update between
        /// them. This must run before `LoadContentAsync` fills the controls, which are null until
        /// then.
        /// </summary>
        protected async Task CreateContentControlsAsync(AvaLoadingContext loading)
        {
            await loading.RunUiStepAsync(LoadingText(@"LoadingPage"), () =>
            {
                tabSeitenformat = new TabSeitenformat { AllowMarginMirror = false, Dock = DockStyle.Fill, FormIsLoading = false, Margin = new Padding(5, 3, 5, 3), Name = @"tabSeitenformat", TabIndex = 0 };
                tabPageSeite.Controls.Add(tabSeitenformat);
            });
            await loading.RunUiStepAsync(LoadingText(@"LoadingSettings"), () =>
            {
                tabPrintFehlerprotokoll = new TabPrintFehlerprotokoll { Dock = DockStyle.Fill, FormIsLoading = false, Margin = new Padding(5, 3, 5, 3), Name = @"tabPrintFehlerprotokoll", TabIndex = 0 };
                tabPageError.Controls.Add(tabPrintFehlerprotokoll);
            });
            await loading.RunUiStepAsync(LoadingText(@"LoadingSettings"), () =>
            {
                tabPrintLueckenProtokoll = new TabPrintLueckenProtokoll { Dock = DockStyle.Fill, FormIsLoading = false, Margin = new Padding(3, 3, 3, 3), Name = @"tabPrintLueckenProtokoll", TabIndex = 0 };
                tabPageLuecken.Controls.Add(tabPrintLueckenProtokoll);
            });
            await loading.RunUiStepAsync(LoadingText(@"LoadingSettings"), () =>
            {
                tabPrintVariantenprotokoll = new TabPrintVariantenprotokoll { Dock = DockStyle.Fill, FormIsLoading = false, Margin = new Padding(3, 3, 3, 3), Name = @"tabPrintVariantenprotokoll", TabIndex = 0 };
                tabPageVarianten.Controls.Add(tabPrintVariantenprotokoll);
            });
            await loading.RunUiStepAsync(LoadingText(@"LoadingSettings"), () =>
            {
                tabPrintProtokolle = new TabPrintProtokolle { Dock = DockStyle.Fill, FormIsLoading = false, Margin = new Padding(5, 3, 5, 3), Name = @"tabPrintProtokolle", TabIndex = 0 };
                tabPageProtocol.Controls.Add(tabPrintProtokolle);
            });
            await loading.RunUiStepAsync(LoadingText(@"LoadingFormat"), () =>
            {
                tabFormatProtokolle = new TabFormatProtokolle { Dock = DockStyle.Fill, FormIsLoading = false, Margin = new Padding(5, 3, 5, 3), Name = @"tabFormatProtokolle", TabIndex = 0 };
                tabPageFormat.Controls.Add(tabFormatProtokolle);
            });
            await loading.RunUiStepAsync(LoadingText(@"LoadingTexts"), () =>
            {
                tabDrucktexte = new TabDrucktexte { AutoSize = true, Dock = DockStyle.Fill, FormIsLoading = false, Margin = new Padding(5, 3, 5, 3), Name = @"tabDrucktexte", TabIndex = 0 };
                tabPageDrucktexte.Controls.Add(tabDrucktexte);
            });
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // `IsLoading` still being true means `LoadContentAsync` never completed, so the tabs
            // may be half built.
            if (IsLoading)
            {
                // Clean up any partially-committed TabDrucktexte registrations from controls
                // that were never added to the form (discarded on cancel during loading).
                TabDrucktexte.CancelCommitData();
            }
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Compares per `IsEqual`. `FormClosing` calls `SaveForm` first, so values still sitting in
        /// the tabs are counted.
        /// </summary>
        private bool IsDirty => !_dpOrg.IsEqual(_dp);

        /// <summary>
        /// Runs on a worker task from `buttonOK_Click`. It chooses the `ReportHandler` call by
        /// protocol type and leaves the result in `_report`; a type not listed leaves `_report`
        /// unchanged.
        /// </summary>
        private void PrintProtocol(PrintProtokoll pp)
        {
            switch (pp)
            {
                case PrintProtokoll.Fehlerprotokoll:
                    // With no bidder, the error goes into `_ae` and nothing is printed; the
                    // caller's `ShowReportWhenError` then shows it.
                    if (tabPrintFehlerprotokoll.CurrentBieter == null)
                    {
                        _ae.OnError(@"Ausdruck Fehlerprotokoll", ErrorType.Error, @"Kein Bieter ausgewählt!");
                        return;
                    }
                    // A separate `AvaError` headed with the bidder's number and name collects that
                    // bidder's input errors. The number part is empty when the bidder is not a
                    // `BieterSpiegel`.
                    AvaError ae = new AvaError($@"{Resources.FormMain_SpiegelInputErrors}: Bieter {(tabPrintFehlerprotokoll.CurrentBieter as BieterSpiegel)?.BieterNumber} - {tabPrintFehlerprotokoll.CurrentBieter.Name}");
                    _report = ReportHandler.PrintBieterErrorProtocol(Dc, new BieterProtocol(Dc, Dc.Project, tabPrintFehlerprotokoll.CurrentBieter, tabPrintFehlerprotokoll.CurrentVg, _dp), Dc.Config, _dp, ae);
                    break;
                case PrintProtokoll.Lueckenprotokoll:
                    // The `as` cast passes null when the chosen bidder is not a `BieterSpiegel`.
                    _report = ReportHandler.PrintLueckenProtokoll(Dc, Dc.Project, tabPrintLueckenProtokoll.CurrentVg, tabPrintLueckenProtokoll.CurrentBieter as BieterSpiegel, _clv, _dp, _ae);
                    break;
                case PrintProtokoll.Variantenvergleich:
                    _report = ReportHandler.PrintVariantenprotokoll(Dc, Dc.Project, _clv, tabPrintVariantenprotokoll.OriginalVariantengruppe, tabPrintVariantenprotokoll.CurrentVariantengruppe, _dp, _ae);
                    break;
                case PrintProtokoll.WesentlichePositionen:
                // These three share one report call; `SaveForm` has set exactly the matching
                // `PrintProtokoll…` flag in `_dp`.
                case PrintProtokoll.GarntiemengenPositionen:
                case PrintProtokoll.Regiepositionen:
                    _report = ReportHandler.PrintProtokoll(Dc, Dc.Project, _clv, Dc.Project.CurrentVariantengruppe, _dp, _ae);
                    break;
            }
        }

        /// <summary>
        /// An async void event handler has no caller to observe its exceptions, so they are caught
        /// and reported here. Changes during loading are ignored because the tabs may not be filled
        /// yet.
        /// </summary>
        private async void ComboBoxProtocolTypeOnValueChanged(object sender, EventArgsTyped<PrintProtokoll> e)
        {
            if (IsLoading || _changingMode)
                return;

            _changingMode = true;
            try
            {
                await RunCoveredLayoutUpdateAsync(tableLayoutPanel, () =>
                {
                    // Order matters: the old protocol's values are saved before `SetForm` removes
                    // its tab. `_prevPrintMode` is updated last so the next switch saves this one.
                    SaveForm(_prevPrintMode);
                    SetForm(e.Value);
                    _prevPrintMode = e.Value;
                });
            }
            catch (Exception ex)
            {
                _ae.OnError(ex, @"", true);
                // The form may have been closed while the layout update was awaited, so no report
                // is shown on a disposed form.
                if (!IsDisposed)
                {
                    _ae.ShowReportWhenError(Dc, Text);
                }
            }
            finally
            {
                _changingMode = false;
            }
        }

        /// <summary>
        /// Fills every tab from `_dp` in separate UI steps after the controls exist. The
        /// protocol-specific tabs also get their starting bidder or variant group from the project.
        /// </summary>
        protected override async Task LoadContentAsync(AvaLoadingContext loading)
        {
            await CreateContentControlsAsync(loading);
            await loading.RunUiStepAsync(LoadingText(@"LoadingSettings"), () =>
            {
                // The Fehlerprotokoll is offered only in the Kalkulation and Abrechnung modules.
                // It is removed before `InitializeComboBox` selects the initial value.
                if (Dc.CurrentModule != ProgramModule.ProgramModuleKalkulation && Dc.CurrentModule != ProgramModule.ProgramModuleAbrechnung)
                {
                    comboBoxProtocolType.RemoveFehlerprotokoll();
                }
                comboBoxProtocolType.InitializeComboBox(_initialPrintProtokoll);
                // In Abrechnung the bidder comes from the Spiegel (null when there is none); in
                // other modules it is the project's local bidder.
                tabPrintFehlerprotokoll.CurrentBieter = Dc.CurrentModule == ProgramModule.ProgramModuleAbrechnung ? Dc.Project.Spiegel?.CurrentBieter : Dc.Project.LocalBieter;
                tabPrintFehlerprotokoll.CurrentVg = Dc.Project.CurrentVariantengruppe;
                tabPrintFehlerprotokoll.SetForm(Dc, _dp, _ae);
            });
            await loading.RunUiStepAsync(LoadingText(@"LoadingSettings"), () =>
            {
                tabPrintLueckenProtokoll.CurrentBieter = Dc.CurrentModule == ProgramModule.ProgramModuleAbrechnung ? Dc.Project.Spiegel?.CurrentBieter : Dc.Project.LocalBieter;
                tabPrintLueckenProtokoll.SetForm(Dc, _dp, _ae);
            });
            await loading.RunUiStepAsync(LoadingText(@"LoadingSettings"), () =>
            {
                tabPrintVariantenprotokoll.CurrentVariantengruppe = Dc.Project.CurrentVariantengruppe;
                tabPrintVariantenprotokoll.SetForm(Dc, _dp, _ae);
            });
            await loading.RunUiStepAsync(LoadingText(@"LoadingSettings"), () =>
            {
                tabPrintProtokolle.SetForm(Dc, _dp, _ae);
            });
            await loading.RunUiStepAsync(LoadingText(@"LoadingFormat"), () =>
            {
                tabFormatProtokolle.SetForm(Dc, _dp, _ae);
            });
            await loading.RunUiStepAsync(LoadingText(@"LoadingPage"), () =>
            {
                tabSeitenformat.SetForm(Dc, _dp, _ae);
            });
            await loading.RunUiStepAsync(LoadingText(@"LoadingTexts"), () =>
            {
                tabDrucktexte.SetForm(Dc, _dp, _ae);
            });
            await loading.RunUiStepAsync(LoadingText(@"LoadingFinish"), () =>
            {
                // The initial tab set is shown only after every tab is filled. The handler is
                // attached last so the initial selection does not trigger a save and switch.
                SetForm(_initialPrintProtokoll);
                comboBoxProtocolType.ValueChanged += ComboBoxProtocolTypeOnValueChanged;
            });
        }

        /// <summary>
        /// Keeps only the tab for `pp` plus the shared Format, Seite and Drucktexte tabs. For
        /// example, Lueckenprotokoll inserts `tabPageLuecken` at index 0, selects it, removes other
        /// protocol tabs, shows the gap options and puts Format back at index 1. An unlisted value
        /// returns before any change, including the help index.
        /// </summary>
        private void SetForm(PrintProtokoll pp)
        {
            TabPage actualTab;
            switch (pp)
            {
                case PrintProtokoll.Fehlerprotokoll:
                    actualTab = tabPageError;
                    break;
                case PrintProtokoll.Lueckenprotokoll:
                    actualTab = tabPageLuecken;
                    break;
                case PrintProtokoll.Variantenvergleich:
                    actualTab = tabPageVarianten;
                    break;
                case PrintProtokoll.WesentlichePositionen:
                case PrintProtokoll.GarntiemengenPositionen:
                case PrintProtokoll.Regiepositionen:
                    actualTab = tabPageProtocol;
                    break;
                default:
                    return;
            }

            tabControlPrintOptions.SuspendLayout();
            try
            {
                // Tabs removed by an earlier switch are re-inserted in front, so the protocol tab
                // always comes first.
                if (!tabControlPrintOptions.TabPages.Contains(actualTab))
                {
                    tabControlPrintOptions.TabPages.Insert(0, actualTab);
                }

                tabControlPrintOptions.SelectedTab = actualTab;

                // Copied to an array first because pages are removed from the collection inside
                // the loop.
                foreach (TabPage tabPage in tabControlPrintOptions.TabPages.Cast<TabPage>().ToArray())
                {
                    if (tabPage != actualTab &&
                        tabPage != tabPageFormat &&
                        tabPage != tabPageSeite &&
                        tabPage != tabPageDrucktexte)
                    {
                        tabControlPrintOptions.TabPages.Remove(tabPage);
                    }
                }

                // The Fehlerprotokoll has no Format tab; every other type gets it back right after
                // its protocol tab.
                if (pp == PrintProtokoll.Fehlerprotokoll)
                {
                    tabControlPrintOptions.TabPages.Remove(tabPageFormat);
                }
                else
                {
                    if (pp == PrintProtokoll.Lueckenprotokoll)
                    {
                        tabFormatProtokolle.ShowLuecken();
                    }
                    else
                    {
                        tabFormatProtokolle.HideLuecken();
                    }

                    if (!tabControlPrintOptions.TabPages.Contains(tabPageFormat))
                    {
                        tabControlPrintOptions.TabPages.Insert(1, tabPageFormat);
                    }
                }
            }
            finally
            {
                tabControlPrintOptions.ResumeLayout(true);
            }

            // During loading the DPI layout is skipped; `SetForm` is then called from the loading
            // steps.
            if (!IsLoading)
            {
                ApplySelectedTabDpiLayout(tabControlPrintOptions);
            }

            SetHelpIndex(FormModeToHelpIndex(pp));
        }

        /// <summary>
        /// Writes the values of protocol `pm`'s tab and of the shared tabs into `_dp`. The three
        /// position flags are cleared first so that at most one is set. The three position
        /// protocols leave `_bieter` as an earlier call set it; a null bidder becomes the local
        /// bidder.
        /// </summary>
        private void SaveForm(PrintProtokoll pm)
        {
            _dp.PrintProtokollWesentlich = _dp.PrintProtokollGarantie = _dp.PrintProtokollRegie = false;
            switch (pm)
            {
                case PrintProtokoll.Fehlerprotokoll:
                    tabPrintFehlerprotokoll.SaveForm(_dp, _ae);
                    _bieter = tabPrintFehlerprotokoll.CurrentBieter;
                    break;
                case PrintProtokoll.Lueckenprotokoll:
                    tabPrintLueckenProtokoll.SaveForm(_dp, _ae);
                    _bieter = tabPrintLueckenProtokoll.CurrentBieter;
                    break;
                case PrintProtokoll.Variantenvergleich:
                    tabPrintVariantenprotokoll.SaveForm(_dp, _ae);
                    _bieter = null;
                    break;
                case PrintProtokoll.WesentlichePositionen:
                    _dp.PrintProtokollWesentlich = true;
                    tabPrintProtokolle.SaveForm(_dp, _ae);
                    break;
                case PrintProtokoll.GarntiemengenPositionen:
                    _dp.PrintProtokollGarantie = true;
                    tabPrintProtokolle.SaveForm(_dp, _ae);
                    break;
                case PrintProtokoll.Regiepositionen:
                    _dp.PrintProtokollRegie = true;
                    tabPrintProtokolle.SaveForm(_dp, _ae);
                    break;
            }

            if (_bieter == null)
            {
                _bieter = Dc.Project.LocalBieter;
            }

            tabFormatProtokolle.SaveForm(_dp, _ae);
            tabSeitenformat.SaveForm(_dp, _ae);
            tabDrucktexte.SaveForm(_dp, _ae);
        }

        /// <summary>
        /// Reports are built off the UI thread while a progress window is shown. Saving and
        /// validation run first on the UI thread, and a validation failure stops before any work
        /// starts.
        /// </summary>
        private async void buttonOK_Click(object sender, EventArgs e)
        {
            if (_lengthyOp != null)
            {
                FormUtils.ShowMessageBoxWarning(@"Operation bereits im Gange!");
                return;
            }
            if (!SaveAndValidate())
                return;
            _lengthyOp = new LengthyOperation(Dc, _ae);
            _lengthyOp.Show();
            try
            {
                // The combo value is read on the UI thread before the work moves to the worker
                // task.
                PrintProtokoll pm = comboBoxProtocolType.Value;
                await Task.Run(() => PrintProtocol(pm));
            }
            catch (Exception ex)
            {
                _ae.OnError(ex, @"", true);
            }

            // Errors were caught above, so the progress window is always closed and the guard
            // cleared. The preview opens only when `ShowReportWhenError` returns true.
            _lengthyOp.Close();
            _lengthyOp = null;
            if (_ae.ShowReportWhenError(Dc, @"Fehler beim Drucken des Protokolls"))
            {
                ReportHandler.LaunchReportPreview(Dc, _report, PrintMode.ToString());
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The current combo selection. It differs from `_prevPrintMode` only while a switch is in
        /// progress.
        /// </summary>
        private PrintProtokoll PrintMode => comboBoxProtocolType.Value;

        /// <summary>
        /// Order: copy tab values into `_dp`, check them, calculate the offer, then commit. An
        /// invalid page format returns false before anything is calculated or committed.
        /// </summary>
        private bool SaveAndValidate()
        {
            SaveForm(PrintMode);

            if (!ValidateInput())
                return false;

            // Werte übernehmen
            SettingsCalculation sc = new SettingsCalculation(Dc.Config.Taxes, Dc.Config.Mro, Dc.Config.Currency)
            {
                RestrictionPos = _dp.PosRestrictionEnabled ? _dp.PosRestrictionGroupIndex : "",
                OgUnited = _dp.PrintModeOg != default
            };
            _clv = LogicProject.CalculateAngebot(Dc.Project, Dc.Config, _bieter, sc, _ae);
            CommitChanges();
            return true;
        }

        private bool ValidateInput()
        {
            // A local `AvaError` reports settings problems separately from the form-wide `_ae`.
            // Only the page format is checked.
            AvaError ae = new AvaError(@"Druckeinstellungen");

            if (!_dp.IsPageFormatValid())
            {
                ae.OnError(@"Ausdruck Fehlerprotokoll", ErrorType.Error, @"Ungültiges Seitenformat!");
            }

            if (!AvaError.ShowReportWhenError(Dc, @"Probleme bei den Druckeinstellungen", ae))
                return false;

            return true;
        }

        /// <summary>
        /// Commits staged Drucktexte, stores `_dp` in the configuration and makes it the new
        /// baseline. Editing continues on a new copy so later edits do not alter the stored object.
        /// </summary>
        private void CommitChanges()
        {
            // When the user opened Standard drucktexte... this commits the selected standardtexts to _dp
            TabDrucktexte.CommitData();
            Dc.Config.DpLvProtokoll = _dp;
            _dpOrg = _dp;
            _dp = new DruckParamsPositionLvProtokoll(_dp);

            // Gives the format tab the new working copy.
            tabFormatProtokolle.ReInit(_dp, _ae);
        }

        /// <summary>
        /// Static because the base constructor call needs it before the instance exists. Any
        /// unlisted value maps to "97".
        /// </summary>
        private static string FormModeToHelpIndex(PrintProtokoll pp)
        {
            switch (pp)
            {
                case PrintProtokoll.Fehlerprotokoll:
                    return @"104";
                case PrintProtokoll.Lueckenprotokoll:
                    return @"98";
                case PrintProtokoll.Variantenvergleich:
                    return @"99";
                case PrintProtokoll.WesentlichePositionen:
                    return @"102";
                case PrintProtokoll.GarntiemengenPositionen:
                    return @"101";
                case PrintProtokoll.Regiepositionen:
                    return @"103";
                default:
                    return @"97";
            }
        }

        /// <summary>
        /// Copies the current tab values into `_dp` so `IsDirty` sees them, then asks
        /// Yes/No/Cancel. Yes commits, No discards, and Cancel keeps the form open. While still
        /// loading, nothing is saved or asked.
        /// </summary>
        private void FormPrintErrorProtocol_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!IsLoading)
                SaveForm(PrintMode);
            if (!IsLoading && IsDirty)
            {
                DialogResult dr = AvaMessageBox.Show(Resources.QSaveChangesPrintOptions, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.Yes)
                    CommitChanges();
                else if (dr == DialogResult.Cancel)
                    e.Cancel = true;
            }

            // Ensure no leftover committed-but-unshown TabDrucktexte registrations survive a close
            if (!e.Cancel)
                TabDrucktexte.CancelCommitData();
        }
        #endregion

        #region Windows Form-Designer generated code

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Benutzte Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // `components` is null unless the designer created components needing disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new LanbeVio.UiControls.AvaButton();
            this.tabPageSeite = new System.Windows.Forms.TabPage();
            this.tabPageError = new System.Windows.Forms.TabPage();
            this.tabControlPrintOptions = new System.Windows.Forms.TabControl();
            this.tabPageLuecken = new System.Windows.Forms.TabPage();
            this.tabPageVarianten = new System.Windows.Forms.TabPage();
            this.tabPageProtocol = new System.Windows.Forms.TabPage();
            this.tabPageFormat = new System.Windows.Forms.TabPage();
            this.tabPageDrucktexte = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.buttonCancel = new LanbeVio.UiControls.AvaButton();
            this.comboBoxProtocolType = new AVALibrary.Selectors.Print.ComboBoxProtocolType();
            this.tabPageSeite.SuspendLayout();
            this.tabPageError.SuspendLayout();
            this.tabControlPrintOptions.SuspendLayout();
            this.tabPageLuecken.SuspendLayout();
            this.tabPageVarianten.SuspendLayout();
            this.tabPageProtocol.SuspendLayout();
            this.tabPageFormat.SuspendLayout();
            this.tabPageDrucktexte.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.buttonOK.Location = new System.Drawing.Point(522, 507);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "Seitenansicht";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // tabPageSeite
            // 
            this.tabPageSeite.Location = new System.Drawing.Point(4, 24);
            this.tabPageSeite.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPageSeite.Name = "tabPageSeite";
            this.tabPageSeite.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageSeite.Size = new System.Drawing.Size(192, 72);
            this.tabPageSeite.TabIndex = 1;
            this.tabPageSeite.Text = "Seite";
            this.tabPageSeite.UseVisualStyleBackColor = true;
            // 
            // tabPageError
            // 
            this.tabPageError.Location = new System.Drawing.Point(4, 24);
            this.tabPageError.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPageError.Name = "tabPageError";
            this.tabPageError.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageError.Size = new System.Drawing.Size(726, 445);
            this.tabPageError.TabIndex = 2;
            this.tabPageError.Text = "Fehlerprotokoll";
            this.tabPageError.UseVisualStyleBackColor = true;
            // 
            // tabControlPrintOptions
            // 
            this.tableLayoutPanel.SetColumnSpan(this.tabControlPrintOptions, 2);
            this.tabControlPrintOptions.Controls.Add(this.tabPageError);
            this.tabControlPrintOptions.Controls.Add(this.tabPageLuecken);
            this.tabControlPrintOptions.Controls.Add(this.tabPageVarianten);
            this.tabControlPrintOptions.Controls.Add(this.tabPageProtocol);
            this.tabControlPrintOptions.Controls.Add(this.tabPageFormat);
            this.tabControlPrintOptions.Controls.Add(this.tabPageSeite);
            this.tabControlPrintOptions.Controls.Add(this.tabPageDrucktexte);
            this.tabControlPrintOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPrintOptions.Location = new System.Drawing.Point(0, 31);
            this.tabControlPrintOptions.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlPrintOptions.MinimumSize = new System.Drawing.Size(0, 0);
            this.tabControlPrintOptions.Name = "tabControlPrintOptions";
            this.tabControlPrintOptions.SelectedIndex = 0;
            this.tabControlPrintOptions.Size = new System.Drawing.Size(731, 473);
            this.tabControlPrintOptions.TabIndex = 11;
            // 
            // tabPageLuecken
            // 
            this.tabPageLuecken.Location = new System.Drawing.Point(4, 24);
            this.tabPageLuecken.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPageLuecken.Name = "tabPageLuecken";
            this.tabPageLuecken.Size = new System.Drawing.Size(726, 445);
            this.tabPageLuecken.TabIndex = 3;
            this.tabPageLuecken.Text = "Lückenprotokoll";
            this.tabPageLuecken.UseVisualStyleBackColor = true;
            // 
            // tabPageVarianten
            // 
            this.tabPageVarianten.Location = new System.Drawing.Point(4, 24);
            this.tabPageVarianten.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPageVarianten.Name = "tabPageVarianten";
            this.tabPageVarianten.Size = new System.Drawing.Size(723, 445);
            this.tabPageVarianten.TabIndex = 5;
            this.tabPageVarianten.Text = "Variantenprotokoll";
            this.tabPageVarianten.UseVisualStyleBackColor = true;
            // 
            // tabPageProtocol
            // 
            this.tabPageProtocol.Location = new System.Drawing.Point(4, 24);
            this.tabPageProtocol.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPageProtocol.Name = "tabPageProtocol";
            this.tabPageProtocol.Size = new System.Drawing.Size(192, 72);
            this.tabPageProtocol.TabIndex = 6;
            this.tabPageProtocol.Text = "Protokoll";
            this.tabPageProtocol.UseVisualStyleBackColor = true;
            // 
            // tabPageFormat
            // 
            this.tabPageFormat.Location = new System.Drawing.Point(4, 24);
            this.tabPageFormat.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPageFormat.Name = "tabPageFormat";
            this.tabPageFormat.Size = new System.Drawing.Size(192, 72);
            this.tabPageFormat.TabIndex = 4;
            this.tabPageFormat.Text = "Format";
            this.tabPageFormat.UseVisualStyleBackColor = true;
            // 
            // tabPageDrucktexte
            // 
            this.tabPageDrucktexte.Location = new System.Drawing.Point(4, 24);
            this.tabPageDrucktexte.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPageDrucktexte.Name = "tabPageDrucktexte";
            this.tabPageDrucktexte.Size = new System.Drawing.Size(192, 72);
            this.tabPageDrucktexte.TabIndex = 7;
            this.tabPageDrucktexte.Text = "Drucktexte";
            this.tabPageDrucktexte.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel.Controls.Add(this.buttonOK, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.tabControlPrintOptions, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.buttonCancel, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.comboBoxProtocolType, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tableLayoutPanel.MinimumSize = new System.Drawing.Size(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(731, 534);
            this.tableLayoutPanel.TabIndex = 12;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(628, 507);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // comboBoxProtocolType
            // 
            this.comboBoxProtocolType.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxProtocolType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProtocolType.HideArrowOnReadonly = true;
            this.comboBoxProtocolType.Location = new System.Drawing.Point(4, 3);
            this.comboBoxProtocolType.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.comboBoxProtocolType.MaximumSize = new System.Drawing.Size(0, 0);
            this.comboBoxProtocolType.Name = "comboBoxProtocolType";
            this.comboBoxProtocolType.ReadOnly = false;
            this.comboBoxProtocolType.Size = new System.Drawing.Size(223, 23);
            this.comboBoxProtocolType.TabIndex = 12;
            // 
            // FormPrintProtocol
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(731, 534);
            this.Controls.Add(this.tableLayoutPanel);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.MinimumSize = new System.Drawing.Size(747, 573);
            this.Name = "FormPrintProtocol";
            this.Text = "Protokoll drucken";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPrintErrorProtocol_FormClosing);
            this.tabPageSeite.ResumeLayout(false);
            this.tabPageError.ResumeLayout(false);
            this.tabControlPrintOptions.ResumeLayout(false);
            this.tabPageLuecken.ResumeLayout(false);
            this.tabPageVarianten.ResumeLayout(false);
            this.tabPageProtocol.ResumeLayout(false);
            this.tabPageFormat.ResumeLayout(false);
            this.tabPageDrucktexte.ResumeLayout(false);
            this.tabPageDrucktexte.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Datafields
        /// <summary>
        /// The tab controls declared here are created in `CreateContentControlsAsync`, not in
        /// `InitializeComponent`, and are null until loading starts.
        /// </summary>
        private AvaButton buttonOK;
        private TabPage tabPageSeite;
        private TabSeitenformat tabSeitenformat;
        private TabPage tabPageError;
        private TabControl tabControlPrintOptions;
        private TableLayoutPanel tableLayoutPanel;
        private TabPage tabPageLuecken;
        private TabPage tabPageFormat;
        private TabPrintFehlerprotokoll tabPrintFehlerprotokoll;
        private AVALibrary.Selectors.Print.ComboBoxProtocolType comboBoxProtocolType;
        private TabPrintLueckenProtokoll tabPrintLueckenProtokoll;
        private TabPage tabPageVarianten;
        private TabPrintVariantenprotokoll tabPrintVariantenprotokoll;
        private TabFormatProtokolle tabFormatProtokolle;
        private TabPage tabPageProtocol;
        private TabPrintProtokolle tabPrintProtokolle;
        private TabPage tabPageDrucktexte;
        private TabDrucktexte tabDrucktexte;
        private AvaButton buttonCancel;

        #endregion
    }
}
