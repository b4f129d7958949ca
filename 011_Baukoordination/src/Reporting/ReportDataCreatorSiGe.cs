/*
 * Turns SiGe project items and schedule items into flat rows for reports. The first
 * ReportSiGePositionen overload narrows the positions to those reached by shared measures and
 * hands them to the second. The second walks the list in order, numbers rows by print mode,
 * adjusts levels and derives each row's parent from level changes between neighbouring items. The
 * first CreateBauzeitplan overload hangs each measure's time spans under its Bauteil, Leistung and
 * Gefaehrdung header rows, merges rows that UniteDuplicates finds equal once hidden levels are
 * blanked, and numbers the result. The second overload filters BauzeitItemCollection entries by
 * level, recomputes group date ranges from their children, clips spans to a user window and
 * numbers them.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Bauzeit;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Logics;
using Baukoordination.DataTypes;
using DevExpress.XtraRichEdit.Fields;
using static LanbeVio.Reporting.DataTypes.BauzeitData;
using static Baukoordination.DataTypes.SiGeItem;
using PrintContentNummerierung = LanbeVio.Config.Datatypes.PrintEnums.PrintContentNummerierung;
using PrintOutputType = LanbeVio.Config.Datatypes.PrintEnums.PrintOutputType;

namespace Baukoordination.Reporting;

public static class ReportDataCreatorSiGe
{
    /// <summary>
    /// Collects the Index of every affected Leistung, plus the indexes of copies carrying the
    /// measure's Gefaehrdung and Massnahme. It then keeps only positions with a collected Index,
    /// and all Bauteil rows, before delegating with the filtered list in the original order.
    /// </summary>
    public static PositionDataCollection ReportSiGePositionen(DataControl dc, SiGeClass siGe, List<SiGeItemProjekt> positions,
    List<Baukoordination.DataTypes.SiGeItemProjektMain.SiGeGemeinsamMassnahme> positionsGem, DruckParamsPositionSiGe dp, AvaError ae, ref Dictionary<int, List<SiGePrintGewerk>>? leistungen)
    {
        List<SiGeItemProjekt> tmpPosList = [];
        // A list with Contains checks, so each index is stored once.
        List<string> toPrint = [];
        foreach (var gemMass in positionsGem)
        {
            foreach (var b in gemMass.Betroffenheiten)
            {
                if (!toPrint.Contains(b.Leistung.Index))
                    toPrint.Add(b.Leistung.Index);

                // The copy only supplies an Index for the Gefaehrdung row under this Leistung, so
                // that row passes the filter below; the copy itself is not kept.
                if (gemMass.Gefaehrdung != null)
                {
                    var lg = SiGeItemProjekt.Copy(b.Leistung);
                    lg.Gefaehrdung = gemMass.Gefaehrdung.Gefaehrdung;
                    if (!toPrint.Contains(lg.Index))
                        toPrint.Add(lg.Index);
                }
                // Gefaehrdung is set before Massnahme when present, so the collected index
                // reflects both values, as the matching measure row's would.
                if (gemMass.Massnahme != null)
                {
                    var lg = SiGeItemProjekt.Copy(b.Leistung);
                    if (gemMass.Gefaehrdung != null)
                        lg.Gefaehrdung = gemMass.Gefaehrdung.Gefaehrdung;
                    lg.Massnahme = gemMass.Massnahme.Massnahme;
                    if (!toPrint.Contains(lg.Index))
                        toPrint.Add(lg.Index);
                }
            }
        }

        foreach (var pos in positions)
        {
            // Bauteil rows always pass so the grouping rows stay in the output.
            if (pos.CTyp == ContentType.Bauteil || toPrint.Contains(pos.Index))
                tmpPosList.Add(pos);
        }
        return ReportSiGePositionen(dc, siGe, tmpPosList, dp, ae, ref leistungen);
    }

    /// <summary>
    /// Builds one PositionDataSiGe per non-null position, in list order, and returns null if
    /// creating the AvaResource left ae unsuccessful.
    /// </summary>
    public static PositionDataCollection ReportSiGePositionen(DataControl dc, SiGeClass siGe, List<SiGeItemProjekt> positions,
        DruckParamsPositionSiGe dp, AvaError ae, ref Dictionary<int, List<SiGePrintGewerk>>? leistungen)
    {
        var data = new PositionDataCollection();
        Stack<int> idStack = [];
        AvaResource ar = new(PrintOutputType.SiGeMassnahmenplan, dp, ae);

        // The AvaResource constructor reports into ae, so this check must come right after it and
        // before any rendering setup.
        if (!ae.IsSuccessful())
            return null;

        var rtfServer = ReportUtils.InitRichEditDocumentServerContent(dp);

        var ppLtxt = new LanbeVio.AvaText.DevX.ParseParamsDevX(dp, dp.FLangtext, new LanbeVio.Logics.Parser.IRefItem("SiGe-Ausdruck"), ae);
        var ppHwtxt = new LanbeVio.AvaText.DevX.ParseParamsDevX(dp, dp.FHinweis, new LanbeVio.Logics.Parser.IRefItem("SiGe-Ausdruck"), ae);

        int lfdNr = 1;
        int leistungNr = 1;
        int ulgCounter = 0;

        // sgd is one shared context; its Sip and Pp.RefItem are overwritten for each item before
        // the row is built from it, so those assignments must precede the PositionDataSiGe
        // constructor.
        SiGePosDataInit sgd = new(dc, rtfServer, ppLtxt, ppHwtxt, dp, ar, ae);

        for (int i = 0; i < positions.Count; i++)
        {
            var sit = positions[i];
            sgd.Sip = sit;
            sgd.Pp.RefItem = new(sgd.Sip?.Index ?? "");
            if (sgd.Sip != null)
            {
                // A Bauteil row resets all three counters, so numbering restarts under each
                // Bauteil.
                if (sgd.Sip.CTyp == ContentType.Bauteil)
                {
                    lfdNr = 1;
                    ulgCounter = 0;
                    leistungNr = 1;
                }

                // Id equals the current count, which matches the row's index in data because rows
                // are appended; the parent is the top of idStack, or -1 at root.
                PositionDataSiGe tmpData = new(sgd)
                {
                    Id = data.Count,
                    ParentId = idStack.Count == 0 ? -1 : idStack.Peek()
                };

                // In measure mode, each Gefaehrdung advances ulgCounter and each Massnahme takes
                // that counter plus a running lfdNr. For example, Gefaehrdung, Massnahme,
                // Massnahme, Gefaehrdung, Massnahme gives Ulg 01, 01, 01, 02, 02. The measures get
                // 001, 002, then 001 when PrintModeNummer is the enum default, or 003 otherwise.
                if (dp.PrintByMassnahmen)
                {
                    tmpData.Lg = "";
                    tmpData.DotBetweenLgAndUlg = "";
                    if (tmpData.ContentType == ContentType.Gefaehrdung)
                    {
                        ulgCounter++;
                        tmpData.Ulg = ulgCounter.ToString("00");
                        if (dp.PrintModeNummer == default(PrintContentNummerierung))
                            lfdNr = 1;
                    }
                    if (tmpData.ContentType == ContentType.Massnahme)
                    {
                        tmpData.Ulg = ulgCounter.ToString("00");
                        tmpData.LfdNr = lfdNr.ToString("000");
                        tmpData.PosNumber = lfdNr.ToString("00");
                        lfdNr++;
                    }
                }
                else
                {
                    // leistungNr advances on every row, not only on Leistung rows, so Leistung,
                    // Gefaehrdung, Leistung numbers the two Leistung rows 01 and 03.
                    if (tmpData.ContentType == ContentType.Leistung)
                        tmpData.LfdNr = leistungNr.ToString("00");
                    leistungNr++;
                }

                // The level is lowered by one when a grouping level is left out of the print: in
                // measure mode with no Bauteile or with Bauteile united, or when exactly one
                // selected Bauteil is printed, with a second step in measure mode. Rows with a
                // parent get their level overwritten further down.
                tmpData.Level = sgd.Sip.Level;
                if (dp.PrintByMassnahmen && siGe.Bauteile.Count == 0)
                    --tmpData.Level;
                else if (dp.PrintBauteileUnited && dp.PrintByMassnahmen)
                    --tmpData.Level;
                else if (dp.PrintOnlySelectedBauteile && sgd.Sip.Bauteil is not null && dp.SelectedBauteile.Count == 1)
                {
                    --tmpData.Level;
                    if (dp.PrintByMassnahmen)
                        --tmpData.Level;
                }

                // leistungen is keyed by the position's index i in the input list, not by the row
                // Id.
                if (leistungen is not null && leistungen.TryGetValue(i, out var nameLists))
                    tmpData.Gewerke = nameLists;

                SiGeItemProjekt? nextItem = null;
                if (i + 1 < positions.Count)
                    nextItem = positions[i + 1];

                // If the next item is deeper, this row's Id is pushed once per level of
                // difference, so the next row gets this row as its parent; if it is shallower, one
                // entry is popped per level. Example: levels 1, 2, 3, 1 give parents -1, 0, 1, -1,
                // since the last step pops twice.
                if (nextItem is not null)
                {
                    int levelDifference = nextItem.Level - sgd.Sip.Level;
                    if (levelDifference > 0)
                        for (int j = 0; j < levelDifference; j++)
                            idStack.Push(tmpData.Id);

                    if (levelDifference < 0)
                        for (int j = 0; j > levelDifference; j--)
                            if (idStack.Count > 0)
                                idStack.Pop();
                }
                // A child's level becomes its parent row's level plus one, replacing the
                // adjustment above, so only root rows keep that adjustment; data[ParentId] relies
                // on Id being the index.
                if (tmpData.ParentId != -1)
                    tmpData.Level = data[tmpData.ParentId].Level + 1;
                if (!data.Contains(tmpData))
                    data.Add(tmpData);
            }
        }
        return data;
    }

    /// <summary>
    /// Uses the united list when Bauteile are printed united, restricted to the selected Bauteile
    /// if only those are printed.
    /// </summary>
    public static List<BauzeitData> CreateBauzeitplan(SiGeItemProjektCollection siGeData, SiGeBauteilCollection bauteile, DruckParamsBauzeitplan dp)
    {
        List<SiGeItemProjekt> data = siGeData.GetListBySortId();
        if (dp.PrintBauteileUnited)
            data = siGeData.GetUnitedSiGeList(dp.PrintOnlySelectedBauteile ? dp.SelectedBauteile : null).GetListBySortId();

        // dic maps each header or measure row to its time spans. The three pairs hold the
        // currently open Bauteil, Leistung and Gefaehrdung rows, with null keys until one is seen,
        // and stay open until replaced by the next row of the same kind.
        Dictionary<SiGeItemProjektMain, List<SiGeBauzeitItem>> dic = new();
        KeyValuePair<SiGeItemProjektMain?, List<SiGeBauzeitItem>> bauteilData = new();
        KeyValuePair<SiGeItemProjektMain?, List<SiGeBauzeitItem>> leistungData = new();
        KeyValuePair<SiGeItemProjektMain?, List<SiGeBauzeitItem>> gefaehrdungData = new();

        foreach (var item in data)
        {
            if (item is SiGeItemProjektMain sigeItemProjekt)
            {
                // Without uniting, items outside the selected Bauteile are skipped here.
                if (!dp.PrintBauteileUnited && dp.PrintOnlySelectedBauteile && !dp.SelectedBauteile.Contains(sigeItemProjekt.Bauteil?.Index ?? ""))
                    continue;

                // A Bauteil header opens only when the Bauteil differs from the open header's, and
                // its key is a new item holding just that Bauteil.
                if (dp.PrintContentL1 && sigeItemProjekt.Bauteil != null && (bauteilData.Key == null || bauteilData.Key.Bauteil != sigeItemProjekt.Bauteil))
                {
                    SiGeItemProjektMain tmpSigeItemProjekt = new() { Bauteil = item.Bauteil };
                    bauteilData = new(tmpSigeItemProjekt, []);
                    dic.Add(bauteilData.Key, bauteilData.Value);
                }

                if (dp.PrintContentL2 && sigeItemProjekt.CTyp == ContentType.Leistung)
                {
                    leistungData = new(sigeItemProjekt, []);
                    dic.Add(leistungData.Key, leistungData.Value);
                }

                if (dp.PrintContentL3 && sigeItemProjekt.CTyp == ContentType.Gefaehrdung)
                {
                    gefaehrdungData = new(sigeItemProjekt, []);
                    dic.Add(gefaehrdungData.Key, gefaehrdungData.Value);
                }

                // Every measure gets an entry, but its own list is filled only when PrintContentL4
                // is set; otherwise its spans appear only in the open ancestor rows.
                if (sigeItemProjekt.CTyp == ContentType.Massnahme)
                {
                    KeyValuePair<SiGeItemProjektMain, List<SiGeBauzeitItem>> massnahmeData = new(sigeItemProjekt, []);
                    dic.Add(massnahmeData.Key, massnahmeData.Value);
                    if (sigeItemProjekt.Bauzeit.Count > 0)
                        foreach (var bz in sigeItemProjekt.Bauzeit)
                        {
                            // Each span is copied into every open ancestor row, so a header's list
                            // collects all spans from the measures that follow it while it stays
                            // open.
                            if (bauteilData.Key != null)
                                bauteilData.Value.Add(new SiGeBauzeitItem(bz) { Parent = bauteilData.Key });
                            if (leistungData.Key != null)
                                leistungData.Value.Add(new SiGeBauzeitItem(bz) { Parent = leistungData.Key });
                            if (gefaehrdungData.Key != null)
                                gefaehrdungData.Value.Add(new SiGeBauzeitItem(bz) { Parent = gefaehrdungData.Key });
                            if (dp.PrintContentL4)
                                massnahmeData.Value.Add(new SiGeBauzeitItem(bz) { Parent = massnahmeData.Key });
                        }
                }
            }
        }
        // Must run before the rows are built, because merging removes keys and moves their spans.
        UniteDuplicates(ref dic, dp);

        List<BauzeitData> ret = [];
        // Rows without spans are dropped only when OnlyScheduledMassnahmen is set. They are built
        // from the key alone, while rows with spans are built from the spans and the Bauteile.
        foreach (var item in dic)
            if (item.Value.Count != 0 || !dp.OnlyScheduledMassnahmen)
                ret.Add(item.Value.Count == 0 ? new BauzeitDataSiGe(item.Key) : new BauzeitDataSiGe(item.Value, bauteile));

        // Multi-digit numbering: level 1 resets the lower counters, level 2 resets the third, and
        // level 4 rows advance the third, while level 3 rows are not counted. Levels 1, 2, 4, 4,
        // 2, 4 give 01, 01001, 01001001, 01001002, 01002, 01002001. Other modes except Keine leave
        // Position as built.
        int level1 = 0, level2 = 0, level3 = 0;
        foreach (var item in ret)
        {
            if (dp.PrintModeNummer == PrintContentNummerierung.Keine)
                item.Position = "";
            else if (dp.PrintModeNummer == PrintContentNummerierung.Mehrstellig)
            {
                if (item.Level == 1)
                {
                    level1++;
                    level2 = 0;
                    level3 = 0;
                }
                if (item.Level == 2)
                {
                    level2++;
                    level3 = 0;
                }
                if (item.Level == 4)
                    level3++;

                item.Position = (level1 != 0 ? level1.ToString("00") : "") +
                            (level2 != 0 ? level2.ToString("000") : "") +
                            (level3 != 0 ? level3.ToString("000") : "");
            }

            item.SimplifyZeitabschnitte();
        }
        return ret;
    }

    /// <summary>
    /// Groups keys by the Index of a copy with every level not printed blanked. In each group, the
    /// first key absorbs the spans of the others, which are then removed, so rows that look the
    /// same in print become one.
    /// </summary>
    private static void UniteDuplicates(ref Dictionary<SiGeItemProjektMain, List<SiGeBauzeitItem>> dic, DruckParamsBauzeitplan dp)
    {
        Dictionary<string, List<SiGeItemProjektMain>> duplicateItems = [];
        foreach (var key in dic.Keys.ToList())
        {
            SiGeItemProjektMain tmpSigeItemProjekt = new(key);
            if (!dp.PrintContentL1)
                tmpSigeItemProjekt.Bauteil = null;
            if (!dp.PrintContentL2)
                tmpSigeItemProjekt.Leistung = new();
            if (!dp.PrintContentL3)
                tmpSigeItemProjekt.Gefaehrdung = new();
            if (!dp.PrintContentL4)
                tmpSigeItemProjekt.Massnahme = new();
            if (!duplicateItems.ContainsKey(tmpSigeItemProjekt.Index))
                duplicateItems.Add(tmpSigeItemProjekt.Index, []);
            duplicateItems[tmpSigeItemProjekt.Index].Add(key);
        }

        foreach (var duplicateItem in duplicateItems)
        {
            SiGeItemProjektMain? firstMasterItem = duplicateItem.Value.FirstOrDefault();
            if (firstMasterItem is not null)
                foreach (var item in duplicateItem.Value)
                    if (item != firstMasterItem)
                    {
                        dic[firstMasterItem].AddRange(dic[item]);
                        dic.Remove(item);
                    }
        }
    }

    /// <summary>
    /// Each of Hg, Og, Lg and Ulg is dropped when its matching level flag is off; other PosTyp
    /// values always pass the filter.
    /// </summary>
    public static List<BauzeitData> CreateBauzeitplan(BauzeitItemCollection bzData, DruckParamsBauzeitplan dp)
    {
        List<BauzeitData> ret = [];
        foreach (var bzItem in bzData)
        {
            if ((dp.PrintContentL1 || bzItem.PosTyp != PosTyp.Hg) && (dp.PrintContentL2 || bzItem.PosTyp != PosTyp.Og) && (dp.PrintContentL3 || bzItem.PosTyp != PosTyp.Lg) && (dp.PrintContentL4 || bzItem.PosTyp != PosTyp.Ulg))
            {
                // Group rows take their start and end from every item whose PosIndexWithoutLb
                // starts with the group's index, the group itself included.
                if (bzItem.PosTyp < PosTyp.Ulg)
                {
                    var groupIndex = bzItem.PosIndexWithoutLb;
                    var allChilds = bzData.Where(d => d.PosIndexWithoutLb.StartsWith(groupIndex));
                    BauzeitItemCollection subItems = new();
                    foreach (var item in allChilds)
                        subItems.Add(item);
                    bzItem.StartDate = subItems.GetStartDate();
                    bzItem.EndDate = subItems.GetEndDate();
                }

                BauzeitData bzd = new(bzItem);
                // Iterates over a snapshot so spans can be removed from Zeitabschnitte inside the
                // loop. With a user window of days 10 to 20, a span from 5 to 12 is clipped to 10
                // to 12, and a span from 21 to 25 is removed.
                foreach (var zAbschnitt in bzd.Zeitabschnitte.ToList())
                {
                    if (dp.ShowUserDefinedDuration)
                    {
                        if (zAbschnitt.StartDate.ToDateTime() > dp.UserDefinedEndDate.ToDateTime() ||
                            zAbschnitt.EndDate.ToDateTime() < dp.UserDefinedStartDate.ToDateTime())
                        {
                            bzd.Zeitabschnitte.Remove(zAbschnitt);
                            continue;
                        }

                        if (zAbschnitt.StartDate.ToDateTime() < dp.UserDefinedStartDate.ToDateTime())
                            zAbschnitt.StartDate = dp.UserDefinedStartDate;
                        if (zAbschnitt.EndDate.ToDateTime() > dp.UserDefinedEndDate.ToDateTime())
                            zAbschnitt.EndDate = dp.UserDefinedEndDate;
                    }

                    // Each remaining span's text is replaced by the row's Stichwort.
                    if (dp.PrintStichwortInData)
                        zAbschnitt.Text = bzd.Stichwort;
                }

                ret.Add(bzd);
            }
        }

        // Unlike the overload above, level 3 rows advance the third counter and level 2 uses two
        // digits, so levels 1, 2, 3, 3 give 01, 0101, 0101001, 0101002. Mehrstellig stores that
        // value, while Einstellig appends it to the existing Position after a space.
        int level1 = 0, level2 = 0, level3 = 0;
        foreach (var item in ret)
        {
            if (dp.PrintModeNummer == PrintContentNummerierung.Keine)
                item.Position = "";
            else if (dp.PrintModeNummer is PrintContentNummerierung.Mehrstellig
                or PrintContentNummerierung.Einstellig)
            {
                if (item.Level == 1)
                {
                    level1++;
                    level2 = 0;
                    level3 = 0;
                }
                if (item.Level == 2)
                {
                    level2++;
                    level3 = 0;
                }
                if (item.Level == 3)
                    level3++;

                string tmpPos = (level1 != 0 ? level1.ToString("00") : "") +
                                    (level2 != 0 ? level2.ToString("00") : "") +
                                    (level3 != 0 ? level3.ToString("000") : "");
                if (dp.PrintModeNummer == PrintContentNummerierung.Mehrstellig)
                    item.Position = tmpPos;
                else
                    item.Position = $"{item.Position} {tmpPos}";
            }
        }
        return ret;
    }
}
