/*
 * Defines the common base for the lines of a K7 calculation sheet and the formula handling they
 * share. Copy and Create choose a concrete line kind, and subclasses supply the content members,
 * UpdateResult and IsReferencingVar. CalculateAnsatz evaluates a formula against the variables
 * that CalcLineCol has registered so far. UpdateReferences and GetReferences keep a formula's text
 * and its map of referenced lines in step: the first rewrites names and Z(n) references from the
 * old map, and the second rebuilds the map from the rewritten text.
 */
using System;
using System.Collections.Generic;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.Logics.ExpressionHandler;

namespace LanbeVio.DataTypes.Kalkulation.K7Calc
{
    /// <summary>
    /// Every line has a position (LineNumber plus an optional LineExtender) and exposes Ref, Text,
    /// Ansatz and Result, which CalcLineCol reads when it recalculates and resolves references.
    /// </summary>
    public abstract class CalcLine : IAvaCollectionItem
    {
        public abstract CalcLineType LType { get; }

        public abstract string Ref { get; }

        public abstract string Text { get; }

        public abstract string Ansatz { get; }

        public abstract decimal Result { get; }
        /// <summary>
        /// Sequential position assigned by CalcLineCol; formulas refer to a line as Z(LineNumber).
        /// </summary>
        public int LineNumber { get; set; }

        /// <summary>
        /// Zero for normally numbered lines; a nonzero value separates a line inserted at an
        /// already used LineNumber until CalcLineCol.ReAssemble renumbers it.
        /// </summary>
        public int LineExtender { get; set; }

        public string Index => LineNumber.ToString("00000000") + (LineExtender == 0 ? "" : LineExtender.ToString("0000"));

        public string LineNr => LineNumber.ToString();

        /// <summary>
        /// The default builds a new empty map on each read, so line kinds without formulas report
        /// no references and anything written to it is lost.
        /// </summary>
        public virtual Dictionary<string, CalcLine> ReferencedLines => [];

        public abstract bool IsEqual(IAvaCollectionItem item);
        public abstract bool IsEmpty();

        /// <summary>
        /// Picks the copy constructor from the runtime type; any other subclass yields null.
        /// </summary>
        public static CalcLine? Copy(CalcLine clc)
        {
            if (clc is CalcLineRechenzeile rc)
            {
                return new CalcLineRechenzeile(rc);
            }

            if (clc is CalcLineVariable cv)
            {
                return new CalcLineVariable(cv);
            }

            if (clc is CalcLineKommentar ck)
            {
                return new CalcLineKommentar(ck);
            }

            if (clc is CalcLineZwischensumme cz)
            {
                return new CalcLineZwischensumme(cz);
            }

            return null;
        }

        /// <summary>
        /// Builds an empty line of the given kind; None, null or an unmatched kind yields null.
        /// </summary>
        public static CalcLine? Create(CalcLineType? lineType)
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

        /// <summary>
        /// Lines without a formula keep their Result; formula lines override this to evaluate
        /// against the variables CalcLineCol has collected.
        /// </summary>
        public virtual void UpdateResult(CalcLineCol calc, AvaError ae)
        {
        }

        /// <summary>
        /// Copies only the numbering; overrides copy their own content after calling this.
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

        #region Berechnung

        /// <summary>
        /// Supplies parameter values to the expression handler from a map built from the
        /// FormulaVariableCollection at construction, so variables registered later are not seen.
        /// </summary>
        private class VariableEvaluater(FormulaVariableCollection variables, AvaError ae) : IParameterEvaluator
        {
            private readonly Dictionary<string, decimal> _variables = variables.ToDictionary();

            public bool IgnoreNewLine { get; set; }

            public bool Exists(string parameter)
            {
                return _variables.ContainsKey(parameter);
            }

            public bool ExistsInList(string parameter)
            {
                return _variables.ContainsKey(parameter);
            }

            /// <summary>
            /// An unknown name is reported when an error sink is given and evaluates to 0, so the
            /// formula still yields a number.
            /// </summary>
            public dynamic ParameterValue(string parameter)
            {
                if (_variables.TryGetValue(parameter, out var output))
                {
                    return output;
                }

                ae?.OnError(parameter, ErrorType.Error, "Variable nicht gefunden!");

                return 0m;
            }

            /// <summary>
            /// A line reference n resolves through the variable Z(n) that CalcLineCol.ReCalculate
            /// registers for each line; a missing line gives 0 plus an error via ParameterValue,
            /// while this method reports success in every case.
            /// </summary>
            public bool LineReference(int lineNr, out decimal value)
            {
                var s = $"Z({lineNr})";
                value = (decimal)ParameterValue(s);
                return true;
            }
        }

        /// <summary>
        /// Returns null after a Fatal error carrying the handler's last error when evaluation fails
        /// or the result is not a decimal; callers turn null into 0.
        /// </summary>
        public static decimal? CalculateAnsatz(string line, string ansatz, CalcLineCol calc, AvaError ae)
        {
            // Only variables present in calc at this moment are visible, which during ReCalculate
            // means those of earlier lines.
            var boeh = new Handler(new VariableEvaluater(calc.GetCurrentVariables(), ae), true);
            if (!boeh.Evaluate(ansatz, out var erg) || erg is not decimal cal)
            {
                ae?.OnError(line, ErrorType.Fatal, "Kein Ergebnis: {0}", boeh.GetLastError());
                return null;
            }

            return cal;
        }

        #endregion Berechnung
        #region References


        /// <summary>
        /// Rewrites a formula's parameters from a map built by GetReferences. A variable name
        /// becomes the current Ref of the line it pointed to, and Z(n) becomes Z of that line's
        /// current number, so a line once referenced as Z(7) and now numbered 5 is written Z(5).
        /// Entries not in the map stay unchanged.
        /// </summary>
        private class VariableReplacer(Dictionary<string, CalcLine> referencedLines) : IReplaceParameter
        {
            public string ReplaceParameter(string parameter)
            {
                if (referencedLines.TryGetValue(parameter, out var varLines))
                {
                    return varLines.Ref;
                }

                return parameter;
            }

            public string ReplaceLineRef(int lineNr, MbType type)
            {
                var lineRef = $"Z({lineNr})";

                if (!referencedLines.TryGetValue(lineRef, out var sourceLine))
                {
                    return $"Z({lineNr})";
                }

                return $"Z({sourceLine.LineNr})";
            }
        }

        /// <summary>
        /// Uses an evaluator over an empty variable collection because only textual replacement is
        /// needed; on failure the error is reported and the formula is returned unchanged.
        /// </summary>
        public static string UpdateReferences(string line, string ansatz, Dictionary<string, CalcLine> referencedLines,
            AvaError ae)
        {
            var boeh = new Handler(new VariableEvaluater(new FormulaVariableCollection(), ae), true);

            if (!boeh.ReplaceParameter(ansatz, MbType.Kalkulation, out var newAnsatz,
                    new VariableReplacer(referencedLines)))
            {
                ae.OnError(line, ErrorType.Fatal, "Fehler beim Ersetzen der Variablen: {0}", boeh.GetLastError());
                return ansatz;
            }

            return newAnsatz;
        }

        public static Dictionary<string, CalcLine> GetReferences(string line, string ansatz, CalcLineCol calc,
            AvaError ae)
        {
            var boeh = new Handler(new VariableEvaluater(new FormulaVariableCollection(), ae), true);

            // A failed parse is reported, but the scan below still runs with whatever lists were
            // produced and skips null ones.
            if (!boeh.ListParameter(ansatz, out var varResult, out var lineResult))
            {
                ae.OnError(line, ErrorType.Fatal, "Fehler bei Evaluierung: {0}", boeh.GetLastError());
            }

            var dic = new Dictionary<string, CalcLine>();

            foreach (var cLine in calc)
            {
                if (varResult != null)
                {
                    if (cLine.LType == CalcLineType.Variable || cLine.LType == CalcLineType.Zwischensumme)
                    {
                        if (varResult.Contains(cLine.Ref))
                        {
                            // TryAdd keeps the first line with a given Ref, and continue stops a
                            // line matched by name from also being added by number.
                            dic.TryAdd(cLine.Ref, cLine);
                            continue;
                        }
                    }
                }

                if (lineResult != null)
                {
                    if ((cLine.LType == CalcLineType.Variable || cLine.LType == CalcLineType.Rechenzeile ||
                         cLine.LType == CalcLineType.Zwischensumme))
                    {
                        if (lineResult.Contains(cLine.LineNumber))
                        {
                            if (!dic.ContainsKey(cLine.Ref))
                                dic.Add($"Z({cLine.LineNr})", cLine);
                        }
                    }
                }
            }

            return dic;
        }

        #endregion References
    }
}
