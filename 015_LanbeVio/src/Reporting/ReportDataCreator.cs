/*
 * Turns sorted positions, position texts, cost groups, quantity calculations and award criteria
 * into flat report row collections whose rows point to their parents by Id. The entry points that
 * return a position or criteria collection first create an AvaResource and return null if that
 * reports an error through ae. They then set up a rich-edit document server and parse parameters
 * and pass a row initializer to a builder. CreateReportPositions is the shared builder for sorted
 * lists: it derives parent ids and levels from level changes between neighbours and numbers rows
 * with a unit. ReportMengeEinheit, ReportPreisleiste and ReportPreis take an already built
 * collection and key their entries by its row Ids.
 */
using System.Collections;
using LanbeVio.AvaText.DevX;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Parser;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Logics;

namespace LanbeVio.Reporting;

public static class ReportDataCreator
{
    /// <summary>
    /// Builds rows for LV positions. The sorted list is wrapped in a new PositionCollection only to
    /// compute the A2063 Vorbemerkungskennzeichen indexes that the initializer needs alongside the
    /// project, the gaps and the variant group.
    /// </summary>
    public static PositionDataCollection? ReportLeistungspositionen(DataControl dc,
        LvProjectData project,
        PrintOutputType ptt,
        List<Position> posColSorted,
        PositionsLueckenDictionary posLuecken,
        Variantengruppe? vg,
        DruckParamsPosition dp,
        bool unstructured,
        AvaError ae)
    {
        AvaResource res = new(ptt, dp, ae);
        if (!ae.IsSuccessful())
            return null;

        var documentServer = ReportUtils.InitRichEditDocumentServerContent(dp);

        ParseParamsDevX ppc = new(dp, dp.FStandard, new IRefItem("LV-Ausdruck"), ae);

        var posData = new PosDataInitPositionsLv(dc, project, posLuecken, LogicItemLoad.GetA2063VorbemerkungskennzeichenIndexes(new PositionCollection([..posColSorted])), documentServer, vg, ppc, dp, res, ae);

        return CreateReportPositions(posData, posColSorted, unstructured, ae);
    }

    /// <summary>
    /// Walks posColSorted once and adds one row per item. ParentId is the loop index of the nearest
    /// enclosing earlier item. Because each item adds exactly one row, that index is also the
    /// parent's position in posData. Trace levels 1,2,3,2,1: the deltas are 1,1,-1,-1, which gives
    /// parents -1,0,1,0,-1. Trace levels 1,3,1: index 0 is pushed twice, so row 1 has parent 0, and
    /// both entries are popped before row 2, which gets parent -1. With unstructured set, every row
    /// has ParentId -1 and keeps the level the initializer gave it.
    /// </summary>
    public static PositionDataCollection CreateReportPositions(PosDataInit positionDataInitializer,
                                                               IList posColSorted,
                                                               bool unstructured,
                                                               AvaError ae,
                                                               Dictionary<string, bool>? parentExistsMap = null)
    {
        PositionDataCollection posData = [];

        int counter = 1;
        Stack<int> stack = [];
        bool setLevelForFirstPart = false;

        // Level deltas are precomputed only for structured lists of two or more items. Each item
        // is cast to TextIndexClass, so a structured list must contain only such items. The last
        // slot stays 0 and is never read.
        int[]? levelAsDelta = null;
        if (!unstructured && posColSorted.Count > 1)
        {
            levelAsDelta = new int[posColSorted.Count];
            for (int i = 0; i < posColSorted.Count - 1; i++)
            {
                int aktLevel = ((TextIndexClass)posColSorted[i]).GetLevel();
                int nextLevel = ((TextIndexClass)posColSorted[i + 1]).GetLevel();
                levelAsDelta[i] = nextLevel - aktLevel;
            }
        }

        for (int i = 0; i < posColSorted.Count; i++)
        {
            // Checked once per item, so a long report stops at the next row after cancellation is
            // requested by throwing.
            ae.Ct.ThrowIfCancellationRequested();

            // The initializer works on the item set here, so this call must come before
            // CreateReportPosition.
            positionDataInitializer.SetPos(posColSorted[i]);

            PositionData pos = positionDataInitializer.CreateReportPosition(posColSorted, i);

            // The map is read with the indexer, so when a map is given it must contain the index
            // of every TextIndexClass item.
            if (parentExistsMap != null && (posColSorted[i] is TextIndexClass text))
            {
                pos.IsParentNotExisting = !parentExistsMap[text.Index];
            }

            // The parent is read before the stack is updated for this row, so the top of the stack
            // is still the enclosing item and not the row itself.
            pos.ParentId = unstructured || stack.Count == 0 ? -1 : stack.Peek();

            if (!unstructured && levelAsDelta != null && i < posColSorted.Count - 1)
            {
                int levelDelta = levelAsDelta[i];
                // A jump of several levels pushes the same index several times. A drop of the same
                // size then pops exactly those entries.
                if (levelDelta > 0)
                {
                    for (int x = 0; x < levelDelta; x++)
                        stack.Push(i);
                }
                else if (levelDelta < 0)
                {
                    for (int x = 0; x > levelDelta; x--)
                    {
                        if (stack.Count > 0)
                            stack.Pop();
                    }
                }
            }

            // Replaces the initializer's level for every row that has a parent, so levels always
            // step by one under a parent, even where the source levels jump.
            if (!unstructured && pos.ParentId != -1)
            {
                pos.Level = posData[pos.ParentId].Level + 1;
            }

            // Remembers whether any row ended up on level 1. This decides the shift applied after
            // the loop.
            if (pos.Level == 1)
            {
                setLevelForFirstPart = true;
            }

            // Running numbers are given only to rows whose position or text has a set unit. The
            // counter restarts at 1 after each row of type Lg. Example: Leistungsgruppe "01" with
            // counter 7 gives "01007". Initializers of other types leave LfdNr empty.
            pos.LfdNr = "";
            if (positionDataInitializer is PosDataInitPositions posDataInitPos && posDataInitPos.Pos != null)
            {
                if (posDataInitPos.Pos.Typ == PosTyp.Lg)
                {
                    counter = 1;
                }
                if (EinheitClass.IsSet(posDataInitPos.Pos.Einheit))
                {
                    pos.LfdNr = posDataInitPos.Pos.Leistungsgruppe + counter.ToString("000");
                    counter++;
                }
            }
            else if (positionDataInitializer is PosDataInitPt posDataInitPt)
            {
                if (posDataInitPt.Pt.Typ == PosTyp.Lg)
                {
                    counter = 1;
                }
                // For position texts, the unit is taken from content object 0.
                if (EinheitClass.IsSet(posDataInitPt.Pt.GetContentObject(0).Einheit))
                {
                    pos.LfdNr = posDataInitPt.Pt.Leistungsgruppe + counter.ToString("000");
                    counter++;
                }
            }

            posData.Add(pos);
        }

        // If no row reached level 1, every row is moved up by one level. Example: levels 2,3,3
        // become 1,2,2.
        if (posData.Count > 0 && !setLevelForFirstPart)
        {
            foreach (PositionData p in posData)
            {
                p.Level--;
            }
        }

        return posData;
    }

    /// <summary>
    /// Same pipeline as ReportLeistungspositionen, but for master texts. It has no project, gaps or
    /// variant group, and uses a PosDataInitPt initializer.
    /// </summary>
    public static PositionDataCollection? ReportPositionstexte(DataControl dc,
        PrintOutputType ptt,
        List<Positionstext> ptColSorted,
        DruckParamsPosition dp,
        bool unstructured,
        AvaError ae)
    {
        AvaResource res = new(ptt, dp, ae);
        if (!ae.IsSuccessful())
            return null;

        var documentServer = ReportUtils.InitRichEditDocumentServerContent(dp);

        ParseParamsDevX ppc = new(dp, dp.FStandard, new IRefItem("Stammtext-Ausdruck"), ae);

        var posData = new PosDataInitPt(dc, documentServer, ppc, dp, res, ae);
        return CreateReportPositions(posData, ptColSorted, unstructured, ae);
    }

    /// <summary>
    /// Emits one header row per cost group, in usedKg enumeration order, each followed by rows for
    /// the position indexes listed under it. Ids run consecutively across header and position rows.
    /// </summary>
    public static PositionDataCollection? ReportLeistungspositionenByKostengruppen(DataControl dc,
                                                                                   LvProjectData project,
                                                                                   PrintOutputType ptt,
                                                                                   PositionCollection positions,
                                                                                   Dictionary<Kostengruppe, List<string>> usedKg,
                                                                                   PositionsLueckenDictionary? posLuecken,
                                                                                   Variantengruppe? vg,
                                                                                   DruckParamsPosition dp,
                                                                                   AvaError ae)
    {
        PositionDataCollection posData = [];

        // Holds header Ids only. Position rows get the current header as parent directly and never
        // enter the stack.
        Stack<int> parentStack = [];

        AvaResource res = new(ptt, dp, ae);
        if (!ae.IsSuccessful())
            return null;

        var documentServer = ReportUtils.InitRichEditDocumentServerContent(dp);

        ParseParamsDevX ppc = new(dp, dp.FStandard, new IRefItem("LV-Ausdruck"), ae);

        int id = 0;
        int lastLevel = 0;


        var posDataInit = new PosDataInitPositionsLv(dc, project, posLuecken, LogicItemLoad.GetA2063VorbemerkungskennzeichenIndexes(positions), documentServer, vg, ppc, dp, res, ae);
        // The project's position collection is handed to every position row built below.
        var r = posDataInit.Project.Positions;

        foreach (var x in usedKg)
        {
            PositionData posD = new PositionData(x.Key) {Level = x.Key.Level, Id = id, Kostengruppe = x.Key.Nummer};

            // Levels 1,2,2,1 give deltas 1,1,0,-1. Header 2 becomes a child of header 1. Header 3
            // pops header 2 and also becomes a child of header 1. Header 4 pops twice and ends up
            // with parent -1. Any delta below 1 pops one entry first. A negative delta pops one
            // more entry per level.
            int levelDelta = posD.Level - lastLevel;
            if (parentStack.Count > 0 && levelDelta < 1)
                parentStack.Pop();
            if (levelDelta < 0)
            {
                for (int i = 0; i > levelDelta; i--)
                {
                    if (parentStack.Count > 0)
                        parentStack.Pop();
                }
            }

            posD.ParentId = parentStack.Count == 0 ? -1 : parentStack.Peek();

            // Each header pushes its own Id once per level gained, or once when the level stays
            // the same or drops. This matches the pops made for later headers.
            if (levelDelta <= 0)
                parentStack.Push(posD.Id);

            if (levelDelta > 0)
            {
                for (int i = 0; i < levelDelta; i++)
                    parentStack.Push(posD.Id);
            }

            lastLevel = posD.Level;
            id++;
            posData.Add(posD);

            // Numbering restarts at 1 in each cost group, for example Kostengruppe "300" with its
            // second position gives "300002".
            int lfdNr = 1;

            foreach (string pi in x.Value)
            {
                // Each index must exist in positions, and each position must be a
                // LeistungsPosition because of the cast in LfdNr.
                posDataInit.Pos = positions[pi];
                var posD2 = new PositionData(posDataInit, r)
                {
                    Id = id,
                    ParentId = posD.Id,
                    Level = posD.Level + 1,
                    LfdNr = ((LeistungsPosition)posDataInit.Pos).Kostengruppe + lfdNr.ToString("000"),
                    Kostengruppe = posD.Kostengruppe
                };
                lfdNr++;
                id++;
                posData.Add(posD2);
            }
        }

        return posData;
    }

    /// <summary>
    /// Builds protocol lines for a quantity calculation. A null calculation gives an empty
    /// collection. When pos is given, the single-position branch runs whatever dp.Mode says.
    /// Project mode prepares a copy without filtering. Any other mode lists mb as it is. Exceptions
    /// are passed to ae.OnError, and the lines collected so far are returned.
    /// </summary>
    public static MblDataCollection CreateMbProtokoll(Mengenberechnung? mb, DruckParamsMbProtocol dp, AvaError ae, Position? pos = null, SettingsMengenRounding? mro = null)
    {
        MblDataCollection mblData = new();

        if (mb == null)
            return mblData;

        try
        {
            Mengenberechnung? mengenberechnung = mb;
            if (pos != null)
            {
                mblData.IsSinglePos = true;
                // Reassembly, ref conversion and renumbering run on the ItemCopy result, not on mb
                // itself.
                mengenberechnung = (Mengenberechnung)mb.ItemCopy();
                mengenberechnung.ReAssemble(ae);
                mengenberechnung.ConvertAllLineRefsToVarRefs(ae);
                mengenberechnung = mengenberechnung.GetMengenberechnungOfPosition(pos);
                // A position without calculation lines returns an empty collection that is still
                // flagged IsSinglePos.
                if (mengenberechnung.Count == 0)
                    return mblData;
                mengenberechnung.SoftRenumber();
                LogicMb.ReplaceInvalidVariablesWhileSorting(mengenberechnung, ae, true);
                // Only formula lines count toward mbSum. If the position's summed quantity
                // differs, a temporary balancing line is added. Example: a sum of 12.50 against a
                // formula total of 12.345 gives the content "'Rundung/Änderung LV' 0.155" and a
                // result of 0.155 rounded to two places.
                var sumOfMb = pos.Menge.GetSum(pos.Einheit, mro);
                decimal mbSum = 0;
                foreach (MbLine mbLine in mengenberechnung)
                {
                    if (mbLine is MblFormel f)
                        mbSum += f.GetResult(false);
                }

                if (sumOfMb != mbSum)
                {
                    string name = "Rundung/Änderung LV";
                    string formula = $"'{name}' {sumOfMb - mbSum}";
                    MblFormel mblFormel = new(true) { FormulaContent = formula, FormulaResult = (sumOfMb - mbSum).RoundAwayFromZero(2), IsTemporary = true };
                    mengenberechnung.AddLine(mblFormel, mengenberechnung.GetLastMbLine(1) + 1);
                }
            }
            else if (dp.Mode == MbProtocolMode.Project)
            {
                mengenberechnung = (Mengenberechnung)mb.ItemCopy();
                mengenberechnung.ReAssemble(ae);
                mengenberechnung.ConvertAllLineRefsToVarRefs(ae);
                LogicMb.ReplaceInvalidVariablesWhileSorting(mengenberechnung, ae, false);
            }

            // Every line gets one base row. Component and detail rows follow right after the line
            // they belong to.
            foreach (var mbLine in mengenberechnung)
            {
                MblData data = new(mbLine, null, dp, true);
                mblData.Data.Add(data);

                if (dp.PrintElementFormulaComponents)
                {
                    if (mbLine is MblElementFormel mblElementFormel)
                    {
                        // Runs only when the first McValues entry has more than one component. The
                        // number of rows comes from the entry selected by
                        // RefElementPosition.Reference, one row per component index.
                        if (mblElementFormel.McValues.Count > 0 && mblElementFormel.McValues.First().Components.Count > 1)
                        {
                            for (int i = 0; i < mblElementFormel.McValues[mblElementFormel.RefElementPosition.Reference].Components.Count; i++)
                            {
                                mblData.Data.Add(new MblData(mblElementFormel, i));
                            }
                        }
                    }
                }

                // Free formulas and free auxiliary calculations are not broken down. Other
                // formulas and auxiliary calculations get one row per ToDetailDisplay entry.
                if (dp.PrintCatalogueFormulaComponents)
                {
                    if (mbLine is MblFormel mblFormel && !mblFormel.IsFreieFormel)
                    {
                        var f = mblFormel.Formula.ToDetailDisplay();
                        for (int i = 0; i < f.Count; i++)
                        {
                            mblData.Data.Add(new MblData(mbLine, f[i], i));
                        }
                    }
                    else if (mbLine is MblHilfsberechnung mblHilfsberechnung && !mblHilfsberechnung.IsFreieFormel)
                    {
                        var f = mblHilfsberechnung.Formula.ToDetailDisplay();
                        for (int i = 0; i < f.Count; i++)
                        {
                            mblData.Data.Add(new MblData(mbLine, f[i], i));
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            ae.OnError(e, "", true);
        }

        return mblData;
    }


    /// <summary>
    /// Fills posData and kriterienPunkteData in parallel, and the two are linked by row Id. Type
    /// None returns an empty collection after the resource check. Sum rows are built with K set to
    /// null, so the initializer produces a row that is not tied to a criterion.
    /// </summary>
    public static PositionDataCollection? ReportKriterien(DataControl dc,
                                                          CalculatedSpiegel cs,
                                                          KriteriumCollection eignungsKriterien,
                                                          KriteriumCollection zuschlagsKriterien,
                                                          ICalcGroup? vg,
                                                          KriteriumType type,
                                                          DruckParamsPositionPunkteBewertung dp,
                                                          AvaError ae,
                                                          out List<KriterienPunkteData> kriterienPunkteData)
    {
        PositionDataCollection posData = [];

        kriterienPunkteData = [];
        AvaResource res = new(PrintOutputType.PunkteBewertung, dp, ae);
        if (!ae.IsSuccessful())
            return null;

        if (type == KriteriumType.None)
            return posData;

        var documentServer = ReportUtils.InitRichEditDocumentServerContent(dp);

        ParseParamsDevX ppc = new(dp, dp.FLangtext, new IRefItem("Kriterien-Druck"), ae);

        KriterienDataInit kriterienDataInit = new(dc, cs, documentServer, ppc, dp, res, ae);

        if (type == KriteriumType.Eignung)
        {
            int i;
            for (i = 0; i < eignungsKriterien.Count; i++)
            {
                kriterienDataInit.K = eignungsKriterien[i];
                // The points dictionary is rebuilt for each criterion and keyed by bidder name. A
                // later bidder with the same name overwrites an earlier one.
                kriterienDataInit.KpDic = [];
                foreach (var bs in cs.GetListOfActiveBieter())
                {
                    if(bs.Eignungskriterien.Contains(kriterienDataInit.K.Index))
                        kriterienDataInit.KpDic[bs.Name] = bs.Eignungskriterien[kriterienDataInit.K.Index];
                }
                var kData = new KriterienData(kriterienDataInit) {Id = i, ParentId = -1};
                posData.Add(kData);
                kriterienPunkteData.Add(new KriterienPunkteData(kData.Id, kriterienDataInit.K, cs, vg, dp, res));
            }

            if(dp.PrintOverviewEignungSumCol)
            {
                kriterienDataInit.K = null;
                // The sum row Id is i + 1, where i equals the criterion count after the loop, so
                // one Id is skipped. With 3 criteria, the rows are 0, 1, 2 and then 4. This sum
                // row appears only when PrintOverviewEignungSumCol is set.
                var kData = new KriterienData(kriterienDataInit) {Id = i + 1, ParentId = -1, Stichwort = res.GetString("Punktebewertung_Summe_Eignung", PrintResourceLanguage.First)};
                posData.Add(kData);
                kriterienPunkteData.Add(new KriterienPunkteData(kData.Id, cs, vg, KriteriumType.Eignung, res, dp.NfpMengen));
            }
            
        }

        if (type == KriteriumType.Zuschlag)
        {
            int i;
            for (i = 0; i < zuschlagsKriterien.Count; i++)
            {
                kriterienDataInit.K = zuschlagsKriterien[i];
                kriterienDataInit.KpDic = [];
                // Unlike suitability, award points are collected only from bidders that are not
                // virtual and meet suitability.
                foreach (var bs in cs.GetListOfActiveBieter().Where(bs => !bs.IsVirtualBieter && bs.MeetsEignung()))
                {
                    if(bs.Zuschlagskriterien.Contains(kriterienDataInit.K.Index))
                        kriterienDataInit.KpDic[bs.Name] = bs.Zuschlagskriterien[kriterienDataInit.K.Index];
                }
                var kData = new KriterienData(kriterienDataInit) {Id = i, ParentId = -1};
                posData.Add(kData);
                kriterienPunkteData.Add(new KriterienPunkteData(kData.Id, kriterienDataInit.K, cs, vg, dp, res));
            }
            
            // The award sum row is always added, even for an empty criteria list, in which case
            // its Id is 1.
            kriterienDataInit.K = null;
            var aKData = new KriterienData(kriterienDataInit) {Id = i + 1, ParentId = -1, Stichwort = res.GetString("Punktebewertung_Summe_Zuschlag", PrintResourceLanguage.First)};
            posData.Add(aKData);
            kriterienPunkteData.Add(new KriterienPunkteData(aKData.Id, cs, vg, KriteriumType.Zuschlag, res, dp.NfpMengen));
        }

        return posData;
    }

    /// <summary>
    /// Collects rows that have a PosIndex and a unit. Optional rows are kept only when
    /// PrintUnusedPositions is set. Entries are keyed by row Id, so duplicate Ids would make Add
    /// throw.
    /// </summary>
    public static SortedDictionary<int, MengeEinheitData> ReportMengeEinheit(PositionDataCollection positionPrint, DruckParamsPosition dp)
    {
        SortedDictionary<int, MengeEinheitData> meDic = [];

        foreach (var pos in positionPrint)
        {
            if (!string.IsNullOrEmpty(pos.PosIndex) && pos.HasEinheit)
            {
                if (dp.PrintUnusedPositions || !pos.IsOptional)
                {
                    var meModel = new MengeEinheitData(pos, dp);
                    meDic.Add(pos.Id, meModel);
                }
            }
        }

        return meDic;
    }

    public static MblDataCollection ReportMengenberechnungSinglePos(Mengenberechnung mb, Position pos, SettingsMengenRounding? mro, DruckParamsPositionLv dp, AvaError ae)
    {
        // Single-position protocol: it maps the LV print flags onto a protocol parameter set in
        // Position mode.
        return CreateMbProtokoll(mb, new DruckParamsMbProtocol { PrintElementFormulaComponents = dp.PrintMbElementFormelComponents, PrintCatalogueFormulaComponents = dp.PrintMbCatalogueFormelComponents, Mode = MbProtocolMode.Position }, ae, pos, mro);
    }

    /// <summary>
    /// Unlike ReportMengeEinheit, this includes optional rows and rows without a PosIndex, as long
    /// as they have a unit.
    /// </summary>
    public static SortedDictionary<int, PreisleistePreisData> ReportPreisleiste(PositionDataCollection positionPrint, DruckParamsPositionLvAusschreibung dp, string currency)
    {
        SortedDictionary<int, PreisleistePreisData> preisleistePreis = [];

        foreach (var pos in positionPrint)
        {
            if (pos.HasEinheit)
            {
                var p = new PreisleistePreisData(pos.Id, pos.IsOptional, dp, dp.FPreisleiste, currency);
                preisleistePreis.Add(pos.Id, p);
            }
        }

        return preisleistePreis;
    }

    public static SortedDictionary<int, PreisleistePreisData> ReportPreis(PositionDataCollection posData, CalculatedLeistungsverzeichnis clv, DruckParams dp, bool posDiscounted = false)
    {
        var preisleisteDataPreis = new SortedDictionary<int, PreisleistePreisData>();

        foreach (var pd in posData)
        {
            if (pd.HasEinheit)
            {
                // The row's PosIndex must exist in clv.Positions. Without a stored price, a
                // PositionPreis built from the position is used.
                var pos = clv.Positions[pd.PosIndex];
                PositionPreis posPreis = new(pos);

                if (clv.ContainsPreis(pos.PosIndex))
                {
                    posPreis = clv.GetPreis(pos, posDiscounted, true);
                }
                
                // Math.Round with two places uses the default midpoint rounding to even, so a
                // quantity of 2.345 is passed as 2.34.
                preisleisteDataPreis.Add(pd.Id, new PreisleistePreisData(pd.Id, posPreis, Math.Round(pd.MengeValue, 2), pd.IsOptional, dp, clv.OutputCurrency.PrintAppearance));
            }
        }

        return preisleisteDataPreis;
    }
}
