/*
 * Supports the measurement sheets of a billing. It copies or moves lines into a calculation,
 * converting each line to the kind the target accepts. It merges every sheet of a collection into
 * one synthetic sheet, listed per position or summed. It keeps validation corrections as updated
 * lines beside the originals, replaces formula variables with values, and copies or removes whole
 * sheets. MergeAll runs for each source sheet in order: CopyHilfsberechnung, PrepareVariables,
 * CopyAmBrLines, FinalizeBerechnung, AddToResultByMode. All of these share one running line
 * counter passed by ref. MergeAllPosition and MergeAllSum then sort, recalculate and label the
 * merged result.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.Logics;
using Microsoft.Win32;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Logics;

/// <summary>
/// Has no fields, so all state lives in the collections, sheets and error sinks passed to each
/// method.
/// </summary>
public static class LogicAmBl
{
    #region Mengenblätter

    /// <summary>
    /// Returns the last line that was inserted or used as a correction, or null if no line got that
    /// far. In Input mode, and for lines created by a correction, copies are inserted as new lines.
    /// Otherwise each copy becomes the correction of the existing line at targetLine.
    /// </summary>
    public static MbLine CopyMbLines(Mengenberechnung mbTarget, int targetLine, List<MbLine> selectedLines, bool move, AmBlEditMode mode, AvaError ae)
    {
        // A null selection returns null without reporting anything to ae.
        if (selectedLines == null) return null;
        MbLine lineInsertPosition = null;
        var targetType = mbTarget.Type;
        // Maps each source line to its copy, so references between copied lines can be redirected
        // once every line has been placed.
        var copiedMap = new Dictionary<MbLine, MbLine>();
        var moveMap = new List<MbLine>();

        if (move)
        {
            // Filled before any line is inserted, so it reflects the target as it was before this
            // call.
            LogicMb.PopulateMoveMap(mbTarget, moveMap);
        }

        // Iterates a snapshot because failing lines are removed from selectedLines inside the
        // loop. Removing from the list being enumerated would throw. The caller's list keeps only
        // the lines that were not rejected there.
        foreach (var mbl in selectedLines.ToList())
        {
            MbLine newMbl = null;

            // Hilfsberechnung target: Zwischensumme and Position lines are refused with a warning.
            // A formula that is not an MblAbreFormel, and any line type not handled below, leaves
            // newMbl null and is skipped without a message.
            if (targetType is MbType.AbrechnungHilfsberechnung)
            {
                if (mbl.LType == MbLineType.Zwischensumme || mbl.LType == MbLineType.Position)
                {
                    ae.OnError(mbl.Prefix, ErrorType.Warning, Properties.Resources.LogicAmBl_LineInvalidInHilfsberechnung);
                    continue;
                }
                if (mbl.LType == MbLineType.Formel)
                {
                    if (mbl is MblAbreFormel formel)
                    {
                        if (targetType == MbType.AbrechnungHilfsberechnung || (mode == AmBlEditMode.Validation && !formel.IsCreatedByCorrection))
                        {
                            // Uses the corrected formula when one exists, so the Hilfsberechnung
                            // line carries the current value rather than the original.
                            newMbl = new MblHilfsberechnung(formel.UpdatedFormel ?? formel);
                            ae.OnError(mbl.Prefix, ErrorType.Information, Properties.Resources.LogicAmBl_LineFormatedToFormelLineByHilfsberechnung);
                        }
                        else
                        {
                            newMbl = new MblAbreHilfsberechnung(formel.UpdatedFormel ?? formel);
                            ae.OnError(mbl.Prefix, ErrorType.Information, Properties.Resources.LogicAmBl_LineFormatedToFormelLineByHilfsberechnung);
                        }
                    }
                }
                else if (mbl.LType == MbLineType.Hilfsberechnung)
                {
                    // An Abre Hilfsberechnung becomes a plain MblHilfsberechnung built from its
                    // correction if present. A plain one is wrapped as MblAbreHilfsberechnung.
                    // Anything else is copied as is.
                    if (mbl is MblAbreHilfsberechnung hb3 && (targetType == MbType.AbrechnungHilfsberechnung || (mode == AmBlEditMode.Validation && !hb3.IsCreatedByCorrection)))
                    {
                        newMbl = new MblHilfsberechnung(hb3.UpdatedHilfsberechnung ?? hb3);
                    }
                    else if (mbl is not MblAbreHilfsberechnung && mbl is MblHilfsberechnung hb4 && targetType == MbType.AbrechnungHilfsberechnung)
                    {
                        newMbl = new MblAbreHilfsberechnung(hb4);
                    }
                    else
                    {
                        newMbl = mbl.Copy();
                    }
                }
                else if (mbl.LType == MbLineType.Kommentar)
                {
                    // Comments follow the same pattern as Hilfsberechnung lines: Abre comments
                    // become plain ones carrying their correction, and plain ones are wrapped as
                    // Abre comments.
                    if (mbl is MblAbreKommentar kommentar4 && (targetType == MbType.AbrechnungHilfsberechnung || (mode == AmBlEditMode.Validation && !kommentar4.IsCreatedByCorrection)))
                    {
                        newMbl = new MblKommentar(kommentar4.UpdatedKommentar ?? kommentar4);
                    }
                    else if (mbl is not MblAbreKommentar && mbl is MblKommentar kommentar3 && targetType == MbType.AbrechnungHilfsberechnung)
                    {
                        newMbl = new MblAbreKommentar(kommentar3);
                    }
                    else
                    {
                        newMbl = mbl.Copy();
                    }
                }
            }
            else
            {
                //abrechnung
                if (mbl.LType == MbLineType.Kommentar && mbl is not MblAbreKommentar)
                {
                    // Abrechnung target: a plain comment is wrapped as an Abre comment, because
                    // only the Abre variant can hold a correction.
                    newMbl = new MblAbreKommentar((MblKommentar)mbl);
                }
                else if (mode == AmBlEditMode.Validation && !mbl.IsCreatedByCorrection)
                {
                    // In validation, a line that is not itself a correction is copied in its
                    // corrected state, so the new line starts from the current value.
                    newMbl = (mbl.GetUpdatedMbl() ?? mbl).Copy();
                }
                else
                {
                    newMbl = mbl.Copy();
                }

                var abrePosition = newMbl as MblAbrePosition;
                // Copied position lines get their TsrNumber set to 0 instead of keeping the source
                // line's number.
                abrePosition?.SetTsrNumber(0);

                // The insert check only runs for Abrechnung targets. A refused line is reported as
                // an error and dropped from the caller's selection.
                if(!mbTarget.CanInsertLine(newMbl.LType,targetLine))
                {
                    ae.OnError(mbl.Prefix, ErrorType.Error, Properties.Resources.LogicAmBl_LineCantBeInsertedHere);
                    selectedLines.Remove(mbl);
                    continue;
                }
            }

            //Füge Kopie ein (oder verschiebe, wenn move=true)
            if (newMbl != null)
            {
                var newMblCopy = newMbl;
                // In validation a correction does not shift lines. It attaches to the line
                // numbered targetLine, and targetLine advances, so three selected lines correct
                // three consecutive existing lines. If no line has that number, nothing changes,
                // but the copy is still mapped and returned.
                if (mode == AmBlEditMode.Input || newMbl.IsCreatedByCorrection)
                {
                    mbTarget.InsertLine(newMbl, targetLine);
                }
                else
                {
                    var originalMbl = mbTarget.FirstOrDefault(x => x.LineNumber == targetLine);
                    if (originalMbl != null)
                    {
                        originalMbl.SetUpdatedMbl(newMbl, ae);
                        targetLine++;
                    }
                }
                LogicMb.MapCopiedLines(mbl, newMblCopy, copiedMap);
                lineInsertPosition = newMbl;
            }
        }
        
        // References are redirected before renumbering and reassembling, while the copies still
        // sit where they were placed.
        LogicMb.UpdateCopiedLineReferences(copiedMap);
        mbTarget.SoftRenumber();
        mbTarget.ReAssembleNoRenumberCalc(ae);
        
        if (move)
        {
            foreach (var kvp in copiedMap)
            {
                // For a move, each copy takes over the reference list of its source. Then moveMap,
                // captured before insertion, lets the remaining references be updated.
                kvp.Value.SetReferencedLines(kvp.Key.GetReferencedLines());
            }

            LogicMb.UpdateMovedLineReferences(mbTarget, moveMap, copiedMap);
        }

        return lineInsertPosition;
    }


    /// <summary>
    /// Flags are set before sorting and recalculation, so those steps already run with them.
    /// keepIndividualAmBl skips the sort and only reassembles, keeping lines grouped by source
    /// sheet. The last SortByPosition argument is true for every mode except Original.
    /// </summary>
    public static AbreAmBl MergeAllPosition(AbreAmBlCollection source, AusmassblattMengenMode mm, AvaError ae, bool keepIndividualAmBl = false, bool keepIndividualAz = false)
    {
        var merge = MergeAll(source, mm, ae, keepIndividualAmBl, keepIndividualAz);
        var aeSilent = new AvaError("silent");//Fehlermeldungen die das SortByPosition generiert, wurden schon von MergeAll ausgegeben. Daher Vermeiden einer doppelten Meldung durch diese Hilfskonstruktion
        merge.IgnoreUpdatedValues = true;
        merge.AmBr.IgnoreUpdateCorrection = true;

        if (!keepIndividualAmBl)
            merge.AmBr.SortByPosition(keepIndividualAz, aeSilent, true, mm != AusmassblattMengenMode.Original);
        else
            merge.AmBr.ReAssemble(aeSilent);

        // SetMergeInfo runs before ReCalculate here, whereas MergeAllSum recalculates first.
        merge.SetMergeInfo();
        merge.AmBr.ReCalculate(aeSilent);
        merge.AmBr.Title.PrintText = Properties.Resources.LogicAmBl_AllPos;
        return merge;
    }

    /// <summary>
    /// Always merges without keeping individual sheets or periods. The sorted and recalculated
    /// result is then summarised per Lz/Akz. The auxiliary calculations are cleared last, so the
    /// returned sheet has none.
    /// </summary>
    public static AbreAmBl MergeAllSum(AbreAmBlCollection source, AusmassblattMengenMode mm, bool amBlNumber, bool amBlName, bool amBlResult, bool onlyCorrectedPositions, AvaError ae)
    {
        var merge = MergeAll(source, mm, ae);
        var aeSilent = new AvaError("silent");//Fehlermeldungen die das SortByPosition generiert, wurden schon von MergeAll ausgegeben. Daher Vermeiden einer doppelten Meldung durch diese Hilfskonstruktion
        merge.IgnoreUpdatedValues = true;
        merge.AmBr.IgnoreUpdateCorrection = true;
        merge.AmBr.SortByPosition(false, aeSilent, true, mm != AusmassblattMengenMode.Original);
        merge.AmBr.ReCalculate(aeSilent);
        merge.SetMergeInfo();
        merge.SummarizePositionsToLzAkz(amBlNumber, amBlName, amBlResult, onlyCorrectedPositions, source, ae);
        merge.Hilfsberechnung.Clear();
        return merge;
    }


    public static AbreAmBl MergeAll(AbreAmBlCollection source, AusmassblattMengenMode mm, AvaError ae, bool keepIndividualAmBl = false, bool keepIndividualAz = false)
    {
        //Vereine alle Mengenblätter
        var result = new AbreAmBl("P", null);
        // A fresh sheet with index "P" and no period, so the merge never alters any source sheet's
        // collections.
        result.AmBlName = Properties.Resources.LogicAmBl_DimensionsByPosition;
        var aeSilent = new AvaError("silent");
        // Variable errors reach the caller only when original values are shown (Original,
        // OriginalPlusCorrigiert). In Updated mode they go to the silent sink.
        var aeVariables = mm == AusmassblattMengenMode.Original || mm == AusmassblattMengenMode.OriginalPlusCorrigiert ? ae : aeSilent;
        // A single counter numbers the lines of every source sheet consecutively. For example, a
        // first sheet with 2 Hilfsberechnung lines and 3 calculation lines uses 1–2 and 3–5, and
        // the next sheet starts at 6.
        var lineNr = 1;
        // Sums the original (uncorrected) result of every position line per PosIndex, across all
        // source sheets.
        result.OriginalResults = new();

        foreach (var amBl in source)
        {
            //Hilfsberechnungen von Original AmBl kopieren
            CopyHilfsberechnung(amBl, result, ref lineNr);

            var (allVarsOriginal, allVarsCurrent, hbOriginal) = PrepareVariables(amBl, aeVariables);

            // Two parallel calculations per sheet: one ignoring corrections and one showing them.
            // AddToResultByMode decides which reach the result.
            var amBrOriginal = new AusmassBerechnung(MbType.Abrechnung, result) { IgnoreUpdatedValues = true };
            var amBrCurrent = new AusmassBerechnung(MbType.Abrechnung, result) { IgnoreUpdatedValues = false };

            //Mengenblattzeilen kopieren
            CopyAmBrLines(amBl, amBrOriginal, amBrCurrent, result, mm, keepIndividualAmBl, keepIndividualAz, ref lineNr);

            //Berechnung abschließen und Variablen einsetzen
            FinalizeBerechnung(amBrOriginal, amBrCurrent, allVarsOriginal, allVarsCurrent, hbOriginal, amBl, aeSilent);

            //AmBr je nach Modus an Ergebnis anhängen
            AddToResultByMode(result, amBrOriginal, amBrCurrent, mm, aeSilent);
        }
        return result;
    }

    /// <summary>
    /// Each copy is renumbered from the shared counter. An Abre Hilfsberechnung also records its
    /// source sheet's Index in PrintStorage1. The title is reset on every call with the same text.
    /// </summary>
    private static void CopyHilfsberechnung(AbreAmBl amBl, AbreAmBl result, ref int lineNr)
    {
        //Hilfsberechnungen von AmBl kopieren
        foreach (var item in amBl.Hilfsberechnung)
        {
            var hbCopy = item.Copy();
            hbCopy.LineNumber = lineNr;
            if (hbCopy is MblAbreHilfsberechnung hbAbre)
                hbAbre.PrintStorage1 = amBl.Index;
            result.Hilfsberechnung.InsertLine(hbCopy, lineNr);
            lineNr++;
        }
        result.Hilfsberechnung.Title.PrintText = Properties.Resources.LogicAmBl_Hilfsberechnungen;
    }

    /// <summary>
    /// Every line gets the position reference. Only formula lines also take the current Akz and Lz.
    /// </summary>
    private static void SetFormelOrigin(MbLine mbl, Position pos, string akz, string lz)
    {
        mbl.PosReference = pos;
        if (mbl is not MblFormel formel) return;
        formel.SetCurrentAkz(akz);
        formel.SetCurrentLz(lz);
    }

    /// <summary>
    /// hbOriginal is a copy of the sheet's Hilfsberechnung with every correction removed. It is
    /// renumbered after the global Hilfsberechnung lines (with 4 global lines it starts at 5) and
    /// recalculated. That gives the original variable values, while allVarsCurrent takes the
    /// sheet's live Hilfsberechnung.
    /// </summary>
    private static (FormulaVariableCollection allVarsOriginal, FormulaVariableCollection allVarsCurrent, Mengenberechnung hbOriginal) PrepareVariables(AbreAmBl amBl, AvaError ae)
    {
        var hbOriginal = (Mengenberechnung)amBl.Hilfsberechnung.ItemCopy();
        foreach (var line in hbOriginal)
        {
            line.RemoveUpdatedLine();
        }

        var variablesGlobalCurrent = amBl.Az.GlobalHilfsberechnung.GetCurrentVariables(-1);
        hbOriginal.ReAssemble(1 + amBl.Az.GlobalHilfsberechnung.Count, variablesGlobalCurrent, variablesGlobalCurrent, null, amBl.Az.GlobalHilfsberechnung, ae);
        hbOriginal.ReCalculate(ae);

        var allVarsOriginal = amBl.Az.GlobalHilfsberechnung.GetCurrentVariables(-1);
        allVarsOriginal.AddRange(hbOriginal.GetCurrentVariables(-1, false, true));

        var allVarsCurrent = amBl.Az.GlobalHilfsberechnung.GetCurrentVariables(-1);
        allVarsCurrent.AddRange(amBl.Hilfsberechnung.GetCurrentVariables(-1, false, false));

        return (allVarsOriginal, allVarsCurrent, hbOriginal);
    }

    /// <summary>
    /// Titles and Zwischensummen are skipped and consume no line number. Position, Akz and Lz carry
    /// over from the most recent position line to the following formula lines. Formulas before the
    /// first position get a null position and empty Akz/Lz.
    /// </summary>
    private static void CopyAmBrLines(AbreAmBl amBl, AusmassBerechnung amBrOriginal, AusmassBerechnung amBrCurrent, AbreAmBl result, AusmassblattMengenMode mm, bool keepIndividualAmBl, bool keepIndividualAz, ref int lineNr)
    {
        var akz = "";
        var lz = "";
        Position pos = null;

        foreach (var item in amBl.AmBr)
        {
            if (item is MblAbreTitel || item is MblAbreZwischensumme) continue;

            var lineOriginal = item.Copy();
            // lineOriginal is the original line without correction, while lineCurrent keeps its correction, so
            // the two calculations can differ.
            lineOriginal.RemoveUpdatedLine();
            lineOriginal.AmBlReference = amBl;
            lineOriginal.AzReference = amBl.Az?.Index;

            var lineCurrent = item.Copy();
            lineCurrent.AmBlReference = amBl;
            lineCurrent.AzReference = amBl.Az?.Index;

            var originOriginal = "";
            var originCurrent = "";
            if (item is MblPosition posItem)
            {
                var posIndex = posItem.GetPosRef(false)?.PosIndex ?? "";
                pos = posItem.GetPosRef(false);
                lz = item.GetLz(false);
                akz = item.GetAkz(false);
                var az = keepIndividualAz ? amBl.Az?.Index : "";
                var amBlNr = keepIndividualAmBl ? amBl.Index : "";
                // Origin keys concatenate Lz, Akz, PosIndex and optionally period and sheet index.
                // For example, Lz "01", Akz "02", PosIndex "0010" and period "A1" give
                // "01020010A1". The original key reads values with true, the current key with
                // false.
                originOriginal = item.GetLz(true) + item.GetAkz(true) + posItem.GetPosRef(true)?.PosIndex + az + amBlNr;
                originCurrent = lz + akz + posIndex + az + amBlNr;
                result.OriginalResults.TryAdd(posIndex, decimal.Zero);
                // TryAdd seeds the key with 0 on first sight, so later sheets add onto the same
                // total.
                result.OriginalResults[posIndex] += posItem.GetResult(true);
            }

            if (item is MblFormel)
            {
                SetFormelOrigin(lineOriginal, pos, akz, lz);
                SetFormelOrigin(lineCurrent, pos, akz, lz);
            }

            // A correction exists when GetUpdatedMbl returns a different object. In that case
            // Original mode adds both variants, Updated only the corrected one, and
            // OriginalPlusCorrigiert only the original one.
            if (item.GetUpdatedMbl() != item)
            {
                //Es gibt eine Korrektur
                if (mm is AusmassblattMengenMode.Original or AusmassblattMengenMode.Updated)
                {
                    var mblUpdate = lineCurrent.GetUpdatedMbl();
                    mblUpdate.AmBlReference = lineCurrent.AmBlReference;
                    mblUpdate.AzReference = lineCurrent.AzReference;
                    SetFormelOrigin(mblUpdate, pos, akz, lz);
                    amBrCurrent.AddLine(mblUpdate, lineNr);
                    result.AmBr.AddMergeOriginInfo(originCurrent, amBl.AmBlNumber, mblUpdate.GetResult(false), false);
                }
                if (mm is AusmassblattMengenMode.Original or AusmassblattMengenMode.OriginalPlusCorrigiert)
                {
                    amBrOriginal.AddLine(lineOriginal, lineNr);
                    result.AmBr.AddMergeOriginInfo(originOriginal, amBl.AmBlNumber, lineOriginal.GetResult(false), true);
                }
            }
            else
            {
                //keine Korrektur
                amBrOriginal.AddLine(lineOriginal, lineNr);
                result.AmBr.AddMergeOriginInfo(originOriginal, amBl.AmBlNumber, lineOriginal.GetResult(false), true);

                var updateMbl = lineCurrent.GetUpdatedMbl();
                updateMbl.AmBlReference = lineCurrent.AmBlReference;
                updateMbl.AzReference = lineCurrent.AzReference;
                SetFormelOrigin(updateMbl, pos, akz, lz);
                amBrCurrent.AddLine(updateMbl, lineNr);
                result.AmBr.AddMergeOriginInfo(originCurrent, amBl.AmBlNumber, updateMbl.GetResult(false), false);
            }
            // Incremented once per source line, so its original and current copies share the same
            // line number.
            lineNr++; ;
        }
    }

    /// <summary>
    /// Only the original calculation is reassembled here, against the uncorrected Hilfsberechnung.
    /// </summary>
    private static void FinalizeBerechnung(
        AusmassBerechnung amBrOriginal,
        AusmassBerechnung amBrCurrent,
        FormulaVariableCollection allVarsOriginal,
        FormulaVariableCollection allVarsCurrent,
        Mengenberechnung hbOriginal,
        AbreAmBl amBl,
        AvaError aeSilent)
    {
        //Beziehe die Hilfsberechnung & Variablen von amBl mit ein
        amBrOriginal.ReAssemble(0, allVarsOriginal, allVarsOriginal, hbOriginal, amBl.Az.GlobalHilfsberechnung, aeSilent);
        // The original calculation gets a copy as its second collection, so original and current
        // results are recorded separately. The current calculation uses one collection for both
        // roles, so its formulas are substituted with current values.
        ReplaceVariablesWithValues(amBrOriginal, allVarsOriginal, (FormulaVariableCollection)allVarsOriginal.ItemCopy(), aeSilent);
        ReplaceVariablesWithValues(amBrCurrent, allVarsCurrent, allVarsCurrent, aeSilent);
    }

    private static void AddToResultByMode(AbreAmBl result, AusmassBerechnung amBrOriginal, AusmassBerechnung amBrCurrent, AusmassblattMengenMode mm, AvaError aeSilent)
    {
        if (mm == AusmassblattMengenMode.OriginalPlusCorrigiert)
        {
            result.AmBr.AddAmBr(amBrOriginal);
        }
        else if (mm == AusmassblattMengenMode.Updated)
        {
            result.AmBr.AddAmBr(amBrCurrent);
        }
        else
        {
            //Probiere die updatedLines mit den Originalzeilen abzugleichen
            amBrOriginal.SortByPosition(false, aeSilent, true, true);
            amBrCurrent.SortByPosition(false, aeSilent, true, true);
            amBrOriginal.ReAssemble(aeSilent);
            amBrCurrent.ReAssemble(aeSilent);
            amBrOriginal.ApplyCorrectedAmBrOnOriginalAmBr(amBrCurrent);
            result.AmBr.AddAmBr(amBrOriginal);
        }
    }



    #endregion

    #region Versionierung

    /// <summary>
    /// Entfernt eine Zeile oder entfernt eine Korrektur an der Zeile.
    /// </summary>
    /// <returns>false, wenn die Zeile einfach geändert wird, und dadurch die Versionierung beendet wird</returns>
    public static bool RemoveLineItemInValidationMode(MbLine mbl)
    {
        // A position that was itself created by a correction returns true without changes. Other
        // Abre lines get an empty or "0" correction instead of being removed. Any other line,
        // including a position not created by a correction, is left unchanged and false is
        // returned.
        if (mbl is MblAbrePosition pos && pos.CreatedByCorrection) return true;
        if (mbl is MblAbreHilfsberechnung hb) hb.UpdatedHilfsberechnung = new() { FormulaContent = "0" };
        if (mbl is MblAbreFormel formel) formel.UpdatedFormel = new(true) { FormulaContent = "0" };
        if (mbl is MblAbreKommentar kommentar) kommentar.UpdatedKommentar = new();
        if (mbl is MblAbreZwischensumme zwischensumme) zwischensumme.UpdatedZwischensumme = new();
        return false;
    }

    /// <summary>
    /// Fügt eine Zeile ein, oder fügt eine Korrektur an bestehender Zeile ein
    /// </summary>
    public static void AddLineItemInValidationMode(MbLine mbLine)
    {
        if (mbLine is MblAbreFormel abreFormel)
        {
            // The entered content moves into the correction and the line itself is zeroed or
            // emptied. The uncorrected version therefore reads 0 or empty while the correction
            // holds the value. Unhandled line types stay unchanged.
            abreFormel.UpdatedFormel = new MblFormel(abreFormel);
            abreFormel.Formula = new FormelFrei("0");
            abreFormel.FormulaResult = 0;
        }
        else if (mbLine is MblAbreHilfsberechnung abreHilfsberechnung)
        {
            abreHilfsberechnung.UpdatedHilfsberechnung = new MblHilfsberechnung(abreHilfsberechnung);
            abreHilfsberechnung.FormulaContent = "0";
            abreHilfsberechnung.FormulaResult = 0;
        }
        else if (mbLine is MblAbreKommentar abreKommentar)
        {
            abreKommentar.UpdatedKommentar = new MblKommentar(abreKommentar);
            abreKommentar.Comment = "";
        }
        else if (mbLine is MblAbreZwischensumme abreZwischensumme)
        {
            abreZwischensumme.UpdatedZwischensumme = new MblZwischensumme(abreZwischensumme);
            abreZwischensumme.Title = "";
        }
    }

    /// <summary>
    /// Ersetzt die Variablen eines Mengenblattes durch deren Inhalt. Die Ergebnisse der Variablen werden in den Variablensammlungen vermerkt. Korrigierte Ergebnisse werden als korrigiert gekennzeichnet.
    /// </summary>
    public static void ReplaceVariablesWithValues(AusmassBerechnung amBr, FormulaVariableCollection variablesGlobalCurrent, FormulaVariableCollection variablesGlobalOriginal, AvaError ae)
    {
        var variablesAmBlOriginal = variablesGlobalOriginal;
        var variablesAmBlCurrent = variablesGlobalCurrent;
        foreach (var mbl in amBr)
        {
            if (mbl is MblAbreFormel formel)
            {
                if (formel.Formula is FormelFrei)
                {
                    var content = formel.FormulaContent;
                    formel.FormulaContent = LogicMb.ReplaceVariablesWithValues(formel.LineNrInternal, content, amBr.Type,
                         variablesAmBlOriginal.ToDictionary(), true, ae);
                    if (formel.UpdatedFormel == null)
                    {
                        //Berechnung für Korrektur einmalig durchführen
                        var currentContent = LogicMb.ReplaceVariablesWithValues(formel.LineNrInternal, content, amBr.Type,
                            variablesAmBlCurrent.ToDictionary(), true, ae);
                        if (formel.FormulaContent != currentContent)
                        {
                            formel.UpdatedFormel = new MblFormel(formel)
                            { FormulaContent = currentContent };
                        }
                    }
                }
                // An existing correction, or one just created above, is substituted with current
                // values. A just-created one was already substituted, so this second pass on it
                // finds no variables left to replace.
                if (formel.UpdatedFormel is { Formula: FormelFrei })
                {
                    formel.UpdatedFormel.FormulaContent = LogicMb.ReplaceVariablesWithValues(formel.LineNrInternal,
                        formel.UpdatedFormel.FormulaContent, amBr.Type,
                        variablesAmBlCurrent.ToDictionary(), true, ae);
                }
            }
            if (mbl is MblAbreHilfsberechnung hb)
            {
                if (hb.Formula is FormelFrei)
                {
                    var content = hb.FormulaContent;
                    hb.FormulaContent = LogicMb.ReplaceVariablesWithValues(hb.LineNrInternal, content,
                        amBr.Type, variablesAmBlOriginal.ToDictionary(), true, ae);
                    if (hb.UpdatedHilfsberechnung == null)
                    {
                        //Berechnung für Korrektur einmalig durchführen
                        var currentContent = LogicMb.ReplaceVariablesWithValues(hb.LineNrInternal, content,
                            amBr.Type, variablesAmBlCurrent.ToDictionary(), true, ae);
                        if (hb.FormulaContent != currentContent)
                        {
                            hb.UpdatedHilfsberechnung = new MblHilfsberechnung(hb)
                            { FormulaContent = currentContent };
                        }
                    }
                }
                if (hb.UpdatedHilfsberechnung is { Formula: FormelFrei })
                {
                    hb.UpdatedHilfsberechnung.FormulaContent = LogicMb.ReplaceVariablesWithValues(hb.LineNrInternal,
                        hb.UpdatedHilfsberechnung.FormulaContent, amBr.Type,
                        variablesAmBlCurrent.ToDictionary(), true, ae);
                }
            }
            else if (mbl is MblFormel frm && frm.Formula is FormelFrei)
            {
                var content = frm.FormulaContent;
                frm.FormulaContent = LogicMb.ReplaceVariablesWithValues(frm.LineNrInternal, content, amBr.Type,
                    variablesAmBlOriginal.ToDictionary(), true, ae);
            }
            else if (mbl is MblHilfsberechnung hll && hll.Formula is FormelFrei)
            {
                var content = hll.FormulaContent;
                hll.FormulaContent = LogicMb.ReplaceVariablesWithValues(hll.LineNrInternal, content, amBr.Type,
                    variablesAmBlOriginal.ToDictionary(), true, ae);
            }

            // An empty or null variable name records nothing. A duplicate name overwrites the
            // earlier entry, so later lines see the newest value.
            if (!string.IsNullOrEmpty(mbl.GetVar(true)))
                variablesAmBlOriginal[mbl.GetVar(true)] = new FormulaVariable(mbl.GetVar(true), mbl.GetResult(true));

            if (!string.IsNullOrEmpty(mbl.GetVar(false)))
                variablesAmBlCurrent[mbl.GetVar(false)] = new FormulaVariable(mbl.GetVar(false), mbl.GetResult(false))
                {
                    IsCorrected = mbl.GetResult(false) != mbl.GetResult(true)
                };
        }
    }

    #endregion

    #region Aufmaßblätter
    /// <summary>
    /// Same as the overload below, with no reserved numbers.
    /// </summary>
    public static string CopyAufmassblattList(AbreAmBlCollection amBlCol, List<AbreAmBl> itemsToCopy, AuswertungsZeitraum az, AvaError ae)
        => CopyAufmassblattList(amBlCol, itemsToCopy, az, ae, Array.Empty<string>());

    /// <summary>
    /// The number is fetched anew for each sheet after the previous copy was added, and formatted
    /// with at least three digits (7 becomes "007"). Returns the number of the last copy made, or
    /// "" if none was copied.
    /// </summary>
    public static string CopyAufmassblattList(AbreAmBlCollection amBlCol, List<AbreAmBl> itemsToCopy, AuswertungsZeitraum az, AvaError ae, IEnumerable<string> reservedNumbers)
    {
        var res = "";
        foreach (var amBl in itemsToCopy)
        {
            var index = amBlCol.GetNextFreeNumber(reservedNumbers).ToString("000");
            // A number that is already taken is reported as an error and that sheet is not copied.
            if (amBlCol.Contains(index))
            {
                ae.OnError(index, ErrorType.Error, "Für das Aufmaßblatt konnte keine freie Nummer festgelegt werden!");
                continue;
            }
            var amBlCopy = new AbreAmBl(amBl, index, az) { AutoGenerated = false };
            amBlCol.Add(amBlCopy);
            res = index;
        }
        return res;
    }

    /// <summary>
    /// Returns true if at least one sheet was removed. Sheets in a closed period need
    /// enableEditClosedAz. Generated sheets are never removed here; each refusal is reported and
    /// skipped.
    /// </summary>
    public static bool RemoveAufmassblattList(AbreAmBlCollection amBlCol, List<AbreAmBl> itemsToRemove, bool enableEditClosedAz, AvaError ae)
    {
        var res = false;
        foreach (var amBl in itemsToRemove)
        {
            if (amBl.Az.IsClosed && !enableEditClosedAz)
            {
                ae.OnError(amBl.ToString(), ErrorType.Error, Properties.Resources.LogicAmBl_CannotDeleteClosedAz);
                continue;
            }
            if (amBl.AutoGenerated)
            {
                ae.OnError(amBl.ToString(), ErrorType.Error, "Das Aufmaßblatt ist aus den Abrechnungsmengen automatisch generiert! Wenn sie die Abrechnungsmengen löschen, verschwindet das Aufmaßblatt");
                continue;
            }
            amBlCol.Remove(amBl);
            res = true;
        }
        return res;
        #endregion
    }
}
