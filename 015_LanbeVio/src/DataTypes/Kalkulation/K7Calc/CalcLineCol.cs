/*
 * Holds the ordered lines of one calculation and keeps their numbering, references and results
 * consistent. An insertion places a line at a number and raises its LineExtender when that number
 * is taken. ReAssemble then renumbers from Startzeile in steps of Zeilensprung, renames duplicate
 * variables, rewrites each formula's references and assigns formula lines to the subtotal that
 * follows them. ReCalculate evaluates lines in order and fills _variables, which
 * GetCurrentVariables exposes to later formulas, and Move rebuilds the order and ends in
 * ReAssemble.
 */
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;

namespace LanbeVio.DataTypes.Kalkulation.K7Calc
{
    public class CalcLineCol : AvaCollection<CalcLine>
    {
        public CalcLineCol() : base(true)
        {
        }

        /// <summary>
        /// Step between consecutive line numbers after renumbering.
        /// </summary>
        private const int Zeilensprung = 1;
        private const int Startzeile = 1;
        /// <summary>
        /// Filled only by ReCalculate: maps each registered variable (Z(n) for every line, plus the
        /// name of each named variable line) to the number of the line that produced it.
        /// </summary>
        private readonly Dictionary<FormulaVariable, int> _variables = [];

        protected override AvaCollection<CalcLine> GetCollectionConstructor()
        {
            return new CalcLineCol();
        }

        /// <summary>
        /// Returns null for line kinds that CalcLine.Copy does not handle.
        /// </summary>
        protected override CalcLine Copy(CalcLine item)
        {
            return CalcLine.Copy(item);
        }

        public CalcLine InsertLine(InsertParams ip)
        {
            if (ip.InsertBefore)
            {
                ip.CurrentLineNumber--;
            }

            InsertItem(ip, ip.NewItem, Zeilensprung);

            return ip.NewItem;
        }

        /// <summary>
        /// Renumbers first and reconnects second: formulas can only be rewritten once every line
        /// has its final number, because SetReferences turns old references into the current LineNr
        /// and Ref of the lines they pointed to.
        /// </summary>
        public void ReAssemble(AvaError ae)
        {
            var content = Startzeile;

            foreach (var l in Dictionary.Values.OrderBy(s => s.LineNumber).ToList())
            {
                l.LineNumber = content;
                l.LineExtender = 0;
                content += Zeilensprung;
            }

            // Runs once every Index reflects its new number and a zero extender.
            UpdateIndex();

            var usedVariables = new List<string>();
            var foundRechenzeilen = new List<CalcLine>();

            // Single pass in line order: a duplicate variable name is renamed before that
            // variable's own references are rewritten, and each subtotal receives the formula
            // lines seen since the previous subtotal.
            foreach (var calcLine in Dictionary.Values)
            {
                if (calcLine is CalcLineRechenzeile rz)
                {
                    foundRechenzeilen.Add(rz);
                    rz.SetReferences(this, ae);
                }

                if (calcLine is CalcLineVariable cv)
                {
                    AutoRenameVariable(ae, cv, usedVariables);
                    cv.SetReferences(this, ae);
                }

                if (calcLine is CalcLineZwischensumme cz)
                {
                    // A fresh list replaces the old assignment, and clearing foundRechenzeilen
                    // means the next subtotal only gets the lines after this one.
                    cz.AssignedLines = [];
                    foreach (var calcLine1 in foundRechenzeilen)
                    {
                        cz.AssignedLines.Add(calcLine1);
                    }

                    foundRechenzeilen.Clear();
                }
            }
        }

        /// <summary>
        /// Lines are evaluated in collection order, and each formula sees only variables registered
        /// by lines already processed, so a reference to a later line is reported as unknown and
        /// counts as 0.
        /// </summary>
        public void ReCalculate(AvaError ae)
        {
            _variables.Clear();

            foreach (var cLine in this)
            {
                cLine.UpdateResult(this, ae);

                // Registers every line's rounded result as Z(n), which is how
                // VariableEvaluater.LineReference resolves line references.
                _variables.Add(new FormulaVariable("Z(" + cLine.LineNr + ")",
                    KalkGlobals.ApplyRounding(cLine.Result, KalkGlobals.DigitsK7Rechenzeile)), cLine.LineNumber);

                if (cLine.LType == CalcLineType.Rechenzeile)
                {
                    if (cLine is CalcLineRechenzeile { BmRef: not null } cz)
                    {
                        cz.BmRef.UpdateValuesFromRef();
                    }
                }

                // Named variable lines are also registered under their name, so a later formula
                // can use either the name or Z(n).
                if (cLine.LType == CalcLineType.Variable && cLine is CalcLineVariable { Variable: { } } cv)
                {
                    if (!string.IsNullOrEmpty(cv.Variable))
                    {
                        var fv = new FormulaVariable(cv.Ref,
                            KalkGlobals.ApplyRounding(cLine.Result, KalkGlobals.DigitsK7Rechenzeile));
                        _variables.Add(fv, cLine.LineNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Null items are dropped without an error, and so are empty items, except comment and
        /// subtotal lines, which may be inserted empty.
        /// </summary>
        private void InsertItem(InsertParams ip, CalcLine? item, int currentLineExtender)
        {
            if (item == null ||
                (item.IsEmpty() && item is not CalcLineKommentar && item is not CalcLineZwischensumme))
            {
                return;
            }

            item.LineExtender = currentLineExtender;
            InsertLine(item, ip.CurrentLineNumber);
        }


        /// <summary>
        /// Places the line at lineNumber and raises LineExtender from 0 until its Index is unused,
        /// so the first line at 5 keeps "00000005" and a second one gets "000000050001".
        /// </summary>
        public override CalcLine InsertLine(CalcLine cLine, int lineNumber, bool renumber = true)
        {
            // No Renumber on Create, becasue not Setting ReferencedLines is Invalid
            var newCLine = cLine;
            newCLine.LineNumber = lineNumber;
            newCLine.LineExtender = 0;

            while (Contains(newCLine.Index))
            {
                newCLine.LineExtender++;
            }

            Add(newCLine);

            return newCLine;
        }

        /// <summary>
        /// Returns the LineNumber of the last line in enumeration order, or defaultLastLine when
        /// the collection is empty.
        /// </summary>
        public int GetLastCalcLine(int defaultLastLine = 1)
        {
            var cLine = this.LastOrDefault();
            if (cLine != null)
            {
                return cLine.LineNumber;
            }

            return defaultLastLine;
        }

        /// <summary>
        /// With getLineNumber -1 it returns everything ReCalculate registered; otherwise it returns
        /// only variables from lines numbered below it. onlyDefinedVars leaves out the Z(n) entries
        /// and keeps the named variables.
        /// </summary>
        public FormulaVariableCollection GetCurrentVariables(int getLineNumber = -1, bool onlyDefinedVars = false)
        {
            var cVars = new FormulaVariableCollection();

            foreach (var (variable, key) in _variables)
            {
                if (getLineNumber == -1 || key < getLineNumber)
                {
                    cVars.Add(variable);

                    if (onlyDefinedVars && variable.Name.StartsWith("Z("))
                    {
                        cVars.Remove(variable);
                    }
                }
            }

            return cVars;
        }

        /// <summary>
        /// The first occurrence of a name claims it. A later duplicate is renamed, and if no new
        /// name is found the original stays and an error is reported.
        /// </summary>
        private static void AutoRenameVariable(AvaError ae, CalcLineVariable x, List<string> usedVariables)
        {
            if (string.IsNullOrEmpty(x.Variable)) return;

            if (!usedVariables.Contains(x.Variable))
            {
                usedVariables.Add(x.Variable);
                return;
            }

            x.Variable = RenameVariable(usedVariables, x.Variable, out var renameSuccess);

            if (!renameSuccess)
            {
                ae.OnError(x.LineNr, ErrorType.Error,
                    "Variable {0} ist mehrfach vorhanden und konnte nicht automatisch umbenannt werden!", x.Variable);
            }
        }

        /// <summary>
        /// Finds an unused name by appending a counter. For "Mat" with "Mat" and "Mat_1" taken, the
        /// loop tries Mat_1 and then Mat_2 and returns Mat_2. For "Mat_3", c starts at 4 and the
        /// first candidate is "Mat_4"; if that is taken, later candidates are built from the full
        /// name, such as "Mat_3_4". It returns the input unchanged if the result exceeds 30
        /// characters or the counter reaches 10000.
        /// </summary>
        private static string RenameVariable(List<string> usedVariables, string var, out bool renameSuccess)
        {
            var c = 1;
            var varBase = var;

            if (var.Contains('_'))
            {
                varBase = var[..var.LastIndexOf('_')];
                if (int.TryParse(var[(var.LastIndexOf('_') + 1)..], out var m))
                {
                    c = m += 1;
                }

                varBase += "_" + c;
            }

            while (usedVariables.Contains(varBase) && c < 10000)
            {
                varBase = var + "_" + c;
                c++;
            }

            if (varBase.Length > 30 || c > 9999)
            {
                renameSuccess = false;
                return var;
            }

            renameSuccess = true;
            usedVariables.Add(varBase);

            return varBase;
        }

        /// <summary>
        /// Rebuilds the order: lines other than target and affectedItems are numbered
        /// consecutively, and at the target's position the affected lines go after it when
        /// direction &gt; 0 and before it otherwise, in the order of affectedItems. For A B C D,
        /// moving [A] onto C with direction 1 gives B C A D.
        /// </summary>
        public void Move(List<CalcLine> affectedItems, CalcLine target, int direction, AvaError ae)
        {
            var newDict = new SortedDictionary<string, CalcLine>();
            var newLineNumber = Startzeile;

            foreach (var (_, value) in Dictionary)
            {
                if (!affectedItems.Contains(value) && value != target)
                {
                    value.LineNumber = newLineNumber;
                    newDict.Add(value.Index, value);
                    newLineNumber += Zeilensprung;
                }

                if (value == target)
                {
                    if (direction > 0)
                    {
                        target.LineNumber = newLineNumber;
                        newDict.Add(target.Index, target);
                        newLineNumber += Zeilensprung;
                    }

                    foreach (var calcLine in affectedItems)
                    {
                        calcLine.LineNumber = newLineNumber;
                        newDict.Add(calcLine.Index, calcLine);
                        newLineNumber += Zeilensprung;
                    }


                    if (direction <= 0)
                    {
                        target.LineNumber = newLineNumber;
                        newDict.Add(target.Index, target);
                        newLineNumber += Zeilensprung;
                    }
                }
            }

            // Als neue Hauptliste definieren
            Dictionary = newDict; // Liste ist an dieser stelle mit AutoRenummer verändert worden!
            ReAssemble(ae);
        }

        /// <summary>
        /// Carries the state of one insertion. The constructor does not set InsertBefore or
        /// NewItem; both must be filled before InsertLine(InsertParams) uses them.
        /// </summary>
        public class InsertParams
        {
            public CalcLineType? LineType;
            public bool CanInsertBeforeCurrentLine;
            public bool CanInsertAfterCurrentLine;
            public int CurrentLineNumber;
            public readonly CalcLineCol Calc;
            public bool InsertBefore;
            public CalcLine? NewItem;

            public InsertParams(CalcLineCol calc, CalcLineType lineType, int currentLine)
            {
                LineType = lineType;
                CurrentLineNumber = currentLine;
                CanInsertAfterCurrentLine = false;
                CanInsertBeforeCurrentLine = false;
                Calc = calc;
                SetInsertPossibilities();
            }

            /// <summary>
            /// Inserting before is allowed for any non-negative current line, and inserting after
            /// is always allowed.
            /// </summary>
            private void SetInsertPossibilities()
            {
                CanInsertBeforeCurrentLine = CurrentLineNumber >= 0;
                CanInsertAfterCurrentLine = true;
            }
        }
    }
}
