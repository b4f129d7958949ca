/*
 * Builds the invoice print dialog on the shared print-options base, with four tabs that edit the
 * dialog's own parameter and header/footer objects. On load each tab fills itself from these
 * objects, and all load errors go into one report. On "Drucken" the base first calls StoreChanges,
 * which writes the objects into the project config only when no tab reported an error. Print then
 * reads the stored parameters back, calculates the invoice and opens the preview.
 */
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using AVALibrary.PrintUi;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Print.Components;
using AVAAbrechnung.Properties;
using AVAAbrechnung.Reporting;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Print;

/// <summary>
/// Print options and printout of an invoice with its summary sheet: invoice content, page
/// format, header and footer, print texts. The options are stored per kind of invoice (interim
/// and final invoices, single invoices) in the project settings. "Drucken" calculates the invoice
/// (<see cref="RechnungPrintCalculation"/>) and opens the report's preview.
/// </summary>
public class FormPrintRechnung : FormPrintOptions
{
    private readonly Rechnung _rechnung;
    private DruckParamsPositionAbrechnung _dp;
    /// <summary>Header and footer of the project's printouts, edited as a copy.</summary>
    private readonly HeaderFooterInfo _headerFooter;
    private readonly TabPrintRechnung _tabRechnung;
    private readonly TabSeitenformat _tabSeitenformat;
    private readonly TabKopfFusszeile _tabKopfFusszeile;
    private readonly TabDrucktexte _tabDrucktexte;

    /// <summary>Raised when the invoice was edited from the print dialog, as its sheets may have changed.</summary>
    public event EventHandler UpdateAmBlControl;

    private bool IsEinzelrechnung => _rechnung is Einzelrechnung;

    public FormPrintRechnung(DataControl dc, Rechnung rechnung)
        : base(dc, Resources.FormPrintRechnung_AlreadyCreatingPrintPreview, Resources.FormPrintRechnung_ErrorOpPrintRechnung)
    {
        _rechnung = rechnung;
        // Built from the stored set of the invoice's kind: single invoices have their own set, and
        // every other kind uses the interim invoice set.
        _dp = new DruckParamsPositionAbrechnung(IsEinzelrechnung ? dc.Config.DpAbreEinzelrechnung : dc.Config.DpAbreAbschlagsrechnung);
        _headerFooter = new HeaderFooterInfo(dc.Config.HeaderFooter);

        // The switch arms are tested top to bottom, so an invoice that matches several types gets
        // the first matching title, and unlisted kinds fall back to the interim invoice title.
        var title = rechnung switch
        {
            Teilschlussrechnung => Resources.FormPrintRechnung_TitleTeilschlussrechnung,
            Schlussrechnung => Resources.FormPrintRechnung_TitleSchlussrechnung,
            Einzelrechnung => Resources.FormPrintRechnung_TitleEinzelrechnung,
            _ => Resources.FormPrintRechnung_TitleAbschlagsrechnung
        };
        Text = title + " - " + rechnung.Title;
        ClientSize = new Size(860, 680);

        _tabRechnung = AddTab("Rechnung", new TabPrintRechnung { CurrentRechnung = rechnung });
        _tabRechnung.UpdateAmBlControl += (s, e) => UpdateAmBlControl?.Invoke(s, e);
        _tabSeitenformat = AddTab("Seitenformat", new TabSeitenformat());
        _tabKopfFusszeile = AddTab("Kopf-/Fußzeile", new TabKopfFusszeile());
        _tabDrucktexte = AddTab("Drucktexte", new TabDrucktexte());
        Load += OnLoad;
    }

    protected override string PrintTitle => string.Format(Resources.FormPrintRechnung_PrintX, _rechnung.Title);

    private void OnLoad(object sender, EventArgs e)
    {
        var ae = new AvaError(PrintTitle);
        // The loading flag is raised only while the invoice tab fills itself, and it is cleared
        // before the other tabs load.
        _tabRechnung.FormIsLoading = true;
        _tabRechnung.SetForm(Dc, _dp, ae);
        _tabRechnung.FormIsLoading = false;
        _tabSeitenformat.SetForm(Dc, _dp, ae);
        _tabKopfFusszeile.SetForm(Dc, _headerFooter, false, ae);
        _tabDrucktexte.SetForm(Dc, _dp, ae);
        // All four tabs share one error collection, so one report shows every load problem at
        // once.
        ae.ShowReportWhenError(Dc, Resources.FormPrintRechnung_ErrorOpPrintRechnung, true);
    }

    protected override bool StoreChanges(AvaError ae)
    {
        _tabRechnung.SaveForm(_dp, ae);
        _tabSeitenformat.SaveForm(_dp, ae);
        _tabKopfFusszeile.SaveForm(_headerFooter);
        _tabDrucktexte.SaveForm(_dp, ae);
        // A tab error stops here before the config is touched, so the stored options stay as they
        // were and the base shows the report.
        if (!ae.IsSuccessful(false))
            return false;
        // The parameters go back into the same set they were read from in the constructor.
        if (IsEinzelrechnung)
            Dc.Config.DpAbreEinzelrechnung = _dp;
        else
            Dc.Config.DpAbreAbschlagsrechnung = _dp;
        // The dialog goes on with a new object built from the stored one, so a later "Drucken"
        // starts from the values just stored.
        _dp = new DruckParamsPositionAbrechnung(_dp);
        Dc.Config.HeaderFooter = new HeaderFooterInfo(_headerFooter);
        return true;
    }

    /// <summary>
    /// As with the title, the first matching arm wins, which decides the output type of an invoice
    /// that fits more than one arm.
    /// </summary>
    private static PrintOutputType GetOutputType(Rechnung rechnung) => rechnung switch
    {
        Teilschlussrechnung => PrintOutputType.Teilschlussrechnung,
        Schlussrechnung => PrintOutputType.Schlussrechnung,
        Regierechnung => PrintOutputType.Regierechnung,
        Einzelrechnung => PrintOutputType.Einzelrechnung,
        _ => PrintOutputType.Abschlagsrechnung
    };

    protected override void Print(AvaError ae)
    {
        // Reads back what StoreChanges has just written, so the printout uses exactly the stored
        // options.
        var dp = IsEinzelrechnung ? Dc.Config.DpAbreEinzelrechnung : Dc.Config.DpAbreAbschlagsrechnung;
        var data = Dc.AbreData;
        // The invoice tab supplies its Rr value and whether it is enabled, and the calculation
        // reports its problems into the same error collection.
        var (lv, invoice, convert) = RechnungPrintCalculation.Calculate(data, Dc.Config, _rechnung, dp,
            _tabRechnung.Rr, _tabRechnung.RrEnabled, ae);
        if (!ae.ShowReportWhenError(Dc, Resources.FormPrintRechnung_ErrorOpPrintRechnung, true))
            return;

        // The preview keeps showing the report, so the handler that holds it is not disposed here.
        var handler = new ReportHandlerExtend(Dc);
        handler.PrintRechnung(data, Dc.Config, _rechnung, lv, invoice, convert, GetOutputType(_rechnung), dp, ae);
        // The preview opens only when the error check lets printing go on and the handler has
        // actually built a report.
        if (ae.ShowReportWhenError(Dc, Resources.FormPrintRechnung_ErrorOpPrintRechnung, true) && handler.HasReport)
            handler.LaunchReportPreview("RE");
    }
}
