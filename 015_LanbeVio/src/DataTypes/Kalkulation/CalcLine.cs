/*
 * Defines the kinds of lines in a calculation sheet, the abstract base line with its numbering,
 * copying and factory, and the comment line. Formula text goes through the expression Handler.
 * CalculateAnsatz evaluates an Ansatz against the variables a CalcLineCol currently exposes.
 * GetReferences finds the lines an Ansatz refers to by variable name or by a Z(n) line reference,
 * and UpdateReferences rewrites those references to the current names and numbers of those lines.
 * Two private adapters, VariableEvaluater and VariableReplacer, connect the Handler to these
 * lookups.
 */
using LanbeVio.Logics.ExpressionHandler;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace LanbeVio.DataTypes.Kalkulation;

/// <summary>
/// Each static property builds a new instance on every access, so comparisons such as lineType ==
/// CalcLineType.Rechenzeile rest on AvaEnumType's equality. AllTypes lists four types and leaves
/// out Zwischensumme.
/// </summary>
public class CalcLineType : AvaEnumType
{
    public CalcLineType(string name, string fullDisplay, string shortDisplay) : base(name, fullDisplay, shortDisplay)
    {
    }

    public override List<AvaEnumType> AllTypes => [None, Rechenzeile, Variable, Comment];
    public static CalcLineType None => new("None", "", "-");
    public static CalcLineType Rechenzeile => new("Formula", "Formel", "");
    public static CalcLineType Variable => new("Variable", "Variable", "#");
    public static CalcLineType Comment => new("Comment", "Kommentar", "E");
    public static CalcLineType Zwischensumme => new("Zwischensumme", "Zwischensumme", "Z");
}



public abstract class CalcLine : IAvaCollectionItem
{
    public abstract CalcLineType LType { get; }
    public abstract string Ref { get; }
    public abstract string Text { get; }
    public abstract string Ansatz { get; }
    public abstract decimal Result { get; }

    public abstract bool IsEqual(IAvaCollectionItem item);
    public abstract bool IsEmpty();
    public int LineNumber { get; set; }
    public int LineExtender { get; set; }
     
    public string Index => LineNumber.ToString("00000000") + (LineExtender == 0 ? "" : LineExtender.ToString("0000"));
    public string LineNr => LineNumber.ToString();
    /// <summary>
    /// The default builds a new empty dictionary on each access.
    /// </summary>
    public virtual Dictionary<string, CalcLine> ReferencedLines => new();

    /// <summary>
    /// Dispatches on the runtime type and returns null for any subtype not listed.
    /// </summary>
    public static CalcLine Copy(CalcLine clc)
    {
        if (clc is CalcLineRechenzeile calculatorLineFormula)
        {
            return new CalcLineRechenzeile(calculatorLineFormula);
        }
        if (clc is CalcLineVariable calculatorLinevariable)
        {
            return new CalcLineVariable(calculatorLinevariable);
        }
        if (clc is CalcLineKommentar calculatorLinecommment)
        {
            return new CalcLineKommentar(calculatorLinecommment);
        }
        if (clc is CalcLineZwischensumme calculatorLineSum)
        {
            return new CalcLineZwischensumme(calculatorLineSum);
        }

        return null;
    }

    /// <summary>
    /// Returns null for None or any type not matched.
    /// </summary>
    public static CalcLine Create(CalcLineType lineType)
    {
        if (lineType == CalcLineType.Rechenzeile)
        {
            return new CalcLineRechenzeile();
        }
        if (lineType == CalcLineType.Variable)
        {
            return new CalcLineVariable();
        }
        if (lineType == CalcLineType.Comment)
        {
            return new CalcLineKommentar();
        }
        if (lineType == CalcLineType.Zwischensumme)
        {
            return new CalcLineZwischensumme();
        }
        return null;
    }

    public virtual void UpdateResult(CalcLineCol calc, AvaError ae) { }

    /// <summary>
    /// Copies only the numbering; subclasses call this and then copy their own fields.
    /// </summary>
    public virtual void Update(CalcLine cl)
    {
        LineNumber = cl.LineNumber;
        LineExtender = cl.LineExtender;
    }

    public virtual bool IsReferencingVar(CalcLine calcVar)
    {
        return false;
    }

    /// <summary>
    /// Lets the Handler resolve names, including "Z(n)" line results, from a dictionary built from
    /// a FormulaVariableCollection.
    /// </summary>
    private class VariableEvaluater : IParameterEvaluator
    {
        private readonly Dictionary<string, decimal> _variables;
        private readonly AvaError _ae;

        public bool IgnoreNewLine { get; set; }

        internal VariableEvaluater(FormulaVariableCollection variables, AvaError ae)
        {
            _variables = variables.ToDictionary();
            _ae = ae;
        }

        public bool Exists(string parameter)
        {
            return _variables.ContainsKey(parameter);
        }

        public bool ExistsInList(string parameter)
        {
            return _variables.ContainsKey(parameter);
        }

        public object ParameterValue(string parameter)
        {
            if (_variables.TryGetValue(parameter, out var value))
            {
                return value;
            }

            // An unknown name is reported and evaluates as 0, so the rest of the formula can still
            // be computed.
            _ae.OnError(parameter, ErrorType.Error, "Variable nicht gefunden!");
            return 0m;
        }

        /// <summary>
        /// Line n is read from the variable "Z(n)", the name under which CalcLineCol.ReCalculate
        /// stores each line's result. This always returns true; a missing line yields 0 after an
        /// error is reported.
        /// </summary>
        public bool LineReference(int lineNr, out decimal value)
        {
            var lineRef = "Z(" + lineNr + ")";
            value = (decimal)ParameterValue(lineRef);
            return true;
        }
    }


    /// <summary>
    /// Maps each name found in a formula to the current Ref of the line it points to; names with no
    /// entry are left unchanged.
    /// </summary>
    private class VariableReplacer : IReplaceParameter
    {
        private readonly Dictionary<string, CalcLine> _referencedLines;

        internal VariableReplacer(Dictionary<string, CalcLine> referencedLines)
        {
            _referencedLines = referencedLines;
        }

        public string ReplaceParameter(string parameter)
        {
            if (_referencedLines.TryGetValue(parameter, out var value))
            {
                return value.Ref;
            }

            return parameter;
        }

        /// <summary>
        /// Example: if the key "Z(5)" maps to a line now numbered 7, the reference becomes "Z(7)".
        /// </summary>
        public string ReplaceLineRef(int lineNr, MbType type)
        {
            var searchRef = "Z(" + lineNr + ")";
            if (_referencedLines.TryGetValue(searchRef, out var value))
            {
                return "Z(" + value.LineNr + ")";
            }

            return "Z(" + lineNr + ")";
        }
    }

    /// <summary>
    /// Returns null when evaluation fails or the result is not a decimal, after reporting a fatal
    /// error under the given line label.
    /// </summary>
    public static decimal? CalculateAnsatz(string line, string ansatz, CalcLineCol calc, AvaError ae)
    {
        var eval = new Handler(new VariableEvaluater(calc.GetCurrentVariables(), ae), true);
        if (!eval.Evaluate(ansatz, out var result) || result is not decimal _)
        {
            ae?.OnError(line, ErrorType.Fatal, "Kein Ergebnis: {0}", eval.GetLastError());
            return null;
        }

        return result as decimal?;
    }


    /// <summary>
    /// On failure the error is reported and the Ansatz is returned unchanged.
    /// </summary>
    public static string UpdateReferences(string line, string ansatz, Dictionary<string, CalcLine> referencedLines,
        AvaError ae)
    {
        var eval = new Handler(new VariableEvaluater(new FormulaVariableCollection(), ae), true);
        if (!eval.ReplaceParameter(ansatz, MbType.Kalkulation, out var result, new VariableReplacer(referencedLines)))
        {
            ae.OnError(line, ErrorType.Fatal, "Fehler beim Ersetzen der Variablen: {0}", eval.GetLastError());
            return ansatz;
        }

        return result;
    }

    /// <summary>
    /// Keys are the variable name for matched Variable or Zwischensumme lines and "Z(n)" for
    /// matched line references. A name match skips the line-reference check for that line, and
    /// TryAdd keeps the first line for a key. A parse error is reported, and the loop still runs on
    /// whatever lists were produced.
    /// </summary>
    public static Dictionary<string, CalcLine> GetReferences(string line, string ansatz, CalcLineCol calc,
        AvaError ae)
    {
        var eval = new Handler(new VariableEvaluater(new FormulaVariableCollection(), ae), true);
        if (!eval.ListParameter(ansatz, out var variables, out List<int> lineRefs))
        {
            ae.OnError(line, ErrorType.Fatal, "Fehler bei Evaluierung: {0}", eval.GetLastError());
        }

        Dictionary<string, CalcLine> referencedLines = new Dictionary<string, CalcLine>();
        foreach (CalcLine cl in calc)
        {
            if (variables != null &&
                (cl.LType == CalcLineType.Variable || cl.LType == CalcLineType.Zwischensumme) &&
                variables.Contains(cl.Ref))
            {
                referencedLines.TryAdd(cl.Ref, cl);
                continue;
            }

            if (lineRefs != null &&
                (cl.LType == CalcLineType.Variable || cl.LType == CalcLineType.Rechenzeile ||
                 cl.LType == CalcLineType.Zwischensumme) &&
                lineRefs.Contains(cl.LineNumber))
            {
                referencedLines.TryAdd($"Z({cl.LineNr})", cl);
            }
        }

        return referencedLines;
    }
}

/// <summary>
/// A text-only line: its Result is 0 and its Ref and Ansatz are empty. IsEmpty lets
/// CalcLineCol.InsertItem skip comments with no text.
/// </summary>
public class CalcLineKommentar : CalcLine
{
    public string Kommentar;

    public CalcLineKommentar()
    {
    }

    public CalcLineKommentar(CalcLineKommentar ck)
    {
        Update(ck);
    }

    public override void Update(CalcLine cl)
    {
        base.Update(cl);
        // The numbering is copied even when cl is not a comment.
        if (cl is not CalcLineKommentar ck)
        {
            return;
        }

        Kommentar = ck.Kommentar;
    }

    public override string Ref => "";
    public override string Text => Kommentar;
    public override string Ansatz => "";
    public override decimal Result => 0;
    public override CalcLineType LType => CalcLineType.Comment;

    /// <summary>
    /// Only the text is compared; line numbers are ignored.
    /// </summary>
    public override bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not CalcLineKommentar calcLineKommentar)
        {
            return false;
        }

        return Kommentar == calcLineKommentar.Kommentar;
    }

    public override bool IsEmpty()
    {
        return string.IsNullOrEmpty(Kommentar);
    }
}
