/*
 * Holds the lines of one calculation in an AvaCollection keyed by each line's Index, and keeps
 * their numbering, links and computed values consistent. ReAssemble renumbers lines consecutively
 * from 1 and relinks formula and variable lines. It also renames duplicate variable names and
 * gives each subtotal line the formula lines that follow the previous subtotal. ReCalculate clears
 * the variable table and evaluates lines in collection order. It records each result as "Z(n)",
 * plus each named variable, and GetCurrentVariables hands that table to formula evaluation.
 * Because the table is filled during the pass, a line can only use values of lines evaluated
 * before it. Move and insertion change positions; ReAssemble then restores consecutive numbering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.Global;
using LanbeVio.Logics.ExpressionHandler;
using LanbeVio.UserInfo;
using AVALibrary.Data.AV.CalcFiles;

namespace AVAKalkulation.DataTypes
{
    public class CalcLineCol: AvaCollection<CalcLine>
    {
        /// <summary>
        /// Describes one insertion request. The caller sets InsertBefore and NewItem before passing
        /// it to InsertLine. Inserting before is allowed only when CurrentLineNumber is not
        /// negative; inserting after is always allowed.
        /// </summary>
        public class InsertParams
        {
            public CalcLineType LineType;
            public bool CanInsertBeforeCurrentLine;
            public bool CanInsertAfterCurrentLine;
            public int CurrentLineNumber;
            public readonly CalcLineCol Calc;
            public bool InsertBefore;
            public CalcLine NewItem;

            public InsertParams(CalcLineCol calc, CalcLineType lineType, int currentLine)
            {
                LineType = lineType;
                CurrentLineNumber = currentLine;
                CanInsertAfterCurrentLine = false;
                CanInsertBeforeCurrentLine = false;
                Calc = calc;
                SetInsertPossibilities();
            }

            private void SetInsertPossibilities()
            {
                CanInsertBeforeCurrentLine = CurrentLineNumber >= 0;
                CanInsertAfterCurrentLine = true;
            }
        }

        protected override AvaCollection<CalcLine> GetCollectionConstructor()
        {
            return new CalcLineCol();
        }

        protected override CalcLine Copy(CalcLine item) => CalcLine.Copy(item);

        /// <summary>
        /// Maps each recorded variable to the number of the line that defined it;
        /// GetCurrentVariables filters on that number.
        /// </summary>
        private readonly Dictionary<FormulaVariable, int> _variables = new Dictionary<FormulaVariable, int>();

        public CalcLineCol()
            : base(true)
        {

        }

        private const int Zeilensprung = 1;
        private const int Startzeile = 1;

        public CalcLine InsertLine(InsertParams ip)
        {
            if (ip.InsertBefore)
            {
                ip.CurrentLineNumber--;
            }

            InsertItem(ip, ip.NewItem, Startzeile);
            return ip.NewItem;
        }

        public void ReAssemble(AvaError ae)
        {
            int Nr = Startzeile;
            // Sorts by LineNumber only. Lines that share a number, differing by extender, keep
            // their enumeration order because OrderBy is stable.
            var itemsSort = Dictionary.Values.OrderBy(s => s.LineNumber);
            foreach (CalcLine cl in itemsSort.ToList())
            {
                cl.LineNumber = Nr;
                cl.LineExtender = 0;
                Nr++;
            }

            // Every Index has just changed with the new numbers and zero extenders, so the keys
            // are refreshed before references are resolved below.
            UpdateIndex();

            List<string> usedVariables = new List<string>();
            // Collects formula lines since the last subtotal. For F1, F2, Z, F3, Z, the first
            // subtotal gets F1 and F2 and the second gets F3.
            List<CalcLine> letzteReferenzLinien = new List<CalcLine>();
            foreach (CalcLine cl in Dictionary.Values)
            {
                if (cl is CalcLineRechenzeile clr1)
                {
                    letzteReferenzLinien.Add(clr1);
                    clr1.SetReferences(this, ae);
                }
                if (cl is CalcLineVariable clr2)
                {
                    // Renaming runs in collection order, so the first occurrence of a name keeps
                    // it and later duplicates get suffixes.
                    AutoRenameVariable(ae, clr2, usedVariables);
                    clr2.SetReferences(this, ae);
                }
                if (cl is CalcLineZwischensumme clzw)
                {
                    clzw.AssignedLines = new List<CalcLine>();
                    foreach (CalcLine lrf in letzteReferenzLinien)
                    {
                        clzw.AssignedLines.Add(lrf);
                    }
                    // letzte Referenzzeilen werden erneut auf Standard gesetzt
                    letzteReferenzLinien.Clear();
                }
            }
        }
        public void ReCalculate(AvaError ae)
        {
            _variables.Clear();

            foreach (CalcLine x in this)
            {
                x.UpdateResult(this, ae);
                // Every line, of any type, is recorded under "Z(n)" with rounding applied, so
                // later formulas can reference any earlier line by number.
                _variables.Add(new FormulaVariable($"Z({x.LineNr})", KalkGlobals.ApplyRounding(x.Result, KalkGlobals.DigitsK7Rechenzeile)), x.LineNumber);

                if (x.LType == CalcLineType.Rechenzeile)
                {
                    if (x is CalcLineRechenzeile clr)
                    {
                        clr.BmRef?.UpdateValuesFromRef();
                    }
                }

                if (x.LType == CalcLineType.Variable)
                {
                    if (x is CalcLineVariable clv)
                    {
                        // Unnamed variable lines are recorded only under their Z(n) key.
                        if (!string.IsNullOrEmpty(clv.Variable))
                        {
                            FormulaVariable variable = new FormulaVariable(clv.Ref, KalkGlobals.ApplyRounding(x.Result, KalkGlobals.DigitsK7Rechenzeile));
                            _variables.Add(variable, x.LineNumber);
                        }
                    }
                }
            }
        }

        private void InsertItem(InsertParams ip, CalcLine item, int currentLineExtender)
        {
            if ((item == null) || item.IsEmpty())
            {
                return;
            }

            item.LineExtender = currentLineExtender;

            InsertLine(item, ip.CurrentLineNumber);
        }

        public override CalcLine InsertLine(CalcLine cLine, int lineNumber, bool renumber = true)
        {
            cLine.LineNumber = lineNumber;
            cLine.LineExtender = 0;

            while (Contains(cLine.Index))
            {
                cLine.LineExtender++;
            }

            Add(cLine);
            return cLine;
        }

        /// <summary>
        /// Uses the last line in enumeration order; an empty collection returns defaultLastLine.
        /// </summary>
        public int GetLastCalcLine(int defaultLastLine = 1)
        {
            CalcLine lastLine = this.LastOrDefault();
            return lastLine?.LineNumber ?? defaultLastLine;
        }

        public FormulaVariableCollection GetCurrentVariables(int getLineNumber = -1, bool onlyDefinedVars = false)
        {
            var vars = new FormulaVariableCollection();
            foreach (var x in _variables)
            {
                if (getLineNumber == -1 || x.Value < getLineNumber)
                {
                    vars.Add(x.Key);
                    if (onlyDefinedVars && x.Key.Name.StartsWith("Z("))
                    {
                        vars.Remove(x.Key);
                    }
                }
            }
            return vars;
        }

        private static void AutoRenameVariable(AvaError ae, CalcLineVariable x, List<string> usedVariables)
        {
            if (string.IsNullOrEmpty(x.Variable))
            {
                return;
            }

            if (!usedVariables.Contains(x.Variable))
            {
                usedVariables.Add(x.Variable);
            }
            else
            {
                x.Variable = RenameVariable(usedVariables, x.Variable, out bool renameSuccess);
                if (!renameSuccess)
                {
                    ae.OnError(x.LineNr, ErrorType.Information, "Variable {0} ist mehrfach vorhanden und konnte nicht automatisch umbenannt werden!", x.Variable);
                }
            }
        }

        /// <summary>
        /// For a name without an underscore, the candidates are "x", then "x_1", "x_2", and so on
        /// until one is unused. A name like "x_2" starts at "x_3". The chosen name is added to
        /// usedVariables.
        /// </summary>
        private static string RenameVariable(List<string> usedVariables, string var, out bool renameSuccess)
        {
            int currentNr = 1;
            string variableNew = var;
            if (var.Contains("_"))
            {
                variableNew = var.Substring(0, var.LastIndexOf('_'));
                if (int.TryParse(var.Substring(var.LastIndexOf('_') + 1), out int nr))
                {
                    currentNr = nr + 1;
                }

                variableNew += $"_{currentNr}";
            }

            while (usedVariables.Contains(variableNew) && (currentNr < 10000))
            {
                variableNew = $"{var}_{currentNr}";
                currentNr++;
            }

            // Fails if the name would exceed 30 characters or the counter passed 9999; the
            // original name is returned unchanged and nothing is added.
            if ((variableNew.Length > 30) || (currentNr > 9999))
            {
                renameSuccess = false;
                return var;
            }

            renameSuccess = true;
            usedVariables.Add(variableNew);

            return variableNew;
        }

        /// <summary>
        /// Lines other than target and affectedItems are numbered consecutively in their current
        /// order. On reaching target, affectedItems are placed after it when direction is positive
        /// and before it otherwise, in list order. Moving [A] onto C with direction 1 in A, B, C, D
        /// gives B=1, C=2, A=3, D=4.
        /// </summary>
        public void Move(List<CalcLine> affectedItems, CalcLine target, int direction, AvaError ae)
        {
            SortedDictionary<string, CalcLine> sortedDict = new SortedDictionary<string, CalcLine>();
            int newNr = 1;
            foreach (KeyValuePair<string, CalcLine> cl in Dictionary)
            {
                if (!affectedItems.Contains(cl.Value) && (target != cl.Value))
                {
                    cl.Value.LineNumber = newNr;
                    sortedDict.Add(cl.Value.Index, cl.Value);
                    newNr++;
                }

                if (target != cl.Value) continue;
                if (direction > 0)
                {
                    target.LineNumber = newNr;
                    sortedDict.Add(target.Index, target);
                    newNr++;
                }

                foreach (CalcLine aff in affectedItems)
                {
                    aff.LineNumber = newNr;
                    sortedDict.Add(aff.Index, aff);
                    newNr++;
                }

                if (direction <= 0)
                {
                    target.LineNumber = newNr;
                    sortedDict.Add(target.Index, target);
                    newNr++;
                }
            }

            // The new dictionary is keyed and ordered by Index; ReAssemble then resets extenders,
            // renumbers and relinks.
            Dictionary = sortedDict;
            ReAssemble(ae);
        }
    }
}
