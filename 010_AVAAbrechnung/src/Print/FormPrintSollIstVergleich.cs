using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using AVALibrary.PrintUi;
using AVAAbrechnung.Logics.Calculation;
using AVAAbrechnung.Print.Components;
using AVAAbrechnung.Properties;
using AVAAbrechnung.Reporting;

namespace AVAAbrechnung.Print;

/// <summary>
/// Print options and printout of the planned-versus-actual comparison of the current period:
/// content and format, page format and print texts. OK stores the options in the project
/// settings, calculates the comparison and opens the report's preview.
/// </summary>
public class FormPrintSollIstVergleich : FormPrintOptions
{
    private DruckParamsPositionSollIst _dp;
    private readonly TabFormatSollIst _tabFormat;
    private readonly TabSeitenformat _tabSeitenformat;
    private readonly TabDrucktexte _tabDrucktexte;

    public FormPrintSollIstVergleich(DataControl dc)
        : base(dc, Resources.FormPrintSollIstVergleich_PrintPreviewAlreadyBusy, Resources.FormPrintSollIstVergleich_ErrorPrintSettings)
    {
        // The dialog edits a copy; the project settings get it on OK.
        _dp = new DruckParamsPositionSollIst(dc.Config.DpSollIst);
        Text = Resources.FormPrintSollIstVergleich_PrintTitle;
        ClientSize = new Size(760, 600);

        _tabFormat = AddTab("Inhalt und Format", new TabFormatSollIst());
        _tabSeitenformat = AddTab("Seitenformat", new TabSeitenformat());
        _tabDrucktexte = AddTab("Drucktexte", new TabDrucktexte());
        Load += OnLoad;
    }

    protected override string PrintTitle => Resources.FormPrintSollIstVergleich_PrintTitle;

    private void OnLoad(object sender, EventArgs e)
    {
        var ae = new AvaError(Resources.FormPrintSollIstVergleich_TitlePrintSettings);
        _tabFormat.SetForm(Dc, _dp, ae);
        _tabSeitenformat.SetForm(Dc, _dp, ae);
        _tabDrucktexte.SetForm(Dc, _dp, ae);
        ae.ShowReportWhenError(Dc, Resources.FormPrintSollIstVergleich_ErrorPrintSettings, true);
    }

    protected override bool StoreChanges(AvaError ae)
    {
        _tabFormat.SaveForm(_dp, ae);
        _tabSeitenformat.SaveForm(_dp, ae);
        _tabDrucktexte.SaveForm(_dp, ae);
        if (!ae.IsSuccessful(false))
            return false;
        Dc.Config.DpSollIst = _dp;
        _dp = new DruckParamsPositionSollIst(_dp);
        return true;
    }

    /// <summary>Calculates the comparison of the current period as the print options say.</summary>
    public static CalculatedSollIst CalculateSollIst(DataControl dc, DruckParamsPositionSollIst dp, AvaError ae)
    {
        var data = dc.AbreData;
        var cs = new SettingsCalculationSollIst(dp) { SelectedAuftraege = data.ZusatzauftragCol.GetActiveList(true) };
        var csi = new CalculatedSollIst();
        csi.Calculate(dc, data, data.Positions, data.CurrentAz, data.AzCol, data.AmBlCol, cs, ae);
        return csi;
    }

    protected override void Print(AvaError ae)
    {
        var csi = CalculateSollIst(Dc, Dc.Config.DpSollIst, ae);
        if (!ae.ShowReportWhenError(Dc, Resources.FormPrintSollIstVergleich_ErrorCalculatingSollIst, true))
            return;
        // The preview keeps showing the report, so the handler that holds it is not disposed here.
        var handler = new ReportHandlerExtend(Dc);
        handler.PrintSollIstVergleich(csi, Dc.Config.DpSollIst, ae);
        if (ae.ShowReportWhenError(Dc, Resources.FormPrintSollIstVergleich_ErrorPrintingSollIst, true) && handler.HasReport)
            handler.LaunchReportPreview("SIV");
    }
}
