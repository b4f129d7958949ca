/*
 * Builds the per-row and per-group cell data for a Spiegel report, with one multi-column cell
 * block for each active Bieter. The constructor copies settings from PositionReportParamsLvSpiegel
 * and keeps only the taxes that positions use. InitLayout sizes the layout, InitPrintPositions
 * sorts and converts the positions, and AfterInitPositions then fills the stats dictionaries, the
 * per-row Bieter cells, the overview data and the Zusammenstellungen. Sp is assigned only in
 * InitPrintPositions and is read while the Zusammenstellungen are built, so InitPrintPositions
 * must run before AfterInitPositions. Each header builder adds its columns in the same flag-driven
 * order as the matching content builder, so that headers line up with the cells; the static group
 * builders receive their inputs through BieterGroupDataParams.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LanbeVio.AvaText;
using LanbeVio.AvaText.DevX;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Properties;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using DevExpress.XtraRichEdit;
using Position = LanbeVio.DataTypes.Pos.Position;
using PositionCollection = LanbeVio.DataTypes.Pos.PositionCollection;

namespace LanbeVio.Reporting.ReportData
{
    /// <summary>
    /// Adds Spiegel-specific data to PositionReportData: per-row Bieter cells, stats keyed by
    /// PositionData Id, overview pages and Zusammenstellung headers.
    /// </summary>
    public class PositionReportDataSpiegel : PositionReportData
    {
        public string HorizontalPageNumber { get; set; }

        public LvProjectData Project;
        public PositionCollection Positions;

        /// <summary>
        /// Keyed by PositionData Id, and filled only for print rows that have an Einheit and a
        /// SpiegelPositionDictionary entry.
        /// </summary>
        public Dictionary<int, SpiegelPositionStatsData> SpiegelStatsPosData;
        /// <summary>
        /// Keyed by PositionData Id for rows whose Typ value is at most PosTyp.UuuUlg, plus one
        /// extra entry under key -1 built for the whole report.
        /// </summary>
        public Dictionary<int, SpiegelGroupStatsData> SpiegelStatsGroupData;

        /// <summary>
        /// Keyed by row Id; each value holds a single MultiColumnData with the column captions for
        /// that row's Bieter cells.
        /// </summary>
        public SortedDictionary<int, List<MultiColumnData>> BieterHeaderMultiData;
        /// <summary>
        /// Keyed by row Id; each value holds one MultiColumnData per Bieter returned by
        /// GetListOfActiveBieter for BieterCount and Offset, in that list's order.
        /// </summary>
        public SortedDictionary<int, List<MultiColumnData>> BieterMultiData;

        /// <summary>
        /// Names of the Bieter in the current count/offset selection; stays null when there are no
        /// print rows.
        /// </summary>
        public List<string> HeaderBieterMultiData;

        public ZusammenstellungHeaderDataCollection Zusammenstellungen;

        public SpiegelReportOverviewData OverviewData;

        /// <summary>
        /// Set in InitLayout and raised to 1 when the layout calculation returns zero or less.
        /// </summary>
        public int MaxBieterCount;

        /// <summary>
        /// BieterCellSize, BieterCount and Offset are fixed in the constructor; the count and
        /// offset are passed to every per-row GetListOfActiveBieter call.
        /// </summary>
        public readonly Size BieterCellSize;
        public readonly int BieterCount;
        public readonly int Offset;

        /// <summary>
        /// Holds only the entries of prp.Taxes referenced by a position whose Einheit is set, each
        /// one at most once.
        /// </summary>
        public TaxCollection Taxes;

        // Locals
        private readonly LvProjectData _project;
        /// <summary>
        /// Read by nearly every method; it is assigned before the early return in the constructor
        /// only if Ae reports success.
        /// </summary>
        public CalculatedSpiegel Cs;
        /// <summary>
        /// Assigned in InitPrintPositions and read by
        /// GetZusammenstellungPositionenFromPrintPositionen for its print-sum levels.
        /// </summary>
        public SumLayoutStructure Sp;

        /// <summary>
        /// The base Dp cast to the Spiegel parameter type; the constructor throws if the cast
        /// fails.
        /// </summary>
        private readonly DruckParamsPositionSpiegel _dp;

        /// <summary>
        /// _reds and _pp are passed on unchanged to OverviewData.AddVariante and
        /// AddBieterKommentar.
        /// </summary>
        private readonly RichEditDocumentServer _reds;
        private readonly ParseParamsDevX _pp;

        /// <summary>
        /// Copies the inputs from prp, then prepares empty containers that AfterInitPositions fills
        /// later.
        /// </summary>
        public PositionReportDataSpiegel(PositionReportParamsLvSpiegel prp, Size bieterCellSize, int bieterCount, int offset = 0) : 
            base(prp)
        {
            // When Ae does not report success, construction stops here and every field, including
            // the readonly Bieter values, keeps its default.
            if (!Ae.IsSuccessful(true))
                return;

            Cs = prp.Cs;
            _project = prp.Project;
            _dp = Dp as DruckParamsPositionSpiegel;
            _reds = prp.reds;
            _pp = prp.pp;

            // The `as` cast above yields null for any other parameter type, so a non-Spiegel
            // configuration is rejected here before any field depends on it.
            if (_dp == null)
                throw new ArgumentNullException(Resources.PositionReportData_ExceptionInvalidConfigLoaded);

            Project = prp.Project;
            // Limits Msp.CalcGroups to the one variant group given in the parameters.
            Msp.CalcGroups = [prp.CurrentVg];

            Preisanteile = prp.Preisanteile;

            // Wraps a new list of Cs.Positions, so reassigning Positions later, as FilterPositions
            // does, leaves the Cs.Positions collection itself unchanged.
            Positions = new PositionCollection(Cs.Positions.ToList());
            // prp.Mro is used only when its EnableRound is set; otherwise the default calculation
            // rounding applies.
            Msp.Mro = prp.Mro.EnableRound ? prp.Mro : SettingsMengenRounding.DefaultCalcRounding;
            Msp.OnlyWesentlich = _dp.PrintOnlyWesentliche;

            // Starts empty and is filled below from prp.Taxes.
            Taxes = new TaxCollection();

            // remove unused tax positions
            foreach (var position in Positions.Where(p => p.Einheit.IsSet()))
            {
                // TaxId formatted with "0" is the lookup key (a TaxId of 2 gives "2"); a tax that
                // is already collected is skipped, so each tax appears once.
                if (Taxes.Contains(position.TaxId.ToString("0")))
                    continue;

                // A TaxId that is missing from prp.Taxes is silently ignored.
                if (prp.Taxes.Contains(position.TaxId.ToString("0")))
                    Taxes.Add(prp.Taxes[position.TaxId]);
            }

            SpiegelStatsPosData = new Dictionary<int, SpiegelPositionStatsData>();
            SpiegelStatsGroupData = new Dictionary<int, SpiegelGroupStatsData>();

            // Created for every instance but filled only when PrintSummenblatt is set.
            OverviewData = new SpiegelReportOverviewData(Resource, _dp);

            BieterHeaderMultiData = new SortedDictionary<int, List<MultiColumnData>>();
            BieterMultiData = new SortedDictionary<int, List<MultiColumnData>>();

            BieterCellSize = bieterCellSize;
            BieterCount = bieterCount;
            Offset = offset;
        }

        /// <summary>
        /// Builds the layout for the number of active Bieter in the current count/offset selection
        /// and works out how many Bieter rows fit.
        /// </summary>
        public override void InitLayout()
        {
            // SkontoExists uses the parameterless GetListOfActiveBieter, so any Bieter with
            // existing Skonto data turns it on, not only those in this selection.
            var pld = new PrintLayoutData(Project, Config, Positions, Cs.GetMaxPreisReportValue())
            {
                SkontoExists = Cs.GetListOfActiveBieter().Any(b => b.SkontoData.IsExisting)
            };

            // The last constructor argument is the count of Bieter selected with BieterCount,
            // Offset, the pos-wise flag and the custom sort order.
            Layout = new LayoutParamsPositionSpiegel(
                new PosNumberPrintStructure(Positions, _dp.PrintOgUnited), pld, _dp, Cs.GetListOfActiveBieter(Msp.CalcGroup,
                    BieterCount, Offset, _dp.CalculatePosWise, _dp.BieterSortOrder).Count, Resource);

            ((LayoutParamsPositionSpiegel)Layout).MengeEinheitLayout.SetLengthPrefix(MengeEinheit.Values);

            // Computed from the positions, the layout data and _dp, independently of the Layout
            // created above.
            MaxBieterCount = LayoutParamsPositionSpiegel.GetMaxBieterRowCount(Positions, pld, _dp, Resource);

            // A non-positive result gives a warning and is replaced by 1, so later code always
            // sees at least one Bieter row.
            if (MaxBieterCount <= 0)
            {
                Ae.OnError("Drucklayout Spiegel", ErrorType.Warning, "Die aktuellen Einstellungen erlauben kein sauberes Layout");
                MaxBieterCount = 1;
            }
        }

        /// <summary>
        /// Creates Sp, orders the positions and converts them into print rows; the result may be
        /// null.
        /// </summary>
        protected override PositionDataCollection InitPrintPositions()
        {
            // Sp must exist before AfterInitPositions, because the Zusammenstellung positions are
            // selected by its PrintSumLevel maps.
            Sp = new SumLayoutStructure(new PosNumberPrintStructure(Positions, _dp.PrintOgUnited), _dp);

            // Has to run before the call below, because sorting by price sets
            // Structure.Unstructured, which that call passes on.
            var sp = SortPositionsLv();

            var re = ReportDataCreator.ReportLeistungspositionen(Dc, _project, Ptt, sp, null, Msp.CalcGroup as Variantengruppe, _dp,
                Structure.Unstructured, Ae);

            // The table-of-contents types are set only when a collection came back.
            if (re != null)
                SetTableOfContentsPosTyp(re, _dp);

            return re;
        }

        /// <summary>
        /// Returns a new list, so callers can change it without touching Project.Obergruppen.
        /// </summary>
        protected override List<Obergruppe> InitSupLevel1()
        {
            return Project.Obergruppen.ToList();
        }

        protected override List<Hauptgruppe> InitSupLevel2()
        {
            return Project.Hauptgruppen.ToList();
        }

        protected override SortedDictionary<int, MengeEinheitData> InitMengeEinheitData()
        {
            // Reads PositionsPrint, so it depends on InitPrintPositions having filled it.
            return ReportDataCreator.ReportMengeEinheit(PositionsPrint, _dp);
        }

        protected override void FilterPositions()
        {
            // Replaces Positions with the collection returned for Msp; _dp.PrintUnusedPositions is
            // passed to decide whether unused positions stay.
            Positions = Positions.RemoveNoMengenGroupsFromPosCollection(Msp, _dp.PrintUnusedPositions);
        }

        /// <summary>
        /// Gives the print order: by descending total price of the best Bieter when SortAfterPrices
        /// is set, otherwise the order of Positions.
        /// </summary>
        protected List<Position> SortPositionsLv()
        {
            if (_dp.SortAfterPrices)
            {
                // Price order breaks the LV hierarchy, so the structure is switched to
                // unstructured for the conversion that follows.
                Structure.Unstructured = true;

                // Erst absteigend nach den Positionspreisen sortieren
                return Cs.CalculatedLvs[Cs.GetCalculatedSpiegelVariante(Msp.CalcGroup, _dp.CalculatePosWise).BestBieter].Cd
                    .ProjectPreise.Where(pp => Positions.Contains(pp.Parent.PosIndex))
                    .OrderByDescending(pp =>
                        pp.Gesamtpreis *
                        Project.GetLvMenge(pp.Parent as LeistungsPosition, Msp.CalcGroup as Variantengruppe, _dp.PrintOgUnited, Msp.Mro))
                    .Select(pp => pp.Parent)
                    .ToList();
            }

            // Bei Spiegel müssen sowohl leere als auch Bedarfspositionen mit gedruckt werden
            return Positions.ToList();
        }

        /// <summary>
        /// Fills all Spiegel-specific data once the print rows exist; with no print rows it stops
        /// after the base call and leaves HeaderBieterMultiData and Zusammenstellungen null.
        /// </summary>
        protected override void AfterInitPositions()
        {
            base.AfterInitPositions();

            if (PositionsPrint.Count == 0)
                return;

            // The header names come from the same count, offset and sort arguments as the per-row
            // cells, so names and cell blocks match one to one.
            HeaderBieterMultiData = SetBieterHeaderData(Cs, Msp.CalcGroup, BieterCount, Offset, _dp.CalculatePosWise, _dp.BieterSortOrder);

            // For the summary pages, a variant is skipped when its Nummer differs from the current
            // group (a null group compares as a new Variantengruppe) unless
            // PrintOverviewAllVarianten is set, and inactive variants are always skipped.
            if (_dp.PrintSummenblatt)
            {
                // Generate overview data
                foreach (var calculatedSpiegelVariante in Cs.CalculatedSpiegelVarianten.Values)
                {
                    // print only selected variant or data for all variants?
                    if ((calculatedSpiegelVariante.CurrentVg ?? new Variantengruppe()).Nummer != (Msp.CalcGroup as Variantengruppe ?? new Variantengruppe()).Nummer && !_dp.PrintOverviewAllVarianten)
                        continue;

                    // Check if variant is active - do not print summary page for inactive variants
                    if (calculatedSpiegelVariante.CurrentVg is { Active: false })
                        continue;

                    // Adds the variant's totals first; its Bieter data follows in the loop below.
                    OverviewData.AddVariante(Cs, calculatedSpiegelVariante.CurrentVg, _dp.SettingsEndZus.PrintTax,
                        _dp.SettingsEndZus.PrintSkonto, _reds, _pp, _dp.BieterSortOrder);

                    // Original order, or custom order if provided
                    var orderedZusammenstellung = calculatedSpiegelVariante.Zusammenstellung.Values.ToList();

                    // With a custom order, Bieter named in BieterSortOrder come first in that
                    // order, unknown numbers are ignored, and the rest follow by ascending number:
                    // order [3, 1] over Bieter 1, 2, 3, 5 gives 3, 1, 2, 5.
                    if (_dp.BieterSortOrder is { Count: > 0 })
                    {
                        // Create a lookup dictionary for quick access by BieterNumber
                        var bieterLookup = calculatedSpiegelVariante.Zusammenstellung.Values.ToDictionary(csz => csz.Bieter.BieterNumber);
                        var sortedList = new List<CalculatedSpiegelZusammenstellung>();
                        // Records which numbers were already placed, so the remainder query below
                        // leaves them out.
                        var orderedSet = new HashSet<int>();

                        foreach (var bieterNumber in _dp.BieterSortOrder)
                        {
                            if (bieterLookup.TryGetValue(bieterNumber, out var csz))
                            {
                                sortedList.Add(csz);
                                orderedSet.Add(bieterNumber);
                            }
                        }

                        // Add any remaining items (not in sort order)
                        var remaining = calculatedSpiegelVariante.Zusammenstellung.Values
                            .Where(csz => !orderedSet.Contains(csz.Bieter.BieterNumber))
                            .OrderBy(csz => csz.Bieter.BieterNumber);
                        sortedList.AddRange(remaining);
                        orderedZusammenstellung = sortedList;
                    }

                    // The overview gets the Bieter data in exactly the order worked out above.
                    foreach (var calculatedSpiegelZusammenstellung in orderedZusammenstellung)
                    {
                        OverviewData.AddBieterData(Cs, Project, calculatedSpiegelVariante.CurrentVg, calculatedSpiegelZusammenstellung.Bieter.BieterNumber);
                    }
                }

                // Comments are added for all active Bieter (Cs.BieterCount from offset 0), not
                // only for the count/offset selection of this instance.
                if (_dp.PrintBieterNotiz)
                {
                    foreach (var bieter in Cs.GetListOfActiveBieter(Msp.CalcGroup, Cs.BieterCount, 0, _dp.CalculatePosWise, _dp.BieterSortOrder))
                    {
                        OverviewData.AddBieterKommentar(bieter, _reds, _pp);
                    }
                }
            }

            // validation of printPositions data
            foreach (var row in PositionsPrint)
            {
                // Rows without an entry in the current variant's SpiegelPositionDictionary get no
                // stats and no cells, which also guards the dictionary lookups below and in
                // SetBieterData.
                if (!Cs.GetCalculatedSpiegelVariante(Msp.CalcGroup, _dp.CalculatePosWise).SpiegelPositionDictionary.ContainsKey(row.PosIndex)) continue;
                
                // Optional rows are dropped unless unused positions are printed.
                if (!_dp.PrintUnusedPositions && row.IsOptional) continue;

                // Rows with an Einheit get position stats, a header block and one cell block per
                // Bieter; Dictionary.Add throws if a row Id occurs twice.
                if (row.HasEinheit)
                {
                    SpiegelStatsPosData.Add(row.Id, new SpiegelPositionStatsData(
                        row.Id,
                        Cs.GetCalculatedSpiegelVariante(Msp.CalcGroup, _dp.CalculatePosWise).SpiegelPositionDictionary[row.PosIndex],
                        Msp, Cs.GetCalculatedSpiegelVariante(Msp.CalcGroup, _dp.CalculatePosWise).BestBieter, Dp as DruckParamsPositionSpiegel));
                    BieterHeaderMultiData.Add(row.Id, SetBieterDataHeader((int)Dc.Config.Preisanteile, _dp, Resource));

                    // Looks up the source Position by PosIndex, because SetBieterData needs
                    // Position members such as IsPosInCalcGroup.
                    var pos = Positions[row.PosIndex];
                    BieterMultiData.Add(row.Id, SetBieterData(pos, Msp.CalcGroup, (int)Dc.Config.Preisanteile, _dp, BieterCount, Offset));
                }
                
                // Rows whose Typ value is at most UuuUlg also get group stats; a row can appear in
                // both dictionaries.
                if (row.Typ.Value <= PosTyp.UuuUlg.Value)
                {
                    SpiegelStatsGroupData.Add(row.Id, new SpiegelGroupStatsData(row,
                        Cs.GetCalculatedSpiegelVariante(Msp.CalcGroup, _dp.CalculatePosWise).SpiegelPositionDictionary[row.PosIndex],
                        Msp, Cs.GetCalculatedSpiegelVariante(Msp.CalcGroup,
                            _dp.CalculatePosWise).BestBieter, Dp as DruckParamsPositionSpiegel));
                }
            }

            // Key -1 holds stats built from a blank PositionData together with the whole Cs and
            // the current group.
            var dummy = new PositionData(Resource);
            SpiegelStatsGroupData.Add(-1, new SpiegelGroupStatsData(dummy, Cs, Msp.CalcGroup, _dp, Resource));

            // Runs last, after every dictionary above is filled, and is overridable; each
            // ZusammenstellungHeaderData receives this instance.
            Zusammenstellungen = CreateZusammenstellungen(); // defines print (multi) data
        }

        /// <summary>
        /// Returns the Bieter names in the order GetListOfActiveBieter gives for these arguments.
        /// </summary>
        private static List<string> SetBieterHeaderData(CalculatedSpiegel cs, ICalcGroup cg, int bieterCount, int offset, bool posDiscounted, List<int> customBieterSortOrder)
        {
            var contentHeader = new List<string>();

            foreach (var bieter in cs.GetListOfActiveBieter(cg, bieterCount, offset, posDiscounted, customBieterSortOrder))
            {
                contentHeader.Add(bieter.Name);
            }

            return contentHeader;
        }

        /// <summary>
        /// Builds the caption row for one position's Bieter cell block; the columns must stay in
        /// the same order as in SetBieterData, or captions and values shift.
        /// </summary>
        private List<MultiColumnData> SetBieterDataHeader(int paCount, DruckParamsPositionSpiegel sdp, AvaResource resource)
        {
            // Always holds exactly one MultiColumnData.
            var resultList = new List<MultiColumnData>();
            var contentHeader = new List<string>();

            // Positionseinheitspreis
            if (sdp.PrintPositionspreisAbsolut)
            {
                contentHeader.Add(sdp.PositionspreisKennzeichen);
            }

            // Preisanteil
            if (sdp.PrintPreisanteileRelative || sdp.PrintPreisanteileAbsolut)
            {
                // Only the first three Preisanteile have their own markers; any further index gets
                // just "%" or an empty caption.
                for (int i = 0; i < paCount; i++)
                {
                    switch (i)
                    {
                        case 0:
                            contentHeader.Add((sdp.PrintPreisanteileRelative ? "%" : "") + sdp.Preisanteil1Kennzeichen);
                            break;
                        case 1:
                            contentHeader.Add((sdp.PrintPreisanteileRelative ? "%" : "") + sdp.Preisanteil2Kennzeichen);
                            break;
                        case 2:
                            contentHeader.Add((sdp.PrintPreisanteileRelative ? "%" : "") + sdp.Preisanteil3Kennzeichen);
                            break;
                        default:
                            contentHeader.Add((sdp.PrintPreisanteileRelative ? "%" : ""));
                            break;
                    }
                }
            }

            // EinzelpositionsPreis
            if (sdp.PrintEinheitspreis)
            {
                contentHeader.Add(sdp.EinheitspreisKennzeichen);
            }

            // Prozentzahl zum Preis
            if (sdp.PrintPositionspreisRelative)
            {
                // With PrintPositionspreisAbsolut, relative Preisanteile, paCount 2 and this flag,
                // the captions read PositionspreisKennzeichen, "%"+mark1, "%"+mark2, "%".
                contentHeader.Add("%");
            }

            // Bar-Chart
            if (sdp.PrintPositionspreisGraphical)
            {
                contentHeader.Add(""); // Im Final-Layout soll hiervon nichts sichtbar sein
            }

            if (sdp.PrintPositionDeviationAbsolut)
            {
                contentHeader.Add(resource.GetString("ColHeader_Abw", PrintEnums.PrintResourceLanguage.First));
            }

            if (sdp.PrintPositionDeviationRelative)
            {
                contentHeader.Add("%" + resource.GetString("ColHeader_Abw", PrintEnums.PrintResourceLanguage.First));
            }

            // Subclass captions come after all built-in columns, matching AdditionalContent, which
            // SetBieterData also calls last.
            AdditionalHeader(contentHeader);

            // Passes a new list to MultiColumnData rather than contentHeader itself.
            resultList.Add(new MultiColumnData(contentHeader.ToList()));

            return resultList;
        }

        /// <summary>
        /// Empty by default; an override appends captions for the cells its AdditionalContent adds.
        /// </summary>
        protected virtual void AdditionalHeader(List<string> contentHeader)
        {

        }

        /// <summary>
        /// Builds one MultiColumnData per active Bieter for a single position, with each cell value
        /// taken from the discounted price that Cs.GetPreis returns.
        /// </summary>
        private List<MultiColumnData> SetBieterData(Position pos, ICalcGroup cg, int paCount, DruckParamsPositionSpiegel dp, int bieterCount, int offset = 0)
        {
            const int percentBase = 100;

            var resultList = new List<MultiColumnData>();

            var csv = Cs.GetCalculatedSpiegelVariante(cg, dp.CalculatePosWise);
            // The position must be a key of the dictionary; AfterInitPositions checks this before
            // it calls.
            var csp = csv.SpiegelPositionDictionary[pos.PosIndex];

            var max = decimal.MinValue;
            var min = decimal.MaxValue;

            foreach (var bs in Cs.GetListOfActiveBieter(cg, bieterCount, offset, dp.CalculatePosWise, dp.BieterSortOrder))
            {
                // Despite the name, this holds the index of the chart cell, and -1 means no chart
                // is drawn.
                var bieterNumber = -1;

                var contentBieter = new List<string>();

                var posP = Cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discounted, dp.CalculatePosWise).Gesamtpreis;

                if (max < posP)
                    max = posP;

                if (min > posP)
                    min = posP;

                // Positionseinheitspreis
                if (dp.PrintPositionspreisAbsolut)
                {
                    // A price is printed only when eventual prices are allowed or the position
                    // belongs to the group; otherwise a filler line built from WahlpospreisLeiste
                    // and the price font takes its place.
                    if (dp.PrintPositionspreisEventual || pos.IsPosInCalcGroup(cg))
                    {
                        // The total uses Menge rounded to two places, so 3.456 counts as 3.46.
                        contentBieter.Add(Cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discounted, dp.CalculatePosWise).GetGesamtpreisString(dp, Math.Round(csp.Menge, 2)));
                    }
                    else
                    {
                        contentBieter.Add(PreisleisteCalculation.GetStringLine(dp.WahlpospreisLeiste, PreisleisteCalculation.GetDotPartLength(dp.FPreis.Font), dp.FPreis.Font));
                    }
                }

                // Preisanteil 
                if (dp.PrintPreisanteileRelative || dp.PrintPreisanteileAbsolut)
                {
                    // Preisanteil indexes run from 1 to paCount; when both flags are set, the
                    // relative form wins.
                    for (int i = 0; i < paCount; i++)
                    {
                        if (dp.PrintPreisanteileRelative)
                        {
                            contentBieter.Add(Cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discounted, dp.CalculatePosWise).GetPreisanteilPercentageString(i + 1, dp));
                        }
                        else if (dp.PrintPreisanteileAbsolut)
                        {
                            contentBieter.Add(Cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discounted, dp.CalculatePosWise).GetPreisanteilString(i + 1, dp));
                        }
                    }
                }

                // EinheitspreisPositionspreis
                if (dp.PrintEinheitspreis)
                {
                    // Passing 1 instead of Menge turns the same price object into a per-unit
                    // value.
                    contentBieter.Add(Cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discounted, dp.CalculatePosWise).GetGesamtpreisString(dp, 1));
                }

                // Prozent zum Preis
                if (dp.PrintPositionspreisRelative)
                {
                    // The percentage is measured against the reference chosen in dp (best Bieter
                    // or a custom Bieter number) and formatted with NfpPreise and the extra
                    // argument 2.
                    contentBieter.Add(ConvertUtils.DecimalToString(csp.GetPricePercentageOrNull(
                        dp.PositionspreisPercentReference,
                        Cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discounted, dp.CalculatePosWise).Gesamtpreis,
                        csv.BestBieter, dp.PositionspreisPercentReferenceBieterNumber,
                        bs.BieterNumber), dp.NfpPreise, 2));
                }

                // Bar-Chart
                if (dp.PrintPositionspreisGraphical)
                {
                    // Records the index of the blank cell, so the chart image can be placed there
                    // below.
                    bieterNumber = contentBieter.Count;
                    contentBieter.Add(""); // Im Final-Layout soll hiervon nichts sichtbar sein
                }

                if (dp.PrintPositionDeviationAbsolut)
                {
                    // The difference uses a quantity of 1 when PrintPositionDeviationAbsolutEp is
                    // set, otherwise Menge rounded to two places.
                    contentBieter.Add(ConvertUtils.DecimalToString(csp.GetPriceDifferenceOrNull(
                        dp.DeviationPercentReference,
                        Cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discounted, dp.CalculatePosWise),
                        csv.BestBieter,
                        dp.PrintPositionDeviationAbsolutEp ? 1 : Math.Round(csp.Menge, 2),
                        dp.DeviationPercentReferenceBieterNumber,
                        bs.BieterNumber), dp.NfpPreise));
                }

                if (dp.PrintPositionDeviationRelative)
                {
                    // Subtracting percentBase turns a ratio into a deviation: 112 % of the
                    // reference prints as 12.
                    contentBieter.Add(ConvertUtils.DecimalToString(
                        csp.GetPricePercentageOrNull(
                            dp.DeviationPercentReference,
                            Cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discounted, dp.CalculatePosWise).Gesamtpreis,
                            csv.BestBieter, dp.DeviationPercentReferenceBieterNumber,
                            bs.BieterNumber) - percentBase, dp.NfpPreise));
                }

                // Subclass cells are appended last, after every built-in column.
                AdditionalContent(contentBieter, bs, csp);

                var mcd = new MultiColumnData(contentBieter);

                // Chart errors are reported through Ae with the Bieter's name and do not stop the
                // loop; the cell then stays blank.
                if (bieterNumber != -1)
                {
                    try
                    {
                        var wert = Cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discounted, dp.CalculatePosWise).GetGesamtpreis(1);
                        // The chart here has a fixed size of 100 by 25, whereas SetBieterGroupData
                        // uses BieterCellSize.
                        mcd.Images.Add(bieterNumber, LogicSpiegel.SetChart(100, 25, true, wert, csp, _dp, csv.BestBieter));
                    }
                    catch (Exception ex)
                    {
                        Ae.OnError(bs.Name, ErrorType.Error, "Fehler bei der Grafik-Erzeugung\r\n" + ex.Message);
                    }
                }

                // Cell 0 gets the best-price font when this Bieter's unit price equals the
                // position minimum, else the max-price font when it equals the maximum; if minimum
                // and maximum are equal, only the best font applies, and neither applies when the
                // price is not printed.
                if (csp.MinPreis.Gesamtpreis == Cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discounted, dp.CalculatePosWise).GetGesamtpreis(1))
                {
                    if (dp.PrintPositionspreisEventual || pos.IsPosInCalcGroup(cg))
                        mcd.AlternativeFontInfo.Add(0, dp.FBestPreis);
                }
                else
                {
                    if (csp.MaxPreis.Gesamtpreis == Cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discounted, dp.CalculatePosWise).GetGesamtpreis(1))
                    {
                        if (dp.PrintPositionspreisEventual || pos.IsPosInCalcGroup(cg))
                            mcd.AlternativeFontInfo.Add(0, dp.FMaxPreis);
                    }
                }

                resultList.Add(mcd);
            }

            return resultList;
        }

        /// <summary>
        /// Zu überschreibende Methode, um projektspezifische zusätzliche Inhalte einzufügen. Zusätzliche Überschriften sind in <see cref="AdditionalHeader"/>-Methode anzugeben.
        /// </summary>
        protected virtual void AdditionalContent(List<string> contentBieter, BieterSpiegel bs, CalculatedSpiegelPosition csp)
        {

        }

        /// <summary>
        /// Builds the Bieter cells for a group or total row: with a PosIndex it shows position
        /// prices, and without one it shows Zusammenstellung totals for the variant.
        /// </summary>
        public static List<MultiColumnData> SetBieterGroupData(BieterGroupDataParams par, DruckParamsPositionSpiegel dp, AvaError ae)
        {
            const int percentBase = 100;

            var resultList = new List<MultiColumnData>();
            // Verbundpreishinweise
            CalculatedSpiegelPosition cp = null;
            // An empty PosIndex leaves cp null, and null cp selects the total-row branches
            // throughout.
            if (!string.IsNullOrEmpty(par.Pd.PosIndex))
                cp = par.Cs.GetCalculatedSpiegelVariante(par.CurrentVg, dp.CalculatePosWise).SpiegelPositionDictionary[par.Pd.PosIndex];

            // Non-null only for the Sonderauswertung settings, which enable the extra totals and
            // relative-sum columns.
            var csd = dp as DruckParamsPositionSpiegelSonderauswertung;

            // Has to run before the loop, because par.NachlassExists decides the extra discount
            // columns and the column index that gets the price fonts.
            SetNachlassExists(par, cp, dp.CalculatePosWise, dp.BieterSortOrder);

            var max = decimal.MinValue;
            var min = decimal.MaxValue;

            var curCalc = par.Cs.GetCalculatedSpiegelVariante(par.CurrentVg, dp.CalculatePosWise);
            var curCalcNotDiscounted = par.Cs.GetCalculatedSpiegelVariante(par.CurrentVg, false); // always use variant without OP discounts for pos wise percent relations

            // Best and worst are the first and last entries of the full active list
            // (Cs.BieterCount from offset 0), so they stay the same in whichever slice is printed;
            // both are null when the list is empty.
            var activeBieter = par.Cs.GetListOfActiveBieter(par.CurrentVg, par.Cs.BieterCount, 0, dp.CalculatePosWise, dp.BieterSortOrder);
            var bestBieter = activeBieter.FirstOrDefault();
            var worstBieter = activeBieter.LastOrDefault();

            // Only the Bieter in par.BieterCount and par.Offset get a cell block here.
            foreach (var bs in par.Cs.GetListOfActiveBieter(par.CurrentVg, par.BieterCount, par.Offset, dp.CalculatePosWise, dp.BieterSortOrder))
            {
                // Schaltet eine Abbildung der Grafik an der Position des Textes ein
                var pictogramPosition = -1;

                var contentBieter = new List<string>();

                // The total after the end discount is the default and is used for the
                // Preisanteile; it is replaced by the position's discounted price when cp exists.
                PreisClass posPrice = par.Cs.GetCalculatedSpiegelVariante(par.CurrentVg, dp.CalculatePosWise).Zusammenstellung[bs.BieterNumber].AngebotspreisNettoAfterEndDiscount;
                if (cp != null)
                {
                    posPrice = par.Cs.GetPreis(cp, bs, CalculatedSpiegel.SumType.Discounted, dp.CalculatePosWise);
                }

                if (max < posPrice.Gesamtpreis)
                    max = posPrice.Gesamtpreis;

                if (min > posPrice.Gesamtpreis)
                    min = posPrice.Gesamtpreis;

                // Positionspreis absolut
                if (dp.PrintPositionspreisAbsolut || csd != null && cp == null)
                {
                    if (cp == null)
                    {
                        // On a total row the first cell is the net offer price before the end
                        // discount.
                        contentBieter.Add(curCalc.Zusammenstellung[bs.BieterNumber].AngebotspreisNetto.GetGesamtpreisString(dp));

                        // Only on the end row (Id -1) of a pos-wise calculation with a rounding
                        // difference, two cells follow: the difference and the non-pos-wise total,
                        // matching the two extra currency captions in SetBieterRowHeaderData.
                        if (dp.CalculatePosWise && par.Cs.RoundingErrorExists(par.CurrentVg) && par.Pd.Id == -1)
                        {
                            contentBieter.Add(ConvertUtils.DecimalToString(par.Cs.GetPreisDifferencePosCalcNormalCalc(par.CurrentVg, null, bs), dp.NfpPreise));

                            contentBieter.Add(par.Cs.GetCalculatedSpiegelVariante(par.CurrentVg, false).Zusammenstellung[bs.BieterNumber].AngebotspreisNettoAfterEndDiscount
                                .GetGesamtpreisString(dp));
                        }

                        if (par.NachlassExists)
                        {
                            // The empty key holds the discounts that apply to the whole offer,
                            // shown in short form.
                            contentBieter.Add(bs.Discounts.Contains("") ? bs.Discounts[""].Entries.ToShortString() : "");
                            contentBieter.Add(curCalc.Zusammenstellung[bs.BieterNumber].EndDiscount.GetGesamtpreisString(dp));
                            contentBieter.Add(curCalc.Zusammenstellung[bs.BieterNumber].AngebotspreisNettoAfterEndDiscount.GetGesamtpreisString(dp));
                        }
                    }
                    else
                    {
                        // On a position row the cells are the undiscounted price, then, if any
                        // discount exists, the discount entries, the discount amount and the
                        // discounted price at index 3.
                        contentBieter.Add(par.Cs.GetPreis(cp, bs, CalculatedSpiegel.SumType.NotDiscounted, dp.CalculatePosWise).GetGesamtpreisString(dp));

                        if (par.NachlassExists)
                        {
                            // Discount entries are looked up by the index of cp.ParentLp, and the
                            // cell is empty when the Bieter has none there.
                            contentBieter.Add(bs.Discounts.Contains(cp.ParentLp.Index)
                                ? bs.Discounts[cp.ParentLp.Index].Entries.ToShortString()
                                : "");
                            contentBieter.Add(par.Cs.GetPreis(cp, bs, CalculatedSpiegel.SumType.Discount, dp.CalculatePosWise).GetGesamtpreisString(dp));
                            contentBieter.Add(par.Cs.GetPreis(cp, bs, CalculatedSpiegel.SumType.Discounted, dp.CalculatePosWise).GetGesamtpreisString(dp));
                        }
                    }
                }

                // Prozent zur Vergabesumme
                if (csd != null && csd.PrintRelativeSummen && cp != null)
                {
                    // Virtual Bieter get an empty cell; the others show the TotalValue of the
                    // parent position's analysis with " %", or an empty cell if there is none.
                    if (!bs.IsVirtualBieter)
                    {
                        var zusammenstellung = par.Cs.CalculatedLvs[bs.BieterNumber].GetCalculatedZusammenstellung(par.CurrentVg, dp.CalculatePosWise);

                        if (zusammenstellung.PosAnalysis.TryGetValue(cp.ParentLp.PosIndex, out var posAnalysis))
                            contentBieter.Add(ConvertUtils.DecimalToString(posAnalysis.TotalValue, dp.NfpPreise) + " %");
                        else
                            contentBieter.Add("");
                    }
                    else
                    {
                        contentBieter.Add("");
                    }
                }

                // Preisanteil 
                if (dp.PrintPreisanteileRelative || dp.PrintPreisanteileAbsolut)
                {
                    // Uses posPrice, so total rows show Preisanteile of the after-end-discount
                    // total.
                    for (int i = 0; i < par.PaCount; i++)
                    {
                        if (dp.PrintPreisanteileRelative)
                        {
                            contentBieter.Add(posPrice.GetPreisanteilPercentageString(i + 1, dp));
                        }
                        else if (dp.PrintPreisanteileAbsolut)
                        {
                            contentBieter.Add(posPrice.GetPreisanteilString(i + 1, dp));
                        }
                    }
                }

                // Prozentzahl zum Preis
                if (dp.PrintPositionspreisRelative)
                {
                    // Position rows compare the discounted position price; total rows compare the
                    // own total with the best Bieter, or with the custom Bieter number when the
                    // reference is Custom, formatted with NfpMengen.
                    if (cp != null)
                        contentBieter.Add(ConvertUtils.DecimalToString(cp.GetPricePercentageOrNull(
                            dp.PositionspreisPercentReference,
                            par.Cs.GetPreis(cp, bs, CalculatedSpiegel.SumType.Discounted, dp.CalculatePosWise).Gesamtpreis,
                            curCalc.BestBieter, dp.PositionspreisPercentReferenceBieterNumber,
                            bs.BieterNumber), dp.NfpMengen, 2));
                    else
                    {
                        // Virtual Bieter take the total from the variant's Zusammenstellung; real
                        // ones take it from their own calculated LV.
                        var ownPrice = bs.IsVirtualBieter
                            ? curCalc.Zusammenstellung[bs.BieterNumber].AngebotspreisNettoAfterEndDiscount.Gesamtpreis
                            : par.Cs.CalculatedLvs[bs.BieterNumber].GetCalculatedZusammenstellung(par.CurrentVg, dp.CalculatePosWise)
                            .AngebotspreisNettoAfterEndDiscount.Gesamtpreis;

                        contentBieter.Add(ConvertUtils.DecimalToString(curCalc.GetPricePercentageOrNull(
                            dp.PositionspreisPercentReference,
                            (dp.PositionspreisPercentReference != CalculatedSpiegelPosition.PercentReference.Custom)
                                ? curCalc.BestBieter
                                : dp.PositionspreisPercentReferenceBieterNumber, ownPrice, true), dp.NfpMengen, 2));
                    }
                }

                // Bar-Chart
                if (dp.PrintPositionspreisGraphical)
                {
                    // Records where the chart image goes; the cell text stays empty.
                    pictogramPosition = contentBieter.Count;
                    contentBieter.Add(""); // Im Final-Layout soll hiervon nichts sichtbar sein
                }

                if (dp.PrintPositionDeviationAbsolut)
                {
                    // Position rows measure the difference per unit (quantity 1); total rows use
                    // the non-discounted variant and non-pos-wise totals, whatever
                    // CalculatePosWise is.
                    if (cp != null)
                        contentBieter.Add(ConvertUtils.DecimalToString(cp.GetPriceDifferenceOrNull(
                            dp.DeviationPercentReference,
                            par.Cs.GetPreis(cp, bs, CalculatedSpiegel.SumType.Discounted, dp.CalculatePosWise),
                            curCalc.BestBieter,
                            1,
                            dp.DeviationPercentReferenceBieterNumber,
                            bs.BieterNumber), dp.NfpPreise));
                    else
                    {
                        var ownPrice = bs.IsVirtualBieter
                            ? curCalcNotDiscounted.Zusammenstellung[bs.BieterNumber].AngebotspreisNettoAfterEndDiscount
                            : par.Cs.CalculatedLvs[bs.BieterNumber].GetCalculatedZusammenstellung(par.CurrentVg, false)
                            .AngebotspreisNettoAfterEndDiscount;

                        contentBieter.Add(ConvertUtils.DecimalToString(curCalcNotDiscounted.GetPriceDifferenceOrNull(
                            dp.DeviationPercentReference,
                            (dp.DeviationPercentReference != CalculatedSpiegelPosition.PercentReference.Custom)
                                ? curCalc.BestBieter
                                : dp.DeviationPercentReferenceBieterNumber, ownPrice, true), dp.NfpPreise));
                    }
                }

                // Subtracting percentBase gives the deviation in percent: 95 % of the reference
                // prints as -5.
                if (dp.PrintPositionDeviationRelative)
                {
                    if (cp != null)
                        contentBieter.Add(ConvertUtils.DecimalToString(
                            cp.GetPricePercentageOrNull(dp.DeviationPercentReference,
                                par.Cs.GetPreis(cp, bs, CalculatedSpiegel.SumType.Discounted, dp.CalculatePosWise).Gesamtpreis,
                                curCalc.BestBieter, dp.DeviationPercentReferenceBieterNumber,
                                bs.BieterNumber) - percentBase, dp.NfpMengen, 2));
                    else
                    {
                        var ownPrice = bs.IsVirtualBieter
                            ? curCalcNotDiscounted.Zusammenstellung[bs.BieterNumber].AngebotspreisNettoAfterEndDiscount.Gesamtpreis
                            : par.Cs.CalculatedLvs[bs.BieterNumber].GetCalculatedZusammenstellung(par.CurrentVg, false)
                            .AngebotspreisNettoAfterEndDiscount.Gesamtpreis;

                        contentBieter.Add(ConvertUtils.DecimalToString(
                            curCalcNotDiscounted.GetPricePercentageOrNull(dp.DeviationPercentReference,
                                (dp.DeviationPercentReference != CalculatedSpiegelPosition.PercentReference.Custom)
                                    ? curCalc.BestBieter
                                    : dp.DeviationPercentReferenceBieterNumber, ownPrice, true)
                            - percentBase, dp.NfpMengen, 2));
                    }
                }

                // The cell indexes used below (0, 1 and 3) depend on the column order built above.
                var mcd = new MultiColumnData(contentBieter);

                // With discount columns, cell 1 gets the price font scaled to 0.8 and word wrap;
                // nothing changes if GetScaledFont returns the same font object.
                if (par.NachlassExists && dp.PrintPositionspreisAbsolut)
                {
                    var scale = 0.8f;
                    var scaledFont = dp.FPreis.GetScaledFont(scale);

                    if (!ReferenceEquals(scaledFont, dp.FPreis))
                    {
                        mcd.AlternativeFontInfo.Add(1, scaledFont);
                        mcd.WordWrapEnable.Add(1);
                    }
                }

                // Charts use BieterCellSize here; an exception is reported through ae for that
                // Bieter and the loop continues.
                if (pictogramPosition != -1)
                {
                    try
                    {
                        if (cp != null)
                        {
                            var wert = par.Cs.GetPreis(cp, bs, CalculatedSpiegel.SumType.Discounted, dp.CalculatePosWise).GetGesamtpreis(1);

                            mcd.Images.Add(pictogramPosition, LogicSpiegel.SetChart(par.BieterCellSize.Width, par.BieterCellSize.Height,
                                true, wert, cp, dp, par.Cs.GetCalculatedSpiegelVariante(par.CurrentVg, dp.CalculatePosWise).BestBieter));
                        }
                        else
                        {
                            // Total rows chart the Bieter's own after-end-discount total against
                            // curCalc.
                            var ownPrice = bs.IsVirtualBieter
                                ? curCalc.Zusammenstellung[bs.BieterNumber].AngebotspreisNettoAfterEndDiscount.Gesamtpreis
                                : par.Cs.CalculatedLvs[bs.BieterNumber].GetCalculatedZusammenstellung(par.CurrentVg, dp.CalculatePosWise).AngebotspreisNettoAfterEndDiscount
                                .Gesamtpreis;

                            mcd.Images.Add(pictogramPosition, LogicSpiegel.SetChart(par.BieterCellSize.Width, par.BieterCellSize.Height,
                                true, ownPrice, curCalc, dp));
                        }
                    }
                    catch (Exception ex)
                    {
                        ae.OnError(bs.Name, ErrorType.Error, "Fehler bei der Chart-Erzeugung\r\n" + ex.Message);
                    }
                }

                // The highlighted cell is 3 (the discounted price) when discount columns exist,
                // otherwise 0.
                if (cp != null)
                {
                    if (cp.MinPreis.Gesamtpreis == par.Cs.GetPreis(cp, bs, CalculatedSpiegel.SumType.Discounted, dp.CalculatePosWise).GetGesamtpreis(1))
                    {
                        mcd.AlternativeFontInfo.Add(par.NachlassExists ? 3 : 0, dp.FBestPreis);
                    }
                    else
                    {
                        // On position rows, prices equal to the minimum get the best font first,
                        // so a Bieter matching both minimum and maximum gets only that font.
                        if (cp.MaxPreis.Gesamtpreis == par.Cs.GetPreis(cp, bs, CalculatedSpiegel.SumType.Discounted, dp.CalculatePosWise).GetGesamtpreis(1))
                            mcd.AlternativeFontInfo.Add(par.NachlassExists ? 3 : 0, dp.FMaxPreis);
                    }
                }
                else
                {
                    // On total rows the fonts follow list position: the first active Bieter gets
                    // the best font and the last the max font, compared by reference.
                    if (ReferenceEquals(bs, bestBieter))
                        mcd.AlternativeFontInfo.Add(par.NachlassExists ? 3 : 0, dp.FBestPreis);
                    else if (ReferenceEquals(bs, worstBieter))
                        mcd.AlternativeFontInfo.Add(par.NachlassExists ? 3 : 0, dp.FMaxPreis);
                }

                resultList.Add(mcd);
            }

            return resultList;
        }

        /// <summary>
        /// Sets par.NachlassExists: for a position, true if any Bieter in the slice has a non-zero
        /// discount; without a position, true if any Zusammenstellung of the variant has a non-zero
        /// end discount; false when no Bieter is active.
        /// </summary>
        private static void SetNachlassExists(BieterGroupDataParams par, CalculatedSpiegelPosition csp, bool posDiscounted, List<int> bieterSortOrder)
        {
            var nachlassExists = false;

            foreach (var bs in par.Cs.GetListOfActiveBieter(par.CurrentVg, par.BieterCount, par.Offset, posDiscounted, bieterSortOrder))
            {
                // Nachlaß-Summen erstellen
                if (csp != null)
                {
                    // Bieter with a zero discount are skipped; the first non-zero one ends the
                    // search.
                    if (par.Cs.GetPreis(csp, bs, CalculatedSpiegel.SumType.Discount, posDiscounted).Gesamtpreis == 0)
                        continue;

                    nachlassExists = true;
                    break;
                }

                // This result does not depend on bs, so every pass through the loop sets the same
                // value.
                nachlassExists = par.Cs.GetCalculatedSpiegelVariante(par.CurrentVg, posDiscounted).Zusammenstellung.Values.Any(zs => zs.EndDiscount.Gesamtpreis != 0);
            }

            par.NachlassExists = nachlassExists;
        }

        /// <summary>
        /// Builds the caption row for SetBieterGroupData; the columns and conditions must mirror
        /// that method, or captions shift against the cells.
        /// </summary>
        public static List<string> SetBieterRowHeaderData(
            PositionDataCollection positions, 
            PositionData pd,
            int paCount,
            DruckParamsPositionSpiegel dp,
            AvaResource resource, bool nachlassExists, 
            bool roundingErrorExists)
        {
            // An empty PosIndex here matches cp == null in SetBieterGroupData, so both methods
            // agree on which total-row columns exist.
            var csd = dp as DruckParamsPositionSpiegelSonderauswertung;
            var contentHeader = new List<string>();

            // Positionseinheitspreis
            if (dp.PrintPositionspreisAbsolut || csd != null && string.IsNullOrEmpty(pd.PosIndex))
            {
                contentHeader.Add(dp.CurrencyPrint);

                // Adds two more currency captions for the end row's rounding-difference and
                // non-pos-wise total cells.
                if (dp.CalculatePosWise && roundingErrorExists && pd.Id == -1)
                {
                    contentHeader.Add(dp.CurrencyPrint);
                    contentHeader.Add(dp.CurrencyPrint);
                }

                // Discount columns: an empty caption over the discount entries, then the currency
                // for the discount amount and for the discounted price.
                if (nachlassExists)
                {
                    contentHeader.Add("");
                    contentHeader.Add(dp.CurrencyPrint);
                    contentHeader.Add(dp.CurrencyPrint);
                }
            }

            // Prozent zur Vergabesumme
            if (csd != null && csd.PrintRelativeSummen && !string.IsNullOrEmpty(pd.PosIndex))
            {
                // Adds the short name of the first parent level whose relative sum is enabled, for
                // example "% " plus LgShort; with no such parent the caption is just "%".
                var suffix = GetRelativeSumParentLabel(pd, positions, csd);
                contentHeader.Add(string.IsNullOrEmpty(suffix) ? "%" : "% " + suffix);
            }

            // Preisanteil
            if (dp.PrintPreisanteileRelative || dp.PrintPreisanteileAbsolut)
            {
                // Only three Preisanteil markers exist; higher indexes get only "%" or an empty
                // caption.
                for (var i = 0; i < paCount; i++)
                {
                    switch (i)
                    {
                        case 0:
                            contentHeader.Add((dp.PrintPreisanteileRelative ? "%" : "") + dp.Preisanteil1Kennzeichen);
                            break;
                        case 1:
                            contentHeader.Add((dp.PrintPreisanteileRelative ? "%" : "") + dp.Preisanteil2Kennzeichen);
                            break;
                        case 2:
                            contentHeader.Add((dp.PrintPreisanteileRelative ? "%" : "") + dp.Preisanteil3Kennzeichen);
                            break;
                        default:
                            contentHeader.Add((dp.PrintPreisanteileRelative ? "%" : ""));
                            break;
                    }
                }
            }

            // Prozent zum Preis
            if (dp.PrintPositionspreisRelative)
            {
                contentHeader.Add("%");
            }

            // Bar-Chart
            if (dp.PrintPositionspreisGraphical)
            {
                contentHeader.Add("");
            }

            if (dp.PrintPositionDeviationAbsolut)
            {
                contentHeader.Add(resource.GetString("ColHeader_Abw", PrintEnums.PrintResourceLanguage.First));
            }

            if (dp.PrintPositionDeviationRelative)
            {
                contentHeader.Add("%" + resource.GetString("ColHeader_Abw", PrintEnums.PrintResourceLanguage.First));
            }



            // Unlike SetBieterDataHeader there is no AdditionalHeader call here, because
            // SetBieterGroupData adds no extra cells.
            return contentHeader.ToList();
        }

        /// <summary>
        /// Returns dynamic label for relative sum column.
        /// Walks up the position hierarchy to find the first level with PrintXxSumRel
        /// enabled and returns its short name.
        /// </summary>
        private static string GetRelativeSumParentLabel(
            PositionData pd,
            PositionDataCollection positions,
            DruckParamsPositionSpiegelSonderauswertung dp)
        {
            // Walks from the direct parent up to the root (ParentId -1); if an Ulg's flag is off
            // but its parent Lg's is on, the result is LgShort, and other types are passed over.
            var parent = pd.ParentId != -1 ? positions[pd.ParentId] : null;
            while (parent != null)
            {
                var parentTyp = parent.Typ;
                bool singleEnabled = false;
                string shortName = "";

                // Parents of any other PosTyp leave singleEnabled false and are skipped.
                if (parentTyp == PosTyp.Hg) { singleEnabled = dp.PrintHgSumRel; shortName = VersionSpecific.HgShort; }
                else if (parentTyp == PosTyp.Og) { singleEnabled = dp.PrintOgSumRel; shortName = VersionSpecific.OgShort; }
                else if (parentTyp == PosTyp.Lg) { singleEnabled = dp.PrintLgSumRel; shortName = VersionSpecific.LgShort; }
                else if (parentTyp == PosTyp.Ulg) { singleEnabled = dp.PrintUlgSumRel; shortName = VersionSpecific.UlgShort; }

                if (singleEnabled)
                    return shortName;

                parent = parent.ParentId != -1 ? positions[parent.ParentId] : null;
            }

            return "";
        }

        /// <summary>
        /// Returns no Zusammenstellungen when absolute position prices are not printed; otherwise
        /// one entry per selected group row plus a final end entry.
        /// </summary>
        protected virtual ZusammenstellungHeaderDataCollection CreateZusammenstellungen()
        {
            // Ergebnis-ColumnsCollection erstellen + PrintContent-Logik erstellen (für Ausgabe)
            var positions = GetZusammenstellungPositionenFromPrintPositionen(false);

            var columnsList = new ZusammenstellungHeaderDataCollection();

            if (!_dp.PrintPositionspreisAbsolut)
                return columnsList;

            foreach (var posId in positions)
            {
                // Each level's Zusammenstellung flag picks mode 2 over mode 1; UuuUlg and any
                // other type always get 1.
                var pagebreakMode = 1;

                if (posId.Typ == PosTyp.Hg)
                {
                    pagebreakMode = _dp.PrintHgZusammenstellung ? 2 : 1;
                }
                else if (posId.Typ == PosTyp.Og)
                {
                    pagebreakMode = _dp.PrintOgZusammenstellung ? 2 : 1;
                }
                else if (posId.Typ == PosTyp.Lg)
                {
                    pagebreakMode = _dp.PrintLgZusammenstellung ? 2 : 1;
                }
                else if (posId.Typ == PosTyp.Ulg)
                {
                    pagebreakMode = _dp.PrintUlgZusammenstellung ? 2 : 1;
                }
                else if (posId.Typ == PosTyp.UUlg)
                {
                    pagebreakMode = _dp.PrintL3Zusammenstellung ? 2 : 1;
                }
                else if (posId.Typ == PosTyp.UuUlg)
                {
                    pagebreakMode = _dp.PrintL4Zusammenstellung ? 2 : 1;
                }
                else if (posId.Typ == PosTyp.UuuUlg)
                {
                    pagebreakMode = 1;
                }

                columnsList.Add(
                    new ZusammenstellungHeaderData(posId.Id, positions, pagebreakMode, this, _dp));
            }

            // The end entry uses its own selection of positions, chosen with the end print-sum
            // levels.
            columnsList.Add(CreateEndZusammenstellung(GetZusammenstellungPositionenFromPrintPositionen(true)));

            return columnsList;
        }

        private ZusammenstellungHeaderData CreateEndZusammenstellung(PositionDataCollection zusPositions)
        {
            // Id -1 marks the end entry; its mode is 7 when PrintEndZusammenstellung is set,
            // otherwise 1.
            var data = new ZusammenstellungHeaderData(-1, zusPositions, _dp.SettingsEndZus.PrintEndZusammenstellung ? 7 : 1, this, _dp);

            data.InitEndZusammenstellungHeader(Dc.Config.Taxes, Cs, Msp.CalcGroup, _dp, Resource, BieterCount, Offset);

            // set colors to match the colors from LV position overview
            foreach (var zusammenstellungMemberData in data.MemberData)
            {
                // The member with PosId -1 has no row in zusPositions, so it keeps its colours.
                if (zusammenstellungMemberData.PosId != -1)
                {
                    // Uses the same background colour as the row in the LV overview, both for the
                    // price cells and for the member.
                    var bgColor = ZusammenstellungMemberData.GetBgColor(zusPositions[zusammenstellungMemberData.PosId], _dp);

                    foreach (var multiColumnData in zusammenstellungMemberData.PreisMulti)
                        multiColumnData.BgColor = bgColor;

                    zusammenstellungMemberData.BackColor = bgColor; // required for color in PDF report export
                }
            }

            return data;
        }

        /// <summary>
        /// Picks the print rows at flagged sum levels and links each one to its nearest flagged
        /// ancestor; with endZus it also renumbers levels from 1.
        /// </summary>
        protected PositionDataCollection GetZusammenstellungPositionenFromPrintPositionen(bool endZus)
        {
            var ret = new PositionDataCollection();

            var printSumLevel = endZus ? Sp.PrintSumLevelEndZus : Sp.PrintSumLevel;
            // Positions are filtered again here, so rows removed by that filter are left out of
            // the Zusammenstellung.
            var projectPositions = Positions.RemoveNoMengenGroupsFromPosCollection(Msp, _dp.PrintUnusedPositions);

            foreach (var posId in PositionsPrint)
            {
                var print = new PositionData(posId);

                // A level missing from the map counts as not printed.
                if (printSumLevel.TryGetValue(print.Level, out var val) && val)
                {
                    if (_dp.PrintByKgs)
                    {
                        // By Kostengruppe, only group rows (no PosIndex) are kept, keyed by
                        // Kostengruppe, so a later row with the same Kostengruppe replaces an
                        // earlier one.
                        if (string.IsNullOrEmpty(print.PosIndex))
                        {
                            ret[print.Kostengruppe] = print;
                        }
                    }
                    else
                    {
                        // Otherwise only non-optional rows whose PosIndex is still in the filtered
                        // project positions are added.
                        if (!print.IsOptional && projectPositions.Contains(print.PosIndex))
                        {
                            ret.Add(print);
                        }
                    }

                    // Climbs past ancestors whose level is unflagged or missing and stops at the
                    // first one flagged true; the result is -1 when there is none.
                    var parent = print.ParentId != -1 ? PositionsPrint[print.ParentId] : null;
                    while (parent != null)
                    {
                        if (printSumLevel.TryGetValue(parent.Level, out var printSum))
                        {
                            if (printSum)
                                break;
                        }

                        parent = parent.ParentId != -1 ? PositionsPrint[parent.ParentId] : null;
                    }

                    print.ParentId = parent?.Id ?? -1;

                    // With flagged levels 1 and 3, a level-3 row whose level-2 parent is skipped
                    // links to its level-1 ancestor and gets Level 2 here.
                    if (endZus) // Level für die EndZusammenstellung uminterpretieren
                        print.Level = (parent != null) ? PositionsPrint[parent.Id].Level + 1 : 1;
                }
            }

            return ret;
        }

        /// <summary>
        /// Carries the inputs for SetBieterGroupData and SetNachlassExists; NachlassExists is
        /// written by SetNachlassExists and read after it.
        /// </summary>
        public class BieterGroupDataParams
        {
            public CalculatedSpiegel Cs;
            /// <summary>
            /// An empty PosIndex makes it a total row; an Id of -1 marks the end row.
            /// </summary>
            public PositionData Pd;
            public int PaCount;
            public ICalcGroup CurrentVg;
            /// <summary>
            /// Width and height for each chart image drawn into a Bieter cell.
            /// </summary>
            public Size BieterCellSize;
            /// <summary>
            /// BieterCount and Offset pick the Bieter that get a cell block; best and worst are
            /// still taken from all active Bieter.
            /// </summary>
            public int BieterCount;
            public int Offset;
            public bool NachlassExists;
        }
    }
}
