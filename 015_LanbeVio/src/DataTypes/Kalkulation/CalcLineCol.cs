/*
 * Holds a calculation's lines keyed by Index and handles their numbering, insertion, moving,
 * recalculation and variable lookup. ReCalculate walks the lines in collection order, computes
 * each result and records it in _variables as "Z(n)" and, for named variables, under the name,
 * along with its line number. GetCurrentVariables reads that map, so it reflects the last
 * ReCalculate. ReAssemble renumbers the lines from 1, renames duplicate variables, refreshes
 * references and gives each subtotal the formula lines before it. Move rebuilds the order and then
 * calls ReAssemble.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos.Structure;

namespace LanbeVio.DataTypes.Kalkulation;

public class CalcLineCol : AvaCollection<CalcLine>
{
    /// <summary>
    /// Maps each variable to the line number that defines it; only ReCalculate fills it.
    /// </summary>
    private readonly Dictionary<FormulaVariable, int> _variables = new();

    private const int Zeilensprung = 1;
    private const int Startzeile = 1;

    protected override AvaCollection<CalcLine> GetCollectionConstructor()
    {
        return new CalcLineCol();
    }

    protected override CalcLine Copy(CalcLine item)
    {
        return CalcLine.Copy(item);
    }

    public CalcLineCol() : base(true)
    {
    }


    /// <summary>
    /// The caller sets NewItem and InsertBefore before passing this to InsertLine.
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
            // Inserting before is allowed for any non-negative current line; inserting after is
            // always allowed.
            CanInsertBeforeCurrentLine = CurrentLineNumber >= 0;
            CanInsertAfterCurrentLine = true;
        }
    }

    public CalcLine InsertLine(InsertParams ip)
    {
        if (ip.InsertBefore)
        {
            ip.CurrentLineNumber -= 1;
        }

        InsertItem(ip, ip.NewItem, Zeilensprung);
        return ip.NewItem;
    }

    public void ReAssemble(AvaError ae)
    {
        //Neu nummerieren
        var hl = Startzeile;
        // Example: numbers 4, 5, 5 with extender 1, and 6 become 1, 2, 3, 4 with extenders
        // cleared.
        foreach (var clc in Dictionary.Values.OrderBy(s => s.LineNumber).ToList())
        {
            clc.LineNumber = hl;
            clc.LineExtender = 0;
            hl++;
        }

        // The keys derive from Index, which the renumbering just changed.
        UpdateIndex();


        //Neuzusammenführung der Variablen & Referenzen
        var usedVariables = new List<string>();
        var currentRow = new List<CalcLine>();
        // Each subtotal gets the formula lines since the previous subtotal. Example: formula,
        // formula, subtotal, formula, subtotal gives the first subtotal two lines and the second
        // one line.
        foreach (var cl in Dictionary.Values)
        {
            if (cl is CalcLineRechenzeile clf)
            {
                currentRow.Add(clf);
                clf.SetReferences(this, ae);
            }

            if (cl is CalcLineVariable clv)
            {
                // Duplicate names are renamed before references are set, so references resolve to
                // the new name.
                AutoRenameVariable(ae, clv, usedVariables);
                clv.SetReferences(this, ae);
            }

            if (cl is CalcLineZwischensumme cls)
            {
                cls.AssignedLines = new List<CalcLine>();
                foreach (var rowLine in currentRow)
                {
                    cls.AssignedLines.Add(rowLine);
                }

                currentRow.Clear();
            }
        }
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
            return;
        }

        x.Variable = RenameVariable(usedVariables, x.Variable, out var renameSuccess);
        if (renameSuccess)
        {
            return;
        }

        // The duplicate name stays in place and is reported.
        ae.OnError(x.LineNr, ErrorType.Error, "Variable {0} ist mehrfach vorhanden und konnte nicht automatisch umbenannt werden!", x.Variable);
    }

    /// <summary>
    /// Example: "Laenge" already used becomes "Laenge_1". For "A_3" the first try is "A_4"; if that
    /// is taken, later tries append to the full name, as in "A_3_4". Names over 30 characters, or
    /// more than 9999 tries, fail and return the original. The new name is added to usedVariables
    /// only on success.
    /// </summary>
    private static string RenameVariable(List<string> usedVariables, string var, out bool renameSuccess)
    {
        var z = 1;
        var newvar = var;
        if (var.Contains('_'))
        {
            newvar = var.Substring(0, var.LastIndexOf('_'));
            if (int.TryParse(var.Substring(var.LastIndexOf('_') + 1), out var t))
            {
                z = t + 1;
            }

            newvar += "_" + z;
        }

        while (usedVariables.Contains(newvar) && z < 10000)
        {
            newvar = var + "_" + z;
            z++;
        }

        if (newvar.Length > 30 || z > 9999)
        {
            renameSuccess = false;
            return var;
        }

        renameSuccess = true;
        usedVariables.Add(newvar);
        return newvar;
    }

    private void InsertItem(InsertParams ip, CalcLine item, int currentLineExtender)
    {
        if (item == null || item.IsEmpty())
        {
            return;
        }

        item.LineExtender = currentLineExtender;
        InsertLine(item, ip.CurrentLineNumber);
    }

    /// <summary>
    /// The extender starts at 0 and counts up until the Index is free, so earlier extender values
    /// are replaced.
    /// </summary>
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
    /// Takes the last line in enumeration order, or the default when there are no lines.
    /// </summary>
    public int GetLastCalcLine(int defaultLastLine = 1)
    {
        var cl = this.LastOrDefault();
        return cl != null ? cl.LineNumber : defaultLastLine;
    }

    /// <summary>
    /// Returns a collection of FormulaVariable objects representing the current calculation variables.
    /// </summary>
    /// <param name="getLineNumber">The line number to retrieve variables from. Use -1 to retrieve all variables.</param>
    /// <param name="onlyDefinedVars">Flag indicating whether to only retrieve defined variables.</param>
    /// <returns>A FormulaVariableCollection containing the current calculation variables.</returns>
    public FormulaVariableCollection GetCurrentVariables(int getLineNumber = -1, bool onlyDefinedVars = false)
    {
        FormulaVariableCollection result = new FormulaVariableCollection();
        foreach (var kvp in _variables)
        {
            if (getLineNumber == -1 || kvp.Value < getLineNumber)
            {
                result.Add(kvp.Key);
                if (onlyDefinedVars && kvp.Key.Name.StartsWith("Z("))
                {
                    result.Remove(kvp.Key);
                }
            }
        }

        return result;
    }

    public void ReCalculate(AvaError ae)
    {
        // Each line is evaluated after the lines before it are recorded, so it can use their Z(n)
        // values and variables. Values are rounded to the formula digits before they are stored.
        _variables.Clear();
        foreach (var line in this)
        {
            line.UpdateResult(this, ae);
            _variables.Add(new FormulaVariable("Z(" + line.LineNr + ")",
                    KalkGlobals.ApplyRounding(line.Result, KalkGlobals.DigitsK7Rechenzeile)),
                line.LineNumber);
            if (line.LType == CalcLineType.Rechenzeile)
            {
                if (line is CalcLineRechenzeile x)
                {
                    // The referenced Bm entry is refreshed from the line after its result is
                    // computed.
                    x.BmRef?.UpdateValuesFromRef();
                }
            }

            if (line.LType == CalcLineType.Variable)
            {
                if (line is CalcLineVariable x)
                {
                    if (!string.IsNullOrEmpty(x.Variable))
                    {
                        var p = new FormulaVariable(x.Ref,
                            KalkGlobals.ApplyRounding(line.Result, KalkGlobals.DigitsK7Rechenzeile));
                        _variables.Add(p, line.LineNumber);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Example: with lines A, B, C, D, moving [A] with target C and direction &gt; 0 gives B, C, A,
    /// D, while direction ≤ 0 gives B, A, C, D. Affected items keep their list order, and
    /// ReAssemble then renumbers the lines and clears extenders.
    /// </summary>
    public void Move(List<CalcLine> affectedItems, CalcLine target, int direction, AvaError ae)
    {
        var d = new SortedDictionary<string, CalcLine>();
        var pos = 1;
        foreach (var line in Dictionary)
        {
            if (!affectedItems.Contains(line.Value) && line.Value != target)
            {
                line.Value.LineNumber = pos;
                d.Add(line.Value.Index, line.Value);
                pos++;
            }

            if (line.Value != target)
            {
                continue;
            }

            if (direction > 0)
            {
                target.LineNumber = pos;
                d.Add(target.Index, target);
                pos++;
            }

            foreach (var v in affectedItems)
            {
                v.LineNumber = pos;
                d.Add(v.Index, v);
                pos++;
            }


            if (direction > 0)
            {
                continue;
            }

            target.LineNumber = pos;
            d.Add(target.Index, target);
            pos++;
        }

        Dictionary = d;
        ReAssemble(ae);
    }
}
