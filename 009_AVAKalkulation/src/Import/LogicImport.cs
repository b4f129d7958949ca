/*
 * Imports K7 calculation lines into a KalkulationData, either from Eurobau data or from a second,
 * already loaded calculation. The Eurobau path walks every calculation position that has no filled
 * K7 and loads the matching LB version into the handler when it differs. It then builds K7Data
 * from the lines stored under the position's text index with its dots removed. The other path
 * indexes the imported K7 entries, matches positions and computes a copy state per match on a
 * background task. It shows a dialog when some match is not a plain copy, then writes the accepted
 * entries; progress and messages go through the AvaError passed in.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Kalkulation.K7Calc;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.External.Eurobau;
using LanbeVio.FileOperations.Internal.Kalkulation;
using LanbeVio.Logics;
using AVALibrary;
using System.Windows.Forms;

namespace AVAKalkulation.Import
{
    public class LogicImport
    {
        #region EventArgs

        /// <summary>
        /// Carries the parameters of one import request, with Function choosing the kind of import;
        /// SourceUnits starts as an empty list rather than null.
        /// </summary>
        public class CalcImportEventArgs : EventArgs
        {
            public ImportFunction Function;
            public List<object> SelectedItems { get; set; }
            public List<string> SourceUnits { get; set; } = [];
            public K7InsertMode K7InsertMode { get; set; }
            public KalkulationData UsedKalkulationData { get; set; }
            public string SourceUnit { get; set; }
            public bool FromAiSuggestion { get; set; } = false;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the number of K7 entries created. Only positions with a missing or empty K7 and
        /// an LB reference are handled, so filled K7 entries are never overwritten.
        /// </summary>
        public static async Task<int> ImportAllK7FromEurobau(DataControl dc, EurobauHandler eh, KalkulationData cd, AvaError ae)
        {
            EurobauKalkulationszeilenCol col;
            // Collects LBs already reported as missing, so each missing LB is reported once even
            // when many positions use it.
            LeistungsbuchCollection notFoundLbs = [];
            int count = 0, posCount = 0;
            if (cd.Cp.Count == 0)
            {
                return 0;
            }

            foreach (CalcPosition pos in cd.Cp)
            {
                posCount++;

                if (!cd.K7Col.Contains(pos.Index) || cd.K7Col[pos.Index].IsEmpty())
                {
                    if (pos.PosRef.Leistungsbuch != null)
                    {
                        // A null result means the database has no matching LB; the position is
                        // skipped.
                        if (eh.FromLbKenndaten(pos.PosRef.Leistungsbuch) == null)
                        {
                            if (!notFoundLbs.Contains(pos.PosRef.Leistungsbuch))
                            {
                                notFoundLbs.Add(pos.PosRef.Leistungsbuch);
                                ae.Report("eurobau.com", MsgTypeId.Information, "Es wurde kein passendes LB {0}/{1} in der Datenbank gefunden!", pos.PosRef.Leistungsbuch.Kenndaten.LbKennung, pos.PosRef.Leistungsbuch.Kenndaten.VersionsNummer);
                            }

                            continue;
                        }

                        // Data is reloaded only when the position's LB version differs from the
                        // loaded one, so consecutive positions of the same LB share one load.
                        if (eh.FromLbKenndaten(pos.PosRef.Leistungsbuch).ToString() != eh.Data.LbVersionString)
                        {
                            await eh.LoadData(eh.Data.DataVersionString, eh.FromLbKenndaten(pos.PosRef.Leistungsbuch)?.ToString(), ae);
                            if (!ae.IsSuccessful())
                            {
                                // On a failed load the count so far is returned; entries already
                                // written to cd.K7Col stay there.
                                return count;
                            }
                        }

                        // Replace removes every dot, so an index such as 12.34 becomes the key
                        // 1234.
                        string key = pos.PosRef.TextIndexWithoutLb.Replace(".", "");
                        if (eh.Data.KalkColPerIndex.TryGetValue(key, out col) && col.Count > 0)
                        {
                            K7Data k7Data = new(dc, eh, cd, col, pos.PosRef, ae);

                            if (!ae.IsSuccessful())
                            {
                                return count;
                            }

                            cd.K7Col[k7Data.Index] = k7Data;
                            count++;
                            // Progress is posCount divided by all positions, e.g. 3 of 12 gives
                            // 25; it is reported only after an import, so the bar can jump.
                            ae.Report((int)((double)posCount / cd.Cp.Count * 100d), "Suche passende Positionen");
                        }
                    }
                }
            }

            // Also reached when every position already had a filled K7 or no LB reference.
            if (count == 0)
            {
                ae.OnError("K7-Kalkulationszeilen", ErrorType.Warning, "Es wurden keine neuen Kalkulationszeilen importiert");
            }

            return count;
        }

        /// <summary>
        /// Returns the number of K7 entries written. With overwrite false, positions whose K7
        /// already holds data are left alone. The result is 0 when there is no source data, no
        /// positions, no match or a cancelled dialog.
        /// </summary>
        public static async Task<int> ImportAllK7FromAbis(DataControl dc, KalkulationData cd, KalkulationData cdImported, bool overwrite, AvaError ae)
        {
            if (cdImported == null || cdImported.K7Col.Count == 0)
            {
                ae.OnError("K7-Kalkulationszeilen", ErrorType.Warning, "Es wurden keine K7-Kalkulationszeilen importiert");
                return 0;
            }

            // Dictionaries für den Import:
            Dictionary<string, K7Data> k7ByTextIndex = [];
            Dictionary<string, K7Data> k7ByTextIndexNoLb = [];

            // Alle Kalkulationspositionen mit ihren Werten
            foreach (K7Data item in cdImported.K7Col)
            {
                // Nur Kalkulationszeilen, die auch etwas enthalten:
                if (!item.IsEmpty())
                {
                    // TryAdd keeps the first non-empty entry per key, so later duplicates are
                    // ignored. The second dictionary serves as a fallback when the exact text
                    // index differs only in its LB part.
                    k7ByTextIndex.TryAdd(item.TextIndex, item);
                    k7ByTextIndexNoLb.TryAdd(item.TextIndexWithoutLb, item);
                }
            }

            int count = 0, posCount = 0;
            Dictionary<CalcPosition, K7Data> allMatches = [];
            if (cd.Cp.Count == 0)
            {
                return 0;
            }

            // Alle KP aus dem LV durchgehen (außer Überschriften & Summen):
            foreach (CalcPosition pos in cd.Cp)
            {
                posCount++;

                // Überschriften haben keine Einheit:
                if (string.IsNullOrEmpty(pos.Einheit))
                {
                    // These skipped positions, like the ones skipped just below, also send no
                    // progress report.
                    continue;
                }

                // Wenn zusätzlich nur KP ohne Werte importiert werden sollen:
                if (!overwrite && cd.K7Col.Contains(pos.Index) && !cd.K7Col[pos.Index].IsEmpty())
                {
                    continue;
                }
                // Alle anderen Positionen prüfen:
                else
                {
                    // Temporäres K7 Objekt:
                    K7Data tempK7;

                    // 1. Passende K7 soll nach LV-Text-Index gesucht werden
                    if (k7ByTextIndex.TryGetValue(pos.TextIndex, out tempK7))
                    {
                        allMatches.TryAdd(pos, tempK7);
                    }

                    // 2. Passende  K7 soll nach LV-Text-Index OHNE LB gesucht werden
                    else if (k7ByTextIndexNoLb.TryGetValue(pos.TextIndexWithoutLb, out tempK7))
                    {
                        allMatches.TryAdd(pos, tempK7);
                    }
                }

                // Fortschrittsbalken:
                ae.Report((int)((double)posCount / cd.Cp.Count * 100d), "Suche passende Positionen");
            }

            // Wenn keine Matches gefunden wurden, direkt abbrechen
            if (allMatches.Count == 0)
            {
                ae.OnError("K7-Kalkulationszeilen", ErrorType.Warning, "Es wurden keine neuen Kalkulationszeilen importiert");
                return 0;
            }

            // The copy states are computed on a thread pool task; the dialog below opens only
            // after they are done.
            Dictionary<string, K7CopyState> copyState = await Task.Run(() => K7CopyState.InitCopyState(dc, allMatches, ae));
            Dictionary<CalcPosition, K7Data> selectedMatches;
            // The dialog appears only if some state is not a plain copy or is marked not possible.
            // An empty state map passes All, and matches that got no state (no LB, no master text,
            // no project text) are then taken over without being asked.
            if (!copyState.Values.All(state => state.Copy && !state.NotPossible))
            {
                using FormStammKalkImport formStammKalkImport = new(dc, allMatches, copyState);

                // Cancelling, or closing without a result, ends the import; count is still 0 here.
                if (formStammKalkImport.ShowDialog() != DialogResult.OK || formStammKalkImport.UserAcceptedMatches == null)
                {
                    ae.OnError("K7-Kalkulationszeilen", ErrorType.Warning, "Es wurden keine neuen Kalkulationszeilen importiert");
                    return count;
                }
                else
                {
                    selectedMatches = formStammKalkImport.UserAcceptedMatches;
                }
            }
            else
            {
                selectedMatches = allMatches;
            }

            // Kalkulationszeilen "übertragen"
            foreach (KeyValuePair<CalcPosition, K7Data> posAndRef in selectedMatches)
            {
                CalcPosition pos = posAndRef.Key;
                // Same condition as in the matching loop, so with overwrite false a filled K7 is
                // never replaced.
                if (overwrite || !cd.K7Col.Contains(pos.Index) || cd.K7Col[pos.Index].IsEmpty())
                {
                    // The copy constructor takes the matched lines and rebinds them to the target
                    // position through PosIndex and InitPosInfo.
                    K7Data k7ToImport = new(posAndRef.Value) { PosIndex = pos.Index };
                    k7ToImport.InitPosInfo(pos.PosRef, dc.Config.Mro);

                    foreach (CalcLine line in k7ToImport.Calc)
                    {
                        if (line.LType == CalcLineType.Rechenzeile)
                        {
                            // Calculation rows can refer to Bm entries; these are resolved against
                            // the target calculation cd.
                            K7Data.HandleBmReference(cd, ae, line);
                        }
                    }

                    if (overwrite || !cd.K7Col.Contains(k7ToImport.PosIndex) || cd.K7Col[k7ToImport.PosIndex].IsEmpty())
                    {
                        cd.K7Col[k7ToImport.Index] = k7ToImport;
                        count++;
                    }
                }
            }

            if (count == 0)
            {
                ae.OnError("K7-Kalkulationszeilen", ErrorType.Warning, "Es wurden keine neuen Kalkulationszeilen importiert");
            }

            return count;
        }

        #endregion

        /// <summary>
        /// Result of comparing one match: the project's position text against the master text of
        /// the source index, with the line count of the source K7. States are keyed by
        /// TextIndexWithoutLb, so positions sharing that index share one state.
        /// </summary>
        public class K7CopyState
        {
            public Position PosRef;
            public Positionstext PtPro;
            public Positionstext PtCalc;
            public bool NotPossible;
            public bool Copy;
            public string Message;
            public int Zeilen;

            public static Dictionary<string, K7CopyState> InitCopyState(DataControl dc, Dictionary<CalcPosition, K7Data> potentialMatches, AvaError ae)
            {
                Dictionary<string, K7CopyState> resultDict = [];
                foreach (KeyValuePair<CalcPosition, K7Data> keyPair in potentialMatches)
                {
                    CalcPosition calcPos = keyPair.Key;
                    Positionstext ptPro = dc.Ptm.GetPositionstext(dc.Project, calcPos.PosRef, ae, false);
                    // The first two characters of the source text index are used as the LB
                    // identifier, e.g. 12 from an index starting with 12.
                    Leistungsbuch lb = LogicItemLoad.GetLeistungsbuch(keyPair.Value.TextIndex.Substring(0, 2), dc.Project, false);
                    if (lb == null)
                    {
                        // The match is reported and gets no state.
                        ae.OnError(calcPos.PosRef.PrintPrefix(false, "Z"), ErrorType.Error, "LB konnten nicht gefunden werden!");
                        continue;
                    }

                    Positionstext ptCalc = dc.Ptm.GetPositionstextStamm(new TextIndexClass(keyPair.Value.TextIndex, true, lb, ae), ae, false);
                    if (ptCalc == null)
                    {
                        continue;
                    }

                    // Each comparison result is checked against the position's ContentId; the call
                    // with the second argument true gives the short text check.
                    bool copy = ptCalc.IsPositionstextEqual(ptPro, false, true) == calcPos.PosRef.ContentId;
                    bool sameKurztext = ptCalc.IsPositionstextEqual(ptPro, true, true) == calcPos.PosRef.ContentId;
                    bool sameUnit = ptCalc.IsEinheitEqual(ptPro, calcPos.PosRef.ContentId);

                    string message = "";
                    // Only one message is kept, by priority: unit change, then short text, then
                    // long text. A unit change alone makes the copy not possible.
                    if (!sameUnit)
                    {
                        message = "Geänderte Einheit!";
                    }
                    else if (!sameKurztext)
                    {
                        message = "Geänderter Kurztext!";
                    }
                    else if (!copy)
                    {
                        message = "Geänderter Langtext";
                    }

                    // The first match per TextIndexWithoutLb wins. Matches without a project text
                    // get no state.
                    if (!resultDict.ContainsKey(calcPos.TextIndexWithoutLb) && ptPro != null)
                    {
                        resultDict[calcPos.TextIndexWithoutLb] = new K7CopyState
                        {
                            NotPossible = !sameUnit,
                            Copy = copy,
                            PosRef = keyPair.Key.PosRef,
                            PtPro = ptPro,
                            PtCalc = ptCalc,
                            Message = message,
                            Zeilen = keyPair.Value.Calc.Count
                        };
                    }
                }

                return resultDict;
            }

            /// <summary>
            /// Keeps only matches whose state exists and is marked Copy; matches without a state
            /// are dropped.
            /// </summary>
            public static Dictionary<CalcPosition, K7Data> SetUserMatches(Dictionary<CalcPosition, K7Data> potentialMatches, Dictionary<string, K7CopyState> copyStateMap)
            {
                Dictionary<CalcPosition, K7Data> resultDict = [];
                foreach (KeyValuePair<CalcPosition, K7Data> keyPair in potentialMatches)
                {
                    if (copyStateMap.TryGetValue(keyPair.Key.TextIndexWithoutLb, out K7CopyState state) && state.Copy)
                    {
                        resultDict.Add(keyPair.Key, keyPair.Value);
                    }
                }

                return resultDict;
            }
        }

        /// <summary>
        /// Kinds of import a CalcImportEventArgs can request through its Function field.
        /// </summary>
        public enum ImportFunction
        {
            K2Line,
            K3Data,
            K4Line,
            K6Line,
            K7Data,
            BmLohn,
            BmGeraet,
            BmMaterial,
            BmNachunternehmer,
            EurobauK7,
            EurobauBmLohn,
            EurobauBmMaterial,
            EurobauBmGeraet,
            EurobauK3Lohntafel,
        }
    }
}
