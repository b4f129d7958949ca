/*
 * Builds the print data for an invoice position report from the project's positions and two
 * calculated invoice results: the current one in Cre and the original one in _creOriginal. The
 * constructor copies the report parameters and builds the header strings: price basis, currency,
 * invoice numbers, date and comment. FilterPositions reduces Positions to those with actual
 * quantities in the active groups. AfterInitPositions then builds the multi-column price lines for
 * each printed position and the summary headers. It builds from the current calculation first and
 * the original one second, because the second pass compares against the MultiData written by the
 * first. The price, discount and currency getters delegate to Cre or _creOriginal.
 */
using System.Security;
using System.Text;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Logics.Calculation;
using AVAAbrechnung.Reporting.InitData;
using AVAAbrechnung.Reporting.Layout;
using LanbeVio.AvaText;
using LanbeVio.AvaText.DevX;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Logics.Parser;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using LanbeVio.Reporting.ReportData;
using AVAAbrechnung.Reporting.DataTypes;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using Math = System.Math;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.Reporting;
using DevExpress.XtraReports.UI;
using static LanbeVio.Logics.Calculations.CalcEnums;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Reporting.ReportData;

public class PositionReportDataRechnung : PositionReportData
{
    /// <summary>
    /// Reset to false at the start of AfterInitPositions. Set to true in InitMultiContent when a
    /// printed quantity has more digits than the quantity number format shows and the invoice print
    /// mode is not NormalPositionen.
    /// </summary>
    public bool HasQuantityPrecisionLoss { get; private set; }

    public string Angebotsfrist { get; set; }
    public string Preisbasis { get; set; }
    public string CurrencyPrint { get; set; }

    /// <summary>
    /// Current calculated invoice. It is the source of the normal price lines, sums, discounts and
    /// currency data.
    /// </summary>
    public readonly CalculatedRechnung Cre;

    /// <summary>
    /// Calculated invoice used for the original values. It is read when ignoreUpdatedValues is set
    /// and when PrintOriginalValues extends the position filter.
    /// </summary>
    private readonly CalculatedRechnung _creOriginal;
    public PositionCollection Positions;
    public ZusatzAuftragCol Auftraege;

    public string SchlusstextPath;

    //nicht gerechnetet daten
    public TaxCollection Taxes;

    /// <summary>
    /// Built in AfterInitPositions by CreateZusammenstellungen. ZusammenstellungenOriginal is built
    /// by the same call from the same Positions and Sp.
    /// </summary>
    public ZusammenstellungHeaderDataCollection Zusammenstellungen;
    public ZusammenstellungHeaderDataCollection ZusammenstellungenOriginal;
    public SumLayoutStructure Sp;
    public AvaResourceAbre Resource;

    private readonly DruckParamsPositionAbrechnung _dp;
    public string RnNr { get; set; }

    public string Rechnungsdatum { get; set; }

    public string RNr1 { get; set; }

    public string RNr2 { get; set; }
    public string Rechnungskommentar { get; set; }

    /// <summary>
    /// Filled at the end of FilterPositions, after Positions has been narrowed, so it only covers
    /// the positions that remain.
    /// </summary>
    public List<UmrechnungsprozenteData> UmrechnungsprozenteOverview;

    private readonly AbreProjectData _abreData;
    public readonly AuswertungsZeitraum CurrentAz;
    private readonly AuswertungsZeitraum _selectedAz;
    private readonly AvaDateTime _preisbasisDate;
    public readonly Rechnung Rechnung;

    /// <summary>
    /// True only when Umrechnungsprozente are calculated per position and PosUmrechnungNoRounding
    /// is set. It is passed to every price string formatted in InitMultiContent.
    /// </summary>
    private readonly bool _noRounding;

    public PositionReportDataRechnung(PositionReportParamsAbre prp) : base(prp)
    {
        _abreData = Dc.AbreData;
        Positions = _abreData.Positions;
        Auftraege = _abreData.ZusatzauftragCol;
        Preisanteile = prp.Preisanteile;
        SchlusstextPath = prp.SchlusstextPath;
        Resource = prp.Resource;
        Clv = prp.Clv;
        Cre = prp.Cre;
        _creOriginal = prp.CreOriginal;
        _selectedAz = prp.SelectedAz;
        Sp = prp.Sp;
        // Every later member dereferences _dp, so parameters that are not
        // DruckParamsPositionAbrechnung are rejected here with an exception.
        _dp = Dp as DruckParamsPositionAbrechnung;
        if (_dp == null)
            throw new ArgumentException("Ungültige Konfiguration geladen!");
        // _dp is the same object as Dp, so forcing quantity printing here also changes it for
        // every other reader of Dp.
        _dp.PrintMenge = true;
        _noRounding = _dp is
        {
            UrCalcMode: UmrechnungsprozentCalcMode.Pos,
            PosUmrechnungNoRounding: true
        };
        _preisbasisDate = prp.PreisbasisDate;
        Rechnung = prp.Rechnung;
        TextblockHeaderLeft = prp.HeaderTextblockLeft;
        TextblockHeaderRight = prp.HeaderTextblockRight;
        CurrentAz = prp.SelectedAz;
        //Nur die verbauten Steuersätze ermitteln
        Taxes = new TaxCollection();
        // Collects each tax rate once, and only when a position with a set unit uses it and the
        // configuration knows it. For example, positions with TaxId 20, 20 and 10 give two
        // entries, keyed by the id formatted as "0".
        foreach (Position position in _abreData.Positions.Where(p => EinheitClass.IsSet(p.Einheit)))
            if (!Taxes.Contains(position.TaxId.ToString("0")) &&
                prp.Dc.Config.Taxes.Contains(position.TaxId.ToString("0")))
                Taxes.Add(Dc.Config.Taxes[position.TaxId]);

        //Preisbasis
        CurrencyPrint = Resource.GetCurrencyHeaderString(
            LocalizationManager.GetCurrencyById(Dp.Currency),
            LocalizationManager.GetCurrencyById(Dp.SecondCurrency), Dp,
            Dp.PrintSecondLanguage ? PrintResourceLanguage.Both : PrintResourceLanguage.First);

        // The price basis string is always built but is cleared below when the print parameters
        // switch it off, so the layout gets an empty string rather than null.
        Preisbasis = Resource.GetPreisbasisDateString(prp.PreisbasisDate,
            Dp.PrintSecondLanguage ? PrintResourceLanguage.Both : PrintResourceLanguage.First);

        if (!_dp.PrintPreisbasis)
        {
            Preisbasis = "";
        }

        //Rechnung Anfang
        if (prp.Rechnung is not Schlussrechnung)
            RnNr = Resource.GetString("Heading_Rechnungsnummer", PrintResourceLanguage.First) +
                   prp.Rechnung.RechnungsNumber;

        // The heading text and the date are joined with no separator, so any spacing must come
        // from the resource string.
        Rechnungsdatum = Resource.GetString("Heading_Rechnungsdatum", PrintResourceLanguage.First) +
                         Rechnung.Rechnungsdatum.ToShortDateString();
        //Rechnungsnummern
        if (_dp.PrintInternalRechnungsnummer)
            RNr1 = Resource.GetInternalRechnungsnummer(Rechnung.RechnungsNumberInternal);
        // The external number fills the first number line if the internal one was not printed or
        // came back empty, and the second line otherwise. This keeps RNr2 empty whenever RNr1 is.
        if (_dp.PrintExternalRechnungsnummer)
        {
            string rNrExternal = Resource.GetExternalRechnungsnummer(Rechnung.RechnungsNumberExternal);
            if (string.IsNullOrEmpty(RNr1))
            {
                RNr1 = rNrExternal;
            }
            else
            {
                RNr2 = rNrExternal;
            }
        }

        // The invoice comment is plain text. SecurityElement.Escape replaces XML special
        // characters before the text is wrapped in a paragraph and converted to RTF with zero
        // spacing before and after.
        if (_dp.PrintKommentarRechnung)
        {
            RichEditDocumentServer server = new RichEditDocumentServer();
            ParseParamsDevX pp = new(_dp, _dp.FRechnungskommentar,
                new IRefItem { CustomRef = "Rechnungskommentar" }, Ae)
            {
                SpacingBack = 0.0f,
                SpacingFront = 0.0f,
            };

            Rechnungskommentar = Global.InternalToDevXRtf(server,
                "<p>" + SecurityElement.Escape(Rechnung.Kommentar) + "</p>", pp);
        }
    }

    /// <summary>
    /// The layout data receives the total claim without deductions from the current calculation,
    /// together with the invoice, the positions and the price basis date.
    /// </summary>
    public override void InitLayout()
    {
        PrintLayoutDataAbre localData =
            new PrintLayoutDataAbre(_abreData, Cre.Co.Rr, Rechnung, Config, Positions, _preisbasisDate,
                Cre.Summen.GesamtanspruchOhneAbzuege.Gesamtpreis);
        Layout = new LayoutParamsPositionRechnung(localData,
            new PosNumberPrintStructure(Positions, _dp.PrintOgUnited), _dp, Resource);
    }

    /// <summary>
    /// Quantity and unit data are derived from the print positions, so they follow the result of
    /// FilterPositions.
    /// </summary>
    protected override SortedDictionary<int, MengeEinheitData> InitMengeEinheitData()
    {
        return ReportDataCreatorExt.ReportMengeEinheit(PositionsPrint, _dp);
    }

    /// <summary>
    /// Each distinct Obergruppe referenced by an Og position, in first-seen order.
    /// </summary>
    protected override List<Obergruppe> InitSupLevel1()
    {
        return Positions.Where(pos => pos.Typ == PosTyp.Og).Select(p => p.Obergruppe).Distinct().ToList();
    }

    /// <summary>
    /// Each distinct Hauptgruppe referenced by an Hg position, in first-seen order.
    /// </summary>
    protected override List<Hauptgruppe> InitSupLevel2()
    {
        return Positions.Where(pos => pos.Typ == PosTyp.Hg).Select(p => p.Hauptgruppe).Distinct().ToList();
    }

    protected override List<Leistungsbuch> InitLbs()
    {
        // Positions without a Leistungsbuch are skipped; duplicates collapse to one entry.
        return Positions.Where(pos => pos.Leistungsbuch != null).Select(pos => pos.Leistungsbuch).Distinct().ToList();
    }

    protected override PositionDataCollection InitPrintPositions()
    {
        // Print positions are created unstructured for the selected evaluation period. The
        // table-of-contents types are then set on that collection before it is returned.
        PositionDataCollection tmpPrintPositions = ReportDataCreatorExt.ReportAbrePositionen(Dc, Ptt,
            Positions.ToList(), _selectedAz, _dp, Structure.Unstructured, Ae);
        SetTableOfContentsPosTyp(tmpPrintPositions, _dp);
        return tmpPrintPositions;
    }

    protected override void FilterPositions()
    {
        // PrintUnusedPositions is forced off before the call below, so the conditional argument
        // always passes Cre.Co.Rr. An Einzelrechnung takes its measurements from its own
        // AmBlEzCollection instead of the project's.
        _dp.PrintUnusedPositions = false;
        //Print Positons nur mit a) istMengen und b) in ausgewählter az-Group
        LogicAbreProject.SetIstMenge(Positions,
            Rechnung is Einzelrechnung ? ((Einzelrechnung)Rechnung).AmBlEzCollection : _abreData.AmBlCol,
            _abreData.AkzCol, _abreData.LzCol, false,
            _dp.PrintUnusedPositions ? null : Cre.Co.Rr,
            Cre.Co.TsrAzMap, Rechnung);

        // Msp uses the default calculation rounding for quantity sums.
        Msp = new MengenSelectParams { Mro = SettingsMengenRounding.DefaultCalcRoundingMb };
        // An Einzelrechnung looks only at its own period. Every other invoice uses the active calc
        // groups that AzCol returns for CurrentAz.
        List<ICalcGroup> currentAzList = [CurrentAz];
        if (Rechnung is not Einzelrechnung)
            currentAzList = _abreData.AzCol.GetActiveCalcGroups(CurrentAz);
        PositionCollection correctedPositions =
            FilterPositionsWithMengen(Positions, Cre.CdRe.ActiveAzGroups, currentAzList);
        // With original values printed, a position is kept when it has quantities in either the
        // corrected or the original calculation. The order of the current Positions is kept.
        if (_dp.PrintOriginalValues)
        {
            PositionCollection originalPositions = FilterPositionsWithMengen(_creOriginal.CdRe.Positions,
                _creOriginal.CdRe.ActiveAzGroups, currentAzList);
            Positions = new PositionCollection(Positions
                .Where(pos => correctedPositions.Contains(pos.PosIndex) || originalPositions.Contains(pos.PosIndex))
                .ToList());
        }
        else
        {
            Positions = correctedPositions;
        }

        // The collection was rebuilt, so its index is refreshed before later lookups by PosIndex.
        Positions.UpdateIndex();

        UmrechnungsprozenteOverview = ReportDataCreatorExt.ReportUmrechnungsprozenteOverview(Cre.CdRe.Preisperioden,
            Cre.CdRe.Umrechnungsprozente.GetFixpreisLeistungsteile(Cre.CdRe.Leistungsteile), Positions, Layout,
            Resource);

        return;
        // Keeps only AbrePosition entries and drops those with Typ at or above Grundposition that
        // have no unit. A position with a null IstMenge is kept. Otherwise a zero total across all
        // active groups drops the position unless one single group sums to a nonzero value; for
        // example, +5 in one group and -5 in another totals 0 but is kept. Groups without actual
        // quantities for currentAzList are then removed.
        static PositionCollection FilterPositionsWithMengen(PositionCollection positions,
            List<ICalcGroup> activeAzGroups, List<ICalcGroup> currentAzList)
        {
            PositionCollection withMengen = [];

            foreach (Position position in positions)
            {
                AbrePosition? abrePos = position as AbrePosition;
                if (abrePos == null) continue;
                if (abrePos.Typ >= PosTyp.Grundposition && !EinheitClass.IsSet(abrePos.Einheit)) continue;
                if (abrePos.IstMenge != null)
                {
                    decimal tmpMenge =
                        abrePos.IstMenge.GetSum(abrePos.Einheit, new MengenSelectParams
                        {
                            CalcGroups = activeAzGroups, Mro = SettingsMengenRounding.DefaultCalcRoundingMb
                        });

                    if (tmpMenge == 0 && !activeAzGroups.Any(az => abrePos.IstMenge.GetSum(abrePos.Einheit,
                            new MengenSelectParams
                            {
                                CalcGroups = [az], Mro = SettingsMengenRounding.DefaultCalcRoundingMb
                            }) != 0))
                        continue;
                }

                withMengen.Add(abrePos);
            }

            withMengen.UpdateIndex();
            return LogicAbreProject.RemoveNoIstMengenGroupsFromPosCollection(withMengen, currentAzList);
        }
    }

    protected override void AfterInitPositions()
    {
        // Reset here because both InitMultiContent passes below only ever raise the flag.
        HasQuantityPrecisionLoss = false;
        base.AfterInitPositions();
        MultiColHeader = new List<MultiColumnData>();
        // Price share columns appear only when there is more than one share and printing them is
        // enabled. The first three get their configured labels and any further share gets an empty
        // header; for example, four shares give three labels plus "".
        if (_dp.PrintPreisanteile && Preisanteile > 1)
        {
            for (int i = 0; i < Preisanteile; i++)
            {
                switch (i)
                {
                    case 0:
                        MultiColHeader.Add(new MultiColumnData(Dp.Preisanteil1Kennzeichen));
                        break;
                    case 1:
                        MultiColHeader.Add(new MultiColumnData(Dp.Preisanteil2Kennzeichen));
                        break;
                    case 2:
                        MultiColHeader.Add(new MultiColumnData(Dp.Preisanteil3Kennzeichen));
                        break;
                    default:
                        MultiColHeader.Add(new MultiColumnData(""));
                        break;
                }
            }
        }

        // Unit price and total price columns always come last, matching the column order
        // InitMultiContent builds for each position.
        MultiColHeader.Add(new MultiColumnData(Dp.EinheitspreisKennzeichen));
        MultiColHeader.Add(new MultiColumnData(Dp.PositionspreisKennzeichen));

        // Picks the summary the same way GetZusammenstellung does. The ??= computes the print
        // lines once and stores them on that summary object.
        CalculatedZusammenstellungRechnung zusammenstellung =
            _dp.UrCalcMode == UmrechnungsprozentCalcMode.Pos ? Cre.ZusammenstellungPosition : Cre.Zusammenstellung;
        zusammenstellung.PreisPrintLines ??= zusammenstellung.GetPrintPreisLines(Cre.CdRe.ProjectPreise,
            Cre.CdRe.ActiveAzGroups,
            _dp, Resource);
        // This pass must run before the original pass, because that pass compares its result with
        // the MultiData written here.
        InitMultiContent(zusammenstellung);
        CalculatedZusammenstellungRechnung zusammenstellungOriginal =
            _dp.UrCalcMode == UmrechnungsprozentCalcMode.Pos
                ? _creOriginal.ZusammenstellungPosition
                : _creOriginal.Zusammenstellung;

        zusammenstellungOriginal.PreisPrintLines ??= zusammenstellungOriginal.GetPrintPreisLines(
            _creOriginal.CdRe.ProjectPreise,
            _creOriginal.CdRe.ActiveAzGroups,
            _dp, Resource);
        InitMultiContent(zusammenstellungOriginal, true);

        //Zusammenstellungen
        Sp.KeepEmptyMengen = true;
        Zusammenstellungen = CreateZusammenstellungen();
        ZusammenstellungenOriginal = CreateZusammenstellungen();

        // The checks below read PositionsPrint[0], so an empty print list ends here.
        if (PositionsPrint.Count == 0) return;

        // If the first printed position is a Hauptgruppe and it is the only one, its sum line is
        // switched off unless Clv holds a discount for it. The Og and Lg checks below follow the
        // same rule.
        if (PositionsPrint[0].Typ == PosTyp.Hg)
            if (PositionsPrint.Count(pos => pos.Typ == PosTyp.Hg) == 1)
                if (Clv == null ||
                    !Clv.Cd.Discounts.Contains(PositionsPrint.First(pos => pos.Typ == PosTyp.Hg).PosIndex))
                    _dp.PrintHgSumme = false;

        if (PositionsPrint[0].Typ == PosTyp.Og)
            if (PositionsPrint.Count(pos => pos.Typ == PosTyp.Og) == 1)
                if (Clv == null ||
                    !Clv.Cd.Discounts.Contains(PositionsPrint.First(pos => pos.Typ == PosTyp.Og).PosIndex))
                    _dp.PrintOgSumme = false;

        if (PositionsPrint[0].Typ == PosTyp.Lg)
            if (PositionsPrint.Count(pos => pos.Typ == PosTyp.Lg) == 1)
                if (Clv == null ||
                    !Clv.Cd.Discounts.Contains(PositionsPrint.First(pos => pos.Typ == PosTyp.Lg).PosIndex))
                    _dp.PrintLgSumme = false;
    }

    /// <summary>
    /// Replaces the plain price fields of each printed position that has print lines with
    /// multi-column content: text, quantity, price shares, unit price and total. With
    /// ignoreUpdatedValues the result is stored as the original block instead.
    /// </summary>
    private void InitMultiContent(CalculatedZusammenstellungRechnung zusammenstellung, bool ignoreUpdatedValues = false)
    {
        foreach (Position position in Positions)
        {
            if (!PositionsPrint.Contains(position.PosIndex)) continue;
            if (!zusammenstellung.PreisPrintLines.ContainsKey(position.PosIndex)) continue;
            if (zusammenstellung.PreisPrintLines[position.Index].Count == 0) continue;
            PositionsPrint[position.PosIndex].Zz = "";
            PositionsPrint[position.PosIndex].Pv = "";

            List<MultiColumnData> multiField = [];

            List<string> texts = [];
            List<string> mengen = [];
            Dictionary<int, List<string>> preisanteile = new Dictionary<int, List<string>>();
            List<string> epreise = [];
            List<string> gpreise = [];

            PreisPrintCollection ppc = zusammenstellung.PreisPrintLines[position.Index];
            bool wasRounded = false;

            foreach (PreisPrintLine line in ppc)
            {
                texts.Add(line.Text);
                // The quantity is left blank only when the line prints just a unit price, its
                // quantity is exactly 1 and the price mode is not Standard.
                mengen.Add(!line.PrintEinheitspreis || line.Menge != 1 ||
                           _dp.PrintModePosPrice == RechnungPosPricePrintMode.Standard
                    ? $"{line.Menge.DecimalToString(Layout.NfpMengen)} {position.Einheit}"
                    : "");
                wasRounded |= 
                    QuantityPrintPrecision.LosesPrecision(line.Menge, Layout.NfpMengen.DecimalDigits);
                PreisClass tmpPrice = line.GesamtPrice;
                // The total is first corrected to its value rounded to two decimals away from
                // zero; for example, 12.345 becomes 12.35, and the share and total strings below
                // are formatted from it.
                tmpPrice.CorrectRoundingError(Math.Round(tmpPrice.Gesamtpreis, 2, MidpointRounding.AwayFromZero));
                if (Preisanteile > 1 && _dp.PrintPreisanteile)
                {
                    for (int i = 0; i < Preisanteile; i++)
                    {
                        if (!preisanteile.ContainsKey(i)) preisanteile.Add(i, []);
                        preisanteile[i].Add(tmpPrice.GetPreisanteilString(i + 1, _dp, noRounding: _noRounding));
                    }
                }

                // Standard prints both prices, and a line with PrintEinheitspreis prints only the
                // unit price. Any other line prints only the total.
                if (_dp.PrintModePosPrice == RechnungPosPricePrintMode.Standard)
                {
                    epreise.Add(line.Price.GetGesamtpreisString(_dp, noRounding: _noRounding));
                    gpreise.Add(tmpPrice.GetGesamtpreisString(_dp, noRounding: _noRounding));
                }
                else if (line.PrintEinheitspreis)
                {
                    epreise.Add(line.Price.GetGesamtpreisString(_dp, noRounding: _noRounding));
                    gpreise.Add("");
                }
                else
                {
                    epreise.Add("");
                    gpreise.Add(tmpPrice.GetGesamtpreisString(_dp, noRounding: _noRounding));
                }
            }

            // Every column list is reversed the same way, so the rows stay aligned but appear in
            // the reverse order of the print line collection.
            texts.Reverse();
            mengen.Reverse();
            for (int i = 0; i < preisanteile.Count; i++)
                preisanteile[i].Reverse();
            epreise.Reverse();
            gpreise.Reverse();

            multiField.Add(new MultiColumnData(texts) { AlignmentInfo = { { -1, TextAlignment.MiddleLeft } } });
            // Original quantities use their own font so they can be told apart from the updated
            // ones.
            multiField.Add(new MultiColumnData(mengen) { AlternativeFontInfo = { { -1, ignoreUpdatedValues
                ? _dp.FMengeEinheitOriginal : _dp.FMengeEinheit } } });
            for (int i = 0; i < preisanteile.Count; i++)
                multiField.Add(new MultiColumnData(preisanteile[i]));
            multiField.Add(new MultiColumnData(epreise));
            multiField.Add(new MultiColumnData(gpreise));

            // The original block is stored only when it differs from the current content, so
            // unchanged positions show no original values. Its rounding flag counts only when
            // original values are printed.
            if (ignoreUpdatedValues)
            {
                if (!MultiColumnData.IsEqual(PositionsPrint[position.PosIndex].MultiData, multiField))
                {
                    PositionsPrint[position.PosIndex].MultiDataOriginal = multiField;
                    HasQuantityPrecisionLoss = HasQuantityPrecisionLoss || (_dp.PrintOriginalValues && _dp.PrintModeRechnung != RechnungPrintMode.NormalPositionen && wasRounded);
                }
            }
            else
            {
                PositionsPrint[position.PosIndex].MultiData = multiField;
                HasQuantityPrecisionLoss |= _dp.PrintModeRechnung != RechnungPrintMode.NormalPositionen && wasRounded;
            }
        }
    }

    /// <summary>
    /// Creates one header per summary position in the print positions, then the end summary. Each
    /// header gets type 2 when its summary is enabled and type 1 otherwise. With PrintByKgs the
    /// type follows the cost group level, and levels other than 1 and 2 stay at 1.
    /// </summary>
    protected virtual ZusammenstellungHeaderDataCollection CreateZusammenstellungen()
    {
        // Msp is shared state: the active Aufträge become its calc groups before the summary
        // positions are collected.
        Msp.CalcGroups = Auftraege.GetActiveList(true);
        PositionDataCollection hug = GetZusammenstellungPositionenFromPrintPositionen(Positions, Sp);

        ZusammenstellungHeaderDataCollection zusCol = new ZusammenstellungHeaderDataCollection();
        foreach (PositionData pos in hug)
        {
            int hugType = 1;
            if (!_dp.PrintByKgs)
            {
                if (pos.Typ == PosTyp.Hg) hugType = _dp.PrintHgZusammenstellung ? 2 : 1;
                if (pos.Typ == PosTyp.Og) hugType = _dp.PrintOgZusammenstellung ? 2 : 1;
                if (pos.Typ == PosTyp.Lg) hugType = _dp.PrintLgZusammenstellung ? 2 : 1;
                if (pos.Typ == PosTyp.Ulg) hugType = _dp.PrintUlgZusammenstellung ? 2 : 1;
                if (pos.Typ == PosTyp.UUlg) hugType = _dp.PrintL3Zusammenstellung ? 2 : 1;
            }
            else
            {
                hugType = KostengruppenManager.GetKostengruppe(pos.Kostengruppe).Level switch
                {
                    1 => _dp.PrintKgL1Zusammenstellung ? 2 : 1,
                    2 => _dp.PrintKgL2Zusammenstellung ? 2 : 1,
                    _ => hugType
                };
            }


            zusCol.Add(new ZusammenstellungHeaderDataRechnung(pos.Id, hug, hugType, this, _dp));
        }

        PositionDataCollection zusPend = GetZusammenstellungPositionenFromPrintPositionen(Positions, Sp, true);
        zusCol.Add(CreateEndZusammenstellung(zusPend));
        return zusCol;
    }

    private ZusammenstellungHeaderDataRechnung CreateEndZusammenstellung(PositionDataCollection zusPositions)
    {
        // The end summary uses id -1 and type 7 when it is enabled, or type 1 otherwise.
        int hugType = _dp.SettingsEndZus.PrintEndZusammenstellung ? 7 : 1;
        return new ZusammenstellungHeaderDataRechnung(-1, zusPositions, hugType, this, _dp);
    }


    public override PreisClass GetPreis(Position? pos, bool ignoreUpdatedValues = false)
    {
        var cd = ignoreUpdatedValues ? _creOriginal : Cre;
        // When sums are adapted to ÖNORM, the total and group-level positions (Typ up to UuuUlg)
        // always use the plain Zusammenstellung, whatever the conversion mode. Other positions use
        // the one chosen by GetZusammenstellung.
        if (_dp.AdeptSumsToOeNorm && (pos == null || pos.Typ <= PosTyp.UuuUlg))
            return cd.GetSum(cd.Zusammenstellung, pos);
        return cd.GetSum(GetZusammenstellung(), pos);
    }

    public override Nachlass GetNachlass(Position? pos)
    {
        // Discounts always come from the current calculation, never the original.
        return Cre.GetDiscount(pos);
    }

    public PreisPrintCollection GetUmrechnungsprozentePrint(Position pos, UmrechnungDisplayMode displayMode,
        DruckParamsPositionAbrechnung dp, AvaResource resource)
    {
        // Grouped conversion percentage lines from the current calculation; the Original variant
        // below reads them from _creOriginal.
        return Cre.GetUmrechnungsprozenteGroupPrint(pos, displayMode, dp, resource);
    }

    public PreisPrintCollection GetUmrechnungsprozentePrintOriginal(Position pos, UmrechnungDisplayMode displayMode,
        DruckParamsPositionAbrechnung dp, AvaResource resource)
    {
        return _creOriginal.GetUmrechnungsprozenteGroupPrint(pos, displayMode, dp, resource);
    }

    public override ErgebnisPreis GetNachlassPreis(Position? pos)
    {
        // The discount price is computed against the same summary that GetZusammenstellung
        // selects.
        return Cre.GetDiscountPreis(GetZusammenstellung(), pos);
    }

    public override CalculatedZusammenstellung GetZusammenstellung()
    {
        // Per-position conversion mode uses ZusammenstellungPosition; every other mode uses the
        // plain Zusammenstellung.
        return _dp.UrCalcMode == UmrechnungsprozentCalcMode.Pos ? Cre.ZusammenstellungPosition : Cre.Zusammenstellung;
    }

    public override Currency GetSourceCurrency()
    {
        // Source currency, multiplier and output currency are all read from the current
        // calculation.
        return Cre.Cd.SourceCurrency;
    }

    public override Currency GetOutputCurrency()
    {
        return Cre.OutputCurrency;
    }

    public override decimal GetCurrencyMultiplier()
    {
        return Cre.Cd.CurrencyMultiplier;
    }
}
