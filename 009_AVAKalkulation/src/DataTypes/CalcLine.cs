/*
 * Provides the abstract base for the lines of a calculation held in a CalcLineCol. Each line
 * carries a number and an extender that together form a sortable Index, plus a reference name, a
 * text, a formula (Ansatz) and a decimal result. Static helpers copy or create the concrete line
 * kinds and evaluate a formula against the variables the collection recorded in its last
 * recalculation. Other helpers list which lines a formula refers to and rewrite those references
 * after lines are renamed or renumbered. Formulas are parsed by the expression Handler through two
 * private adapters: one resolves names to values, the other maps old reference keys to current
 * ones. Line references use the key form "Z(n)".
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.Logics.ExpressionHandler;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AVAKalkulation.DataTypes
{
    public abstract class CalcLine: IAvaCollectionItem
    {
        public abstract CalcLineType LType { get; }

        public int LineNumber { get; set; }
        public int LineExtender { get; set; }

        public string Index => LineNumber.ToString("00000000") + (LineExtender == 0 ? "" : LineExtender.ToString("0000"));
        public string LineNr => LineNumber.ToString();
        public abstract string Ref { get; }
        public abstract string Text { get; }
        public abstract string Ansatz { get; }
        public abstract decimal Result { get; }
        /// <summary>
        /// The base version returns a new empty dictionary on every access; it is meant for
        /// subtypes that track references to override.
        /// </summary>
        public virtual Dictionary<string, CalcLine> ReferencedLines => new Dictionary<string, CalcLine>();

        /// <summary>
        /// Copies each of the four known concrete kinds through its copy constructor; any other
        /// subtype, or null, yields null.
        /// </summary>
        public static CalcLine Copy(CalcLine clc)
        {
            if (clc is CalcLineRechenzeile clr1)
                return new CalcLineRechenzeile(clr1);

            if (clc is CalcLineVariable clr2)
                return new CalcLineVariable(clr2);

            if (clc is CalcLineKommentar clr3)
                return new CalcLineKommentar(clr3);

            if (clc is CalcLineZwischensumme clr5)
                return new CalcLineZwischensumme(clr5);

            return null;
        }

        /// <summary>
        /// Returns null for None or for any type not matched below; callers must handle that.
        /// </summary>
        public static CalcLine Create(CalcLineType lineType)
        {
            if (lineType == CalcLineType.Rechenzeile)
                return new CalcLineRechenzeile();

            if (lineType == CalcLineType.Variable)
                return new CalcLineVariable();

            if (lineType == CalcLineType.Comment)
                return new CalcLineKommentar();

            if (lineType == CalcLineType.Zwischensumme)
                return new CalcLineZwischensumme();

            return null;
        }

        /// <summary>
        /// Does nothing by default; CalcLineCol.ReCalculate calls it on each line before reading
        /// Result.
        /// </summary>
        public virtual void UpdateResult(CalcLineCol calc, AvaError ae)
        {
        }

        /// <summary>
        /// The base version copies only the position (number and extender).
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

        public abstract bool IsEqual(IAvaCollectionItem item);
        public abstract bool IsEmpty();

        /// <summary>
        /// Evaluates the formula against every variable currently recorded in calc. If evaluation
        /// fails or the result is not a decimal, it reports an error tagged with the line and
        /// returns null. ae may be null here.
        /// </summary>
        public static decimal? CalculateAnsatz(string line, string ansatz, CalcLineCol calc,
            AvaError ae)
        {
            Handler handler =
                new Handler(new VariableEvaluater(calc.GetCurrentVariables(), ae), true);
            if (!handler.Evaluate(ansatz, out object result) || result is not decimal value)
            {
                ae?.OnError(line, ErrorType.Error, "Kein Ergebnis: {0}", handler.GetLastError());
                return null;
            }

            return value;
        }

        /// <summary>
        /// Only parsing is needed, so the evaluator gets an empty variable collection. On failure,
        /// ae is used without a null check and the unchanged ansatz is returned.
        /// </summary>
        public static string UpdateReferences(string line, string ansatz, Dictionary<string, CalcLine> referencedLines, AvaError ae)
        {
            Handler handler =
                new Handler(new VariableEvaluater(new FormulaVariableCollection(), ae), true);
            if (!handler.ReplaceParameter(ansatz, MbType.Decimal, out string ansatzNeu, new VariableReplacer(referencedLines)))
            {
                ae.OnError(line, ErrorType.Error, "Fehler beim Ersetzen der Variablen: {0}", handler.GetLastError());
                return ansatz;
            }
            return ansatzNeu;
        }

        public static Dictionary<string, CalcLine> GetReferences(string line, string ansatz, CalcLineCol calc, AvaError ae)
        {
            Handler handler =
                new Handler(new VariableEvaluater(new FormulaVariableCollection(), ae), true);

            // A parse error is reported but the scan still runs; the null checks below skip
            // whichever output list is null.
            if (!handler.ListParameter(ansatz, out List<string> parameter, out List<int> referencedLines))
            {
                ae.OnError(line, ErrorType.Error, "Fehler bei Evaluierung: {0}", handler.GetLastError());
            }

            Dictionary<string, CalcLine> linesSet = new Dictionary<string, CalcLine>();
            foreach (CalcLine al in calc)
            {
                if (parameter != null)
                {
                    if ((al.LType == CalcLineType.Variable) || (al.LType == CalcLineType.Zwischensumme))
                    {
                        if (parameter.Contains(al.Ref))
                        {
                            // When several lines share a Ref, the first one in collection order is
                            // kept.
                            if (linesSet.ContainsKey(al.Ref))
                            {
                                continue;
                            }

                            linesSet.Add(al.Ref, al);
                        }
                    }
                }

                if (referencedLines != null)
                {
                    if ((al.LType == CalcLineType.Variable) ||
                        (al.LType == CalcLineType.Rechenzeile) ||
                        (al.LType == CalcLineType.Zwischensumme))
                    {
                        // A line already added under its Ref is not added a second time under its
                        // Z(n) key.
                        if (referencedLines.Contains(al.LineNumber) && (!linesSet.ContainsKey(al.Ref)))
                        {
                            linesSet.Add($"Z({al.LineNr})", al);
                        }
                    }
                }
            }

            return linesSet;
        }

        /// <summary>
        /// Resolves names from a dictionary snapshot taken at construction. An unknown name is
        /// reported as Information and evaluates to zero instead of failing the expression.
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

            public bool Exists(string parameter) => _variables.ContainsKey(parameter);

            public bool ExistsInList(string parameter) => _variables.ContainsKey(parameter);

            public object ParameterValue(string parameter)
            {
                if (_variables.ContainsKey(parameter))
                {
                    return _variables[parameter];
                }

                _ae?.OnError(parameter, ErrorType.Information, "Variable nicht gefunden!");
                return decimal.Zero;
            }

            /// <summary>
            /// Line references are looked up in the same table under "Z(n)", which ReCalculate
            /// records for every line. This always returns true, so a missing line evaluates to
            /// zero.
            /// </summary>
            public bool LineReference(int lineNr, out decimal value)
            {
                string lr = $"Z({lineNr})";
                value = (decimal)ParameterValue(lr);
                return true;
            }
        }

        /// <summary>
        /// Maps the keys produced by GetReferences to the referenced line's current Ref or LineNr.
        /// This lets a formula follow its target lines after they are renamed or renumbered.
        /// Unknown keys are left as they are.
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
                return _referencedLines.ContainsKey(parameter) ? _referencedLines[parameter].Ref : parameter;
            }

            public string ReplaceLineRef(int lineNr, MbType type)
            {
                string lr = $"Z({lineNr})";
                // If "Z(3)" maps to a line now numbered 5, the reference is rewritten to Z(5);
                // otherwise it stays Z(3).
                return _referencedLines.ContainsKey(lr) ? $"Z({_referencedLines[lr].LineNr})" : $"Z({lineNr})";
            }
        }
    }
}
