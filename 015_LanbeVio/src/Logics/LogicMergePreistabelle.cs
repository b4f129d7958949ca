using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.Properties;

namespace LanbeVio.Logics;

public class LogicMergePreistabelle
{
    private readonly Preistabelle _prtNew;
    private readonly Preistabelle _prtExisting;
    private readonly AvaError _ae;

    public LogicMergePreistabelle(Preistabelle prtExisting, Preistabelle prtNew, AvaError ae)
    {
        _prtNew = prtNew;
        _prtExisting = prtExisting;
        _ae = ae;
    }

    /// <summary>
    /// Merge Clipboard preistabelle into preistable Angebotspreisliste. Existing preise will be overwritten if requested.
    /// </summary>
    /// <returns>Number of merged/updated preis objects</returns>
    public int MergePreistabelleKalk(KalkulierterPreisCollection preisDictionaryCalc, bool overwrite)
    {
        int cnt = 0;
        // Both tables must be the calculated kind; otherwise a fatal error is reported and nothing
        // is merged.
        if (_prtNew is not PreistabelleCalc prtClipBoard || _prtExisting is not PreistabelleCalc)
        {
            _ae.OnError(Resources.LogicMergePreistabelle_MergePt, ErrorType.Fatal,
                        Resources.LogicMergePreistabelle_PtNotInitialized);
            return 0;
        }
        foreach (KalkulierterPreis kalkPreisClipboard in prtClipBoard.PreisDictionary)
        {
            // Entries are matched by Index; without overwrite an existing entry is left unchanged
            // and not counted.
            if (!preisDictionaryCalc.Contains(kalkPreisClipboard.Index))
            {
                // Added as a copy so that later edits to the pasted table do not reach the target
                // collection.
                preisDictionaryCalc.Add(new KalkulierterPreis(kalkPreisClipboard));
                cnt++;
            }
            else if (overwrite)
            {
                preisDictionaryCalc[kalkPreisClipboard.Index] = new KalkulierterPreis(kalkPreisClipboard);
                cnt++;
            }
        }
        return cnt;
    }

    /// <summary>
    /// Merge preisliste Kostenschätzung.
    /// </summary>
    /// <returns>Number of merged/updated preis objects</returns>
    public int MergePreistabelleEst(SchaetzDatenPreisCollection preisDictionaryEst, PreistabellenEstMergeMode mergeMode)
    {
        int cnt = 0;
        // Both tables must be the estimate kind; otherwise a fatal error is reported and 0 is
        // returned.
        if (_prtNew is not PreistabelleEst prtClipboard || _prtExisting is not PreistabelleEst)
        {
            _ae.OnError(Resources.LogicMergePreistabelle_MergeSpt, ErrorType.Fatal,
                        Resources.LogicMergePreistabelle_SptNotInitialized);
            return 0;
        }
        foreach (SchaetzDatenPreis sdp in prtClipboard.PreisDictionary)
        {
            // Only templates carry the history that the checks and merging below rely on; other
            // price types in the pasted table are dropped without a warning.
            if (sdp is not SchaetzDatenPreisVorlage sprv)
            {
                // every preis which is not of type SchaetzDatenPreisVorlage ist not of use
                continue;
            }

            // Conflict checks run only when the entry is new or will be replaced; in
            // SupplementHistory mode an existing entry skips them and each history record is
            // checked below instead.
            if (!preisDictionaryEst.Contains(sprv.Index) || mergeMode == PreistabellenEstMergeMode.Overwrite)
            {
                // Check for duplicate origins in the imported history
                var duplicateOriginsInImport = sprv.History.Where(h => 
                    sprv.History.Count(x => x.HasSameOrigin(h)) > 1).ToList();
                
                SchaetzDatenPreisVorlage existing = preisDictionaryEst.Contains(sprv.Index) 
                    ? preisDictionaryEst[sprv.Index] as SchaetzDatenPreisVorlage 
                    : null;
                    
                // Check for duplicate origins within existing element
                if (existing != null)
                {
                    // Duplicates already inside the existing entry also block the merge, even
                    // though the import itself is consistent.
                    duplicateOriginsInImport.AddRange(existing.History.Where(h => 
                        existing.History.Count(x => x.HasSameOrigin(h)) > 1));
                }
                
                // Report and skip all duplicated origins first
                foreach (var duplicateHistory in duplicateOriginsInImport)
                {
                    _ae.OnError(sprv.Index, ErrorType.Warning,
                        PreisHistoryCollection.GetOriginConflictMessage(duplicateHistory));
                }
                
                // An entry with any duplicate origin is skipped whole, adds nothing to cnt and is
                // not checked for price conflicts.
                if (duplicateOriginsInImport.Count > 0)
                {
                    continue; // Skip this entire element - don't even validate against existing
                }
                
                // Only validate against existing if import is internally consistent
                if (existing != null)
                {
                    // Find history records from import that conflict with existing values
                    var conflictingHistories = sprv.History.Where(h =>
                        existing.History.Any(x => x.HasSameOrigin(h) && !x.Preis.IsEqual(h.Preis))).ToList();
                    
                    // Report each conflicting history record individually
                    foreach (var conflictItem in conflictingHistories)
                    {
                        _ae.OnError(sprv.Index, ErrorType.Warning,
                            PreisHistoryCollection.GetDifferentPriceMessage(conflictItem));
                    }
                    
                    // Skip this element - it has conflicts that prevent safe merging
                    if (conflictingHistories.Count > 0)
                    {
                        continue;
                    }
                }
            }

            // Reached for new entries and, in Overwrite, for entries that passed all checks; in
            // KeepExisting an existing entry falls through every branch unchanged.
            if (!preisDictionaryEst.Contains(sprv.Index))
            {
                preisDictionaryEst.Add(new SchaetzDatenPreisVorlage(sprv));
                cnt++;
            }
            else if (mergeMode == PreistabellenEstMergeMode.SupplementHistory)
            {
                //
                // Supplement the already existing element with the history of the import element.
                //
                if (preisDictionaryEst[sdp.Index] is SchaetzDatenPreisVorlage spr)
                {
                    foreach (var ph in sprv.History)
                    {
                        // Check for duplicate origins within the individual history element first
                        if (sprv.History.Count(x => x.HasSameOrigin(ph)) > 1)
                        {
                            _ae.OnError(sprv.Index, ErrorType.Warning,
                                PreisHistoryCollection.GetOriginConflictMessage(ph));
                        }
                        else if (ph.HasOrigin || !spr.History.Contains(ph.Index))
                        {
                            // Proceed with normal merge when no duplicates detected
                            int previousCount = spr.History.Count;
                            bool success = spr.History.TryAddSafe(new PreisHistory(ph), _ae, sprv.Index);
                            if (success)
                            {
                                // Counts only entries the history actually grew by, so a
                                // replacement with overwriteExisting adds 0; e.g. 4 before and 5
                                // after adds 1.
                                cnt += spr.History.Count - previousCount;
                            }
                        }
                    }
                }
            }
            else if (mergeMode == PreistabellenEstMergeMode.Overwrite)
            {
                // Counts as one merged entry, however many history records the replacement holds.
                preisDictionaryEst[sprv.Index] = new SchaetzDatenPreisVorlage(sprv);
                cnt++;
            }
        }
        return cnt;
    }
    
    public enum PreistabellenEstMergeMode
    {
        Overwrite,
        SupplementHistory,
        KeepExisting
    }
}
