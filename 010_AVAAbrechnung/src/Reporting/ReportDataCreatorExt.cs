/*
 * Builds the print data for billing reports and AmBl sheets. The four position reports each create
 * an AvaResource, a rich-edit server and parse params, then pass a report-specific InitData object
 * to ReportDataCreator.CreateReportPositions. Three helpers turn already computed values into
 * small summary tables: quantity/unit, conversion percentages and the Soll-Ist overview.
 * CreateAmBlPrint prepares the AmBl sheets by quantity mode and merges or groups them by protocol
 * mode. AbreAmBlToReportData then walks each sheet's lines, inserting sum lines and separators,
 * and AddMblToMblData is the one place where a line becomes MblData rows. A skipped-line offset
 * passed by ref is shared along that chain for each block.
 */
using System;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Logics.Calculation;
using AVAAbrechnung.Reporting.DataTypes;
using LanbeVio.AvaText.DevX;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Logics.Parser;
using LanbeVio.Reporting;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Logics;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.XtraRichEdit;
using AvaDataControl = LanbeVio.DataControl;
using AVAAbrechnung.KostenMengen;
using LanbeVio.DataTypes;
using LanbeVio.Config.Datatypes;
using LanbeVio.Reporting.Layout;
using AVAAbrechnung.Properties;
using static LanbeVio.Logics.Calculations.CalcEnums;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Reporting
{
    /// <summary>
    /// Stateless helpers: every input comes in through parameters, and the only state carried
    /// between calls is the MblDataCollection being filled and the ref line offset.
    /// </summary>
    public static class ReportDataCreatorExt
    {
        #region Special positionsprint

        /// <summary>
        /// Produces invoice position rows for one AZ. It returns null when the resource cannot be
        /// created; later errors are only reported through ae, and the result of
        /// CreateReportPositions is returned as is.
        /// </summary>
        public static PositionDataCollection ReportAbrePositionen(AvaDataControl dc, PrintOutputType ptt, List<Position> posColSorted, AuswertungsZeitraum currentAz, DruckParamsPositionAbrechnung dp, bool unstructured, AvaError ae)
        {
            var resource = new AvaResource(ptt, dp, ae);
            // AvaResource reports failure through ae rather than by throwing, so ae is checked
            // before the rich-edit server and parser are set up.
            if (!ae.IsSuccessful())
            {
                return null;
            }

            var reServer = ReportUtils.InitRichEditDocumentServerContent(dp);
            // The IRefItem string is the label handed to the parser for this print context; each
            // report method passes its own.
            var pp = new ParseParamsDevX(dp, dp.FStandard, new IRefItem("Rechnungs-Ausdruck"), ae);
            var posData = new InitData.PosDataInitPositionsRechnung(dc, currentAz, reServer, pp, dp, resource, ae);
            return ReportDataCreator.CreateReportPositions(posData, posColSorted, unstructured, ae);
        }

        /// <summary>
        /// Same flow as the invoice report, but the output type is fixed to SollIstVergleich and
        /// the computed Soll-Ist values are handed to the InitData object.
        /// </summary>
        public static PositionDataCollection ReportSollIst(AvaDataControl dc, List<Position> posColSorted, CalculatedSollIst csi, AuswertungsZeitraum currentAz, DruckParamsPositionSollIst dp, bool unstructured, AvaError ae)
        {
            var resource = new AvaResource(LanbeVio.Config.Datatypes.PrintEnums.PrintOutputType.SollIstVergleich, dp, ae);
            if (!ae.IsSuccessful())
            {
                return null;
            }

            var reServer = ReportUtils.InitRichEditDocumentServerContent(dp);
            var pp = new ParseParamsDevX(dp, dp.FStandard, new IRefItem("SOLL-IST-Vergleich-Ausdruck"), ae);
            var posData = new InitData.PosDataInitPositionsSollIst(dc, currentAz, csi, reServer, pp, dp, resource, ae) { Csi = csi };
            return ReportDataCreator.CreateReportPositions(posData, posColSorted, unstructured, ae);
        }

        /// <summary>
        /// Produces LV position rows. The sorted list is still passed to CreateReportPositions,
        /// which keeps the print order.
        /// </summary>
        public static PositionDataCollection ReportLvPositionen(AvaDataControl dc, PrintOutputType ptt, List<Position> posColSorted, List<ICalcGroup> auftragList, PositionsLueckenDictionary posLuecken, DruckParamsPosition dp, bool unstructured, AvaError ae)
        {
            var resource = new AvaResource(ptt, dp, ae);
            if (!ae.IsSuccessful())
            {
                return null;
            }

            var reServer = ReportUtils.InitRichEditDocumentServerContent(dp);
            var pp = new ParseParamsDevX(dp, dp.FStandard, new IRefItem("LV-Ausdruck"), ae);
            var positions = new PositionCollection();
            // GetA2063VorbemerkungskennzeichenIndexes takes a PositionCollection, so the sorted
            // list is copied into one just for that call.
            foreach (var position in posColSorted)
            {
                positions.Add(position);
            }
            var posData = new InitData.PosDataInitPositionsAbreLv(dc, dc.AbreData, auftragList, posLuecken, LogicItemLoad.GetA2063VorbemerkungskennzeichenIndexes(positions), null, reServer, pp, dp, resource, ae);
            return ReportDataCreator.CreateReportPositions(posData, posColSorted, unstructured, ae);
        }

        /// <summary>
        /// Produces cost/quantity evaluation rows from a KmDataCollection. The positions come from
        /// kmData, and the unstructured flag is always true here.
        /// </summary>
        public static PositionDataCollection ReportKma(AvaDataControl dc, KmDataCollection kmData, DruckParamsPositionKmA dp, AvaError ae)
        {
            var resource = new AvaResource(PrintOutputType.KostenMengenAuswertung, dp, ae);
            if (!ae.IsSuccessful())
            {
                return null;
            }
            var reServer = ReportUtils.InitRichEditDocumentServerContent(dp);
            var pp = new ParseParamsDevX(dp, dp.FStandard, new IRefItem("Kostenmengenauswertung-Ausdruck"), ae);
            var posData = new InitData.PosDataInitPositionsKma(dc, kmData.GetPositions(), reServer, pp, dp, resource, ae);
            return ReportDataCreator.CreateReportPositions(posData, kmData.ToList(), true, ae);
        }

        /// <summary>
        /// Maps PositionData.Id to a MengeEinheitData row, sorted by Id. Only entries that have a
        /// non-empty PosIndex and a unit are included. A repeated Id makes SortedDictionary.Add
        /// throw.
        /// </summary>
        public static SortedDictionary<int, MengeEinheitData> ReportMengeEinheit(PositionDataCollection positionPrint, DruckParamsPosition dp)
        {
            SortedDictionary<int, MengeEinheitData> result = new SortedDictionary<int, MengeEinheitData>();
            foreach (PositionData pd in positionPrint)
            {
                if (!string.IsNullOrEmpty(pd.PosIndex) && pd.HasEinheit)
                {
                    var mege = new MengeEinheitData(pd, dp);
                    result.Add(pd.Id, mege);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the conversion-percentage table. Each price period's ActiveLeistungszeitraeume
        /// are consumed in order through the cursor ltEnum, one per row, and only those used by the
        /// positions are shown. Only the first row of a period shows the period Id. Any used Lz
        /// left over after the percentage rows get rows of their own. Fixed-price Leistungsteile
        /// come last.
        /// </summary>
        public static List<UmrechnungsprozenteData> ReportUmrechnungsprozenteOverview(PreisperiodeCollection preisperioden, LeistungsteilCollection fixedPriceLts, PositionCollection positions, LayoutParams layout, AvaResource resource)
        {
            // The set of Lz that the positions actually use; every Lz printed below must be in it.
            var activeLeistungszeitraeume = LogicAbreProject.GetActiveLzCol(positions, null);
            // The distinct Leistungsteile of the positions, used to filter both the percentage
            // entries and the fixed-price rows.
            var lts = positions.Select(x => x.Leistungsteil).Distinct().ToList();
            var data = new List<UmrechnungsprozenteData>();

            foreach (var pp in preisperioden)
            {
                // Periods without percentage entries are skipped, except the period with Id 0.
                if (pp.PercentChangePerLt.Count != 0 || pp.Id == 0)
                {
                    var ltEnum = 0;
                    var firstLine = true;

                    // Reached only for period 0 when it has no entries: one row with both shares
                    // at 0%, showing the first used Lz.
                    if (pp.PercentChangePerLt.Count == 0)
                    {
                        var uData = new UmrechnungsprozenteData()
                        {
                            Preisperiode = pp.Id.ToString()
                        };

                        // Finds the first used Lz. ltEnum is increased before the break so the
                        // trailing loop does not repeat it. Example: Lz list [A,B,C] with B and C
                        // used: A is skipped, B is taken, ltEnum becomes 2, and C later gets its
                        // own row.
                        for (; pp.ActiveLeistungszeitraeume.Count > ltEnum; ltEnum++)
                        {
                            if (activeLeistungszeitraeume.Contains(pp.ActiveLeistungszeitraeume[ltEnum]))
                            {
                                uData.Leistungszeitraum = pp.ActiveLeistungszeitraeume[ltEnum].ToString();
                                ltEnum++;
                                break;
                            }
                        }
                        // No used Lz in this period, so the row shows the resource placeholder
                        // text instead of a blank.
                        if (string.IsNullOrEmpty(uData.Leistungszeitraum))
                        {
                            uData.Leistungszeitraum = resource.GetString("Rechnung_Umrechnungsprozente_LzNichtVerwendet");
                        }

                        uData.Preisanteil1 = (decimal.Zero).DecimalToString(layout.NfpMengen, 4) + "%";
                        uData.Preisanteil2 = (decimal.Zero).DecimalToString(layout.NfpMengen, 4) + "%";
                        data.Add(uData);
                        firstLine = false;
                    }

                    // One row per Leistungsteil entry that occurs in the positions. Value[0] and
                    // Value[1] are printed as the two shares with four decimals and a percent
                    // sign.
                    foreach (var kvp in pp.PercentChangePerLt)
                    {
                        if (lts.Contains(kvp.Key))
                        {
                            var uData = new UmrechnungsprozenteData()
                            {
                                Preisperiode = firstLine ? pp.Id.ToString() : "",
                                Leistungsteil = kvp.Key,
                                Preisanteil1 = kvp.Value[0].DecimalToString(layout.NfpMengen, 4) + "%",
                                Preisanteil2 = kvp.Value[1].DecimalToString(layout.NfpMengen, 4) + "%"
                            };

                            // Moves the cursor forward to the next used Lz and attaches it to this
                            // row, passing over unused ones. When the list is exhausted, the row
                            // keeps no Lz.
                            while (pp.ActiveLeistungszeitraeume.Count > ltEnum)
                            {
                                if (activeLeistungszeitraeume.Contains(pp.ActiveLeistungszeitraeume[ltEnum]))
                                {
                                    uData.Leistungszeitraum = pp.ActiveLeistungszeitraeume[ltEnum].ToString();
                                }
                                ltEnum++;
                                if (!string.IsNullOrEmpty(uData.Leistungszeitraum))
                                {
                                    break;
                                }
                            }
                            // Only the period's first row gets the placeholder; later rows without
                            // an Lz stay blank.
                            if (firstLine && string.IsNullOrEmpty(uData.Leistungszeitraum))
                            {
                                uData.Leistungszeitraum = resource.GetString("Rechnung_Umrechnungsprozente_LzNichtVerwendet");
                            }
                            firstLine = false;
                            data.Add(uData);
                        }
                    }

                    // Used Lz that were not matched to a percentage row are printed as rows
                    // holding only the Lz.
                    while (pp.ActiveLeistungszeitraeume.Count > ltEnum)
                    {
                        if (activeLeistungszeitraeume.Contains(pp.ActiveLeistungszeitraeume[ltEnum]))
                        {
                            var uData = new UmrechnungsprozenteData()
                            {
                                Leistungszeitraum = pp.ActiveLeistungszeitraeume[ltEnum].ToString()
                            };
                            data.Add(uData);
                        }
                        ltEnum++;
                    }
                }
            }

            // Fixed-price Leistungsteile used by the positions are added after all periods,
            // labelled with the Fixpreis resource text and 0% for both shares.
            foreach (var lt in fixedPriceLts)
            {
                if (lts.Contains(lt.Index))
                {
                    var lastUd = new UmrechnungsprozenteData()
                    {
                        Preisperiode = resource.GetString("Rechnung_Umrechnungsprozente_Fixpreis"),
                        Leistungsteil = lt.Index,
                        Preisanteil1 = decimal.Zero.DecimalToString(layout.NfpMengen, 4) + "%",
                        Preisanteil2 = decimal.Zero.DecimalToString(layout.NfpMengen, 4) + "%"
                    };
                    data.Add(lastUd);
                }
            }
            return data;
        }

        /// <summary>
        /// Builds the Soll-Ist summary. A row is added only for a non-zero order sum or invoice
        /// sum. Amounts are formatted with NfpPreise and percentages with NfpMengen.
        /// </summary>
        public static List<SollIstOverviewData> ReportSollIstOverview(CalculatedSollIst csi, DruckParamsPositionSollIst dp, AvaResource resource)
        {
            var ret = new List<SollIstOverviewData>();
            if (csi.Auftragssumme != decimal.Zero)
            {
                ret.Add(new SollIstOverviewData()
                {
                    Title = resource.GetString("SollIst_Auftragsssumme"),
                    Betrag = csi.Auftragssumme.DecimalToString(dp.NfpPreise)
                });
            }
            if (csi.Rechnungssumme != decimal.Zero)
            {
                ret.Add(new SollIstOverviewData()
                {
                    Title = resource.GetString("SollIst_Abrechnungssumme"),
                    Betrag = csi.Rechnungssumme.DecimalToString(dp.NfpPreise),
                    Percent = csi.RechnungssummePercent.DecimalToString(dp.NfpMengen) + "%"
                });
            }
            // When the difference is zero, a single "no differences" row at 100% is added instead
            // of the difference rows.
            if (csi.Differenzbetrag != decimal.Zero)
            {
                ret.Add(new SollIstOverviewData()
                {
                    Title = resource.GetString("SollIst_Differenzbetrag"),
                    Differenzbetrag = csi.Differenzbetrag.DecimalToString(dp.NfpPreise),
                    Gesamtprozent = csi.DifferenzbetragPercent.DecimalToString(dp.NfpMengen) + "%"
                });
                // The over- and under-run rows are added together, and only when both values are
                // non-zero.
                if (csi.Ueberschreitungen != decimal.Zero && csi.Unterschreitungen != decimal.Zero)
                {
                    ret.Add(new SollIstOverviewData()
                    {
                        Title = resource.GetString("SollIst_Ueberschreitungen"),
                        Differenzbetrag = csi.Ueberschreitungen.DecimalToString(dp.NfpPreise),
                        Gesamtprozent = csi.UeberschreitungenPercent.DecimalToString(dp.NfpMengen) + "%"
                    });
                    ret.Add(new SollIstOverviewData()
                    {
                        Title = resource.GetString("SollIst_Unterschreitungen"),
                        Differenzbetrag = csi.Unterschreitungen.DecimalToString(dp.NfpPreise),
                        Gesamtprozent = csi.UnterschreitungenPercent.DecimalToString(dp.NfpMengen) + "%"
                    });
                }
            }
            else
            {
                ret.Add(new SollIstOverviewData()
                {
                    Title = resource.GetString("SollIst_KeineDifferenzen"),
                    Percent = "100%"
                });
            }
            return ret;
        }
        #endregion




        /// <summary>
        /// Returns one MblDataCollection per printed block. The Mode setting decides the layout:
        /// CompactAmBl and Summary merge everything into one sheet, while Detail prints per AZ a
        /// global auxiliary block followed by that AZ's sheets.
        /// </summary>
        public static List<MblDataCollection> CreateAmBlPrint(AvaDataControl dc, AbreProjectData abreData, AbreAmBlCollection amBlCollection, DruckParamsAusmassblatt dp, AvaError ae)
        {
            var printList = new List<MblDataCollection>();
            // The parameter is reassigned to the result of ItemCopy, and every later flag change,
            // line removal and recalculation is made on that returned collection.
            amBlCollection = (AbreAmBlCollection)amBlCollection.ItemCopy();

            foreach (AbreAmBl amBl in amBlCollection)
            {
                // In OriginalSumme mode updated values are ignored and the updated lines are
                // removed from both the auxiliary and main line lists before recalculating. The
                // sums then come from the original lines only.
                amBl.IgnoreUpdatedValues = dp.MengenMode == AusmassblattMengenMode.OriginalSumme;
                if (dp.MengenMode == AusmassblattMengenMode.OriginalSumme)
                {
                    foreach (MbLine mbl in amBl.Hilfsberechnung)
                    {
                        mbl.RemoveUpdatedLine();
                    }
                    foreach (MbLine mbl in amBl.AmBr)
                    {
                        mbl.RemoveUpdatedLine();
                    }
                }
                // Recalculation runs for every sheet in every mode and must follow the removals,
                // otherwise results would still include the updated lines.
                amBl.ReAssembleCalculate(MbType.AbrechnungHilfsberechnung, ae);
            }

            if (dp.Mode == MbProtocolMode.CompactAmBl)
            {
                // Merged sheets are marked as processed, which turns on duplicate position
                // skipping in AddMblToMblData.
                AbreAmBl amBl = LogicAmBl.MergeAllPosition(amBlCollection, dp.MengenMode, ae);
                AbreAmBlToReportData(dc, dp, amBl, printList, processedAmBrs: true, ae);
            }
            else if (dp.Mode == MbProtocolMode.Summary)
            {
                AbreAmBl amBl = LogicAmBl.MergeAllSum(amBlCollection, dp.MengenMode, dp.PrintSummenblattAmBlNumber, dp.PrintSummenblattAmBlName, dp.PrintSummenblattAmBlResult, dp.PrintOnlyCorrectedPositions, ae);
                AbreAmBlToReportData(dc, dp, amBl, printList, processedAmBrs: true, ae);
            }
            else if (dp.Mode == MbProtocolMode.Detail)
            {
                foreach (var currentAz in abreData.AzCol)
                {
                    // Matching uses the sheet's Az, so a sheet whose Az is not in abreData.AzCol
                    // does not appear in Detail mode.
                    IEnumerable<AbreAmBl> amBlForSpecificAz = amBlCollection.Where(x => x.Az == currentAz);
                    var azGlobalHilfsberechnung = currentAz.GlobalHilfsberechnung;
                    // The AZ-wide auxiliary calculation gets its own block before the sheets,
                    // titled with the AZ index, and only when it has lines.
                    if (azGlobalHilfsberechnung != null && azGlobalHilfsberechnung.Count > 0)
                    {
                        var mblData = new MblDataCollection() { MbTitle = string.Format(Resources.ReportDataCreatorExt_GlobalAuxillaryCalcAzX, currentAz.Index) };

                        // Each block starts its skipped-line offset at zero.
                        var relativeLineOffset = 0;
                        foreach (var mbl in currentAz.GlobalHilfsberechnung)
                        {
                            AddMblToMblData(mbl, null, mblData, dp, ref relativeLineOffset, processedAmBl: false);
                        }
                        printList.Add(mblData);
                    }

                    foreach (AbreAmBl amBl in amBlForSpecificAz)
                    {
                        AbreAmBlToReportData(dc, dp, amBl, printList, processedAmBrs: false, ae);
                    }
                }
            }

            return printList;
        }

        /// <summary>
        /// Converts one sheet into a single MblDataCollection: auxiliary lines first, then main
        /// lines with optional sum lines and separators. The collection is added to result only if
        /// it has at least one row.
        /// </summary>
        private static void AbreAmBlToReportData(AvaDataControl dc, DruckParamsAusmassblatt dp, AbreAmBl amBl, List<MblDataCollection> result, bool processedAmBrs, AvaError ae)
        {
            var kmdColl = new KmDataCollection();
            var settings = new KmaSettings(dp);

            // Prices are looked up only when PrintPreise is set. Lines without an AmBl reference
            // are pointed at this sheet first so InitFromAmBr can resolve them. Otherwise kmdColl
            // stays empty, so kd is null everywhere and no prices are printed.
            if (dp.PrintPreise)
            {
                foreach (var mbl in amBl.AmBr)
                {
                    if (mbl.AmBlReference == null)
                    {
                        mbl.AmBlReference = amBl;
                    }
                }

                kmdColl = KmDataCollection.InitFromAmBr(dc, amBl.AmBr, settings, new RechnungRestriction(), ae);
            }

            var result_amBl = new MblDataCollection()
            {
                MbTitle = amBl.AmBr.Title.Text,
                MaxPreis = kmdColl.GetGesamtpreis()
            };

            var relativeLineOffset = 0;
            // The auxiliary part prints its title and lines unprocessed, so duplicate position
            // skipping never applies to it.
            if (amBl.Hilfsberechnung.Count > 0)
            {
                AddMblToMblData(amBl.Hilfsberechnung.Title, null, result_amBl, dp, ref relativeLineOffset, processedAmBl: false);
                foreach (var mbl in amBl.Hilfsberechnung)
                {
                    AddMblToMblData(mbl, null, result_amBl, dp, ref relativeLineOffset, processedAmBl: false);
                }
            }

            // The offset is reset so the main lines count skipped duplicates independently of the
            // auxiliary part.
            relativeLineOffset = 0;
            if (amBl.AmBr.Count > 0)
            {
                //Add title
                if (amBl.Hilfsberechnung.Count > 0)
                {
                    AddMblToMblData(amBl.AmBr.Title, null, result_amBl, dp, ref relativeLineOffset, processedAmBl: false);
                }

                // These lists hold the position, Lz and Akz indexes whose sum line was already
                // printed, so each sum line appears only once per sheet.
                var printedAkz = new List<string>();
                var printedLz = new List<string>();
                var printedPos = new List<string>();

                // The last sheet that a separator was printed for; it is shared with
                // AddPositionAmBlSeparatorIfNeeded by ref.
                AbreAmBl? lastPrintedSourceAmBl = null;

                foreach (var mbl in amBl.AmBr)
                {
                    KmData kmd = null;
                    if (kmdColl.Count > 0)
                    {
                        var mblPosition = mbl as MblPosition;
                        if (mblPosition != null && mblPosition?.GetPosRef(false) != null)
                        {
                            // The key has to match the one the KmData entries were built with.
                            // With SortByAmBl it gets a "number|" prefix. The AZ index is taken
                            // from the line's own referenced sheet, then this sheet, then the
                            // project's current AZ.
                            var amblIndex = settings.SortByAmBl ? amBl.AmBlNumber + "|" : "";
                            var currentAzIndex = ((mbl.AmBlReference as AbreAmBl)?.Az?.Index ?? amBl.Az?.Index) ?? dc.AbreData.CurrentAz.Index;
                            var kmDataIndex = KmData.GetIndex(amblIndex, mblPosition.GetPosRef(false).PrintPosNumber(), currentAzIndex, mbl.GetLz(false), mbl.GetAkz(false), settings.SortByAmBl ? amBl.AmBlNumber : "", settings.SortRanks);
                            if (kmdColl.Contains(kmDataIndex))
                            {
                                kmd = kmdColl[kmDataIndex];
                            }
                        }
                    }

                    var mblPos = mbl as MblPosition;
                    if (mblPos != null)
                    {
                        var posIndex = mblPos.GetPosRef(false)?.PosIndex ?? "";
                        var posAkzIndexes = amBl.GetAkzIndexesForPosition(mblPos.GetPosRef(false));
                        var posLzIndexes = amBl.GetLzIndexesForPosition(mblPos.GetPosRef(false));

                        // Key into PosAkzLzMap: the position index, Lz and Akz concatenated.
                        var lineId = posIndex + mbl.GetLz(false) + mbl.GetAkz(false);

                        // The position sum line is printed before the position's line, once per
                        // position. It appears only when the position has more lines than share
                        // this line's Lz/Akz combination. Example: 3 lines, 2 of them with this
                        // combination: 3 > 2, so a sum line is printed.
                        if (dp.PrintPositionSumLine && amBl.PosMap.TryGetValue(posIndex, out var mblList) && amBl.PosAkzLzMap.TryGetValue(lineId, out var containedInDetailPos) && !printedPos.Contains(posIndex))
                        {
                            if (mblList.Count > containedInDetailPos.Count)
                            {
                                AddSumLines(mblList, "", "", kmd, result_amBl, ref relativeLineOffset, dp);
                                printedPos.Add(posIndex);
                            }
                        }

                        // Per-Lz sum lines use the same more-lines-than-subset test. The virtual
                        // line shows the Lz and leaves the Akz blank.
                        if (dp.PrintPositionAllLzSumLine)
                        {
                            foreach (var lzIndex in posLzIndexes)
                            {
                                if (amBl.PosMap.TryGetValue(posIndex, out var mblListLz) && amBl.PosLzMap.TryGetValue(lzIndex, out var containedInDetailLzPos) && !printedLz.Contains(lzIndex))
                                {
                                    if (mblListLz.Count > containedInDetailLzPos.Count)
                                    {
                                        AddSumLines(containedInDetailLzPos, containedInDetailLzPos.First().GetLz(false), "", kmd, result_amBl, ref relativeLineOffset, dp);
                                        printedLz.Add(lzIndex);
                                    }
                                }
                            }
                        }

                        // Per-Akz sum lines mirror the Lz case; they show the Akz and leave the Lz
                        // blank.
                        if (dp.PrintPositionAllAkzSumLine)
                        {
                            foreach (var akzIndex in posAkzIndexes)
                            {
                                if (amBl.PosMap.TryGetValue(posIndex, out var mblListAkz) && amBl.PosAkzMap.TryGetValue(akzIndex, out var containedInDetailAkzPos) && !printedAkz.Contains(akzIndex))
                                {
                                    if (mblListAkz.Count > containedInDetailAkzPos.Count)
                                    {
                                        AddSumLines(containedInDetailAkzPos, "", containedInDetailAkzPos.First().GetAkz(false), kmd, result_amBl, ref relativeLineOffset, dp);
                                        printedAkz.Add(akzIndex);
                                    }
                                }
                            }
                        }
                    }

                    // Separators come before non-position lines but after position lines, so a
                    // source sheet change is marked right after the position line.
                    if (!(mbl is MblPosition))
                    {
                        AddPositionAmBlSeparatorIfNeeded(mbl, result_amBl, dp, ref relativeLineOffset, ref lastPrintedSourceAmBl);
                    }

                    // processedAmBrs is true only for the merged modes, where equal consecutive
                    // position rows are collapsed.
                    AddMblToMblData(mbl, kmd, result_amBl, dp, ref relativeLineOffset, processedAmBl: processedAmBrs);

                    if (mbl is MblPosition)
                    {
                        AddPositionAmBlSeparatorIfNeeded(mbl, result_amBl, dp, ref relativeLineOffset, ref lastPrintedSourceAmBl);
                    }
                }
            }

            if (result_amBl.Data.Count > 0)
            {
                result.Add(result_amBl);
            }
        }

        /// <summary>
        /// Adds a title row naming the source sheet each time it changes. This happens only in
        /// CompactAmBl when number or name printing is on, and only for lines referencing an
        /// AbreAmBl. Sheets are compared by reference.
        /// </summary>
        private static void AddPositionAmBlSeparatorIfNeeded(MbLine mbl, MblDataCollection amBlList, DruckParamsAusmassblatt dp, ref int offsetSkippedLines, ref AbreAmBl? lastPrintedSourceAmBl)
        {
            if (dp.Mode != MbProtocolMode.CompactAmBl)
            {
                return;
            }

            if (!dp.PrintSummenblattAmBlNumber && !dp.PrintSummenblattAmBlName)
            {
                return;
            }

            if (!(mbl.AmBlReference is AbreAmBl sourceAmBl))
            {
                return;
            }

            if (sourceAmBl == lastPrintedSourceAmBl)
            {
                return;
            }

            var separatorText = BuildPositionAmBlSeparatorText(sourceAmBl, dp);
            if (string.IsNullOrWhiteSpace(separatorText))
            {
                return;
            }

            // The separator row goes through the processed path, so it gets the current
            // skipped-line offset. The last-printed sheet is updated only when a row was actually
            // added.
            AddMblToMblData(new MblTitel()
            {
                Title = separatorText
            }, null, amBlList, dp, ref offsetSkippedLines, processedAmBl: true);
            lastPrintedSourceAmBl = sourceAmBl;
        }

        /// <summary>
        /// Joins the sheet number and name with " - ", including each one only when its print flag
        /// is set and it is not blank. It returns an empty string when neither applies, and the
        /// caller then adds nothing.
        /// </summary>
        private static string BuildPositionAmBlSeparatorText(AbreAmBl amBl, DruckParamsAusmassblatt dp)
        {
            var textParts = new List<string>();
            if (dp.PrintSummenblattAmBlNumber && !string.IsNullOrWhiteSpace(amBl.AmBlNumber))
            {
                textParts.Add(amBl.AmBlNumber);
            }

            if (dp.PrintSummenblattAmBlName && !string.IsNullOrWhiteSpace(amBl.AmBlName))
            {
                textParts.Add(amBl.AmBlName);
            }

            return string.Join(" - ", textParts);
        }

        /// <summary>
        /// Builds virtual sum lines from a copy of the first line, so the list must not be empty.
        /// Updated data is removed, Lz and Akz are overwritten (an empty string leaves them blank)
        /// and the correction is cleared.
        /// </summary>
        private static void AddSumLines(List<MblPosition> positions, string lz, string akz, KmData? kd, MblDataCollection amBlList, ref int offsetSkippedLines, DruckParamsAusmassblatt dp)
        {
            var originalLine = (MblPosition)positions[0].Copy();
            originalLine.RemoveUpdatedLine();
            originalLine.SetLz(lz);
            originalLine.SetAkz(akz);
            originalLine.IsVirtualSumLine = true;
            originalLine.Correction = new MblCorrection();

            // The copy is taken after the overrides, so both lines share Lz, Akz and the virtual
            // flag.
            var updatedLine = (MblPosition)originalLine.Copy();
            //Calculate sums
            decimal origSum = 0;
            decimal updateSum = 0;

            // NewLine results count only in origSum, RemoveLine results only in updateSum, and all
            // others in both. Example: 5 unchanged, 2 NewLine, 3 RemoveLine gives origSum 7 and
            // updateSum 8.
            foreach (var mbl in positions)
            {
                if (mbl.Correction.Type == MblCorrection.LineType.NewLine)
                {
                    origSum += mbl.GetResult(false);
                }
                else if (mbl.Correction.Type == MblCorrection.LineType.RemoveLine)
                {
                    updateSum += mbl.GetResult(false);
                }
                else
                {
                    origSum += mbl.GetResult(false);
                    updateSum += mbl.GetResult(false);
                }
            }
            // As the code stands, originalLine holds updateSum and updatedLine holds origSum; with
            // the example they get 8 and 7.
            originalLine.SetResult(updateSum);

            // When the sums differ, mode None prints both lines as a removed/new pair,
            // UpdatedSumme prints only updatedLine and OriginalSumme prints only originalLine.
            // Other modes add nothing. Equal sums give one unmarked line.
            if (origSum != updateSum)
            {
                originalLine.Correction = new MblCorrection() { Type = MblCorrection.LineType.RemoveLine };
                updatedLine.Correction = new MblCorrection() { Type = MblCorrection.LineType.NewLine, IsResultChanged = true }; //IsResultChanged redundant here
                updatedLine.SetResult(origSum);

                if (dp.MengenMode == AusmassblattMengenMode.None)
                {
                    AddMblToMblData(originalLine, kd, amBlList, dp, ref offsetSkippedLines, processedAmBl: true);
                    AddMblToMblData(updatedLine, kd, amBlList, dp, ref offsetSkippedLines, processedAmBl: true);
                }
                else if (dp.MengenMode == AusmassblattMengenMode.UpdatedSumme)
                {
                    AddMblToMblData(updatedLine, kd, amBlList, dp, ref offsetSkippedLines, processedAmBl: true);
                }
                else if (dp.MengenMode == AusmassblattMengenMode.OriginalSumme)
                {
                    AddMblToMblData(originalLine, kd, amBlList, dp, ref offsetSkippedLines, processedAmBl: true);
                }
            }
            else
            {
                AddMblToMblData(originalLine, kd, amBlList, dp, ref offsetSkippedLines, processedAmBl: true);
            }
        }

        /// <summary>
        /// Turns one line into zero or more MblData rows according to the quantity mode and the
        /// processed flag, then appends catalogue formula detail rows. An early return also skips
        /// the detail rows.
        /// </summary>
        private static void AddMblToMblData(MbLine mblSource, KmData? kd, MblDataCollection result, DruckParamsAusmassblatt dp, ref int offsetSkippedLines, bool processedAmBl = false)
        {
            var preis = (decimal?)null;

            // Comment lines are left out of compact sheets unless PrintAmBlKommentarLines is set.
            if (dp.Mode == MbProtocolMode.CompactAmBl && !dp.PrintAmBlKommentarLines && mblSource.LType == MbLineType.Kommentar)
            {
                return;
            }

            // Price is the KmData Gesamtpreis times the line result; in OriginalSumme the result
            // is read with true. It is rounded to two places away from zero, so 12.345 becomes
            // 12.35.
            if (kd != null)
            {
                preis = kd.Preis!.Gesamtpreis * mblSource.GetResult(dp.MengenMode == AusmassblattMengenMode.OriginalSumme);
                preis = Math.Round(preis.Value, 2, MidpointRounding.AwayFromZero);
            }

            // OriginalSumme adds exactly one row for the line, always with offset 0.
            if (dp.MengenMode == AusmassblattMengenMode.OriginalSumme)
            {
                result.Data.Add(new MblData(mblSource, preis, dp, true, 0));
            }
            else if (dp.MengenMode == AusmassblattMengenMode.UpdatedSumme)
            {
                // In UpdatedSumme a removed line is shown as its updated version.
                if (mblSource.Correction.Type == MblCorrection.LineType.RemoveLine)
                {
                    var mblData = new MblData(mblSource.GetUpdatedMbl(), preis, dp, true, 0);
                    mblData.InitCorrection(mblSource.GetUpdatedMbl(), dp.Mode == MbProtocolMode.Summary);
                    result.Data.Add(mblData);
                }
                else
                {
                    var mblData = new MblData(mblSource, preis, dp, !(mblSource is MblAbrePosition { UpdatedPosition: null }), 0);
                    mblData.InitCorrection(mblSource, dp.Mode == MbProtocolMode.Summary);

                    // In Detail with PrintOnlyCorrectedPositions an uncorrected row is dropped. It
                    // is kept only when the line is an MblAbrePosition with at least one assigned
                    // line whose correction is not empty; the null case (not an MblAbrePosition)
                    // also drops it.
                    if (!mblData.IsCorrected && dp.PrintOnlyCorrectedPositions && dp.Mode == MbProtocolMode.Detail)
                    {
                        if ((mblSource as MblAbrePosition)?.GetAssignedLines().All(a => a.Correction.IsEmpty()) is null or true)
                        {
                            return;
                        }
                    }
                    result.Data.Add(mblData);
                }
            }
            else
            {
                // Other modes apply the same filter, but only to lines marked NoChanges whose
                // result has not changed.
                if (mblSource.Correction.Type == MblCorrection.LineType.NoChanges && !mblSource.Correction.IsResultChanged && dp.Mode == MbProtocolMode.Detail && dp.PrintOnlyCorrectedPositions)
                {
                    if ((mblSource as MblAbrePosition)?.GetAssignedLines().All(a => a.Correction.IsEmpty()) is null or true)
                    {
                        return;
                    }
                }

                if (processedAmBl)
                {
                    var lineToAdd = new MblData(mblSource, preis, dp, true, offsetSkippedLines);

                    // In processed sheets a position row equal in content to the last position row
                    // is skipped. offsetSkippedLines counts it so later rows get the shifted
                    // offset.
                    if (lineToAdd.Type == MbLineType.Position && result.Data.LastOrDefault(x => x.Type == MbLineType.Position)?.IsContentEqual(lineToAdd) == true)
                    {
                        offsetSkippedLines++;
                        return;
                    }

                    result.Data.Add(lineToAdd);
                    lineToAdd.InitCorrection(mblSource, dp.Mode == MbProtocolMode.Summary);
                }
                else
                {
                    var mblData = new MblData(mblSource, preis, dp, !(mblSource is MblAbrePosition { UpdatedPosition: null }), 0);
                    // An unprocessed line's first row is added when the line is its own updated
                    // version or has text.
                    if (mblSource.GetUpdatedMbl() == mblSource || !string.IsNullOrEmpty(mblData.Text))
                    {
                        result.Data.Add(mblData);
                    }
                    mblData.InitCorrection(mblSource, false);

                    // A second row for the updated version is added for NewLine lines, for
                    // non-position lines whose two results differ, and for any line whose Akz, Lz,
                    // Var or text differs between the false and true variants.
                    if ((mblSource.Correction.Type == MblCorrection.LineType.NewLine || ((mblSource.GetResult(false) != mblSource.GetResult(true) && mblSource.LType != MbLineType.Position) || (mblSource.GetAkz(false) != mblSource.GetAkz(true) || mblSource.GetLz(false) != mblSource.GetLz(true) || mblSource.GetVar(false) != mblSource.GetVar(true) || mblSource.GetText(false) != mblSource.GetText(true)))))
                    {
                        var secondLine = new MblData(mblSource.GetUpdatedMbl(), preis, dp, true, 0);
                        secondLine.InitCorrection(mblSource.GetUpdatedMbl(), false);
                        result.Data.Add(secondLine);
                    }
                }
            }

            // With PrintCatalogueFormulaComponents set, a non-free MblFormel or MblHilfsberechnung
            // gets one extra row per detail entry, numbered from 0.
            if (dp.PrintCatalogueFormulaComponents && mblSource is MblFormel mblFormel && !mblFormel.IsFreieFormel)
            {
                List<string[]> details = mblFormel.Formula.ToDetailDisplay();
                for (int i = 0; i < details.Count; i++)
                {
                    result.Data.Add(new MblData(mblSource, details[i], i));
                }
            }
            else if (dp.PrintCatalogueFormulaComponents && mblSource is MblHilfsberechnung mblHb && !mblHb.IsFreieFormel)
            {
                List<string[]> details = mblHb.Formula.ToDetailDisplay();
                for (int i = 0; i < details.Count; i++)
                {
                    result.Data.Add(new MblData(mblSource, details[i], i));
                }
            }
        }
    }
}
