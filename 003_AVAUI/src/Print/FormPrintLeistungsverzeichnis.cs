/*
 * Lets the user edit the print settings for one LV print type (LvAusschreibung, LvAngebot or
 * LvAuftrag), chosen when the form is built, and then produce a report preview. The form edits a
 * copy (_dp) of the parameter object stored in the config (_dpOrg). Tabs for the current print
 * type are created and filled step by step in LoadContentAsync. StoreChanges pulls values from the
 * tabs back into _dp, and CommitChanges writes _dp into the config and continues on a fresh copy.
 * Closing compares the two objects through IsDirty. The preview button stores, commits,
 * calculates, validates and then runs the report on a background task.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using LanbeVio;
using LanbeVio.AvaText.Documents;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using AVALibrary.PrintUi;
using AVALibrary.PrintUi.TabFormat;
using AVALibrary.PrintUi.TabPrint;
using PrintEnums = LanbeVio.Config.Datatypes.PrintEnums.PrintOutputType;

namespace AVAUI.Print
{
    public class FormPrintLeistungsverzeichnis : AvaForm
    {
        /// <summary>
        /// These tab fields are assigned only in CreateContentControlsAsync, and only for the
        /// current print type; for LvAuftrag, for example, tabFormat and tabPreisleisten stay
        /// unassigned, so any code using a tab must first check _currentPrintOp.
        /// </summary>
        private TabPrintLvAusschreibung tabPrintLvAusschreibung = null!;
        private TabPrintLvAngebot tabPrintLvAngebot = null!;
        private TabPrintLvAuftragsLv tabPrintAuftragsLv = null!;
        private TabFormatLvAuftragsLv tabFormatAuftragsLv = null!;
        private TabFormatLv tabFormat = null!;
        private TabPreisleisten tabPreisleisten = null!;
        private TabKopfFusszeile tabKopfFusszeile = null!;
        private TabSeitenformat tabSeitenformat = null!;
        private TabDrucktexte tabDrucktexte = null!;
        /// <summary>
        /// True while tabs are being filled from _dp, so change events raised by the tabs during
        /// filling (FormValueUpdated, the radio buttons' CheckedChanged) do not feed back into
        /// StoreChanges, SetForm or ReInit.
        /// </summary>
        private bool _settingForm;
        private readonly AvaError _ae;
        private readonly AvaError _aeCalc;
        /// <summary>
        /// _dpOrg is the object held by the config, and _dp is the working copy the tabs edit;
        /// IsDirty compares the two, and CommitChanges swaps them.
        /// </summary>
        private DruckParamsPositionLv _dpOrg = null!;
        private DruckParamsPositionLv _dp = null!;
        /// <summary>
        /// The bidder and variant group are read back from the settings tab in StoreChanges and
        /// passed on to the calculation and the report.
        /// </summary>
        private BieterClass? _bieter;
        /// <summary>
        /// Non-null while a preview is being generated; buttonPDF_Click uses it to refuse a second
        /// start.
        /// </summary>
        private LengthyOperation? _lengthyOp;
        /// <summary>
        /// Created on the background task in PrintLv and read afterwards on the UI thread to open
        /// the preview.
        /// </summary>
        private ReportHandler? _reportHandler;
        private readonly PrintEnums _currentPrintOp;
        private Variantengruppe _currentVg;
        /// <summary>
        /// Result of the offer calculation in SaveAndValidate, handed to the report in PrintLv.
        /// </summary>
        private CalculatedLeistungsverzeichnisProjekt? _clv;
        private IContainer? components = null;
        private AvaButton buttonPrintPreview;
        private AvaButton buttonCancel;
        private TableLayoutPanel tableLayoutPanel;
        private RadioButton radioButtonByKg;
        private TableLayoutPanel tableLayoutPanelKg;
        private RadioButton radioButtonAusdruckLv;
        private TabControl tabControl;
        private TabPage tabPageEinstellungenAus;
        private TabPage tabPageEinstellungenAng;
        private TabPage tabPageEinstellungenAuf;
        private TabPage tabPageFormatAuftragsLv;
        private TabPage tabPageFormatLv;
        private TabPage tabPagePreisleisten;
        private TabPage tabPageHeaderFooter;
        private TabPage tabPageSeitenformat;
        private TabPage tabPageDrucktexte;

        /// <summary>
        /// Also true when any localization resource file was changed, even if the parameters are
        /// equal.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                if (LocalizationManager.ResFiles.Any(rf => rf.IsChanged))
                    return true;

                // For the three known print types, both objects are compared as their
                // print-type-specific parameter class; any other type falls back to the base
                // comparison.
                if (_currentPrintOp == PrintEnums.LvAngebot)
                    return !((DruckParamsPositionLvAngebot)_dp).IsEqual((DruckParamsPositionLvAngebot)_dpOrg);
                if (_currentPrintOp == PrintEnums.LvAusschreibung)
                    return !((DruckParamsPositionLvAusschreibung)_dp).IsEqual((DruckParamsPositionLvAusschreibung)_dpOrg);
                if (_currentPrintOp == PrintEnums.LvAuftrag)
                    return !((DruckParamsPositionLvAuftrag)_dp).IsEqual((DruckParamsPositionLvAuftrag)_dpOrg);

                return !_dp.IsEqual(_dpOrg);
            }
        }

        /// <summary>
        /// The help index is computed by a static method because it is needed for the base
        /// constructor call. InitConfigObject must run before the tabs are filled, since every fill
        /// step reads _dp. The content tabs are not created here but later in LoadContentAsync.
        /// </summary>
        public FormPrintLeistungsverzeichnis(DataControl dc, PrintEnums printOp, BieterClass? bieter) : base(dc, FormModeToHelpIndex(dc.CurrentModule, printOp, bieter), false)
        {
            _ae = new AvaError("Leistungsverzeichnis drucken");
            _ae.InitCancelPossibility(null);
            _aeCalc = new AvaError("Berechnung Angebot");

            _currentPrintOp = printOp;
            _bieter = bieter;
            _currentVg = Dc.Project.CurrentVariantengruppe;

            InitConfigObject();
            InitializeComponent();
            EnableLoading(LoadingText("LoadingTitle"));
        }

        /// <summary>
        /// Keeps the config's object as the original and edits a copy, so nothing reaches the
        /// config until CommitChanges. Any print type other than the three listed leaves both
        /// fields unset.
        /// </summary>
        private void InitConfigObject()
        {
            if (_currentPrintOp == PrintEnums.LvAngebot)
            {
                _dpOrg = Dc.Config.DpAngebot;
                _dp = (DruckParamsPositionLv)Dc.Config.DpAngebot.Copy();
                return;
            }
            
            if (_currentPrintOp == PrintEnums.LvAusschreibung)
            {
                _dpOrg = Dc.Config.DpAusschreibung;
                _dp = (DruckParamsPositionLv)Dc.Config.DpAusschreibung.Copy();
                return;
            }

            if (_currentPrintOp == PrintEnums.LvAuftrag)
            {
                _dpOrg = Dc.Config.DpAuftragsLv;
                _dp = (DruckParamsPositionLv)Dc.Config.DpAuftragsLv.Copy();
            }            
        }

        /// <summary>
        /// Pages of the other print types are removed, because their tab controls are never
        /// created. The print type's settings page is chosen before the first page goes, so it
        /// shows (Mono shows no page in place of a removed selected one).
        /// </summary>
        private void FormDruckOptionen_Load(object sender, EventArgs e)
        {
            if (_currentPrintOp == PrintEnums.LvAngebot)
            {
                tabControl.SelectedTab = tabPageEinstellungenAng;
                tabControl.TabPages.Remove(tabPageEinstellungenAus);
                tabControl.TabPages.Remove(tabPageEinstellungenAuf);
                tabControl.TabPages.Remove(tabPageFormatAuftragsLv);
                return;
            }
            
            // No selection is set here because the LvAusschreibung settings page is the first page
            // and is already selected (SelectedIndex 0).
            if (_currentPrintOp == PrintEnums.LvAusschreibung)
            {
                tabControl.TabPages.Remove(tabPageEinstellungenAng);
                tabControl.TabPages.Remove(tabPageEinstellungenAuf);
                tabControl.TabPages.Remove(tabPageFormatAuftragsLv);
                return;
            }

            // LvAuftrag also loses the Preisleisten page and the general Format page, because its
            // own format tab replaces them and no price-strip tab is created.
            if (_currentPrintOp == PrintEnums.LvAuftrag)
            {
                tabControl.SelectedTab = tabPageEinstellungenAuf;
                tabControl.TabPages.Remove(tabPageEinstellungenAus);
                tabControl.TabPages.Remove(tabPageEinstellungenAng);
                tabControl.TabPages.Remove(tabPagePreisleisten);
                tabControl.TabPages.Remove(tabPageFormatLv);
            }            
        }

        private void TabKopfFusszeileOnUpdateHeader2(object o, EventArgs eventArgs)
        {
            if (!_dp.HeaderFooter.AutoFillHeader2)
                return;

            AvaResource ar = new AvaResource(_currentPrintOp, _dp, _ae);
            _dp.HeaderFooter.Kopfzeile2 = ar.GetBieterVariantenLine(_bieter, _currentVg, _dp);
            tabKopfFusszeile.UpdateContent(_dp.HeaderFooter, _ae);
        }

        /// <summary>
        /// The flag tells the page-break dialog whether it serves the LvAuftrag print.
        /// </summary>
        private void OnButtonSeitenumbruchClicked(object sender, EventArgs e)
        {
            new FormSeitenumbruch(Dc, Dc.Project, Dc.Project.CurrentVariantengruppe,
                                  _currentPrintOp == PrintEnums.LvAuftrag).ShowDialog();
        }

        /// <summary>
        /// Rebuilds the format tab when a settings-tab value that affects formatting changes; this
        /// is skipped while tabs are being filled, so loading does not rebuild the format tab
        /// halfway through.
        /// </summary>
        private void TabPrintLvValueForFormatUpdated(object? sender, EventArgs e)
        {
            if (!_settingForm)
                tabFormat.ReInit(_dp, _ae);
        }

        /// <summary>
        /// If the form closes while loading is still running, text data pending commit in the texts
        /// tab is dropped.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (IsLoading)
                TabDrucktexte.CancelCommitData();

            base.OnFormClosed(e);
        }

        /// <summary>
        /// StoreChanges must run before IsDirty so that the comparison sees the latest tab values.
        /// Yes commits, No discards, and Cancel keeps the form open.
        /// </summary>
        private void FormDruckOptionen_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While loading is still running the tabs are not complete; OnFormClosed handles this case.
            if (IsLoading)
                return;

            StoreChanges();
            
            e.Cancel = false;

            if (IsDirty)
            {
                var dlgResult = AvaMessageBox.Show(AVAUI.Properties.Resources.QSaveChangesPrintOptions,
                                         ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
                
                if (dlgResult == DialogResult.Yes)
                    CommitChanges();
                else if (dlgResult == DialogResult.Cancel)
                    e.Cancel = true;
            }

            // Pending text data is dropped on every close that goes through; after Yes it has
            // already been committed by CommitChanges.
            if (!e.Cancel)
                TabDrucktexte.CancelCommitData();
        }
        /// <summary>
        /// The price-strip preview is refreshed only once loading is done and only when its page
        /// becomes the selected one; for LvAuftrag that page is removed, so the unassigned tab is
        /// never reached.
        /// </summary>
        private async void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;

            // Preisleisten
            if (tabControl.SelectedTab != tabPagePreisleisten)
                return;

            await tabPreisleisten.UpdatePreview((Control)sender);
        }

        /// <summary>
        /// Switching between LV print and Kostengruppen print first stores all tab values,
        /// including the new PrintByKgs flag, into _dp. It then refills every tab from _dp.
        /// </summary>
        private void radioButtonPrintType_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading || _settingForm)
                return;

            StoreChanges();
            SetForm();
        }

        /// <summary>
        /// Hands the working object itself to the config and makes it the new original, then
        /// continues on a fresh copy, so later edits do not touch the config until the next commit.
        /// The settings and format tabs are re-initialized with that copy so they edit it and not
        /// the committed object.
        /// </summary>
        private void CommitChanges()
        {
            TabDrucktexte.CommitData();

            if (_currentPrintOp == PrintEnums.LvAngebot)
                Dc.Config.DpAngebot = (DruckParamsPositionLvAngebot)_dp;
            else if (_currentPrintOp == PrintEnums.LvAusschreibung)
                Dc.Config.DpAusschreibung = (DruckParamsPositionLvAusschreibung)_dp;
            else if (_currentPrintOp == PrintEnums.LvAuftrag)
                Dc.Config.DpAuftragsLv = (DruckParamsPositionLvAuftrag)_dp;

            _dpOrg = _dp;
            _dp = (DruckParamsPositionLv)_dp.Copy();

            if (_currentPrintOp == PrintEnums.LvAngebot)
            {
                tabPrintLvAngebot.ReInit((DruckParamsPositionLvAngebot)_dp);
                tabFormat.ReInit(_dp, _ae);
                return;
            }

            if (_currentPrintOp == PrintEnums.LvAusschreibung)
            {
                tabPrintLvAusschreibung.ReInit((DruckParamsPositionLvAusschreibung)_dp);
                tabFormat.ReInit(_dp, _ae);
                return;
            }

            if (_currentPrintOp == PrintEnums.LvAuftrag)
            {
                tabPrintAuftragsLv.ReInit((DruckParamsPositionLvAuftrag)_dp);
                tabFormatAuftragsLv.ReInit((DruckParamsPositionLvAuftrag)_dp, _ae);
            }
        }

        /// <summary>
        /// Collects the values of every created tab into _dp and reads back the chosen variant
        /// group and bidder. The LvAngebot and LvAusschreibung branches both fall into the else
        /// below, which saves the general format tab; LvAuftrag saves its own format tab instead
        /// and uses the project's local bidder when the tab has none.
        /// </summary>
        private void StoreChanges()
        {
            _dp.PrintByKgs = radioButtonByKg.Checked;

            if (_currentPrintOp == PrintEnums.LvAngebot)
            {
                tabPrintLvAngebot.SaveForm(_dp, _ae);
                _currentVg = tabPrintLvAngebot.CurrentVg;
                _bieter = tabPrintLvAngebot.CurrentBieter;
            }

            if (_currentPrintOp == PrintEnums.LvAusschreibung)
            {
                tabPrintLvAusschreibung.SaveForm(_dp, _ae);
                _currentVg = tabPrintLvAusschreibung.CurrentVg;
            }

            if (_currentPrintOp == PrintEnums.LvAuftrag)
            {
                tabFormatAuftragsLv.SaveForm(_dp, _ae);
                tabPrintAuftragsLv.SaveForm(_dp, _ae);
                _bieter = tabPrintAuftragsLv.CurrentBieter ?? Dc.Project.LocalBieter;
                _currentVg = tabPrintAuftragsLv.CurrentVg;
            }
            else
                tabFormat.SaveForm(_dp, _ae);

            if (_currentPrintOp != PrintEnums.LvAuftrag)
                tabPreisleisten.SaveForm(_dp, _ae);

            tabKopfFusszeile.SaveForm(_dp.HeaderFooter);
            tabSeitenformat.SaveForm(_dp, _ae);

            tabDrucktexte.SaveForm(_dp, _ae);
        }

        /// <summary>
        /// Looks up a progress text by name in this form's resources.
        /// </summary>
        private static string LoadingText(string name) => new ComponentResourceManager(typeof(FormPrintLeistungsverzeichnis)).GetString(name);

        /// <summary>
        /// _settingForm stays true across creating and filling all tabs, and the finally block
        /// resets it even when a step fails.
        /// </summary>
        protected override async Task LoadContentAsync(AvaLoadingContext loading)
        {
            _settingForm = true;
            try
            {
                await CreateContentControlsAsync(loading);
                foreach (var (text, action) in InitializationSteps())
                    await loading.RunUiStepAsync(text, action);
            }
            finally
            {
                _settingForm = false;
            }
        }

        /// <summary>
        /// Each tab is created in its own UI step so the loading context can show a progress text
        /// for it. FormValueUpdated is wired only for the LvAusschreibung and LvAngebot settings
        /// tabs, the only two print types that use the general format tab.
        /// </summary>
        protected async Task CreateContentControlsAsync(AvaLoadingContext loading)
        {
            await loading.RunUiStepAsync(LoadingText("CreatingSettings"), () =>
            {
                if (_currentPrintOp == PrintEnums.LvAusschreibung)
                {
                    tabPrintLvAusschreibung = AttachTab<TabPrintLvAusschreibung>(tabPageEinstellungenAus, "tabPrintLvAusschreibung");
                    tabPrintLvAusschreibung.FormValueUpdated += TabPrintLvValueForFormatUpdated;
                }
                else if (_currentPrintOp == PrintEnums.LvAngebot)
                {
                    tabPrintLvAngebot = AttachTab<TabPrintLvAngebot>(tabPageEinstellungenAng, "tabPrintLvAngebot");
                    tabPrintLvAngebot.FormValueUpdated += TabPrintLvValueForFormatUpdated;
                }
                else
                {
                    tabPrintAuftragsLv = AttachTab<TabPrintLvAuftragsLv>(tabPageEinstellungenAuf, "tabPrintAuftragsLv");
                }
            });

            await loading.RunUiStepAsync(LoadingText("CreatingFormat"), () =>
            {
                if (_currentPrintOp == PrintEnums.LvAuftrag)
                {
                    tabFormatAuftragsLv = AttachTab<TabFormatLvAuftragsLv>(tabPageFormatAuftragsLv, "tabFormatAuftragsLv");
                    return;
                }

                tabFormat = AttachTab<TabFormatLv>(tabPageFormatLv, "tabFormat");
                // Docking the format tab to the top of an auto-scroll page lets the page scroll
                // when the tab is taller than the page.
                tabPageFormatLv.AutoScroll = true;
                tabFormat.Dock = DockStyle.Top;
                tabFormat.ButtonSeitenumbruchClicked += OnButtonSeitenumbruchClicked;
            });

            if (_currentPrintOp != PrintEnums.LvAuftrag)
            {
                await loading.RunUiStepAsync(LoadingText("CreatingPreisleisten"), () =>
                {
                    tabPreisleisten = AttachTab<TabPreisleisten>(tabPagePreisleisten, "tabPreisleisten");
                });
            }

            await loading.RunUiStepAsync(LoadingText("CreatingHeaderFooter"), () =>
            {
                tabKopfFusszeile = AttachTab<TabKopfFusszeile>(tabPageHeaderFooter, "tabKopfFusszeile");
                tabKopfFusszeile.UpdateHeader2 += TabKopfFusszeileOnUpdateHeader2;
            });

            await loading.RunUiStepAsync(LoadingText("CreatingPage"), () =>
            {
                tabSeitenformat = AttachTab<TabSeitenformat>(tabPageSeitenformat, "tabSeitenformat");
                tabSeitenformat.AllowMarginMirror = true;
            });

            await loading.RunUiStepAsync(LoadingText("CreatingTexts"), () =>
            {
                tabDrucktexte = AttachTab<TabDrucktexte>(tabPageDrucktexte, "tabDrucktexte");
                tabDrucktexte.AutoSize = true;
                tabDrucktexte.ResourceChanged += TabKopfFusszeileOnUpdateHeader2;
            });
        }

        /// <summary>
        /// Creates a tab filling its page; if adding it to the page throws, the new control is
        /// disposed before the exception is rethrown, so it is not left undisposed.
        /// </summary>
        private static T AttachTab<T>(TabPage page, string name) where T : AvaUserControl, new()
        {
            var tab = new T
            {
                Name = name,
                Dock = DockStyle.Fill,
                Margin = new Padding(5, 3, 5, 3),
                TabIndex = 0,
            };

            try
            {
                page.Controls.Add(tab);
                return tab;
            }
            catch
            {
                tab.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Runs the same steps as loading, synchronously and without progress texts, with feedback
        /// from tab events suppressed.
        /// </summary>
        private void SetForm()
        {
            _settingForm = true;
            try
            {
                foreach (var (_, action) in InitializationSteps())
                    action();
            }
            finally
            {
                _settingForm = false;
            }
        }

        /// <summary>
        /// Yields (progress text, action) pairs lazily, so the steps read the current _dp and
        /// _bieter when they run, not when the sequence is created. The final step comes last
        /// because it reports the errors collected in _ae by the earlier steps.
        /// </summary>
        private IEnumerable<(string Text, Action Action)> InitializationSteps()
        {
            yield return (LoadingText("LoadingSettings"), () =>
            {
                if (_currentPrintOp == PrintEnums.LvAngebot)
                {
                    // The bidder is set before SetForm on the settings tab but after SetForm on
                    // the price-strip tab below.
                    tabPrintLvAngebot.CurrentBieter = _bieter;
                    tabPrintLvAngebot.SetForm(Dc, _dp, _ae);
                }
                else if (_currentPrintOp == PrintEnums.LvAusschreibung)
                {
                    tabPrintLvAusschreibung.SetForm(Dc, _dp, _ae);
                }
                else if (_currentPrintOp == PrintEnums.LvAuftrag)
                {
                    tabPrintAuftragsLv.CurrentBieter = _bieter;
                    tabPrintAuftragsLv.SetForm(Dc, _dp, _ae);
                }
            });

            yield return (LoadingText("LoadingFormat"), () =>
            {
                if (_currentPrintOp == PrintEnums.LvAuftrag)
                    tabFormatAuftragsLv.SetForm(Dc, _dp, _ae);
                else
                    tabFormat.SetForm(Dc, _dp, _ae);
            });

            yield return (LoadingText("LoadingPreisleisten"), () =>
            {
                if (_currentPrintOp == PrintEnums.LvAuftrag)
                    return;

                tabPreisleisten.SetForm(Dc, _dp, _ae);
                if (_currentPrintOp == PrintEnums.LvAngebot)
                    tabPreisleisten.CurrentBieter = _bieter;
            });

            yield return (LoadingText("LoadingHeaderFooter"), () =>
            {
                // The third argument is true for every print type except LvAusschreibung.
                tabKopfFusszeile.SetForm(Dc, _dp.HeaderFooter,
                                         _currentPrintOp != PrintEnums.LvAusschreibung, _ae);
            });

            yield return (LoadingText("LoadingPage"), () =>
            {
                tabSeitenformat.SetForm(Dc, _dp, _ae);
            });

            yield return (LoadingText("LoadingTexts"), () =>
            {
                tabDrucktexte.SetForm(Dc, _dp, _ae);
                tabDrucktexte.EnableSecondLanguage();
            });

            yield return (LoadingText("LoadingFinish"), SetKostengruppenAndErrorState);
        }

        /// <summary>
        /// Shows or hides the top row holding the print-type radio buttons; at design time that row
        /// has height 0. Showing sets it to a DPI-scaled 24, and hiding sets it to 0 and also
        /// shrinks the inner panel's row by a scaled 21.
        /// </summary>
        private void SetKostengruppenControl(bool set)
        {
            tableLayoutPanel.RowStyles[0].Height = set ? DpiLayout.ScaleHeight(24) : 0;
            tableLayoutPanelKg.RowStyles[0].Height -= set ? 0 : DpiLayout.ScaleHeight(21);

            AvaForm.SetControls(
            [
                radioButtonByKg,
                radioButtonAusdruckLv
            ], tableLayoutPanelKg.Controls, set);
        }

        /// <summary>
        /// Settings are saved and validated first. Only one preview may be generated at a time, and
        /// the report itself runs on a thread-pool task so the UI stays responsive behind the
        /// progress window. Exceptions from that task are recorded in _ae rather than thrown.
        /// </summary>
        private async void buttonPDF_Click(object sender, EventArgs eventArgs)
        {
            if (!SaveAndValidate())
                return;

            if (_lengthyOp != null)
            {
                FormUtils.ShowMessageBoxError("Es wird bereits eine Druckansicht erstellt ...");
                return;
            }

            _lengthyOp = new LengthyOperation(Dc, _ae);
            _lengthyOp.Show();

            try
            {
                await Task.Run(() => PrintLv(_currentPrintOp));
            }
            catch (Exception ex)
            {
                _ae.OnError(ex);
                _ae.InitCancelPossibility(null);
            }

            _lengthyOp.Close();
            _lengthyOp = null;

            // As in SaveAndValidate, the result of ShowReportWhenError decides whether to go on;
            // here it decides whether the preview is opened.
            if (_ae.ShowReportWhenError(Dc, "Fehler beim Drucken des LVs", true))
                _reportHandler!.LaunchReportPreview("LV");
        }

        /// <summary>
        /// Stores and commits before calculating, so the calculation and the later print use
        /// settings that are already in the config. Calculation errors stop the print before the
        /// settings are validated.
        /// </summary>
        private bool SaveAndValidate()
        {
            StoreChanges();
            CommitChanges();

            var options = new SettingsCalculation(_dp, Dc.Config);
            _clv = LogicProject.CalculateAngebot(Dc.Project, Dc.Config, _bieter, options, _aeCalc);
            if (!AvaError.ShowReportWhenError(Dc, "Fehler beim Vorbereiten der Daten", _aeCalc, true))
                return false;

            return ValidateInput();
        }

        /// <summary>
        /// Collects every problem into one error object instead of stopping at the first, so all of
        /// them are reported together. An exception from the path lookups becomes one more error
        /// entry, and the page-format check runs in any case.
        /// </summary>
        private bool ValidateInput()
        {
            AvaError ae = new AvaError("Druckeinstellungen");
            try
            {
                if (_dp.PrintSchlusstext && !File.Exists(RichTextDocumentHandler.GetSchlusstextPath(RichTextDocumentHandler.PrintOutputTypeToTarget(_currentPrintOp))))
                    ae.OnError("Ausdruck LV", ErrorType.Error, "Der Schlusstext soll gedruckt werden, wurde aber bisher nicht erstellt!");

                if (_dp.PrintDeckblatt && !File.Exists(RichTextDocumentHandler.GetDeckblattPath(RichTextDocumentHandler.PrintOutputTypeToTarget(_currentPrintOp))))
                    ae.OnError("Ausdruck LV", ErrorType.Error, "Das Deckblatt soll gedruckt werden, wurde aber bisher nicht erstellt!");

                if (_dp.PrintPreisbasisDate && !AvaDateTime.IsValid(Dc.Project.Kenndaten.PreisbasisDate))
                    ae.OnError("Ausdruck LV", ErrorType.Error, "Die Preisbasis soll gedruckt werden, wurde aber noch nicht angegeben!");

                if (_dp.PrintAngebotsfrist && !AvaDateTime.IsValid(Dc.Project.Kenndaten.AngebotsfristDate))
                    ae.OnError("Ausdruck LV", ErrorType.Error, "Die Angebotsfrist soll gedruckt werden, wurde aber noch nicht angegeben!");
            }
            catch (Exception ex)
            {
                ae.OnError("Ausdruck LV", ErrorType.Error, ex.Message);
            }

            if (!_dp.IsPageFormatValid())
                ae.OnError("Ausdruck LV", ErrorType.Error, "Ungültiges Seitenformat!");

            return AvaError.ShowReportWhenError(Dc, "Fehler bei den Druckeinstellungen", ae, true);
        }

        /// <summary>
        /// Called from Task.Run, so it runs off the UI thread. Each run creates a new report
        /// handler that buttonPDF_Click later uses to open the preview, and the cast of _dp matches
        /// the print type in each case.
        /// </summary>
        private void PrintLv(PrintEnums printOp)
        {
            _reportHandler = new ReportHandler(Dc);

            switch (printOp)
            {
                case PrintEnums.LvAusschreibung:
                    _reportHandler.PrintAusschreibungsLv(Dc.Project, Dc.Config, _clv, _currentVg,
                                                         (DruckParamsPositionLvAusschreibung)_dp, _ae);
                    break;
                case PrintEnums.LvAngebot:
                    _reportHandler.PrintAngebotsLv(Dc.Project, Dc.Config, _bieter, _clv, _currentVg,
                                                   (DruckParamsPositionLvAngebot)_dp, _ae);
                    break;
                case PrintEnums.LvAuftrag:
                    _reportHandler.PrintAuftragsLv(Dc.Project, Dc.Config, _bieter, _clv, _currentVg,
                        (DruckParamsPositionLvAuftrag)_dp, _ae);
                    break;
            }
        }

        /// <summary>
        /// Static because it is used in the base constructor call. LvAuftrag wins regardless of the
        /// bidder, then a missing bidder; only then does the module decide. For example, LvAngebot
        /// with a bidder in Kalkulation gives "6200", and in a module not listed it gives "120".
        /// </summary>
        private static string FormModeToHelpIndex(ProgramModule module, PrintEnums outputType, BieterClass? bieter)
        {
            if (outputType == PrintEnums.LvAuftrag)
                return "144";

            if (bieter == null)
                return "91";

            return module switch
            {
                ProgramModule.Vergabe => "165",
                ProgramModule.Kalkulation => "6200",
                _ => "120"
            };
        }

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// MemberNotNull tells the compiler these fields are set once this method returns, which
        /// the constructor relies on. The top row of tableLayoutPanel starts at height 0, keeping
        /// the radio buttons hidden until SetKostengruppenControl sizes it. The tab control spans
        /// all four columns, and the two buttons sit in the bottom row.
        /// </summary>
        [MemberNotNull(nameof(buttonPrintPreview), nameof(radioButtonByKg), nameof(buttonCancel),
            nameof(tableLayoutPanel), nameof(tabControl), nameof(tabPageEinstellungenAus),
            nameof(tabPageEinstellungenAng), nameof(tabPageEinstellungenAuf), nameof(tabPageFormatAuftragsLv),
            nameof(tabPageFormatLv), nameof(tabPagePreisleisten), nameof(tabPageHeaderFooter),
            nameof(tabPageSeitenformat), nameof(tabPageDrucktexte), nameof(tableLayoutPanelKg), nameof(radioButtonAusdruckLv))]
        private void InitializeComponent()
        {            
            buttonPrintPreview = new AvaButton();
            radioButtonByKg = new RadioButton();
            buttonCancel = new AvaButton();
            tableLayoutPanel = new TableLayoutPanel();
            tabControl = new TabControl();
            tabPageEinstellungenAus = new TabPage();
            tabPageEinstellungenAng = new TabPage();
            tabPageEinstellungenAuf = new TabPage();
            tabPageFormatAuftragsLv = new TabPage();
            tabPageFormatLv = new TabPage();
            tabPagePreisleisten = new TabPage();
            tabPageHeaderFooter = new TabPage();
            tabPageSeitenformat = new TabPage();
            tabPageDrucktexte = new TabPage();
            tableLayoutPanelKg = new TableLayoutPanel();
            radioButtonAusdruckLv = new RadioButton();
            tableLayoutPanel.SuspendLayout();
            tabControl.SuspendLayout();
            tabPageEinstellungenAus.SuspendLayout();
            tabPageEinstellungenAng.SuspendLayout();
            tabPageEinstellungenAuf.SuspendLayout();
            tabPageFormatAuftragsLv.SuspendLayout();
            tabPageFormatLv.SuspendLayout();
            tabPagePreisleisten.SuspendLayout();
            tabPageHeaderFooter.SuspendLayout();
            tabPageSeitenformat.SuspendLayout();
            tabPageDrucktexte.SuspendLayout();
            tableLayoutPanelKg.SuspendLayout();
            SuspendLayout();

            // buttonPrintPreview
            buttonPrintPreview.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonPrintPreview.ForeColor = SystemColors.ControlText;
            buttonPrintPreview.Location = new Point(545, 657);
            buttonPrintPreview.Name = "buttonPrintPreview";
            buttonPrintPreview.TabIndex = 16;
            buttonPrintPreview.Text = "Seitenansicht";
            buttonPrintPreview.UseVisualStyleBackColor = true;
            buttonPrintPreview.Click += buttonPDF_Click;

            // radioButtonByKg
            radioButtonByKg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonByKg.AutoSize = true;
            radioButtonByKg.Location = new Point(120, 2);
            radioButtonByKg.Margin = new Padding(3, 0, 3, 0);
            radioButtonByKg.Name = "radioButtonByKg";
            radioButtonByKg.Size = new Size(188, 1);
            radioButtonByKg.TabIndex = 1;
            radioButtonByKg.Text = "Ausdruck nach Kostengruppen";
            radioButtonByKg.UseVisualStyleBackColor = true;
            radioButtonByKg.CheckedChanged += radioButtonPrintType_CheckedChanged;

            // buttonCancel
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.ForeColor = SystemColors.ControlText;
            buttonCancel.Location = new Point(651, 657);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 17;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;

            // tableLayoutPanel
            tableLayoutPanel.ColumnCount = 4;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 3F));
            tableLayoutPanel.Controls.Add(tabControl, 0, 1);
            tableLayoutPanel.Controls.Add(tableLayoutPanelKg, 0, 0);
            tableLayoutPanel.Controls.Add(buttonPrintPreview, 1, 2);
            tableLayoutPanel.Controls.Add(buttonCancel, 2, 2);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Margin = new Padding(0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new Size(757, 696);
            tableLayoutPanel.TabIndex = 18;

            // tabControl
            tableLayoutPanel.SetColumnSpan(tabControl, 4);
            tabControl.Controls.Add(tabPageEinstellungenAus);
            tabControl.Controls.Add(tabPageEinstellungenAng);
            tabControl.Controls.Add(tabPageEinstellungenAuf);
            tabControl.Controls.Add(tabPageFormatAuftragsLv);
            tabControl.Controls.Add(tabPageFormatLv);
            tabControl.Controls.Add(tabPagePreisleisten);
            tabControl.Controls.Add(tabPageHeaderFooter);
            tabControl.Controls.Add(tabPageSeitenformat);
            tabControl.Controls.Add(tabPageDrucktexte);
            tabControl.Dock = DockStyle.Fill;
            tabControl.Location = new Point(3, 3);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new Size(751, 660);
            tabControl.TabIndex = 9;
            tabControl.SelectedIndexChanged += tabControl1_SelectedIndexChanged;

            // tabPageEinstellungenAus
            tabPageEinstellungenAus.Location = new Point(4, 24);
            tabPageEinstellungenAus.Name = "tabPageEinstellungenAus";
            tabPageEinstellungenAus.Padding = new Padding(4, 3, 4, 3);
            tabPageEinstellungenAus.Size = new Size(743, 632);
            tabPageEinstellungenAus.TabIndex = 0;
            tabPageEinstellungenAus.Text = "Einstellungen";
            tabPageEinstellungenAus.UseVisualStyleBackColor = true;

            // tabPageEinstellungenAng
            tabPageEinstellungenAng.Location = new Point(4, 24);
            tabPageEinstellungenAng.Name = "tabPageEinstellungenAng";
            tabPageEinstellungenAng.Size = new Size(192, 72);
            tabPageEinstellungenAng.TabIndex = 6;
            tabPageEinstellungenAng.Text = "Einstellungen";
            tabPageEinstellungenAng.UseVisualStyleBackColor = true;

            // tabPageEinstellungenAuf
            tabPageEinstellungenAuf.Location = new Point(4, 24);
            tabPageEinstellungenAuf.Name = "tabPageEinstellungenAuf";
            tabPageEinstellungenAuf.Size = new Size(192, 72);
            tabPageEinstellungenAuf.TabIndex = 7;
            tabPageEinstellungenAuf.Text = "Einstellungen";
            tabPageEinstellungenAuf.UseVisualStyleBackColor = true;

            // tabPageFormatAuftragsLv
            tabPageFormatAuftragsLv.Location = new Point(4, 24);
            tabPageFormatAuftragsLv.Name = "tabPageFormatAuftragsLv";
            tabPageFormatAuftragsLv.Size = new Size(192, 72);
            tabPageFormatAuftragsLv.TabIndex = 8;
            tabPageFormatAuftragsLv.Text = "Format";
            tabPageFormatAuftragsLv.UseVisualStyleBackColor = true;

            // tabPageFormatLv
            tabPageFormatLv.Location = new Point(4, 24);
            tabPageFormatLv.Name = "tabPageFormatLv";
            tabPageFormatLv.Padding = new Padding(4, 3, 4, 3);
            tabPageFormatLv.Size = new Size(192, 72);
            tabPageFormatLv.TabIndex = 1;
            tabPageFormatLv.Text = "Format";
            tabPageFormatLv.UseVisualStyleBackColor = true;

            // tabPagePreisleisten
            tabPagePreisleisten.Location = new Point(4, 24);
            tabPagePreisleisten.Name = "tabPagePreisleisten";
            tabPagePreisleisten.Size = new Size(192, 72);
            tabPagePreisleisten.TabIndex = 2;
            tabPagePreisleisten.Text = "Preisleisten";
            tabPagePreisleisten.UseVisualStyleBackColor = true;

            // tabPageHeaderFooter
            tabPageHeaderFooter.Location = new Point(4, 24);
            tabPageHeaderFooter.Name = "tabPageHeaderFooter";
            tabPageHeaderFooter.Padding = new Padding(4, 3, 4, 3);
            tabPageHeaderFooter.Size = new Size(192, 72);
            tabPageHeaderFooter.TabIndex = 9;
            tabPageHeaderFooter.Text = "Kopf/Fußzeile";
            tabPageHeaderFooter.UseVisualStyleBackColor = true;

            // tabPageSeitenformat
            tabPageSeitenformat.Location = new Point(4, 24);
            tabPageSeitenformat.Name = "tabPageSeitenformat";
            tabPageSeitenformat.Size = new Size(192, 72);
            tabPageSeitenformat.TabIndex = 3;
            tabPageSeitenformat.Text = "Seite";
            tabPageSeitenformat.UseVisualStyleBackColor = true;

            // tabPageDrucktexte
            tabPageDrucktexte.Dock = DockStyle.Fill;
            tabPageDrucktexte.Location = new Point(4, 24);
            tabPageDrucktexte.Name = "tabPageDrucktexte";
            tabPageDrucktexte.Padding = new Padding(4, 3, 4, 3);
            tabPageDrucktexte.Size = new Size(192, 72);
            tabPageDrucktexte.TabIndex = 10;
            tabPageDrucktexte.Text = "Drucktexte";
            tabPageDrucktexte.UseVisualStyleBackColor = true;

            // tableLayoutPanelKg
            tableLayoutPanelKg.ColumnCount = 2;
            tableLayoutPanelKg.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 117F));
            tableLayoutPanelKg.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelKg.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
            tableLayoutPanelKg.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
            tableLayoutPanelKg.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
            tableLayoutPanelKg.Controls.Add(radioButtonByKg, 1, 0);
            tableLayoutPanelKg.Controls.Add(radioButtonAusdruckLv, 0, 0);
            tableLayoutPanelKg.Dock = DockStyle.Fill;
            tableLayoutPanelKg.Location = new Point(0, 0);
            tableLayoutPanelKg.Margin = new Padding(0);
            tableLayoutPanelKg.Name = "tableLayoutPanelKg";
            tableLayoutPanelKg.RowCount = 1;
            tableLayoutPanelKg.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelKg.Size = new Size(542, 1);
            tableLayoutPanelKg.TabIndex = 18;

            // radioButtonAusdruckLv
            radioButtonAusdruckLv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonAusdruckLv.AutoSize = true;
            radioButtonAusdruckLv.Checked = true;
            radioButtonAusdruckLv.Location = new Point(3, 2);
            radioButtonAusdruckLv.Margin = new Padding(3, 0, 3, 0);
            radioButtonAusdruckLv.Name = "radioButtonAusdruckLv";
            radioButtonAusdruckLv.Size = new Size(98, 1);
            radioButtonAusdruckLv.TabIndex = 2;
            radioButtonAusdruckLv.TabStop = true;
            radioButtonAusdruckLv.Text = "LV - Ausdruck";
            radioButtonAusdruckLv.UseVisualStyleBackColor = true;

            // FormPrintLeistungsverzeichnis
            AcceptButton = buttonPrintPreview;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(757, 696);
            Controls.Add(tableLayoutPanel);
            HelpButton = true;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(773, 735);
            Name = "FormPrintLeistungsverzeichnis";
            Text = "LV-Druckoptionen";
            FormClosing += FormDruckOptionen_FormClosing;
            Load += FormDruckOptionen_Load;
            tableLayoutPanel.ResumeLayout(false);
            tabControl.ResumeLayout(false);
            tabPageEinstellungenAus.ResumeLayout(false);
            tabPageEinstellungenAng.ResumeLayout(false);
            tabPageEinstellungenAuf.ResumeLayout(false);
            tabPageFormatAuftragsLv.ResumeLayout(false);
            tabPageFormatLv.ResumeLayout(false);
            tabPagePreisleisten.ResumeLayout(false);
            tabPageHeaderFooter.ResumeLayout(false);
            tabPageSeitenformat.ResumeLayout(false);
            tabPageDrucktexte.ResumeLayout(false);
            tabPageDrucktexte.PerformLayout();
            tableLayoutPanelKg.ResumeLayout(false);
            tableLayoutPanelKg.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Printing by Kostengruppen is offered only for print types other than LvAuftrag, when a
        /// Kostengruppen file is selected and at least one LeistungsPosition has a non-empty
        /// Kostengruppe. This runs while _settingForm is true, so the Checked change below does not
        /// trigger StoreChanges.
        /// </summary>
        private void SetKostengruppenAndErrorState()
        {
            //NOTE: Druck nach Kostengruppen deaktivieren, wenn es keine gültigen Kostengruppen in den Positionen gibt

            var isByKgAvaileble = _currentPrintOp != PrintEnums.LvAuftrag
                && KostengruppenManager.SelectedKgFile != null
                && Dc.Project.Positions.Any(pos => pos is LeistungsPosition lp && !string.IsNullOrEmpty(lp.Kostengruppe));

            SetKostengruppenControl(isByKgAvaileble); // Dieses Control wird erst hier initialisiert
            // The stored PrintByKgs choice is shown as checked only when printing by Kostengruppen
            // is available.
            radioButtonByKg.Checked = _dp.PrintByKgs && isByKgAvaileble;

            // Reports any errors collected in _ae while the tabs were loaded.
            AvaError.ShowReportWhenError(Dc, "Fehler beim Laden der Druckeinstellungen", _ae, true);
        }
    }
}
