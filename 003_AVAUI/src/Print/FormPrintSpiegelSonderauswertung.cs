/*
 * Collects print settings for one SpiegelSonderauswertungType mode, prints the matching report on
 * a background task and opens a preview of it. The settings are edited in the working copy _dp,
 * while _dpOrg holds the last committed state and is used for the dirty check on close.
 * LoadContentAsync creates the tab controls step by step, fills them from _dp and then shows the
 * page for the start mode. After that, the combo box switches modes by saving the shown page with
 * SaveForm and filling the new one with SetForm; the Format, Seite and Drucktexte pages stay in
 * place for every mode. Both printing and a confirmed close write _dp into Dc.Config through
 * CommitChanges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics.Calculations;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using AVALibrary.PrintUi;
using AVALibrary.PrintUi.TabFormat;
using AVALibrary.PrintUi.TabPrint;
using AVALibrary.Selectors;
using AVALibrary.Selectors.Print;
using AVAUI.Properties;

namespace AVAUI.Print
{
    public class FormPrintSpiegelSonderauswertung : AvaForm
    {
        /// <summary>
        /// Working copy that all tabs read from and SaveForm writes into. After each commit it is
        /// replaced by a fresh copy, so later edits never touch the object stored in the config.
        /// </summary>
        DruckParamsPositionSpiegelSonderauswertung _dp;
        /// <summary>
        /// Last committed state, compared with _dp by IsDirty. After CommitChanges it is the same
        /// object that Dc.Config holds.
        /// </summary>
        DruckParamsPositionSpiegelSonderauswertung _dpOrg;
        /// <summary>
        /// Set on the worker thread by PrintSpiegelSonderauswertung and read on the UI thread after
        /// the await, to open the preview.
        /// </summary>
        AvaReport _report;
        /// <summary>
        /// Non-null only while a print runs. buttonPdf_Click uses it to refuse a second print
        /// started during the first.
        /// </summary>
        LengthyOperation _lengthyOp;
        /// <summary>
        /// Recomputed by every ValidateInput call and then passed to each ReportHandler print.
        /// </summary>
        CalculatedSpiegel _cs;
        /// <summary>
        /// Bidder for the report. Only the Abweichungsanalyse print and tab use it, and only that
        /// tab's SaveForm changes it.
        /// </summary>
        BieterSpiegel _bs;
        /// <summary>
        /// Starts as the project's current Variantengruppe and is then overwritten by whichever
        /// mode page SaveForm reads.
        /// </summary>
        Variantengruppe _currentVg;
        /// <summary>
        /// Blocks re-entry into the combo handler while one mode switch is still being awaited.
        /// </summary>
        bool _changingMode;
        /// <summary>
        /// Mode whose page is currently shown; set by SetForm.
        /// </summary>
        SpiegelSonderauswertungType _shownMode;
        /// <summary>
        /// Mode given to the constructor. It selects the combo value, the first page shown and the
        /// starting help index.
        /// </summary>
        readonly SpiegelSonderauswertungType _initialPrintMode;

        /// <summary>
        /// Follows the combo box. Inside the ValueChanged handler it already holds the new mode, so
        /// it can differ from _shownMode.
        /// </summary>
        SpiegelSonderauswertungType PrintMode => comboBoxSpiegelSonderauswertungType.Value;

        /// <summary>
        /// The base class gets the help index for the start mode before any control exists.
        /// </summary>
        public FormPrintSpiegelSonderauswertung(DataControl dc, DruckParamsPositionSpiegelSonderauswertung dp, SpiegelSonderauswertungType sst)
            : base(dc, FormModeToHelpIndex(sst), false)
        {
            // The caller's object is kept unchanged as the reference state; all edits go to the
            // copy made on the next line.
            _dpOrg = dp;
            _dp = new DruckParamsPositionSpiegelSonderauswertung(dp);
            _initialPrintMode = sst;
            InitializeComponent();
            // Loading has to be enabled before the tab controls exist, because LoadContentAsync
            // builds them inside the loading steps.
            EnableLoading(LoadingText("LoadingTitle"));
            EnableCoveredTabTransitions(tabControlPrintOptions, tableLayoutPanel);
            _currentVg = Dc.Project.CurrentVariantengruppe;
        }

        /// <summary>
        /// Creates a resource manager for this form's type on every call and reads the localized
        /// text for the loading steps. For a missing key, GetString returns null.
        /// </summary>
        static string LoadingText(string key)
        {
            return new System.ComponentModel.ComponentResourceManager(typeof(FormPrintSpiegelSonderauswertung)).GetString(key);
        }

        /// <summary>
        /// Each tab control is created in its own UI step so the loading display can update between
        /// them. The page containers already exist from InitializeComponent. This must finish
        /// before any SetForm call in LoadContentAsync, because those calls use these controls.
        /// </summary>
        protected async Task CreateContentControlsAsync(AvaLoadingContext loading)
        {
            await loading.RunUiStepAsync(LoadingText("LoadingSettings"), () =>
            {
                this.tabPrintSpiegelSonderauswertungAbweichungsanalyse = new TabPrintSpiegelSonderauswertungAbweichungsanalyse();
                this.tabPrintSpiegelSonderauswertungAbweichungsanalyse.Dock = System.Windows.Forms.DockStyle.Fill;
                this.tabPrintSpiegelSonderauswertungAbweichungsanalyse.FormIsLoading = false;
                this.tabPrintSpiegelSonderauswertungAbweichungsanalyse.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
                this.tabPrintSpiegelSonderauswertungAbweichungsanalyse.Name = "tabPrintSpiegelSonderauswertungAbweichungsanalyse";
                this.tabPrintSpiegelSonderauswertungAbweichungsanalyse.TabIndex = 0;
                this.tabPageMpDev.Controls.Add(this.tabPrintSpiegelSonderauswertungAbweichungsanalyse);
            });
            await loading.RunUiStepAsync(LoadingText("LoadingSettings"), () =>
            {
                this.tabPrintSpiegelSonderauswertungPreisbereich = new TabPrintSpiegelPreisbereich();
                this.tabPrintSpiegelSonderauswertungPreisbereich.Dock = System.Windows.Forms.DockStyle.Fill;
                this.tabPrintSpiegelSonderauswertungPreisbereich.FormIsLoading = false;
                this.tabPrintSpiegelSonderauswertungPreisbereich.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
                this.tabPrintSpiegelSonderauswertungPreisbereich.Name = "tabPrintSpiegelSonderauswertungPreisbereich";
                this.tabPrintSpiegelSonderauswertungPreisbereich.TabIndex = 0;
                this.tabPagePreisbereich.Controls.Add(this.tabPrintSpiegelSonderauswertungPreisbereich);
            });
            await loading.RunUiStepAsync(LoadingText("LoadingSettings"), () =>
            {
                this.tabPrintSpiegelSonderauswertungSummenanteile = new TabPrintSpiegelSonderauswertungSummenanteile();
                this.tabPrintSpiegelSonderauswertungSummenanteile.Dock = System.Windows.Forms.DockStyle.Fill;
                this.tabPrintSpiegelSonderauswertungSummenanteile.FormIsLoading = false;
                this.tabPrintSpiegelSonderauswertungSummenanteile.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
                this.tabPrintSpiegelSonderauswertungSummenanteile.Name = "tabPrintSpiegelSonderauswertungSummenanteile";
                this.tabPrintSpiegelSonderauswertungSummenanteile.TabIndex = 0;
                this.tabPageSummenanteile.Controls.Add(this.tabPrintSpiegelSonderauswertungSummenanteile);
            });
            await loading.RunUiStepAsync(LoadingText("LoadingSettings"), () =>
            {
                this.tabPrintSpiegelSonderauswertungEinheitFilter = new TabPrintSpiegelSonderauswertungEinheitFilter();
                this.tabPrintSpiegelSonderauswertungEinheitFilter.Dock = System.Windows.Forms.DockStyle.Fill;
                this.tabPrintSpiegelSonderauswertungEinheitFilter.FormIsLoading = false;
                this.tabPrintSpiegelSonderauswertungEinheitFilter.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
                this.tabPrintSpiegelSonderauswertungEinheitFilter.Name = "tabPrintSpiegelSonderauswertungEinheitFilter";
                this.tabPrintSpiegelSonderauswertungEinheitFilter.TabIndex = 0;
                this.tabPagePauschalpositionen.Controls.Add(this.tabPrintSpiegelSonderauswertungEinheitFilter);
            });
            await loading.RunUiStepAsync(LoadingText("LoadingSettings"), () =>
            {
                this.tabPrintSpiegelSonderauswertungAbcAnalyse = new TabPrintSpiegelSonderauswertungAbcAnalyse();
                this.tabPrintSpiegelSonderauswertungAbcAnalyse.Dock = System.Windows.Forms.DockStyle.Fill;
                this.tabPrintSpiegelSonderauswertungAbcAnalyse.FormIsLoading = false;
                this.tabPrintSpiegelSonderauswertungAbcAnalyse.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
                this.tabPrintSpiegelSonderauswertungAbcAnalyse.Name = "tabPrintSpiegelSonderauswertungAbcAnalyse";
                this.tabPrintSpiegelSonderauswertungAbcAnalyse.TabIndex = 0;
                this.tabPageAbcAnalyse.Controls.Add(this.tabPrintSpiegelSonderauswertungAbcAnalyse);
            });
            await loading.RunUiStepAsync(LoadingText("LoadingFormat"), () =>
            {
                this.tabFormatSpiegelSonderauswertung = new TabFormatSpiegelSonderauswertung();
                this.tabFormatSpiegelSonderauswertung.Dock = System.Windows.Forms.DockStyle.Fill;
                this.tabFormatSpiegelSonderauswertung.FormIsLoading = false;
                this.tabFormatSpiegelSonderauswertung.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
                this.tabFormatSpiegelSonderauswertung.Name = "tabFormatSpiegelSonderauswertung";
                this.tabFormatSpiegelSonderauswertung.TabIndex = 0;
                this.tabPageFormat.Controls.Add(this.tabFormatSpiegelSonderauswertung);
            });
            await loading.RunUiStepAsync(LoadingText("LoadingPage"), () =>
            {
                // AllowMarginMirror is switched off here, which the other tabs do not do.
                this.tabSeitenformat = new TabSeitenformat
                {
                    AllowMarginMirror = false,
                    Dock = System.Windows.Forms.DockStyle.Fill,
                    FormIsLoading = false,
                    Margin = new System.Windows.Forms.Padding(5, 3, 5, 3),
                    Name = "tabSeitenformat",
                    TabIndex = 0
                };
                this.tabPageSeite.Controls.Add(this.tabSeitenformat);
            });
            await loading.RunUiStepAsync(LoadingText("LoadingTexts"), () =>
            {
                this.tabDrucktexte = new TabDrucktexte();
                this.tabDrucktexte.AutoSize = true;
                this.tabDrucktexte.Dock = System.Windows.Forms.DockStyle.Fill;
                this.tabDrucktexte.FormIsLoading = false;
                this.tabDrucktexte.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
                this.tabDrucktexte.Name = "tabDrucktexte";
                this.tabDrucktexte.TabIndex = 0;
                this.tabPageDrucktexte.Controls.Add(this.tabDrucktexte);
            });
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // FormClosing returns early while loading, so this is the only place where pending
            // print-text data is dropped for a close during load.
            if (IsLoading) { TabDrucktexte.CancelCommitData(); }
            base.OnFormClosed(e);
        }

        private bool IsDirty
        {
            // The form counts as dirty as soon as the working copy no longer matches the last
            // committed parameters under IsEqual.
            get { return !_dpOrg.IsEqual(_dp); }
        }

        /// <summary>
        /// Runs inside Task.Run, so it touches no controls. It picks the ReportHandler call by
        /// _dp.SwType, which buttonPdf_Click sets just before. For a mode outside the five cases,
        /// _report becomes null.
        /// </summary>
        void PrintSpiegelSonderauswertung(AvaError ae)
        {
            switch (_dp.SwType)
            {
                case SpiegelSonderauswertungType.Abweichungsanalyse:
                    _report = ReportHandler.PrintAbweichnungsanalyse(Dc, Dc.Project, Dc.Config, _currentVg, _cs, _bs, _dp, ae);
                    break;
                case SpiegelSonderauswertungType.Summenanteile:
                    _report = ReportHandler.PrintSummenanteile(Dc, Dc.Project, Dc.Config, _currentVg, _cs, _dp, ae);
                    break;
                case SpiegelSonderauswertungType.Preisbereich:
                    _report = ReportHandler.PrintPreisbereich(Dc, Dc.Project, Dc.Config, _currentVg, _cs, _dp, ae);
                    break;
                case SpiegelSonderauswertungType.EinheitFilter:
                    _report = ReportHandler.PrintEinheitsFilter(Dc, Dc.Project, Dc.Config, _currentVg, _cs, _dp, ae);
                    break;
                case SpiegelSonderauswertungType.AbcAnalyse:
                    _report = ReportHandler.PrintAbcAnalyse(Dc, Dc.Project, Dc.Config, _currentVg, _cs, _dp, ae);
                    break;
                default:
                    _report = null;
                    break;
            }
        }

        protected override async Task LoadContentAsync(AvaLoadingContext loading)
        {
            // If Spiegel is null the ?. yields null, and then the dialog warns and closes before
            // any control is built. Otherwise the first active, non-virtual entry in the
            // dictionary becomes the fallback bidder.
            BieterSpiegel? activeBieter = Dc.Project.Spiegel?.BieterDictionary.Values
                .FirstOrDefault(b => b.IsActive && !b.IsVirtualBieter);
            if (activeBieter is null)
            {
                FormUtils.ShowMessageBoxWarning(Resources.FormMain_NoBietersSelected);
                Close();
                return;
            }

            await CreateContentControlsAsync(loading);
            // A single error collector gathers problems from all loading steps and is reported
            // once in the last step.
            AvaError ae = new AvaError("Druckeinstellungen Sonderauswertung");

            await loading.RunUiStepAsync(LoadingText("LoadingSettings"), () =>
            {
                // The project's current bidder is used unless it is missing, inactive or virtual;
                // in that case the first active non-virtual bidder found above is used. Example:
                // if the current bidder is virtual and only the second dictionary entry is active
                // and non-virtual, _bs is that second entry.
                _bs = Dc.Project.Spiegel.CurrentBieter;
                if (_bs is null || !_bs.IsActive || _bs.IsVirtualBieter)
                { _bs = activeBieter; }
                // This runs before the ValueChanged subscription, so setting the start value does
                // not trigger a mode switch.
                comboBoxSpiegelSonderauswertungType.InitializeComboBox(_initialPrintMode, false);
                // The Abweichungsanalyse tab needs its bidder before SetForm fills it.
                tabPrintSpiegelSonderauswertungAbweichungsanalyse.CurrentBieter = _bs;
            });
            await loading.RunUiStepAsync(LoadingText("LoadingFormat"), () =>
            {
                tabFormatSpiegelSonderauswertung.SetForm(Dc, _dp, ae);
            });
            await loading.RunUiStepAsync(LoadingText("LoadingPage"), () =>
            {
                tabSeitenformat.SetForm(Dc, _dp, ae);
            });
            await loading.RunUiStepAsync(LoadingText("LoadingTexts"), () =>
            {
                tabDrucktexte.SetForm(Dc, _dp, ae);
            });
            await loading.RunUiStepAsync(LoadingText("LoadingFinish"), () =>
            {
                // SetForm records _shownMode here, which the first mode switch relies on to save
                // the correct page.
                SetForm(_initialPrintMode, ae);
                // Subscribing only after the initial SetForm keeps the loading sequence from
                // running the switch handler.
                comboBoxSpiegelSonderauswertungType.ValueChanged += ComboBoxSpiegelSonderauswertungTypeOnValueChanged;
                ae.ShowReportWhenError(Dc, "Fehler beim Laden der Druckeinstellungen", false);
            });
        }

        /// <summary>
        /// Saves the page of the previously shown mode, because PrintMode already returns e.Value
        /// at this point, and then shows the page for e.Value. Both steps run under a covered
        /// layout update of tableLayoutPanel.
        /// </summary>
        async void ComboBoxSpiegelSonderauswertungTypeOnValueChanged(object? sender, EventArgsTyped<SpiegelSonderauswertungType> e)
        {
            // A change during loading or during a switch already in progress is ignored, so the
            // pages cannot be saved or swapped twice at once.
            if (IsLoading || _changingMode) { return; }
            AvaError ae = new AvaError("Druckeinstellungen Sonderauswertung");
            _changingMode = true;
            try
            {
                await RunCoveredLayoutUpdateAsync(tableLayoutPanel, () =>
                {
                    SaveForm(_shownMode, ae);
                    SetForm(e.Value, ae);
                }).ConfigureAwait(true);
            }
            catch (Exception ex)
            {
                // An exception from saving or building the page is added to the collector rather
                // than ending the async void method, which would leave it unhandled.
                ae.OnError(ex, "", true);
            }
            finally
            {
                _changingMode = false;
            }
            // The form may have been closed while the update was awaited, so the report is shown
            // only for a live form.
            if (!IsDisposed)
            {
                ae.ShowReportWhenError(Dc, "Fehler bei dem Druckeinstellungen", false);
            }
        }

        /// <summary>
        /// Shows the title and page for one mode and fills that page from _dp. It then keeps only
        /// that mode page plus the Format, Seite and Drucktexte pages in the tab control. For an
        /// unknown mode, it returns before changing _shownMode, the pages or the help index.
        /// </summary>
        void SetForm(SpiegelSonderauswertungType mode, AvaError ae)
        {
            TabPage? selectPage;
            switch (mode)
            {
                case SpiegelSonderauswertungType.Abweichungsanalyse:
                    selectPage = tabPageMpDev;
                    Text = Resources.FormPrintSpiegelSonderauswertung_TitleAbweichungsanalyse;
                    tabPrintSpiegelSonderauswertungAbweichungsanalyse.SetForm(Dc, _dp, ae);
                    break;
                case SpiegelSonderauswertungType.Summenanteile:
                    selectPage = tabPageSummenanteile;
                    Text = Resources.FormPrintSpiegelSonderauswertung_TitleSummenanteile;
                    tabPrintSpiegelSonderauswertungSummenanteile.SetForm(Dc, _dp, ae);
                    break;
                case SpiegelSonderauswertungType.Preisbereich:
                    selectPage = tabPagePreisbereich;
                    Text = Resources.FormPrintSpiegelSonderauswertung_TitlePreisbereichsanalyse;
                    tabPrintSpiegelSonderauswertungPreisbereich.SetForm(Dc, _dp, ae);
                    break;
                case SpiegelSonderauswertungType.EinheitFilter:
                    selectPage = tabPagePauschalpositionen;
                    Text = Resources.FormPrintSpiegelSonderauswertung_TitlePauschalpositionen;
                    tabPrintSpiegelSonderauswertungEinheitFilter.SetForm(Dc, _dp, ae);
                    break;
                case SpiegelSonderauswertungType.AbcAnalyse:
                    selectPage = tabPageAbcAnalyse;
                    Text = Resources.FormPrintSpiegelSonderauswertung_TitleAbcAnalyse;
                    tabPrintSpiegelSonderauswertungAbcAnalyse.SetForm(Dc, _dp, ae);
                    break;
                default:
                    return;
            }
            _shownMode = mode;

            // Layout is suspended so the insert, selection and removals are laid out once, and the
            // finally block resumes it even if a page operation throws.
            tabControlPrintOptions.SuspendLayout();
            try
            {
                // A mode page that an earlier switch removed is put back in front of the shared
                // pages. On the first call it is still present from InitializeComponent.
                if (!tabControlPrintOptions.TabPages.Contains(selectPage))
                {
                    tabControlPrintOptions.TabPages.Insert(0, selectPage);
                    // Mono keeps the selected index on an insert, so selecting index 0 again would
                    // leave the page put in front hidden; without a selection the next line shows it.
                    tabControlPrintOptions.SelectedIndex = -1;
                }

                tabControlPrintOptions.SelectedTab = selectPage;
                // The page list is copied with ToArray because pages are removed from the same
                // collection during the loop.
                foreach (TabPage page in tabControlPrintOptions.TabPages.Cast<TabPage>().ToArray())
                {
                    if (!ReferenceEquals(page, selectPage)
                        && !ReferenceEquals(page, tabPageFormat)
                        && !ReferenceEquals(page, tabPageSeite)
                        && !ReferenceEquals(page, tabPageDrucktexte))
                    {
                        tabControlPrintOptions.TabPages.Remove(page);
                    }
                }
            }
            finally
            {
                tabControlPrintOptions.ResumeLayout(true);
            }
            // Applied after ResumeLayout so the DPI layout is based on the final selected page.
            ApplySelectedTabDpiLayout(tabControlPrintOptions);

            // Keeps the help index matched to the shown mode; the constructor only sets it for the
            // start mode.
            SetHelpIndex(FormModeToHelpIndex(mode));
        }

        /// <summary>
        /// Writes the page for the given mode into _dp and takes over that page's Variantengruppe,
        /// plus the bidder for Abweichungsanalyse. For a mode with no case, only the shared tabs
        /// are saved.
        /// </summary>
        void SaveForm(SpiegelSonderauswertungType mode, AvaError ae)
        {
            switch (mode)
            {
                case SpiegelSonderauswertungType.Abweichungsanalyse:
                    tabPrintSpiegelSonderauswertungAbweichungsanalyse.SaveForm(_dp, ae);
                    _currentVg = tabPrintSpiegelSonderauswertungAbweichungsanalyse.CurrentVg;
                    _bs = tabPrintSpiegelSonderauswertungAbweichungsanalyse.CurrentBieter;
                    break;
                case SpiegelSonderauswertungType.Summenanteile:
                    tabPrintSpiegelSonderauswertungSummenanteile.SaveForm(_dp, ae);
                    _currentVg = tabPrintSpiegelSonderauswertungSummenanteile.CurrentVg;
                    break;
                case SpiegelSonderauswertungType.Preisbereich:
                    tabPrintSpiegelSonderauswertungPreisbereich.SaveForm(_dp, ae);
                    _currentVg = tabPrintSpiegelSonderauswertungPreisbereich.CurrentVg;
                    break;
                case SpiegelSonderauswertungType.EinheitFilter:
                    tabPrintSpiegelSonderauswertungEinheitFilter.SaveForm(_dp, ae);
                    _currentVg = tabPrintSpiegelSonderauswertungEinheitFilter.CurrentVg;
                    break;
                case SpiegelSonderauswertungType.AbcAnalyse:
                    tabPrintSpiegelSonderauswertungAbcAnalyse.SaveForm(_dp, ae);
                    _currentVg = tabPrintSpiegelSonderauswertungAbcAnalyse.CurrentVg;
                    break;
            }
            // The three shared tabs are saved on every call, whichever mode page was saved above.
            tabFormatSpiegelSonderauswertung.SaveForm(_dp, ae);
            tabSeitenformat.SaveForm(_dp, ae);
            tabDrucktexte.SaveForm(_dp, ae);
        }

        /// <summary>
        /// The stored print texts must be committed first. Then _dp takes the HeaderFooter from
        /// DpPosSpiegel and becomes the stored DpSpiegelSonderauswertung.
        /// </summary>
        void CommitChanges()
        {
            TabDrucktexte.CommitData();
            _dp.HeaderFooter = Dc.Config.DpPosSpiegel.HeaderFooter;
            Dc.Config.DpSpiegelSonderauswertung = _dp;
            // After these two assignments, _dpOrg and the config share one object and _dp is an
            // equal copy, so IsDirty is false until the next edit.
            _dpOrg = _dp;
            _dp = new DruckParamsPositionSpiegelSonderauswertung(_dp);
            // The format tab is given the new copy in place of the committed object it was filled
            // with.
            tabFormatSpiegelSonderauswertung.ReInit(_dp);
        }

        /// <summary>
        /// Order matters here: save the current page, validate (which also computes _cs), commit,
        /// then print. The settings stay committed even if the print later fails.
        /// </summary>
        async void buttonPdf_Click(object? sender, EventArgs e)
        {
            if (_lengthyOp != null) { FormUtils.ShowMessageBoxWarning(@"Operation bereits im Gange!"); return; }
            AvaError ae = new AvaError("Druckeinstellungen speichern");
            // Outside a mode switch, PrintMode equals _shownMode, so the visible page is the one
            // saved.
            SaveForm(PrintMode, ae);
            if (!ValidateInput(ae))
            { return; }
            CommitChanges();

            ae = new AvaError("Spiegel-Sonderauswertung drucken");
            _lengthyOp = new LengthyOperation(Dc, ae, "");
            _lengthyOp.Show();
            // The mode is set on the fresh copy made by CommitChanges, because
            // PrintSpiegelSonderauswertung reads _dp.SwType.
            _dp.SwType = PrintMode;
            // Printing runs off the UI thread. An exception is recorded in ae, so the progress
            // window below is closed and cleared in every case.
            try { await Task.Run(() => PrintSpiegelSonderauswertung(ae)); }
            catch (Exception ex) { ae.OnError(ex, "", true); }
            _lengthyOp.Close();
            _lengthyOp = null;
            // The preview opens only when ShowReportWhenError returns true for the print's error
            // collector.
            if (ae.ShowReportWhenError(Dc, "Fehler beim Drucken der Sonderauswertung", false))
            {
                ReportHandler.LaunchReportPreview(Dc, _report, PrintMode.ToString());
            }
        }

        /// <summary>
        /// Page format and price-basis problems are added as a warning and as information. The
        /// spiegel is then calculated with settings built from _dp, and rounding warnings are added
        /// only for position-wise calculation with a rounding error in _currentVg. The result
        /// follows ShowReportWhenError: false stops the print.
        /// </summary>
        bool ValidateInput(AvaError ae)
        {
            if (!_dp.IsPageFormatValid())
            { ae.OnError("Ausdruck Spiegel-Sonderauswertung", ErrorType.Warning, "Ungültiges Seitenformat!"); }
            if (_dp.PrintPreisbasisDate && !Dc.Project.Kenndaten.PreisbasisDate.IsValid())
            { ae.OnError("Ausdruck LV", ErrorType.Information, "Die Preisbasis soll gedruckt werden, wurde aber noch nicht angegeben!"); }

            // A new CalculatedSpiegel is built on every validation, so _cs always reflects the
            // settings just saved.
            _cs = new CalculatedSpiegel(Dc.Project.Varianten);
            _cs.CalculateSpiegel(Dc, Dc.Project, new SettingsCalculation(_dp, Dc.Config, Dc.Project.Positions), ae);
            if (_dp.CalculatePosWise && _cs.RoundingErrorExists(_currentVg))
            { _cs.ThrowWarningsWhenRoundingErrorExists(_currentVg, 2, ae); }

            if (!AvaError.ShowReportWhenError(Dc, "Probleme bei den Druckeinstellungen", ae, true)) { return false; }
            return true;
        }

        void buttonCancel_Click(object? sender, EventArgs e)
        {
            // Closing goes through the FormClosing handler, which asks whether unsaved changes
            // should be kept.
            Close();
        }

        /// <summary>
        /// After loading, it saves the current page and asks Yes/No/Cancel only when the settings
        /// differ and saving reported no error. Yes commits, No discards, and Cancel keeps the form
        /// open.
        /// </summary>
        void FormPrintMittelpreisDeviation_FormClosing(object? sender, FormClosingEventArgs e)
        {
            AvaError ae = new AvaError("silent");
            // A close during loading has nothing to save; OnFormClosed drops the print-text data.
            if (IsLoading) { return; }
            // Saving first ensures that edits on the visible page count toward IsDirty.
            SaveForm(PrintMode, ae);
            if (IsDirty && ae.IsSuccessful(false))
            {
                DialogResult dr = AvaMessageBox.Show(Resources.QSaveChangesPrintOptions, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.Yes) { CommitChanges(); }
                else if (dr == DialogResult.Cancel) { e.Cancel = true; }
            }
            // Runs on every close after loading; a cancelled close keeps the print-text edits.
            if (!e.Cancel) { TabDrucktexte.CancelCommitData(); }
        }

        /// <summary>
        /// Maps each mode to its help index string. Example: Summenanteile gives "304", and any
        /// mode outside the five named ones gives "631".
        /// </summary>
        static string FormModeToHelpIndex(SpiegelSonderauswertungType sst)
        {
            string helpIndex = sst switch
            {
                SpiegelSonderauswertungType.Abweichungsanalyse => "640",
                SpiegelSonderauswertungType.Summenanteile => "304",
                SpiegelSonderauswertungType.Preisbereich => "312",
                SpiegelSonderauswertungType.EinheitFilter => "313",
                SpiegelSonderauswertungType.AbcAnalyse => "314",
                _ => "631"
            };
            return helpIndex;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container if one exists, then lets the base form release the
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Lays out a 3x3 table: the mode combo box in row 0, the tab control spanning all three
        /// columns in row 1, and the label with the two buttons in row 2. All eight pages are added
        /// here; SetForm later removes the mode pages that are not shown. The tab contents are
        /// added by CreateContentControlsAsync.
        /// </summary>
        void InitializeComponent()
        {
            this.tabControlPrintOptions = new System.Windows.Forms.TabControl();
            this.tabPageMpDev = new System.Windows.Forms.TabPage();
            this.tabPagePreisbereich = new System.Windows.Forms.TabPage();
            this.tabPageSummenanteile = new System.Windows.Forms.TabPage();
            this.tabPagePauschalpositionen = new System.Windows.Forms.TabPage();
            this.tabPageAbcAnalyse = new System.Windows.Forms.TabPage();
            this.tabPageFormat = new System.Windows.Forms.TabPage();
            this.tabPageSeite = new System.Windows.Forms.TabPage();
            this.tabPageDrucktexte = new System.Windows.Forms.TabPage();
            this.buttonPdf = new AvaButton();
            this.buttonCancel = new AvaButton();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.labelFittingPreispos = new System.Windows.Forms.Label();
            this.comboBoxSpiegelSonderauswertungType = new ComboBoxSpiegelSonderauswertungType();
            this.tabControlPrintOptions.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlPrintOptions
            // 
            this.tableLayoutPanel.SetColumnSpan(this.tabControlPrintOptions, 3);
            this.tabControlPrintOptions.Controls.Add(this.tabPageMpDev);
            this.tabControlPrintOptions.Controls.Add(this.tabPagePreisbereich);
            this.tabControlPrintOptions.Controls.Add(this.tabPageSummenanteile);
            this.tabControlPrintOptions.Controls.Add(this.tabPagePauschalpositionen);
            this.tabControlPrintOptions.Controls.Add(this.tabPageAbcAnalyse);
            this.tabControlPrintOptions.Controls.Add(this.tabPageFormat);
            this.tabControlPrintOptions.Controls.Add(this.tabPageSeite);
            this.tabControlPrintOptions.Controls.Add(this.tabPageDrucktexte);
            this.tabControlPrintOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPrintOptions.Location = new System.Drawing.Point(3, 33);
            this.tabControlPrintOptions.Name = "tabControlPrintOptions";
            this.tabControlPrintOptions.SelectedIndex = 0;
            this.tabControlPrintOptions.Size = new System.Drawing.Size(751, 582);
            this.tabControlPrintOptions.TabIndex = 1;
            // 
            // tabPageMpDev
            // 
            this.tabPageMpDev.Location = new System.Drawing.Point(4, 24);
            this.tabPageMpDev.Name = "tabPageMpDev";
            this.tabPageMpDev.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageMpDev.Size = new System.Drawing.Size(743, 554);
            this.tabPageMpDev.TabIndex = 2;
            this.tabPageMpDev.Text = "Inhalt";
            this.tabPageMpDev.UseVisualStyleBackColor = true;
            // 
            // tabPagePreisbereich
            // 
            this.tabPagePreisbereich.Location = new System.Drawing.Point(4, 24);
            this.tabPagePreisbereich.Name = "tabPagePreisbereich";
            this.tabPagePreisbereich.Size = new System.Drawing.Size(743, 554);
            this.tabPagePreisbereich.TabIndex = 4;
            this.tabPagePreisbereich.Text = "Preisbereich";
            this.tabPagePreisbereich.UseVisualStyleBackColor = true;
            // 
            // tabPageSummenanteile
            // 
            this.tabPageSummenanteile.Location = new System.Drawing.Point(4, 24);
            this.tabPageSummenanteile.Name = "tabPageSummenanteile";
            this.tabPageSummenanteile.Size = new System.Drawing.Size(743, 554);
            this.tabPageSummenanteile.TabIndex = 5;
            this.tabPageSummenanteile.Text = "Summenanteile";
            this.tabPageSummenanteile.UseVisualStyleBackColor = true;
            // 
            // tabPagePauschalpositionen
            // 
            this.tabPagePauschalpositionen.Location = new System.Drawing.Point(4, 24);
            this.tabPagePauschalpositionen.Name = "tabPagePauschalpositionen";
            this.tabPagePauschalpositionen.Size = new System.Drawing.Size(743, 554);
            this.tabPagePauschalpositionen.TabIndex = 6;
            this.tabPagePauschalpositionen.Text = "Pauschalpositionen";
            this.tabPagePauschalpositionen.UseVisualStyleBackColor = true;
            // 
            // tabPageAbcAnalyse
            // 
            this.tabPageAbcAnalyse.Location = new System.Drawing.Point(4, 24);
            this.tabPageAbcAnalyse.Name = "tabPageAbcAnalyse";
            this.tabPageAbcAnalyse.Size = new System.Drawing.Size(743, 554);
            this.tabPageAbcAnalyse.TabIndex = 7;
            this.tabPageAbcAnalyse.Text = "ABC-Analyse";
            this.tabPageAbcAnalyse.UseVisualStyleBackColor = true;
            // 
            // tabPageFormat
            // 
            this.tabPageFormat.Location = new System.Drawing.Point(4, 24);
            this.tabPageFormat.Name = "tabPageFormat";
            this.tabPageFormat.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageFormat.Size = new System.Drawing.Size(743, 554);
            this.tabPageFormat.TabIndex = 0;
            this.tabPageFormat.Text = "Format";
            this.tabPageFormat.UseVisualStyleBackColor = true;
            // 
            // tabPageSeite
            // 
            this.tabPageSeite.Location = new System.Drawing.Point(4, 24);
            this.tabPageSeite.Name = "tabPageSeite";
            this.tabPageSeite.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageSeite.Size = new System.Drawing.Size(743, 554);
            this.tabPageSeite.TabIndex = 1;
            this.tabPageSeite.Text = "Seite";
            this.tabPageSeite.UseVisualStyleBackColor = true;
            // 
            // tabPageDrucktexte
            // 
            this.tabPageDrucktexte.Location = new System.Drawing.Point(4, 24);
            this.tabPageDrucktexte.Name = "tabPageDrucktexte";
            this.tabPageDrucktexte.Size = new System.Drawing.Size(743, 554);
            this.tabPageDrucktexte.TabIndex = 3;
            this.tabPageDrucktexte.Text = "Drucktexte";
            this.tabPageDrucktexte.UseVisualStyleBackColor = true;
            // 
            // buttonPdf
            // 
            this.buttonPdf.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonPdf.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonPdf.Location = new System.Drawing.Point(548, 621);
            this.buttonPdf.Name = "buttonPdf";
            this.buttonPdf.Size = new System.Drawing.Size(100, 24);
            this.buttonPdf.TabIndex = 31;
            this.buttonPdf.Text = "Seitenansicht";
            this.buttonPdf.UseVisualStyleBackColor = true;
            this.buttonPdf.Click += new System.EventHandler(buttonPdf_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonCancel.Location = new System.Drawing.Point(654, 621);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 24);
            this.buttonCancel.TabIndex = 32;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += buttonCancel_Click;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanel.Controls.Add(this.buttonPdf, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.buttonCancel, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.tabControlPrintOptions, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.labelFittingPreispos, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.comboBoxSpiegelSonderauswertungType, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(757, 648);
            this.tableLayoutPanel.TabIndex = 34;
            // 
            // labelFittingPreispos
            // 
            this.labelFittingPreispos.AutoSize = true;
            this.labelFittingPreispos.Location = new System.Drawing.Point(10, 624);
            this.labelFittingPreispos.Margin = new System.Windows.Forms.Padding(10, 6, 4, 0);
            this.labelFittingPreispos.Name = "labelFittingPreispos";
            this.labelFittingPreispos.Size = new System.Drawing.Size(0, 15);
            this.labelFittingPreispos.TabIndex = 33;
            // 
            // comboBoxSpiegelSonderauswertungType
            // 
            this.comboBoxSpiegelSonderauswertungType.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxSpiegelSonderauswertungType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxSpiegelSonderauswertungType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpiegelSonderauswertungType.HideArrowOnReadonly = true;
            this.comboBoxSpiegelSonderauswertungType.ItemHeight = 18;
            this.comboBoxSpiegelSonderauswertungType.Location = new System.Drawing.Point(3, 3);
            this.comboBoxSpiegelSonderauswertungType.Name = "comboBoxSpiegelSonderauswertungType";
            this.comboBoxSpiegelSonderauswertungType.ReadOnly = false;
            this.comboBoxSpiegelSonderauswertungType.Size = new System.Drawing.Size(202, 24);
            this.comboBoxSpiegelSonderauswertungType.TabIndex = 34;
            // 
            // FormPrintSpiegelSonderauswertung
            // 
            this.AcceptButton = this.buttonPdf;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(757, 648);
            this.Controls.Add(this.tableLayoutPanel);
            this.MinimumSize = new System.Drawing.Size(760, 675);
            this.Name = "FormPrintSpiegelSonderauswertung";
            this.Text = "Abweichungsanalyse drucken";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPrintMittelpreisDeviation_FormClosing);
            this.tabControlPrintOptions.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControlPrintOptions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private AvaButton buttonPdf;
        private AvaButton buttonCancel;
        private System.Windows.Forms.Label labelFittingPreispos;
        private System.Windows.Forms.TabPage tabPageFormat;
        private System.Windows.Forms.TabPage tabPageSeite;
        private System.Windows.Forms.Label labelSpiegelLayout;
        private TabSeitenformat tabSeitenformat;
        private System.Windows.Forms.TabPage tabPageMpDev;
        /// <summary>
        /// Like the other tab content fields, this is created in CreateContentControlsAsync rather
        /// than InitializeComponent, so it stays null until loading has run that step.
        /// </summary>
        private TabPrintSpiegelSonderauswertungAbweichungsanalyse tabPrintSpiegelSonderauswertungAbweichungsanalyse;
        private TabFormatSpiegelSonderauswertung tabFormatSpiegelSonderauswertung;
        private System.Windows.Forms.TabPage tabPageDrucktexte;
        private TabDrucktexte tabDrucktexte;
        private ComboBoxSpiegelSonderauswertungType comboBoxSpiegelSonderauswertungType;
        private System.Windows.Forms.TabPage tabPagePreisbereich;
        private System.Windows.Forms.TabPage tabPageSummenanteile;
        private System.Windows.Forms.TabPage tabPagePauschalpositionen;
        private System.Windows.Forms.TabPage tabPageAbcAnalyse;
        private TabPrintSpiegelSonderauswertungSummenanteile tabPrintSpiegelSonderauswertungSummenanteile;
        private TabPrintSpiegelPreisbereich tabPrintSpiegelSonderauswertungPreisbereich;
        private TabPrintSpiegelSonderauswertungEinheitFilter tabPrintSpiegelSonderauswertungEinheitFilter;
        private TabPrintSpiegelSonderauswertungAbcAnalyse tabPrintSpiegelSonderauswertungAbcAnalyse;
    }
}
