/*
 * Provides static operations on a Mengenberechnung, an ordered list of MbLine objects in which
 * Position lines head blocks of Formel, Kommentar, Zwischensumme and Element lines, with
 * Hilfsberechnung lines before the first Position. The operations sum formula results per key,
 * merge one position's lines into a larger list, copy or move lines and then repair the references
 * between them, and strip empty, zero or duplicate lines. Formula text goes through a Handler,
 * paired with MbVariableEvaluator to compute values or with one of three IReplaceParameter classes
 * to rewrite names and "Z(n)" line references. Each call builds its own Handler, so no state is
 * shared between calls. The list methods rely on its own Remove, InsertLine, renumbering and
 * ReAssemble calls, which the copy, move and removal paths run after structural edits.
 */
using System.Text;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.ExpressionHandler;

namespace LanbeVio.Logics
{
    /// <summary>
    /// Stateless container: every member is static or a nested helper type, and all data arrives
    /// through parameters.
    /// </summary>
    public class LogicMb
    {
        /// <summary>
        /// Puts newItem into the slot of the line whose LineNumber equals existingItem's, or
        /// appends it when no line matches; nothing happens if either argument is null.
        /// </summary>
        public static void UpdateExistingItemByNewItem(Mengenberechnung mb, MbLine existingItem, MbLine? newItem) {
            if (existingItem == null || newItem == null)
                return;

            // Declared outside the loop so the index of the match is still available after the
            // break.
            int i;
            var exists = false;

            // Linear search; only the first line with a matching LineNumber is used.
            for (i = 0; i < mb.Count; i++) {
                if (mb[i].LineNumber != existingItem.LineNumber) continue;

                exists = true;
                break;
            }

            // Same line type: the existing object is updated in place, so anything else holding
            // that line object still sees the new content.
            if (exists && mb[i].LType == newItem.LType) {
                mb[i].Update(newItem);
                return;
            }

            // Reached for a match with a different line type, where i still points at the match
            // and the whole object is swapped. With no match, i equals mb.Count and the line is
            // appended instead.
            if (i < mb.Count) {
                mb[i] = newItem;
                return;
            }

            mb.Add(newItem);
        }

        /// <summary>
        /// Builds a per-key total of Formel line results and hands back their sum through
        /// grandTotal. Example: key "A" with formula results 2 and 3 and key "B" with only comments
        /// gives {"A": 5} and grandTotal 5; "B" gets no entry at all.
        /// </summary>
        public static Dictionary<string, decimal> CalculateMb(Dictionary<string, Mengenberechnung> akzMbCol, out decimal grandTotal) {
            var sum = new Dictionary<string, decimal>();

            foreach (var (akz, mb) in akzMbCol) {
                foreach (var l in mb)
                    if (l.LType == MbLineType.Formel) {
                        // TryAdd creates the zero entry on the first Formel line of a key, so keys
                        // without formula lines never appear in the result.
                        sum.TryAdd(akz, decimal.Zero);
                        sum[akz] += l.GetResult();
                    }
            }

            // grandTotal is the sum of the per-key totals and is 0 when no key has a Formel line.
            grandTotal = 0;
            foreach (var kvp in sum) grandTotal += kvp.Value;

            return sum;
        }

        /// <summary>
        /// Updates/Inserts Position-, Hilfsberechnungs-, Formelzeilen
        /// </summary>
        /// <param name="mbOrg">Mengenberechnung in der Updatet wird</param>
        /// <param name="mbPosAkz">Zum Updaten benutzte PosMbAkzDict</param>
        /// <param name="pos">Position zu der das Update durchgeführt wird</param>
        public static void UpdateMbByPosMb(Mengenberechnung mbOrg, Dictionary<string, Mengenberechnung> mbPosAkz, Position pos, AvaError ae) {
            // Processed once per key: each pass rebuilds the target block for that key and ends
            // with ReAssemble before the next key.
            foreach (var (akz, posMb) in mbPosAkz) {
                var mbLineReferences = new Dictionary<int, MbLine>();
                var foundExistingPosition = false;
                // First pass: finds the lines that belong to the block headed by a Position line
                // for this pos and key, keyed by LineNumber. A Titel line or a Position line for
                // another position ends the block.
                foreach (var mbl in mbOrg) {
                    switch (mbl.LType.Name) {
                        case nameof(MbLineType.Position):
                            foundExistingPosition = ((MblPosition)mbl).GetPosRef() == pos && mbl.GetAkz() == akz;
                            break;
                        case nameof(MbLineType.Titel): //Titel bedeutet vom Pos- zum Gruppentitel wechseln:
                            foundExistingPosition = false;
                            break;
                    }

                    if (!foundExistingPosition) continue;

                    switch (mbl.LType.Name) {
                        case nameof(MbLineType.Formel):
                        case nameof(MbLineType.Kommentar):
                        case nameof(MbLineType.Zwischensumme):
                        case nameof(MbLineType.Element):
                            mbLineReferences[mbl.LineNumber] = mbl;
                            break;
                    }
                }

                // Copied before mbOrg is changed, so the lines inserted below are separate objects
                // from those in mbPosAkz.
                var posMbCopy = (Mengenberechnung)posMb.ItemCopy();

                var linesToDelete = new List<MbLine>();

                // Defaults to the last line of mbOrg, which is where a new Position header is put
                // when no matching block exists.
                int lineNumberToInsetAt = mbOrg.GetLastMbLine();
                var foundSamePos = false;
                var samePos = false;

                // Second pass: every non-Position line after a matching Position header, up to the
                // next Position line, is collected for deletion. The header itself stays and its
                // line number becomes the insertion point.
                for (int i = 0; i < mbOrg.Count; i++) {
                    var mbl = mbOrg[i];

                    if (mbl.LType == MbLineType.Position) {
                        samePos = ((MblPosition)mbl).GetPosRef() == pos && mbl.GetAkz() == akz;
                        if (samePos) {
                            lineNumberToInsetAt = mbl.LineNumber;
                            foundSamePos = true;
                        }
                    } else {
                        if (!samePos) continue;

                        linesToDelete.Add(mbl);

                        if (mbLineReferences.TryGetValue(mbl.LineNumber, out MbLine? mbLine))
                            posMb.Contains(mbLine.Index);
                    }
                }

                // Deletion runs after the loop, so the indexed walk above sees an unchanged list.
                foreach (var mbl in linesToDelete) {
                    mbOrg.Remove(mbl.Index);
                }

                // No existing block: a new Position header for pos and key is inserted at the end,
                // and the copied lines then go one line past the new last line.
                if (!foundSamePos) {
                    var mblPos = new MblPosition(pos, akz) { LineExtender = 1 };
                    mbOrg.InsertLine(mblPos, lineNumberToInsetAt, true);
                    lineNumberToInsetAt = mbOrg.GetLastMbLine() + 1;
                }

                // Every non-empty copied line is inserted at the same target line number, so the
                // old block content is replaced by the content from posMb.
                foreach (var mbl in posMbCopy) {
                    if (mbl.IsEmpty()) continue;

                    mbOrg.InsertLine(mbl, lineNumberToInsetAt, true);
                }

                mbOrg.ReAssemble(ae);
            }
        }

        /// <summary>
        /// Copies a single pos entry within a project, reassigning letters/numbers and resolving dependencies
        /// </summary>
        /// <param name="project">Projekt</param>
        /// <param name="piSource">Quell-Position</param>
        /// <param name="piDest">Ziel-Position</param>
        public static void CopyMb(LvProjectData project, PositionsIndexClass piSource, PositionsIndexClass piDest, AvaError ae) {
            // Nothing to copy when the project has no Mengenberechnung.
            Mengenberechnung? mb = project.GetMb();
            if (mb == null) return;

            var posLines = new List<MbLine>();

            // Collects the Position lines that fall under the source (same Obergruppe for an Og
            // source, same Hauptgruppe for an Hg source, or the same PosIndex) and maps each one
            // to the matching destination position.
            foreach (var line in mb) {
                if (line.LType == MbLineType.Position) {
                    MblPosition pos = (MblPosition)line;
                    if (piSource.Typ == PosTyp.Og && pos.GetPosRef().Obergruppe == piSource.Obergruppe ||
                        piSource.Typ == PosTyp.Hg && pos.GetPosRef().Hauptgruppe == piSource.Hauptgruppe ||
                        pos.GetPosRef().PosIndex == piSource.PosIndex) {
                        // ChangePosNumber turns the source-based index into the destination index,
                        // e.g. a line under the source Hauptgruppe is given the matching number
                        // under the destination.
                        var newPosIndex = new PositionsIndexClass(pos.GetPosRef());
                        newPosIndex.ChangePosNumber(piSource, piDest);

                        // Lines whose computed destination position does not exist in the project
                        // are skipped silently.
                        if (project.Positions.Contains(newPosIndex.PosIndex)) {
                            var p = project.Positions[newPosIndex.PosIndex];

                            // A new MblPosition takes the data of the source header but points at
                            // the destination position; its assigned lines follow it in posLines.
                            MblPosition mblp = new();
                            mblp.Update(pos);
                            mblp.SetPosRef(p);
                            posLines.Add(mblp);

                            foreach (var line_ in mblp.GetAssignedLines())
                                posLines.Add(line_);
                        }
                    }
                }
            }

            // All collected lines are appended at the end in copy mode, so references inside the
            // copied set are redirected to the copies.
            if (posLines.Count > 0) MoveCopyMbLines(mb, mb.GetLastMbLine(), posLines, false, ae);
        }

        /// <summary>
        /// Inserts selectedLines at targetLine, either moving the same objects (move true) or
        /// inserting copies, then renumbers and reassembles the list. Returns the last inserted
        /// line, or null when no line could be inserted. Lines that cannot go at targetLine are
        /// reported and removed from the caller's selectedLines list.
        /// </summary>
        public static MbLine? MoveCopyMbLines(Mengenberechnung mbTarget, int targetLine, List<MbLine> selectedLines, bool move, AvaError ae) {
            MbLine? insertedLine = null;

            var copyMap = new Dictionary<MbLine, MbLine>();
            var moveMap = new List<MbLine>();

            // In move mode, the lines referenced by "Z(n)" keys are recorded before any line
            // changes place, because those keys hold line numbers that renumbering will change.
            if (move) {
                PopulateMoveMap(mbTarget, moveMap);
            }

            // Iterates over a snapshot because rejected lines are removed from selectedLines
            // during the loop.
            foreach (var mbl in selectedLines.ToList()) {
                if (!mbTarget.CanInsertLine(mbl.LType, targetLine)) {
                    ae.OnError(mbl.Prefix, ErrorType.Error, Properties.Resources.LogicMb_LineCantBeInsertedHere);
                    selectedLines.Remove(mbl);
                    continue;
                }
                // A moved line leaves its old place first and the same object is reinserted, so
                // its identity and any references to it are kept.
                if (move) mbTarget.Remove(mbl);
                MbLine mblNew = mbTarget.InsertLine(move ? mbl : mbl.Copy(), targetLine, true);
                insertedLine = mblNew;

                if (!move) {
                    // Copy mode records original-to-copy pairs so that references among the copied
                    // lines can be redirected after all insertions.
                    MapCopiedLines(mbl, mblNew, copyMap);
                }
            }
                
            if (!move) {
                UpdateCopiedLineReferences(copyMap);
            }

            // Renumbering must come before UpdateMovedLineReferences, which rebuilds "Z(n)" keys
            // from the new LineNumber values.
            mbTarget.SoftRenumber();
            mbTarget.ReAssembleNoRenumberCalc(ae);

            if (move) {
                UpdateMovedLineReferences(mbTarget, moveMap);
            }

            return insertedLine;
        }

        /// <summary>
        /// Collects every line that any line of mbTarget references through a "Z(" key; a line
        /// referenced several times is added several times, which the later Contains check
        /// tolerates.
        /// </summary>
        public static void PopulateMoveMap(Mengenberechnung mbTarget, List<MbLine> moveMap) {
            foreach (MbLine line in mbTarget) {
                foreach (KeyValuePair<string, MbLine> kvp in line.GetReferencedLines()) {
                    if (kvp.Key.StartsWith("Z(")) {
                        moveMap.Add(kvp.Value);
                    } 
                }
            }
        }

        /// <summary>
        /// Gives the copy the same referenced-line dictionary as the source and records the pair. A
        /// source line that appears twice in the selection would make Dictionary.Add throw.
        /// </summary>
        public static void MapCopiedLines(MbLine mbl, MbLine mblNew, Dictionary<MbLine, MbLine> copyMap) {
            if (mbl.GetReferencedLines().Count > 0)
                mblNew.SetReferencedLines(mbl.GetReferencedLines());
            copyMap.Add(mbl, mblNew);
        }

        /// <summary>
        /// For each copy, references to lines that were also copied now point to those copies;
        /// references to lines outside the copied set still point to the originals. Keys are kept
        /// unchanged.
        /// </summary>
        public static void UpdateCopiedLineReferences(Dictionary<MbLine, MbLine> copyMap) {
            foreach (MbLine mblNew in copyMap.Values) {
                var updatedReferencedLines = new Dictionary<string, MbLine>();
                foreach (var (refLineName, refLineObj) in mblNew.GetReferencedLines()) {
                    updatedReferencedLines.Add(refLineName, 
                        copyMap.TryGetValue(refLineObj, out MbLine? newRefLine) 
                            ? newRefLine 
                            : refLineObj);
                }

                mblNew.SetReferencedLines(updatedReferencedLines);
            }
        }
        

        /// <summary>
        /// Rebuilds the reference dictionary of every line in mbTarget. References to a copied line
        /// point to the copy, keyed "Z(n)" with the referenced line's LineNumber or by its variable
        /// name. References to a line in moveMap are rekeyed with its current LineNumber, e.g.
        /// "Z(5)" becomes "Z(8)" after that line moved to 8. All other entries stay as they are.
        /// </summary>
        public static void UpdateMovedLineReferences(
            Mengenberechnung mbTarget,
            List<MbLine> moveMap,
            Dictionary<MbLine,MbLine>? copyMap = null
        ) {
            foreach (var movedLine in mbTarget) {
                var updatedReferencedLines = new Dictionary<string, MbLine>();
                foreach (var (refLineName, refLineObj) in movedLine.GetReferencedLines()) {
                    if (copyMap != null && copyMap.TryGetValue(refLineObj, out var refCopiedLineObj)) {
                        updatedReferencedLines.Add(refLineName.StartsWith("Z(") ? $"Z({refLineObj.LineNumber})" : refLineObj.GetVar(), refCopiedLineObj);
                    } else if (moveMap.Contains(refLineObj)) {
                        updatedReferencedLines.Add($"Z({refLineObj.LineNumber})", refLineObj);
                    } else {
                        updatedReferencedLines.Add(refLineName, refLineObj);
                    }
                }
                movedLine.SetReferencedLines(updatedReferencedLines);
            }
        }

        /// <summary>
        /// Copies the Hilfsberechnung block of mbImport (its lines before the first Position line,
        /// or all of them when there is none) into mbExisting and returns how many lines that block
        /// has.
        /// </summary>
        public static int InsertHilfsberechnungFromOtherMb(Mengenberechnung mbImport, Mengenberechnung mbExisting, bool ignoreExistingHilfsberechnung) {
            int hilfsberechnungStart = 0;
            int numHilfsberechnungImport = 0;
            foreach (MbLine? mbl in mbImport) {
                if (mbl.LType == MbLineType.Position) break;
                numHilfsberechnungImport++;
            }
            // The insertion point is after mbExisting's own leading block, unless
            // ignoreExistingHilfsberechnung is set, in which case it stays 0 and the import goes
            // first.
            if (numHilfsberechnungImport > 0 && !ignoreExistingHilfsberechnung) {
                foreach (MbLine? mbl in mbExisting) {
                    if (mbl.LType == MbLineType.Position) break;
                    hilfsberechnungStart++;
                }
            }

            if (numHilfsberechnungImport > 0) {
                // Mb-Import in mbExisting einfügen und LineNumber-Adressierung updaten
                int counter = 0;
                // Walks a snapshot because InsertLine changes mbExisting. The import block goes
                // before the existing line at the insertion point, and every later line gets its
                // LineNumber raised by the block size. Example: an import block of 2 lines and an
                // existing block of 3 lines puts the import before the fourth existing line, and
                // lines from the fifth on move up by 2.
                foreach (var mbl in mbExisting.ToList()) {
                    if (counter == hilfsberechnungStart) {
                        int numInsertedLines = 0;
                        foreach (var mblImport in mbImport) {
                            if (numInsertedLines >= numHilfsberechnungImport) break;
                            mbExisting.InsertLine(mblImport, mbl.LineNumber - 1, true);
                            numInsertedLines++;
                        }
                    } else if (counter > hilfsberechnungStart) {//after hilfsberechnung
                        mbl.LineNumber += numHilfsberechnungImport;
                    }

                    counter++;
                }
            }

            return numHilfsberechnungImport;
        }

        /// <summary>
        /// Removes Formel and Zwischensumme lines whose result is zero, but only when none of them
        /// is still referenced by a remaining later line; otherwise the errors are reported and
        /// nothing is removed.
        /// </summary>
        public static void RemoveZeroLinesFromMb(Mengenberechnung mb, AvaError ae) {
            // Reassembling first makes GetResult reflect the current formulas; after a failure the
            // results cannot be relied on, so nothing is removed.
            mb.ReAssemble(ae);
            if (!ae.IsSuccessful()) return;

            var linesToRemove = mb.Where(line => line is MblFormel or MblZwischensumme && line.GetResult() == decimal.Zero).ToList();

            if (linesToRemove.Count == 0 || !ValidateReferencedVars(mb, linesToRemove, ae)) {
                return;
            }
           
            foreach (var line in linesToRemove) {
                mb.Remove(line);
            }
            // Indexes and results are rebuilt after removal so the later lines are consistent with
            // the shorter list.
            mb.UpdateIndex();
            mb.ReAssemble(ae);
        }

        /// <summary>
        /// Removes Kommentar lines whose text is null or empty; a snapshot is used because the list
        /// shrinks during the walk.
        /// </summary>
        public static void RemoveEmptyCommentsFromMb(Mengenberechnung mb) {
            foreach (var mbl in mb.ToList()) {
                if (mbl.LType == MbLineType.Kommentar && string.IsNullOrEmpty(((MblKommentar)mbl).Comment))
                    mb.Remove(mbl);
            }
        }

        /// <summary>
        /// Removes Position header lines by up to three rules, checked in order: no assigned lines,
        /// no Formel or Element among the assigned lines, or being a duplicate of the previous kept
        /// header. Returns how many headers were removed.
        /// </summary>
        public static int RemoveEmptyPositionsFromMb(Mengenberechnung mb, bool removeNoFormulaLines, bool removeDuplicateLines, bool removeWithoutLines = true) {
            int deletedPositions = 0;
            MblPosition? prevMbl = null;
            foreach (MbLine? mbl in mb.ToList()) {
                if (mbl.LType != MbLineType.Position) continue;
                if (mbl is not MblPosition currentMbl) continue;

                List<MbLine> assignedLines = mbl.GetAssignedLines();

                // On by default, so a header with nothing under it is dropped unless the caller
                // opts out.
                if (removeWithoutLines && assignedLines.Count == 0) {
                    mb.Remove(mbl);
                    deletedPositions++;
                    continue;
                }

                if (removeNoFormulaLines && assignedLines.Count > 0) {
                    if (assignedLines.All(x => x.LType != MbLineType.Formel && x.LType != MbLineType.Element)) {
                        mb.Remove(mbl);
                        deletedPositions++;
                        continue;
                    }
                }

                // Compared with the last header that was kept, not the last one seen, so a run of
                // P, P, P keeps only the first when each later one is a duplicate of it.
                if (removeDuplicateLines && prevMbl != null && prevMbl.IsDuplicate(currentMbl)) {
                    mb.Remove(mbl);
                    deletedPositions++;
                    continue;
                }

                prevMbl = currentMbl;
            }

            mb.UpdateIndex();
            return deletedPositions;
        }

        /// <summary>
        /// Only empty Hilfsberechnung, Formel and Zwischensumme lines are removed; empty lines of
        /// other types stay.
        /// </summary>
        public static void RemoveLinesWithEmptyFormulas(Mengenberechnung mb) {
            foreach (var mbl in mb.ToList()) {
                if (!mbl.IsEmpty()) continue;

                switch (mbl.LType.Name) {
                    case nameof(MbLineType.Hilfsberechnung) or nameof(MbLineType.Formel) or nameof(MbLineType.Zwischensumme):
                        mb.Remove(mbl);
                        break;
                }
            }
        }

        /// <summary>
        /// Calculates the expression of an Ansatz by the variables of the MbLine
        /// </summary>
        /// <param name="line">Position in file</param>
        /// <param name="ansatz">Expression</param>
        /// <param name="variables">Current variables</param>
        /// <param name="ae">AvaError</param>
        /// <returns>Result</returns>
        public static decimal? CalculateAnsatz(string line, string ansatz, FormulaVariableCollection variables, AvaError ae) {
            // The evaluator resolves names from variables, with line breaks ignored, and reports
            // unknown names to ae.
            Handler handler = new(new MbVariableEvaluator(variables, ae) {
                IgnoreNewLine = true
            }, true);

            // Success needs both a successful evaluation and a null or decimal result; a result of
            // any other type counts as a failure.
            if (handler.Evaluate(ansatz, out dynamic? result) && (result is null or decimal)) return result;

            string lastError = handler.GetLastError();
            // The error text shows the formula, its length and its UTF-8 bytes as hex pairs, e.g.
            // "a+1" gives "61 2B 31", so characters that cannot be seen in the text can still be
            // spotted.
            string errorInputString = $"\nFormelinhalt: [{ansatz}]" +
                                      $"\nLänge: {ansatz?.Length ?? 0}" +
                                      $"\nZeichen (Hex): {string.Join(" ", Encoding.UTF8.GetBytes(ansatz ?? "").Select(b => b.ToString("X2")) ?? [])}";
            ae?.OnError(
                line,
                ErrorType.Error,
                Properties.Resources.LogicMb_NoResultX + errorInputString, lastError);
            return null;
        }

        /// <summary>
        /// Calculates the expression of an Ansatz by the variables of the MbLine
        /// </summary>
        /// <param name="line">Position in file</param>
        /// <param name="ansatz">Expression</param>
        /// <param name="mb">Mengenberechnung</param>
        /// <param name="ae">AvaError</param>
        /// <returns>Result</returns>
        public static decimal? CalculateAnsatz(int line, string ansatz, Mengenberechnung mb, AvaError ae) {
            // Converts the line number to an index string and takes the variables defined up to
            // that line in mb.
            return CalculateAnsatz(MbLine.LineNumberToIndex(line, 0), ansatz, mb.GetCurrentVariables(line, false, null), ae);
        }

        /// <summary>
        /// Returns the parameter names in ansatz that variables does not define, in the order the
        /// Handler lists them; a parse failure or null list gives an empty list.
        /// </summary>
        public static List<string> FindMissingVariables(string ansatz, FormulaVariableCollection variables, AvaError ae) {
            var missingVariables = new List<string>();

            Handler handler = new(new MbVariableEvaluator(variables, ae) { IgnoreNewLine = true }, true);
            if (handler.ListParameter(ansatz, out var parameter, out var _) && parameter != null) {
                foreach (var p in parameter) {
                    if (!variables.Contains(p)) {
                        missingVariables.Add(p);
                    }
                }
            }

            return missingVariables;
        }

        /// <summary>
        /// Supplies values to the Handler from a FormulaVariableCollection and reports unknown
        /// names to the given AvaError.
        /// </summary>
        private class MbVariableEvaluator(FormulaVariableCollection variables, AvaError ae) : IParameterEvaluator {
            private readonly FormulaVariableCollection _variables = variables;

            public bool IgnoreNewLine { get; set; }

            private readonly AvaError _ae = ae;

            /// <summary>
            /// Exists and ExistsInList give the same answer: whether the collection holds the name.
            /// </summary>
            public bool Exists(string parameter) {
                return _variables.Contains(parameter);
            }

            public bool ExistsInList(string parameter) {
                return _variables.Contains(parameter);
            }

            /// <summary>
            /// An unknown name is reported and evaluates as 0, so evaluation goes on instead of
            /// failing.
            /// </summary>
            public dynamic ParameterValue(string parameter) {
                if (_variables.Contains(parameter)) {
                    return _variables[parameter].GetValue();
                }

                _ae.OnError(parameter, ErrorType.Error, Properties.Resources.LogicMb_VariableNotFound);
                return 0m;
            }

            /// <summary>
            /// A line reference n is read as the variable named "Z(n)". It always returns true, and
            /// a missing reference is reported through ParameterValue and counts as 0.
            /// </summary>
            public bool LineReference(int lineNr, out decimal value) {
                var lineRef = $"Z({lineNr})";
                value = (decimal)ParameterValue(lineRef);
                return true;
            }
        }


        /// <summary>
        /// Rewrites formula text in one of two modes set by the constructor: with referenced lines,
        /// names become the referenced line's variable name; with values, names become formatted
        /// numbers. Names it cannot resolve are left as they are.
        /// </summary>
        public class MbVariableReplacer : IReplaceParameter
        {
            private readonly Dictionary<string, MbLine>? _referencedLines;
            private readonly Dictionary<string, decimal>? _referencedLinesValues;

            private readonly bool _varInComment;
            private readonly NumberFormatParams _nfp;

            internal MbVariableReplacer(Dictionary<string, MbLine> referencedLines, MbType mbType = MbType.None) {
                _referencedLines = referencedLines;
                _referencedLinesValues = null;
                _nfp = GetCalculationNfp();
            }

            internal MbVariableReplacer(Dictionary<string, decimal> referencedLinesValues, bool varInComment, MbType mbType = MbType.None) {
                _referencedLines = null;
                _referencedLinesValues = referencedLinesValues;
                _varInComment = varInComment;
                _nfp = GetCalculationNfp();
            }

            /// <summary>
            /// In value mode with varInComment set, the number is followed by the name in quotes,
            /// e.g. parameter L with value 2.5 gives the formatted 2.5 followed by 'L'.
            /// </summary>
            public string ReplaceParameter(string parameter) {
                if (_referencedLines != null && _referencedLines.TryGetValue(parameter, out var lineReference)) {
                    return lineReference.GetVar();
                }

                if (_referencedLinesValues != null && _referencedLinesValues.TryGetValue(parameter, out var value)) {
                    return value.DecimalToString(_nfp) + (_varInComment ? $"'{parameter}'" : "");
                }

                return parameter;
            }

            /// <summary>
            /// Line mode renumbers "Z(n)" to the referenced line's output number for the given
            /// type; value mode replaces it with the number; otherwise the text is kept.
            /// </summary>
            public string ReplaceLineRef(int lineNr, MbType type) {
                string parameter = $"Z({lineNr})";
                if (_referencedLines != null && _referencedLines.TryGetValue(parameter, out var lineReference)) {
                    return $"Z({lineReference.GetLineNumberOutput(type)})";
                }
                if (_referencedLinesValues != null && _referencedLinesValues.TryGetValue(parameter, out var referencedLinesValue)) {
                    return referencedLinesValue.DecimalToString(_nfp);
                }
                return $"Z({lineNr})";
            }
        }


        /// <summary>
        /// Replaces "Z(n)" line references with the referenced line's variable name and leaves
        /// names untouched.
        /// </summary>
        public class MbVariableLineRefReplacer : IReplaceParameter
        {
            private readonly Dictionary<string, MbLine> _referencedLines;
            private readonly NumberFormatParams _nfp;

            internal MbVariableLineRefReplacer(Dictionary<string, MbLine> referencedLines, MbType mbType = MbType.None) {
                _referencedLines = referencedLines;
                _nfp = GetCalculationNfp();
            }

            public string ReplaceParameter(string parameter) {
                return parameter;
            }

            /// <summary>
            /// A referenced line without a variable name gets "V_n" assigned as a side effect, e.g.
            /// Z(12) sets and returns "V_12". An unknown reference turns into the formatted number
            /// 0.
            /// </summary>
            public string ReplaceLineRef(int lineNr, MbType mbType) {
                string parameter = $"Z({lineNr})";
                if (_referencedLines.TryGetValue(parameter, out var lineReference)) {
                    if (string.IsNullOrEmpty(_referencedLines[parameter].GetVar())) {
                        _referencedLines[parameter].SetVar("V_" + lineNr);
                    }

                    return lineReference.GetVar();
                }

                return 0m.DecimalToString(_nfp);
            }
        }

        /// <summary>
        /// Substitutes one given variable, or one "Z(n)" reference when that is the name given,
        /// with a fixed value and leaves everything else as it is.
        /// </summary>
        public class MbVariableSolver : IReplaceParameter
        {
            private readonly string _var;
            private readonly decimal _value;
            private readonly bool _writeVarInComment;
            private readonly NumberFormatParams _nfp;

            internal MbVariableSolver(string var, decimal value, bool writeVarInComment, MbType mbType = MbType.None) {
                _var = var;
                _value = value;
                _writeVarInComment = writeVarInComment;
                _nfp = GetCalculationNfp();
            }

            /// <summary>
            /// With writeVarInComment set, the quoted name follows the value so the output still
            /// shows which variable was substituted.
            /// </summary>
            public string ReplaceParameter(string parameter) {
                return _var == parameter ? _value.DecimalToString(_nfp) + (_writeVarInComment ? $"'{parameter}'" : "") : parameter;
            }

            public string ReplaceLineRef(int lineNr, MbType type) {
                var parameter = $"Z({lineNr})";
                if (_var == parameter) {
                    return _value.DecimalToString(_nfp);
                }

                return parameter;//no replacement for line references
            }
        }

        /// <summary>
        /// Update variables in formula with actual values
        /// </summary>
        /// <param name="line">file line</param>
        /// <param name="ansatz">formula</param>
        /// <param name="mbType">type of Temp Result</param>
        /// <param name="referencedLines"></param>
        /// <param name="ae"></param>
        /// <returns>Formula string to be printed in pdf/csv</returns>
        public static string UpdateReferences(string line, string ansatz, MbType mbType, Dictionary<string, MbLine> referencedLines, AvaError ae) {
            // An empty variable collection is enough here because the Handler only rewrites the
            // text. On failure a debug warning is logged and the original ansatz is returned
            // unchanged.
            Handler handler = new(new MbVariableEvaluator(new FormulaVariableCollection(), ae), true);
            if (!handler.ReplaceParameter(ansatz, mbType, out string result, new MbVariableReplacer(referencedLines, mbType))) {
                ae.OnError(line, ErrorType.DebugWarning, Properties.Resources.LogicMb_ReplaceVariableXError, handler.GetLastError());
                return ansatz;
            }

            return result;
        }

        /// <summary>
        /// Replace all variables in the ansatz with their values for output
        /// </summary>
        /// <param name="line">file line</param>
        /// <param name="ansatz">formula</param>
        /// <param name="variables">dictionary of Parameters and calculated Values</param>
        /// <param name="varInComment">if variable should be added as 'var' or not</param>
        /// <param name="mbType">type of Temp Result</param>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static string ReplaceVariablesWithValues(string line, string ansatz, MbType mbType, Dictionary<string, decimal> variables, bool varInComment, AvaError ae) {
            // Same flow as UpdateReferences but uses the value mode of MbVariableReplacer, so
            // names are turned into numbers.
            Handler handler = new(new MbVariableEvaluator(new FormulaVariableCollection(), ae), true);
            if (!handler.ReplaceParameter(ansatz, mbType, out string result, new MbVariableReplacer(variables, varInComment, mbType))) {
                ae.OnError(line, ErrorType.DebugWarning, Properties.Resources.LogicMb_ReplaceVariableXError, handler.GetLastError());
                return ansatz;
            }

            return result;
        }

        /// <summary>
        /// Replace references of other lines as Z(lineNr) with variable names
        /// </summary>
        /// <param name="line">file line</param>
        /// <param name="ansatz">formula</param>
        /// <param name="mbType">type of Temp Result</param>
        /// <param name="referencedLines"></param>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static string ReplaceAllLineReferences(string line, string ansatz, MbType mbType, Dictionary<string, MbLine> referencedLines, AvaError ae) {
            // Line references become variable names, and referenced lines that have none are given
            // "V_n" names along the way.
            Handler handler = new(new MbVariableEvaluator(new FormulaVariableCollection(), ae), true);
            if (!handler.ReplaceParameter(ansatz, mbType, out string result, new MbVariableLineRefReplacer(referencedLines, mbType))) {
                ae.OnError(line, ErrorType.DebugWarning, Properties.Resources.LogicMb_ReplaceVariableXError, handler.GetLastError());
                return ansatz;
            }

            return result;
        }

        /// <summary>
        /// True as soon as one name used by ansatz is defined in currentVariables and marked
        /// IsCorrected.
        /// </summary>
        public static bool IsAnyReferenceCorrected(string ansatz, FormulaVariableCollection currentVariables, AvaError ae) {
            var references = GetReferences(ansatz, ae);
            foreach (var r in references) {
                if (currentVariables.Contains(r) && currentVariables[r].IsCorrected)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A parse failure is logged as a debug warning; the Handler's list is returned when
        /// present, otherwise an empty list.
        /// </summary>
        public static List<string> GetReferences(string ansatz, AvaError ae) {
            Handler handler = new Handler(new MbVariableEvaluator(new FormulaVariableCollection(), ae), true);
            if (!handler.ListParameter(ansatz, out var result, out var _)) {
                ae.OnError(Properties.Resources.LogicMb_FormulaApproach, ErrorType.DebugWarning, Properties.Resources.LogicMb_EvaluationErrorX, handler.GetLastError());
            }

            return result ?? [];
        }

        /// <summary>
        /// Returns a Dictionary with all the referenced lines in the ansatz formula string with parameters as key and the referenced line as value
        /// </summary>
        /// <param name="line"></param>
        /// <param name="lineNr"></param>
        /// <param name="ansatz"></param>
        /// <param name="mb"></param>
        /// <param name="hilfsberechnung"></param>
        /// <param name="globaleHilfsberechnung"></param>
        /// <returns></returns>
        public static Dictionary<string, MbLine> GetReferences(string line, int lineNr, string ansatz, Mengenberechnung mb, Mengenberechnung? hilfsberechnung, Mengenberechnung? globaleHilfsberechnung, AvaError ae) {

            // Maps each name and each "Z(n)" reference in ansatz to the line that defines it,
            // searching the global Hilfsberechnung, then the local one, then mb. After each
            // Hilfsberechnung, lineNr is reduced by its line count before the next collection is
            // searched.
            Handler handler = new(new MbVariableEvaluator(new FormulaVariableCollection(), ae), true);
            if (!handler.ListParameter(ansatz, out var listParameter, out var listLineRef)) {
                ae.OnError(line, ErrorType.DebugWarning, Properties.Resources.LogicMb_EvaluationErrorX, handler.GetLastError());
            }

            var result = new Dictionary<string, MbLine>();

            // A formula with neither names nor line references has nothing to resolve.
            if ((listParameter == null || listParameter.Count <= 0) && (listLineRef == null || listLineRef.Count <= 0)) {
                return result;
            }

            if (globaleHilfsberechnung != null) {
                foreach (var mbLine in globaleHilfsberechnung) {
                    AddReferencedLines(listParameter, lineNr, mbLine, result, listLineRef, mb.Type);
                }
                lineNr -= globaleHilfsberechnung.Count;
            }

            if (hilfsberechnung != null) {
                foreach (var mbLine in hilfsberechnung) {
                    AddReferencedLines(listParameter, lineNr, mbLine, result, listLineRef, mb.Type);
                }
                lineNr -= hilfsberechnung.Count;
            }

            foreach (var mbLine in mb) {
                AddReferencedLines(listParameter, lineNr, mbLine, result, listLineRef, mb.Type);
            }

            return result;
        }

        /// <summary>
        /// Adds mbLine to result when it is a Formel, Hilfsberechnung, Zwischensumme or Position
        /// line that defines a name listed in the formula, or whose output line number is listed as
        /// a line reference.
        /// </summary>
        private static void AddReferencedLines(List<string>? listParameter, int lineNr, MbLine mbLine, Dictionary<string, MbLine> result, List<int>? listLineRef, MbType type) {
            if (listParameter != null) {
                var mblVar = mbLine.GetVar();

                if (mbLine.LType == MbLineType.Formel || mbLine.LType == MbLineType.Hilfsberechnung || mbLine.LType == MbLineType.Zwischensumme || mbLine.LType == MbLineType.Position) {
                    if (listParameter.Contains(mblVar)) {
                        if (!result.TryAdd(mblVar, mbLine)) {
                            // The first line found for a name is kept; a later one replaces it
                            // only if its LineNumber is below lineNr.
                            if (mbLine.LineNumber < lineNr)
                                result[mblVar] = mbLine; // line reference is closer
                        }
                        // A line matched by name is not checked as a line reference too.
                        return;
                    }
                }
            }

            if (listLineRef != null) {
                if (mbLine.LType == MbLineType.Formel || mbLine.LType == MbLineType.Hilfsberechnung || mbLine.LType == MbLineType.Zwischensumme || mbLine.LType == MbLineType.Position) {
                    // The output line number for the list's type is parsed as an integer to match
                    // the numeric references; the first line found for a number wins.
                    if (listLineRef.Contains(mbLine.GetLineNumberOutput(type).StringToInt())) {
                        var mblVar = $"Z({mbLine.GetLineNumberOutput(type)})";
                        result.TryAdd(mblVar, mbLine);
                    }
                }
            }
        }

        /// <summary>
        /// Every replacer formats numbers with the default Mengenberechnung format.
        /// </summary>
        private static NumberFormatParams GetCalculationNfp()
        {
            return NumberFormatParams.DefaultMbParams();
        }

        /// <summary>
        /// Substitutes the current value of one variable, followed by its quoted name when
        /// varInComment is set. A failure is logged as Fatal and leaves the formula unchanged.
        /// </summary>
        public static string ReplaceSpecificVariable(string line, string ansatz, MbType mbType, FormulaVariable var, bool varInComment, AvaError ae) {

            Handler handler = new(new MbVariableEvaluator(new FormulaVariableCollection(), ae), true);
            if (!handler.ReplaceParameter(ansatz, mbType, out string result, new MbVariableSolver(var.Name, var.GetValue(), varInComment, mbType))) {
                ae.OnError(line, ErrorType.Fatal, Properties.Resources.LogicMb_ReplaceVariableXError, handler.GetLastError());
                return ansatz;
            }

            return result;
        }

        /// <summary>
        /// Finds the free formulas whose variables would be used before being defined once the list
        /// is sorted by position, replaces those variables in mb with their current values, then
        /// sorts mb itself.
        /// </summary>
        public static void ReplaceInvalidVariablesWhileSorting(Mengenberechnung mb, AvaError ae, bool silentReplacement) {

            // The checks run on a copy, so mb is changed only by the replacements and the final
            // sort.
            var copy = (Mengenberechnung)mb.ItemCopy();

            var originalLineOrder = new Dictionary<MbLine, string>();
            foreach (var l in copy)
                originalLineOrder.Add(l, l.Index);

            // The original and sorted Index of each line are recorded in maps keyed by the line
            // object, so an index pair exists only for objects that the sorted copy still holds.
            var sortedCopy = (Mengenberechnung)copy.ShallowCopy();
            // Sorting the copy reports to a throwaway error sink so that its messages do not reach
            // the caller's ae.
            var dummyAe = new AvaError("dummy");
            sortedCopy.SortByPosition(false, dummyAe);
            var newLineOrder = new Dictionary<MbLine, string>();
            foreach (var l in sortedCopy)
                newLineOrder.Add(l, l.Index);

            // Maps each line's Index before sorting to its Index after sorting; lines dropped by
            // the sort get no entry.
            var origIndexNewIndex = new SortedDictionary<string, string>();
            foreach (var kvp in originalLineOrder) {
                if(newLineOrder.TryGetValue(kvp.Key, out var newIndex)) 
                    origIndexNewIndex.Add(kvp.Value, newIndex);
            }

            var newLineReferences = new SortedDictionary<string, List<string>>();

            foreach (var l in sortedCopy) {
                if (l is not MblFormel { Formula: FormelFrei } mbLine2) continue;

                var refs = GetReferences(mbLine2.FormulaContent, dummyAe);

                if (refs != null) {
                    foreach (var r in refs) {
                        if (!sortedCopy.GetCurrentVariables(l.LineNumber).Contains(r)) {
                            if (!newLineReferences.ContainsKey(l.Index))
                                newLineReferences.Add(l.Index, []);
                            newLineReferences[l.Index].Add(r);
                        }
                    }
                }
            }


            // Applies the findings to the original lines by following the old Index to the new
            // one.
            foreach (var mbLine in mb) {
                if (mbLine is not MblFormel { Formula: FormelFrei } mblFormel) continue;

                if (!origIndexNewIndex.TryGetValue(mbLine.Index, out var newIndex)) continue;//mbline.index was deleted while sorting

                if (!newLineReferences.TryGetValue(newIndex, out var formulaList)) continue;

                foreach (var v in formulaList) {
                    // Only names that mb defines can be replaced with a value; the message below
                    // is still given for every listed name unless silentReplacement is set.
                    if (mb.Variables.Contains(v)) {
                        mblFormel.FormulaContent = ReplaceSpecificVariable(mbLine.GetLineNumberOutput(MbType.Ausschreibung), mblFormel.FormulaContent, MbType.Ausschreibung, mb.Variables[v], true, ae);
                    }

                    if (!silentReplacement) {
                        ae.OnError(mbLine.Prefix, ErrorType.Information, string.Format(Properties.Resources.LogicMb_VariableXHadtoBeReplaced, v));
                    }
                }
            }

            // The real list is sorted last, after its formulas no longer depend on variables that
            // the new order would define too late.
            mb.SortByPosition(false, ae);
        }

        /// <summary>
        /// Checks the remaining mblines for references to the mblines which should be removed
        /// if there are references to them returns false
        /// </summary>
        /// <param name="mb"></param>
        /// <param name="currentLines"></param>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static bool ValidateReferencedVars(Mengenberechnung mb, List<MbLine> currentLines, AvaError ae) {
            // currentLines must not be empty, because First() throws on an empty list. Only lines
            // with a LineNumber greater than the first candidate's that are not candidates
            // themselves are checked. Every referenced candidate is reported, not just the first,
            // and any reference makes the result false.
            var valid = true;

            var restMbLines = mb.Where(mbl => mbl.LineNumber > currentLines.First().LineNumber && !currentLines.Contains(mbl)).ToList();

            foreach (var mbl in currentLines) {

                var refMbl = restMbLines.FirstOrDefault(restMbl => restMbl.IsReferencingVar(mbl));
                if (refMbl != null) {

                    var var = mbl.GetVar();
                    if (!string.IsNullOrEmpty(var)) {
                        ae.OnError(mbl.Prefix, ErrorType.Error, Properties.Resources.LogicMb_VariableXReferencedInLineY, var, refMbl.GetLineNumberOutput(mb.Type));
                    } else {
                        ae.OnError(mbl.Prefix, ErrorType.Error, Properties.Resources.LogicMb_LineXReferencedInLineY, mbl.GetLineNumberOutput(mb.Type), refMbl.GetLineNumberOutput(mb.Type));
                    }

                    valid = false;
                }
            }

            return valid;
        }
    }
}
