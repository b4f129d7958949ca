/*
 * Lets the user edit print settings for a price-conversion protocol, then builds the report and
 * previews it. The form edits `_dp` while `_dpOrg` holds the last committed state, and `IsDirty`
 * compares the two. Loading fills the controls from `_dp`. OK and closing both read the controls
 * back through `SaveForm` first. OK then validates, commits to `Dc.Config`, builds the report on a
 * worker thread and opens the preview.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using AVAAbrechnung.BkIndex;
using AVAAbrechnung.Print.Components;
using AVAAbrechnung.Reporting;
using AVALibrary.PrintUi;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AVAAbrechnung.Print;

public partial class FormBkiPreisumrechnungPrint : AvaForm
{
    /// <summary>
    /// Working instance bound to the controls; after each commit it is replaced by a new instance
    /// so later edits do not alter the committed one.
    /// </summary>
    private DruckParamsBkiPreisumrechnung _dp;
    /// <summary>
    /// Last committed settings: first the caller's object, after a commit the object stored in
    /// `Dc.Config`.
    /// </summary>
    private DruckParamsBkiPreisumrechnung _dpOrg;

    private AvaReport _report;
    /// <summary>
    /// Non-null only while a print runs; `buttonOK_Click` also uses it to refuse a second start.
    /// </summary>
    private LengthyOperation _lengthyOp;

    private readonly SortedDictionary<string, LtUrCalcDataCollection> _ltUrDisplayData;

    public FormBkiPreisumrechnungPrint(DataControl dc, SortedDictionary<string, LtUrCalcDataCollection> ltUrDisplayData, DruckParamsBkiPreisumrechnung dp) : base(dc, "6191", false)
    {
        _dpOrg = dp;
        _dp = new(dp);
        _ltUrDisplayData = ltUrDisplayData;
        InitializeComponent();
    }

    private bool IsDirty => !_dpOrg.IsEqual(_dp);

    private void PrintProtocol(AvaError ae)
    {
        // Runs inside `Task.Run`, so it reads only fields; the result stays in `_report` for the
        // preview.
        _report = ReportHandlerExtend.PrintBkiPreisumrechnungProtokoll(Dc, _ltUrDisplayData, ae);
    }

    private void FormPrintErrorProtocol_Load(object sender, EventArgs e)
    {
        SetForm();
    }

    private void SetForm()
    {
        AvaError ae = new AvaError("Druckeinstellungen BKI-Preisumrechnung");
        checkBoxBkiIndex.Checked = _dp.PrintBki;
        checkBoxSumBki.Checked = _dp.SumSameBkiLt;
        tabFormatBkiPreisumrechnung.SetForm(Dc, _dp, ae);
        tabSeitenformat.SetForm(Dc, _dp, ae);
        tabDrucktexte.SetForm(Dc, _dp, ae);
        ae.ShowReportWhenError(Dc, "Fehler beim Laden der Druckeinstellungen!", true);
    }

    private void SaveForm()
    {
        AvaError ae = new AvaError("Druckeinstellungen BKI-Preisumrechnung");
        _dp.PrintBki = checkBoxBkiIndex.Checked;
        _dp.SumSameBkiLt = checkBoxSumBki.Checked;
        tabFormatBkiPreisumrechnung.SaveForm(_dp, ae);
        tabSeitenformat.SaveForm(_dp, ae);
        tabDrucktexte.SaveForm(_dp, ae);
        ae.ShowReportWhenError(Dc, "Fehler beim Speichern der Druckeinstellungen!", true);
    }


    private async void buttonOK_Click(object sender, EventArgs e)
    {
        // The form stays responsive while printing, so a second OK click can arrive before the
        // first finishes.
        if (_lengthyOp != null)
        {
            FormUtils.ShowMessageBoxWarning("Operation bereits im Gange!");
            return;
        }
        AvaError ae = new AvaError("BKI-Preisumrechnungen drucken");
        if (!SaveAndValidate())
        {
            return;
        }

        _lengthyOp = new LengthyOperation(Dc, ae, "");
        _lengthyOp.Show();
        try
        {
            // An exception thrown here is recorded in `ae` instead of escaping the async void
            // handler.
            await Task.Run(() => PrintProtocol(ae));
        }
        catch (Exception ex)
        {
            ae.OnError(ex, "", true);
        }

        // Reached after success or a caught error, so the progress window always closes and a new
        // print can start.
        _lengthyOp.Close();
        _lengthyOp = null;

        // The preview opens only when this returns true; `ValidateInput` treats that same result
        // as "no error".
        if (ae.ShowReportWhenError(Dc, "Fehler beim Drucken der BKI-Preisumrechnung", true))
        {
            ReportHandler.LaunchReportPreview(Dc, _report, "BKI-Preisumrechnung");
        }

    }

    private bool SaveAndValidate()
    {
        // Controls are read first so validation sees the current input.
        SaveForm();
        if (!ValidateInput())
        {
            return false;
        }
        CommitChanges();
        return true;
    }

    private bool ValidateInput()
    {
        AvaError ae = new AvaError("Druckeinstellungen BKI-Preisumrechnung");
        if (!_dp.IsPageFormatValid())
        {
            ae.OnError("Seiteneinstellungen", ErrorType.Warning, "Ungültiges Seitenformat!");
        }

        if (!ae.ShowReportWhenError(Dc, "Fehler bei den Druckeinstellungen", false))
        {
            return false;
        }
        return true;
    }

    private void CommitChanges()
    {
        TabDrucktexte.CommitData();

        // After this, `_dpOrg` and the config share one instance, and `_dp` becomes a new one
        // built from it, so `IsDirty` is false until the next edit.
        Dc.Config.DpBkiPreisumrechnung = _dp;
        _dpOrg = _dp;
        _dp = new(_dp);

        AvaError ae = new AvaError("Druckeinstellungen");
        tabFormatBkiPreisumrechnung.ReInit(_dp, ae);
        ae.ShowReportWhenError(Dc, "Fehler beim Laden der Druckeinstellungen!", false);
    }

    private void FormPrintErrorProtocol_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Pending control edits must reach `_dp` before `IsDirty` compares it.
        SaveForm();
        if (IsDirty)
        {
            var res = AvaMessageBox.Show(AVAAbrechnung.Properties.Resources.QSaveChangesPrintOptions, LanbeVio.ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
            if (res == DialogResult.Yes)
            {
                CommitChanges();
            }
            else if (res == DialogResult.Cancel)
            {
                // Keeps the form open and skips `CancelCommitData` below.
                e.Cancel = true;
                return;
            }
        }
        // Runs after Yes, after No, or when nothing changed.
        TabDrucktexte.CancelCommitData();

    }
}
