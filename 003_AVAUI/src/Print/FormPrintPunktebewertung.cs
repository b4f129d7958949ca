/*
 * A print dialog for the points evaluation. It edits a copy (_dp) of the given print parameters
 * through four tab controls, which are filled on load and read back before printing or closing. A
 * preview click saves the tabs, validates the settings and commits them to Dc.Config. It then
 * builds the calculation and report on a worker thread behind a progress window, and opens the
 * preview only if no error was reported. On closing, edits that differ from the last committed
 * state (_dpOrg) prompt a save, and choosing Cancel keeps the form open.
 */
using LanbeVio;
using LanbeVio.AvaText.Documents;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics.Calculations;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using AVALibrary.PrintUi;
using AVAUI.Properties;
using static LanbeVio.Config.Datatypes.PrintEnums;
using static LanbeVio.UiControls.FormUtils;

namespace AVAUI.Print;

public partial class FormPrintPunktebewertung : AvaForm
{
    /// <summary>
    /// Last committed parameters; comparing them with _dp gives IsDirty.
    /// </summary>
    private DruckParamsPositionPunkteBewertung _dpOrg;
    /// <summary>
    /// Working copy that the tabs read from and write into.
    /// </summary>
    private DruckParamsPositionPunkteBewertung _dp;
    private readonly AvaError _ae;
    /// <summary>
    /// Non-null while a print runs; used to reject a second click during the await.
    /// </summary>
    private LengthyOperation? _lengthyOp;
    /// <summary>
    /// Assigned on the worker thread and read after the await completes.
    /// </summary>
    private AvaReport? _report;
    private readonly PunkteKriterienMode _printMode;


    /// <summary>
    /// Only sees tab edits after SaveForm has copied them into _dp, so callers run SaveForm first.
    /// </summary>
    private bool IsDirty => !_dpOrg.IsEqual(_dp);

    public FormPrintPunktebewertung(LanbeVio.DataControl dc, DruckParamsPositionPunkteBewertung dp) : base(dc, "", false)
    {
        _dpOrg = dp;
        _dp = new(dp);
        _ae = new AvaError("Punktebewertung drucken");
        // Vergabekriterien in the tender module or when the project has no Spiegel; otherwise
        // PunkteAuswertung.
        _printMode = Dc.CurrentModule == LanbeVio.ProgramModule.Ausschreibung || Dc.Project.Spiegel == null
            ? PunkteKriterienMode.Vergabekriterien
            : PunkteKriterienMode.PunkteAuswertung;
        InitializeComponent();
    }

    private void SetForm()
    {
        tabPrintPunktebewertung.PrintMode = _printMode;

        tabPrintPunktebewertung.SetForm(Dc, _dp, _ae);
        tabFormatPunktebewertung.SetForm(Dc, _dp, _ae);
        tabSeitenformat.SetForm(Dc, _dp, _ae);
        tabDrucktexte.SetForm(Dc, _dp, _ae);

        // Errors collected by all four tabs are reported once, together.
        _ae.ShowReportWhenError(Dc, "Fehler beim Laden der Druckeinstellungen", true);
    }

    private void SaveForm()
    {
        tabPrintPunktebewertung.SaveForm(_dp, _ae);
        tabFormatPunktebewertung.SaveForm(_dp, _ae);
        tabSeitenformat.SaveForm(_dp, _ae);
        tabDrucktexte.SaveForm(_dp, _ae);
    }

    private void CommitChanges()
    {
        TabDrucktexte.CommitData();

        Dc.Config.DpPositionPunkte = _dp;
        // After committing, _dpOrg is the object now stored in Dc.Config. _dp becomes a new
        // instance built from it, so further tab edits go to a different object, and the format
        // tab is re-pointed at it.
        _dpOrg = _dp;
        _dp = new DruckParamsPositionPunkteBewertung(_dp);
        tabFormatPunktebewertung.ReInit(_dp, _ae);
    }

    private void FormPrintZeitplan_Load(object sender, EventArgs e)
    {
        if (_printMode == PunkteKriterienMode.Vergabekriterien)
        {
            Text = "Vergabekriterien drucken";
        }

        SetForm();
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    private async void buttonPdf_Click(object sender, EventArgs e)
    {
        // The handler is async void, so the button can be clicked again while a print is awaited.
        if (_lengthyOp != null)
        {
            ShowMessageBoxWarning("Operation bereits im Gange!");
            return;
        }

        SaveForm();
        if (!ValidateInput())
        {
            return;
        }

        // Settings are committed before printing, so they stay stored even if the print fails.
        CommitChanges();

        _lengthyOp = new LengthyOperation(Dc, _ae, "");
        _lengthyOp.Show();

        try
        {
            // Exceptions from the worker are caught here and recorded in _ae, so execution always
            // reaches the cleanup below.
            await Task.Run(PrintPunktebewertung);
        }
        catch (Exception ex)
        {
            _ae.OnError(ex, "", true);
        }

        // The progress window is closed and the guard cleared whether or not printing failed.
        _lengthyOp.Close();
        _lengthyOp = null;

        // The preview opens only when ShowReportWhenError returns true, the same check
        // ValidateInput uses as its result.
        if (_ae.ShowReportWhenError(Dc, "Fehler beim Drucken der Punktebewertung", true))
        {
            ReportHandler.LaunchReportPreview(Dc, _report!, "Pbw");
        }
    }

    private bool ValidateInput()
    {
        AvaError ae = new("Druckeinstellungen");

        try
        {
            // A missing closing text or cover page is a warning; an exception from the path
            // lookups becomes an Error entry.
            if (_dp.PrintSchlusstext && !File.Exists(RichTextDocumentHandler.GetSchlusstextPath(RichTextDocumentTarget.Punktebewertung)))
            {
                ae.OnError("Punktebewertung LV", ErrorType.Warning, "Es wurde bisher kein Schlusstext erstellt!");
            }

            if (_dp.PrintDeckblatt && !File.Exists(RichTextDocumentHandler.GetDeckblattPath(RichTextDocumentTarget.Punktebewertung)))
            {
                ae.OnError("Punktebewertung LV", ErrorType.Warning, "Es wurde bisher kein Deckblatt erstellt!");
            }
        }
        catch (Exception e)
        {
            ae.OnError("Ausdruck Punktebewertung", ErrorType.Error, e.Message);
        }

        if (!_dp.IsPageFormatValid())
        {
            ae.OnError("Ausdruck Punktebewertung", ErrorType.Error, "Ungültiges Seitenformat!");
        }

        if (_dp.PrintEignungskriterien && Dc.Project.Vergabe.Eignungskriterien.Count == 0)
        {
            ae.OnError("Ausdruck Punktebewertung", ErrorType.Warning, "Es wurden keine Eignungskriterien definiert!");
        }

        if (_dp.PrintZuschlagskriterien && Dc.Project.Vergabe.Zuschlagskriterien.Count == 0)
        {
            ae.OnError("Ausdruck Punktebewertung", ErrorType.Warning, "Es wurden keine Zuschlagskriterien definiert!");
        }

        if (_printMode == PunkteKriterienMode.PunkteAuswertung)
        {
            // Without a Spiegel, evaluation mode fails validation without showing any report.
            if (Dc.Project.Spiegel == null)
            {
                return false;
            }

            if (_dp.PrintEignungskriterien)
            {
                if (!Dc.Project.Spiegel.BieterDictionary.Values.Any(bs => bs is { IsActive: true, IsVirtualBieter: false }))
                {
                    ae.OnError("Ausdruck Punktebewertung", ErrorType.Warning, "Es ist kein aktiver Bieter vorhanden, der für die Eignungskriterien ausgewertet werden kann!");
                }
            }

            if (_dp.PrintZuschlagskriterien)
            {
                if (!Dc.Project.Spiegel.BieterDictionary.Values.Any(bs => bs is { IsActive: true, IsVirtualBieter: false }))
                {
                    ae.OnError("Ausdruck Punktebewertung", ErrorType.Warning, "Es ist kein aktiver Bieter vorhanden, der für die Zuschlagskriterien ausgewertet werden kann!");
                }
            }

            if (_dp.PrintZuschlagskriterien)
            {
                // All() on an empty bidder dictionary is true, so this warning also appears when
                // there are no bidders at all.
                if (Dc.Project.Spiegel.BieterDictionary.Values.All(bs => bs.IsVirtualBieter || !bs.IsActive || !bs.MeetsEignung()))
                {
                    ae.OnError("Ausdruck Punktebewertung", ErrorType.Warning, "Es ist kein aktiver und geeigneter Bieter vorhanden, der Punkte für Zuschlagskriterien bekommen kann!");
                }
            }
        }

        return ae.ShowReportWhenError(Dc, "Probleme bei den Druckeinstellungen", true);
    }

    private void PrintPunktebewertung()
    {
        CalculatedSpiegel cs = new(Dc.Project.Varianten);
        if (_printMode == PunkteKriterienMode.PunkteAuswertung)
        {
            // Evaluation mode calculates with the project's bidders.
            cs.CalculateSpiegel(Dc, Dc.Project, new LanbeVio.Config.Settings.SettingsCalculation(_dp, Dc.Config), _ae);
        }
        else
        {
            // Criteria mode passes an empty bidder list, so the report is built without bidder
            // results.
            cs.CalculateSpiegel(Dc, Dc.Project, new List<BieterSpiegel>(), new LanbeVio.Config.Settings.SettingsCalculation(_dp, Dc.Config), _ae);
        }

        _report = ReportHandler.PrintPunktebewertung(Dc, Dc.Project, Dc.Config, cs, _printMode, _dp, tabPrintPunktebewertung.CurrentVg, _ae);
    }

    private void FormPrintPunktebewertung_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Tab values are read first so IsDirty compares the latest edits.
        SaveForm();
        if (IsDirty)
        {
            DialogResult dr = AvaMessageBox.Show(Resources.QSaveChangesPrintOptions, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
            if (dr == DialogResult.Yes)
            {
                CommitChanges();
            }
            else if (dr == DialogResult.Cancel)
            {
                // Keeps the form open and skips CancelCommitData below.
                e.Cancel = true;
            }
        }

        // Reached after Yes, after No, and when nothing changed; after No, the uncommitted edits
        // in _dp are dropped with the form.
        if (!e.Cancel)
        {
            TabDrucktexte.CancelCommitData();
        }
    }

}
