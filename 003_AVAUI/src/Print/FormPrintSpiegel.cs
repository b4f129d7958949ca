/*
 * Edits a working copy of the price-comparison print settings across five tab controls and turns
 * them into a print preview. The loading sequence builds the tabs, fills them from `_dp`, reads
 * them back and computes how many bidder columns fit on one page; later layout changes repeat that
 * count in the background. The preview button writes the tabs into `_dp`, validates, commits `_dp`
 * to `Dc.Config`, calculates the comparison and prints it off the UI thread. Closing compares
 * `_dp` with the last committed `_dpOrg` and asks whether to keep the changes.
 */
using LanbeVio;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Reporting;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.UiControls;
using LanbeVio.UiControls.ChartControl;
using AVALibrary.PrintUi;
using AVAUI;
using AVAUI.Properties;
using System.ComponentModel;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Project.Spiegel;

namespace AVAUI.Print;

public partial class FormPrintSpiegel : AvaForm
{
    /// <summary>
    /// Baseline for `IsDirty`. After `CommitChanges` it refers to the same object stored in
    /// `Dc.Config`, while `_dp` becomes a fresh copy for further edits.
    /// </summary>
    private DruckParamsPositionSpiegel _dpOrg;
    private DruckParamsPositionSpiegel _dp;
    /// <summary>
    /// Non-null only while a print runs, which makes it the guard against starting a second print
    /// from `buttonPdf_Click`.
    /// </summary>
    private LengthyOperation? _lengthyOp;
    private readonly ReportHandler _reportHandler;
    private bool IsDirty => !_dpOrg.IsEqual(_dp);
    /// <summary>
    /// `_cs` is built by `ValidateInput` and read by `PrintSpiegel`. `_csDisplay` is a separate
    /// instance used only for the column count, so a background recount never replaces the
    /// comparison being printed.
    /// </summary>
    private CalculatedSpiegel? _cs;
    private CalculatedSpiegel? _csDisplay;
    /// <summary>
    /// Starts as the project's current group and is replaced by the tab's selection on every
    /// `SaveForm`.
    /// </summary>
    private Variantengruppe _currentVg;

    /// <summary>
    /// Raised at the end of each `SaveForm` with settings built from the current `_dp`.
    /// </summary>
    public event EventHandler<EventArgsTyped<SettingsCalculation>> CalculationOptionUpdated;

    public FormPrintSpiegel(DataControl dc, DruckParamsPositionSpiegel dp) : base(dc, "530", false)
    {
        _dpOrg = dp;
        // Edits go to a copy, so the caller's object stays unchanged until `CommitChanges` or a
        // Yes on closing.
        _dp = new DruckParamsPositionSpiegel(dp);
        _reportHandler = new ReportHandler(Dc);
        _currentVg = Dc.Project.CurrentVariantengruppe;
        InitializeComponent();
        EnableLoading(LoadingText("LoadingTitle"));
    }

    /// <summary>
    /// A new resource manager is created per call, and the null-forgiving operator assumes the key
    /// exists in the form's resources.
    /// </summary>
    private static string LoadingText(string key) => new ComponentResourceManager(typeof(FormPrintSpiegel)).GetString(key)!;

    /// <summary>
    /// The tab controls are created here rather than in `InitializeComponent`, so their fields stay
    /// null until this has run. Each one is docked at the top of its own page.
    /// </summary>
    protected async Task CreateContentControlsAsync(AvaLoadingContext loading)
    {
        await loading.RunUiStepAsync(LoadingText("LoadingSettings"), () =>
        {
            tabPrintSpiegel = new AVALibrary.PrintUi.TabPrint.TabPrintSpiegel { Dock = DockStyle.Top, Name = "tabPrintSpiegel", Margin = new Padding(5, 3, 5, 3), TabIndex = 0 };
            tabPageContent.Controls.Add(tabPrintSpiegel);
        });
        await loading.RunUiStepAsync(LoadingText("LoadingFormat"), () =>
        {
            tabFormatSpiegel = new AVALibrary.PrintUi.TabFormat.TabFormatSpiegel { Dock = DockStyle.Top, Name = "tabFormatSpiegel", Margin = new Padding(5, 3, 5, 3), TabIndex = 0 };
            tabPageFormat.Controls.Add(tabFormatSpiegel);
        });
        await loading.RunUiStepAsync(LoadingText("LoadingHeaderFooter"), () =>
        {
            tabKopfFusszeile = new TabKopfFusszeile { Dock = DockStyle.Top, Name = "tabKopfFusszeile", Margin = new Padding(5, 3, 5, 3), TabIndex = 0 };
            tabPageHeaderFooter.Controls.Add(tabKopfFusszeile);
        });
        await loading.RunUiStepAsync(LoadingText("LoadingPage"), () =>
        {
            tabSeitenformat = new TabSeitenformat { Dock = DockStyle.Top, Name = "tabSeitenformat", Margin = new Padding(5, 3, 5, 3), TabIndex = 0 };
            tabPageSeite.Controls.Add(tabSeitenformat);
        });
        await loading.RunUiStepAsync(LoadingText("LoadingTexts"), () =>
        {
            tabDrucktexte = new TabDrucktexte { AutoSize = true, Dock = DockStyle.Top, Name = "tabDrucktexte", Margin = new Padding(5, 3, 5, 3), TabIndex = 0 };
            tabPageDrucktexte.Controls.Add(tabDrucktexte);
        });
    }

    protected override async Task LoadContentAsync(AvaLoadingContext loading)
    {
        // The `!= true` test also treats a missing `Spiegel` as having no active, non-virtual
        // bidder, so the form warns and closes.
        if (Dc.Project.Spiegel?.BieterDictionary.Values.Any(b => b.IsActive && !b.IsVirtualBieter) != true)
        {
            FormUtils.ShowMessageBoxWarning(Resources.FormMain_NoBietersSelected);
            this.Close();
            return;
        }

        // The controls must exist before the `SetForm` calls below reach them.
        await CreateContentControlsAsync(loading);
        AvaError ae = new AvaError("Druckeinstellungen Spiegel");

        await loading.RunUiStepAsync(LoadingText("LoadingSettings"), () => tabPrintSpiegel.SetForm(Dc, _dp, ae));
        await loading.RunUiStepAsync(LoadingText("LoadingFormat"), () => tabFormatSpiegel.SetForm(Dc, _dp, ae));
        await loading.RunUiStepAsync(LoadingText("LoadingHeaderFooter"), () => tabKopfFusszeile.SetForm(Dc, _dp.HeaderFooter, false, ae));
        await loading.RunUiStepAsync(LoadingText("LoadingPage"), () => tabSeitenformat.SetForm(Dc, _dp, ae));
        await loading.RunUiStepAsync(LoadingText("LoadingTexts"), () => tabDrucktexte.SetForm(Dc, _dp, ae));
        // Reading the tabs back sets `_dp` and `_currentVg`, so the first count uses the same
        // state later recounts do.
        await loading.RunUiStepAsync(LoadingText("LoadingCalculation"), () => SaveForm(ae));
        int count = await CalculateMaxBieterCountAsync(ae);
        // The count runs on a worker thread, so cancellation is checked again before the label is
        // touched.
        loading.CancellationToken.ThrowIfCancellationRequested();
        labelDisplayableBieterCols.Text = string.Format(Resources.FormPrintSpiegel_DisplayableBieterOnOnePage, count);
        ae.ShowReportWhenError(Dc, "Fehler beim Laden der Druckeinstellungen");

        // Subscribed only after loading, so filling the tabs does not start recounts.
        tabSeitenformat.PageValuesChanged += UpdateMaxBieterCount;
        tabPrintSpiegel.PrintLayoutChanged = UpdateMaxBieterCount;
        tabFormatSpiegel.PrintLayoutChanged += UpdateMaxBieterCount;
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        if (IsLoading)
        {
            // A close during loading discards the text data the tab may have staged.
            TabDrucktexte.CancelCommitData();
        }
        base.OnFormClosed(e);
    }

    /// <summary>
    /// Each tab writes its values into `_dp`. The header/footer tab writes into `_dp.HeaderFooter`
    /// and takes no error collector.
    /// </summary>
    private void SaveForm(AvaError ae)
    {
        tabSeitenformat.SaveForm(_dp, ae);
        tabFormatSpiegel.SaveForm(_dp, ae);
        tabKopfFusszeile.SaveForm(_dp.HeaderFooter);
        tabPrintSpiegel.SaveForm(_dp, ae);
        tabDrucktexte.SaveForm(_dp, ae);
        _currentVg = tabPrintSpiegel.CurrentVg;
        CalculationOptionUpdated?.Invoke(this, new EventArgsTyped<SettingsCalculation>(new SettingsCalculation(_dp, Dc.Config)));
    }

    /// <summary>
    /// Stores `_dp` in the config, makes it the new baseline, and hands a new copy to the two
    /// re-initialised tabs so later edits do not alter the stored object.
    /// </summary>
    private void CommitChanges()
    {
        TabDrucktexte.CommitData();
        Dc.Config.DpPosSpiegel = _dp;
        _dpOrg = _dp;
        _dp = new DruckParamsPositionSpiegel(_dp);
        tabPrintSpiegel.ReInit(_dp);
        tabFormatSpiegel.ReInit(_dp);
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    private async void buttonPdf_Click(object sender, EventArgs e)
    {
        var ae = new AvaError("Preisspiegel drucken");
        if (_lengthyOp != null)
        {
            FormUtils.ShowMessageBoxWarning("Operation bereits im Gange!");
            return;
        }
        // Tab values are read first so validation and printing see what the user entered.
        SaveForm(ae);

        if (!ValidateInput(ae))
        {
            return;
        }

        _lengthyOp = new LengthyOperation(Dc, ae, "");
        _lengthyOp.Show();
        try
        {
            // The commit comes before printing, so the config holds these parameters even if
            // printing fails.
            CommitChanges();
            await Task.Run(() => PrintSpiegel(ae));
        }
        catch (Exception ex)
        {
            ae.OnError(ex);
        }
        // Runs after the catch, so a failure in the commit or in printing still closes the
        // progress window and clears the guard.
        _lengthyOp.Close();
        _lengthyOp = null;
        // The preview opens only when `ShowReportWhenError` returns true, the same result
        // `ValidateInput` uses as its pass condition.
        if (ae.ShowReportWhenError(Dc, "Fehler beim Drucken des Preisspiegels"))
        {
            _reportHandler.LaunchReportPreview("Preisspiegel");
        }
    }

    /// <summary>
    /// Collects page-format and price-basis problems, then calculates `_cs`. `PrintSpiegel` relies
    /// on this having run.
    /// </summary>
    private bool ValidateInput(AvaError ae)
    {
        if (!_dp.IsPageFormatValid())
        {
            ae.OnError("Ausdruck Preisspiegel", ErrorType.Warning, "Ungültiges Seitenformat!");
        }
        if (_dp.PrintPreisbasisDate && !AvaDateTime.IsValid(Dc.Project.Kenndaten.PreisbasisDate))
        {
            ae.OnError("Ausdruck LV", ErrorType.Error, "Die Preisbasis soll gedruckt werden, wurde aber noch nicht angegeben!");
        }
        CalculateSpiegel(ae);

        if (_dp.CalculatePosWise)
        {
            // `_cs` is non-null here because `CalculateSpiegel` has just assigned it.
            if (_cs!.RoundingErrorExists(_currentVg))
                _cs.ThrowWarningsWhenRoundingErrorExists(_currentVg, 2, ae);
        }
        return ae.ShowReportWhenError(Dc, "Probleme bei den Druckeinstellungen");
    }

    /// <summary>
    /// Runs on the thread pool. Chart colours are given to the active, non-virtual bidders before
    /// the report is built.
    /// </summary>
    private void PrintSpiegel(AvaError ae)
    {
        ColorAssigner.SetChartColorsToBieters(Dc.Project.Spiegel!.BieterDictionary.Values.Where(bs => bs.IsActive && !bs.IsVirtualBieter).ToList(), _dp, _cs!, _currentVg);
        _reportHandler.PrintSpiegelPosition(Dc.Project, Dc.Config, _currentVg, _cs!, _dp, ae);
    }

    private void CalculateSpiegel(AvaError ae)
    {
        _cs = new CalculatedSpiegel(Dc.Project.Varianten);
        _cs.CalculateSpiegel(Dc, Dc.Project, new SettingsCalculation(_dp, Dc.Config), ae);
    }

    /// <summary>
    /// Yes commits, No closes without committing, and Cancel keeps the form open. The question
    /// appears only when `_dp` differs from the baseline and saving the tabs produced no error.
    /// </summary>
    private void FormPrintSpiegel_FormClosing(object sender, FormClosingEventArgs e)
    {
        var ae = new AvaError("Druckeinstellungen Spiegel");
        SaveForm(ae);
        ae.ShowReportWhenError(Dc, "Fehler beim Speichern der Druckeinstellungen");

        if (IsDirty && ae.IsSuccessful(false))
        {
            var result = AvaMessageBox.Show(Resources.QSaveChangesPrintOptions, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
            switch (result)
            {
                case DialogResult.Yes: CommitChanges(); break;
                case DialogResult.Cancel: e.Cancel = true; break;
            }
        }

        // Staged text data is dropped only when the form really closes.
        if (!e.Cancel)
            TabDrucktexte.CancelCommitData();
    }

    /// <summary>
    /// Fires on page or layout changes. Errors go into an unshown collector, and calls during
    /// loading are skipped.
    /// </summary>
    private async void UpdateMaxBieterCount(object sender, EventArgs e)
    {
        if (IsLoading) return;
        AvaError ae = new AvaError("silent");
        SaveForm(ae);
        try
        {
            int count = await CalculateMaxBieterCountAsync(ae);
            // The await can finish after the form has closed, so the label is updated only while
            // the form is alive.
            if (!this.IsDisposed && !this.Disposing)
                labelDisplayableBieterCols.Text = string.Format(Resources.FormPrintSpiegel_DisplayableBieterOnOnePage, count);
        }
        catch (Exception ex)
        {
            ae.OnError(ex);
        }
    }

    /// <summary>
    /// Calculates a display comparison and a layout on the thread pool, then returns the number of
    /// bidder columns the layout allows on one page.
    /// </summary>
    private Task<int> CalculateMaxBieterCountAsync(AvaError ae)
    {
        return Task.Run(() =>
        {
            CalculateSpiegelDisplay(ae);
            var hd = new HeaderData(Dc, LanbeVio.Config.Datatypes.PrintEnums.PrintOutputType.Spiegel, Dc.Config, _dp, ae);
            PrintLayoutData data = new PrintLayoutData(Dc.Project, Dc.Config, _csDisplay!.Positions, _csDisplay.GetMaxPreisReportValue());
            return LayoutParamsPositionSpiegel.GetMaxBieterRowCount(_csDisplay.Positions, data, _dp, hd.Resource);
        });
    }

    private void CalculateSpiegelDisplay(AvaError ae)
    {
        // Kept separate from `_cs` so background recounts and printing do not share an instance.
        _csDisplay = new CalculatedSpiegel(Dc.Project.Varianten);
        _csDisplay.CalculateSpiegel(Dc, Dc.Project, new SettingsCalculation(_dp, Dc.Config), ae);
    }
}
