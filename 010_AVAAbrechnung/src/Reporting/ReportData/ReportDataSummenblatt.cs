/*
 * Collects the formatted amounts and captions for an invoice summary sheet. It covers net total,
 * surcharges and deductions, retention, security, amounts already paid and newly payable, cash
 * discount, net fee and tax. The constructor picks the calculated invoice and the invoice record,
 * using a per-kt entry when one exists. It then chooses which sums set to read and builds the
 * number, date and comment header lines. Every amount property formats through Layout, which
 * InitLayout assigns, so InitLayout has to run before those properties are read. Caption
 * properties add a suffix to a resource text, and the suffix depends on the sign of the underlying
 * amounts.
 */
using System.Text;
using AVAAbrechnung.Logics.Calculation;
using AVAAbrechnung.Reporting.InitData;
using AVAAbrechnung.Reporting.Layout;
using LanbeVio.AvaText.DevX;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.Logics.Calculations;
using LanbeVio.Logics.Parser;
using LanbeVio.Reporting.DataTypes;
using static LanbeVio.Logics.Calculations.CalcEnums;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Reporting.ReportData;

public class ReportDataSummenblatt : HeaderData
{
    /// <summary>
    /// Calculated invoice the sheet reads from: the kt-specific entry when found, otherwise the
    /// original or the updated calculation depending on ignoreUpdatedValues.
    /// </summary>
    public CalculatedRechnung Cre;
    /// <summary>
    /// Either the regular or the position-based sums of Cre, chosen in the constructor by the
    /// conversion mode.
    /// </summary>
    public CalculatedRechnungSummen Summen;
    public CalculatedZusammenstellungRechnung Zusammenstellung;
    public CalculatedLeistungsverzeichnis Clv;
    public string SchlusstextPath { get; set; }
    public AuswertungsZeitraum CurrentAz;
    public Rechnung Rechnung;
    public string Rechnungsdatum { get; set; }
    public string? RNr1 { get; set; }
    public string? RNr2 { get; set; }
    public string? RnNr { get; set; }
    public string? Rechnungskommentar { get; set; }
    public List<ICalcGroup>? AuftragList;
    public AvaResourceAbre Resource;
    private readonly DruckParamsPositionAbrechnung _dp;
    private readonly AbreProjectData _abreData;
    private readonly AvaDateTime _preisbasisDate;
    /// <summary>
    /// Holds the constructor's ignoreUpdatedValues flag as given, even when a kt entry overrode the
    /// choice of Cre.
    /// </summary>
    public readonly bool IsOriginal;
        
    public string Currency => Layout.CurrencyPrint;
    public string SummeNetto => Zusammenstellung.AngebotspreisNettoAfterEndDiscount.GetGesamtpreisString(Layout);
    /// <summary>
    /// Suffix follows the sign of the end discount: a positive amount adds the surcharge text, a
    /// negative one adds the discount text, and zero leaves the plain net caption.
    /// </summary>
    public string SummeNettoTitle
    {
        get
        {
            StringBuilder sum = new(Resource.GetString("Rechnung_NettoSumme"));
            if (Zusammenstellung.EndDiscount.Gesamtpreis > 0)
            {
                sum.Append(' ');
                sum.Append(Resource.GetString("Rechnung_InklAufschlag"));
            }
            else if (Zusammenstellung.EndDiscount.Gesamtpreis < 0)
            {
                sum.Append(' ');
                sum.Append(Resource.GetString("Rechnung_InklNachlass"));
            }

            return sum.ToString();
        }
    }

    public string SummeNettoAufschlagNetto => Summen.RechnungGesamtanspruchNetto.GetGesamtpreisString(Layout);
    /// <summary>
    /// Suffix is decided by GetAufschlagAbschlagString from the signs of the net surcharge and
    /// deduction components.
    /// </summary>
    public string SummeNettoAufschlagNettoTitle => GetAufschlagAbschlagString(Resource.GetString("Rechnung_NettoSumme"),Resource.GetString("Rechnung_InklNettoAufschlagAbschlag"), Resource.GetString("Rechnung_InklNettoAufschlag"),
        Resource.GetString("Rechnung_InklNettoAbschlag"), Summen.RechnungNettoAufschlagAbschlagComponents);
    public string SummeNettoAufschlagBrutto
    {
        get
        {
            // Unless retention is taken from the net amount, the gross total before retention is
            // shown; with retention on net the tax above this line is that of the net after
            // retention, so the directly claimable gross amount is shown instead.
            if (Rechnung.Settings.Ruecklass != RuecklassCalculation.VonNetto)
            {
                return Summen.RechnungGesamtanspruchBrutto.GetGesamtpreisString(Layout);
            }

            return Summen.RechnungssummeDirektanspruchBrutto.GetGesamtpreisString(Layout);
        }
    }

    /// <summary>
    /// Uses the same net components as the net caption; only the base text is the gross one.
    /// </summary>
    public string SummeNettoAufschlagBruttoTitle => GetAufschlagAbschlagString(
        Resource.GetString("Rechnung_BruttoSumme"), Resource.GetString("Rechnung_InklNettoAufschlagAbschlag"),
        Resource.GetString("Rechnung_InklNettoAufschlag"),
        Resource.GetString("Rechnung_InklNettoAbschlag"), Summen.RechnungNettoAufschlagAbschlagComponents);
    public string Ruecklass => Summen.Ruecklass.GetGesamtpreisString(Layout);
    /// <summary>
    /// Retention caption text comes from the resource helper for this invoice.
    /// </summary>
    public string RuecklassTitle => Resource.GetRuecklassText(Rechnung);
    public string Sicherstellung => Summen.SicherstellungRuecklass.GetGesamtpreisString(Layout);
    public string SicherstellungTitle => Rechnung.Settings.SicherstellungText;
    public string SummeAnweisbarBrutto => Summen.RechnungssummeDirektanspruchBrutto.GetGesamtpreisString(Layout);
    public string SummeAnweisbarNetto => Summen.RechnungssummeDirektanspruchNetto.GetGesamtpreisString(Layout);

    /// <summary>
    /// The after-retention note is added whenever retention is non-zero, whatever its sign.
    /// </summary>
    public string SummeAnweisbarBruttoTitle {
        get 
        {
            StringBuilder sum = new(Resource.GetString("Rechnung_BruttoSumme"));
            if(Summen.Ruecklass.Gesamtpreis != 0)
            {
                sum.Append(" " + Resource.GetString("Rechnung_AfterRuecklass"));
            }
            return sum.ToString();
        }
    }
    public string SummeAnweisbarNettoTitle {
        get 
        {
            // Same rule as the gross caption: the after-retention note appears only when retention
            // is non-zero.
            StringBuilder sum = new(Resource.GetString("Rechnung_NettoSumme"));
            if(Summen.Ruecklass.Gesamtpreis != 0)
            {
                sum.Append(" " + Resource.GetString("Rechnung_AfterRuecklass"));
            }
            return sum.ToString();
        }
    }
    public string BisherigeRechnung => Summen.RechnungssummeBereitsAngewiesen.GetGesamtpreisString(Layout);
    public string BisherigeRechnungTitle => Resource.GetString("Rechnung_AfterBisherAngewiesen");
    public string AnweisbarerBetrag => Summen.RechnungssummeNeuAnweisbarBrutto.GetGesamtpreisString(Layout);
    /// <summary>
    /// Base text and the newly-payable text are joined by two spaces.
    /// </summary>
    public string AnweisbarerBetragTitle => Resource.GetString("Rechnung_BruttoSumme") + "  " + Resource.GetString("Rechnung_NeuAnweisbar");
    public string Rechnungsbetrag => Summen.RechnungsbetragBrutto.GetGesamtpreisString(Layout);

    /// <summary>
    /// Uses the same base text as AnweisbarerBetragTitle, then appends a suffix chosen from the
    /// signs of the gross surcharge and deduction components.
    /// </summary>
    public string RechnungsbetragTitle => GetAufschlagAbschlagString(Resource.GetString("Rechnung_BruttoSumme") + "  " +
                                                             Resource.GetString("Rechnung_NeuAnweisbar"),
        Resource.GetString("Rechnung_InklBruttoAufschlagAbschlag"), Resource.GetString("Rechnung_InklBruttoAufschlag"),
        Resource.GetString("Rechnung_InklBruttoAbschlag"), Summen.RechnungBruttoAufschlagAbschlagComponents);
        
    public string Skonto => Summen.RechnungsbetragSkonto.GetGesamtpreisString(Layout);
    /// <summary>
    /// Caption is the cash-discount settings value in its string form with a leading minus sign.
    /// </summary>
    public string SkontoTitle => $"-{Rechnung.Settings.SkontoData}";
    /// <summary>
    /// Shows the base amount the cash discount is computed on, derived by Summen from the invoice's
    /// discount settings.
    /// </summary>
    public string SkontoExplanation =>
        Summen.GetSkontoBaseValue(Rechnung.Settings.SkontoData).GetGesamtpreisString(Layout);

    public string SkontoExplanationTitle => Resource.GetString("Rechnung_SkontoBasisTitle");

    public string AnweisbarerBetragMitSkonto => Summen.RechnungsbetragInklSkontoBrutto.GetGesamtpreisString(Layout);

    public string AnweisbarerBetragMitSkontoTitle
    {
        get
        {
            StringBuilder sum = new(Resource.GetString("Rechnung_BruttoSumme"));
            // The parenthesised note is appended directly, without a separating space, and only
            // when a cash discount amount exists.
            if (Summen.RechnungsbetragSkonto.Gesamtpreis != 0)
            {
                sum.Append("(" + Resource.GetString("Rechnung_InklSkonto") + ")");
            }

            return sum.ToString();
        }
    }
    
    public string Entgelt => Summen.RechnungsbetragInklSkontoNetto.GetGesamtpreisString(Layout);
    public string EntgeltTitle => Resource.GetString("Rechnung_Entgelt");

    public string Steuerbetrag => Summen.RechnungsbetragInklSkontoTaxSum.GetGesamtpreisString(Layout);
    public string SteuerbetragTitle => Resource.GetString("Rechnung_Steuerbetrag");


    public string SummeNettoAufAbschlag => Summen.RechnungNettoAufAbschlagGesamt.GetGesamtpreisString(Layout);
    public string SummeNettoAufAbschlagTitle => Resource.GetString("Rechnung_NettoAufAbschlagGesamt");

    public string SummeBruttoAufAbschlag => Summen.RechnungBruttoAufAbschlagGesamt.GetGesamtpreisString(Layout);
    public string SummeBruttoAufAbschlagTitle => Resource.GetString("Rechnung_BruttoAufAbschlagGesamt");
        
    public ReportDataSummenblatt(PositionReportParamsAbre prp, bool ignoreUpdatedValues, string? kt) : base(prp.Dc, prp.Ptt, prp.Dp, prp.HeaderInfo, prp.Ae)
    {
        IsOriginal = ignoreUpdatedValues;
        // A kt key with a matching entry takes precedence; an unknown or null kt falls back to the
        // original or updated calculation.
        if (kt != null && prp.KtCreCol.TryGetValue(kt, out CalculatedRechnung? cre))
        {
            Cre = cre;
        }
        else
        {
            Cre = ignoreUpdatedValues ? prp.CreOriginal : prp.Cre;
        }
        Clv = prp.Clv;
        CurrentAz = prp.SelectedAz;
        // The cast requires Clv to be the abrechnung variant of the calculated service list; any
        // other type throws here.
        AuftragList = ((CalculatedLeistungsverzeichnisAbrechnung)Clv).ActiveAuftragList;
        Resource = prp.Resource;
        _dp = Dp as DruckParamsPositionAbrechnung;
        // Everything from here on needs abrechnung print parameters; without them the constructor
        // stops, leaving sums, invoice and header lines unset.
        if(_dp == null)
        {
            return;
        }
        _abreData = Dc.AbreData;
        _preisbasisDate = prp.PreisbasisDate;
        // Position-based sums are used only for BezugNetto without the adaptation of sums; any
        // other combination uses the regular sums. Zusammenstellung applies the same test, so both
        // come from one basis.
        Summen = _dp.UrCalcMode == UmrechnungsprozentCalcMode.BezugNetto && !_dp.AdeptSumsToOeNorm ? Cre.SummenPosition : Cre.Summen;
        Zusammenstellung = _dp.UrCalcMode == UmrechnungsprozentCalcMode.BezugNetto && !_dp.AdeptSumsToOeNorm ? Cre.ZusammenstellungPosition : Cre.Zusammenstellung;
        // Invoice record lookup follows the same kt rule as Cre, so numbers and settings match the
        // chosen calculation.
        if (kt != null && prp.KtRechnungCol.TryGetValue(kt, out Rechnung? rechnung))
        {
            Rechnung = rechnung;
        }
        else
        {
            Rechnung = prp.Rechnung;
        }

        TextblockHeaderLeft = prp.HeaderTextblockLeft;
        TextblockHeaderRight = prp.HeaderTextblockRight;
        // Every invoice kind of ReType has a number, so the number line is always written.
        RnNr = Resource.GetString("Heading_Rechnungsnummer") + Rechnung.RechnungsNumber;

        // When the date is null, the concatenation yields the caption alone.
        Rechnungsdatum = Resource.GetString("Heading_Rechnungsdatum") + Rechnung.Rechnungsdatum?.ToShortDateString();
        SchlusstextPath = prp.SchlusstextPath;
        // The internal number, if printed, always takes the first number line.
        if (_dp.PrintInternalRechnungsnummer)
        {
            RNr1 = Resource.GetInternalRechnungsnummer(Rechnung.RechnungsNumberInternal);
        }
        if (_dp.PrintExternalRechnungsnummer)
        {
            string extRnr= Resource.GetExternalRechnungsnummer(Rechnung.RechnungsNumberExternal);
            // The external number fills the first line when it is still empty, otherwise the
            // second. Example: with both flags set, RNr1 is internal and RNr2 external; with only
            // the external flag, RNr1 is external and RNr2 stays null.
            if (string.IsNullOrEmpty(RNr1))
            {
                RNr1 = extRnr;
            }
            else
            {
                RNr2 = extRnr;
            }
        }

        if (_dp.PrintKommentarRechnung)
        {
            var doc = new DevExpress.XtraRichEdit.RichEditDocumentServer();
            var ppDevX = new ParseParamsDevX(_dp, _dp.FRechnungskommentar, new IRefItem() { CustomRef = "Rechnungskommentar" }, Ae)
            {
                SpacingBack = 0.0F,
                SpacingFront = 0.0F
            };
            // The comment is XML-escaped before being wrapped in a paragraph tag, so characters
            // such as < or & in the text cannot break the markup handed to the RTF conversion.
            Rechnungskommentar = LanbeVio.AvaText.Global.InternalToDevXRtf(doc, (LargeString)("<p>" + System.Security.SecurityElement.Escape(Rechnung.Kommentar) + "</p>"), ppDevX);
        }
    }

    public override void InitLayout()
    {
        // Starts from the absolute total claim without deductions of Cre.Summen, regardless of
        // which sums set the sheet displays, and raises it to the largest order total that will be
        // printed.
        decimal maxGesamt = Math.Abs(Cre.Summen.GesamtanspruchOhneAbzuege.Gesamtpreis);
        // Order totals are considered only when they are printed and the invoice is not an
        // Einzelrechnung.
        if(_dp.PrintAuftragssumme && Rechnung is not Einzelrechnung)
        {
            // The first entry always covers all active order groups together.
            List<CalculatedZusammenstellung> auftragsList = [Clv.GetCalculatedZusammenstellung(AuftragList)];
            // Extra entries are added only with more than one group. Example: 3 groups in
            // AnGroupOnly give 4 entries (combined plus one per group); AnGroupPlusSum adds one
            // overall entry; other modes add none.
            if (AuftragList.Count > 1)
            {
                switch (_dp.AuftragsSumDisplay)
                {
                    case AuftragssummeDisplayMode.AnGroupOnly:
                    {
                        foreach (var ag in AuftragList)
                        {
                            auftragsList.Add(Clv.GetCalculatedZusammenstellung(ag));
                        }

                        break;
                    }
                    case AuftragssummeDisplayMode.AnGroupPlusSum:
                        auftragsList.Add(Clv.GetCalculatedZusammenstellung());
                        break;
                }
            }

            foreach (var zus in auftragsList)
            {
                // Compares the net or gross offer price, as the print setting selects, by absolute
                // value. Example: totals of -12,000 and 9,500 against a claim of 10,000 give
                // 12,000.
                maxGesamt = Math.Max(maxGesamt,
                    Math.Abs((_dp.PrintAuftragssummeNetto ? zus.AngebotspreisNetto : zus.AngebotspreisBrutto)
                        .Gesamtpreis));
            }
        }

        // The maximum found above is passed in together with the invoice, configuration and
        // price-basis date.
        PrintLayoutDataAbre printLayout = new(_abreData, Cre.Co.Rr, Rechnung, Dc.Config, _abreData.Positions,
            _preisbasisDate, maxGesamt);
        // Earlier invoice amounts are printed only when at least one exists and the invoice is not
        // an Einzelrechnung.
        Layout = new LayoutParamsRechnungSummenblatt(printLayout, _dp, Resource)
            { PrintBisherigeRechnungsbetraege = Cre.Summen.PreviousRechnungsbetraege.Count > 0 && Rechnung is not Einzelrechnung };
    }

    /// <summary>
    /// Scans the components for positive and negative totals, ignoring zero ones. Both kinds give
    /// the combined suffix, and only one kind gives its own suffix. An empty list, or only zeros,
    /// returns sumName unchanged. Example: components +50 and -20 append
    /// includingAufschlagAbschlag.
    /// </summary>
    private static string GetAufschlagAbschlagString(string sumName, string includingAufschlagAbschlag, string includingAufschlag, string includingAbschlag, List<Tuple<string,PreisClass>> components)
    {
        StringBuilder bruttoSum = new(sumName);
        bool hasAufschlag = false, hasAbschlag = false;
        foreach (Tuple<string, PreisClass> component in components)
        {
            if (component.Item2.Gesamtpreis < 0)
            {
                hasAbschlag = true;
            }

            if (component.Item2.Gesamtpreis > 0)
            {
                hasAufschlag = true;
            }
        }

        if (hasAufschlag && hasAbschlag)
        {
            bruttoSum.Append(' ');
            bruttoSum.Append(includingAufschlagAbschlag);
        }
        else if (hasAufschlag)
        {
            bruttoSum.Append(' ');
            bruttoSum.Append(includingAufschlag);
        }
        else if (hasAbschlag)
        {
            bruttoSum.Append(' ');
            bruttoSum.Append(includingAbschlag);
        }

        return bruttoSum.ToString();
    }
}
