/*
 * Lets a formula line hold an optional replacement line, UpdatedFormel, next to its original,
 * along with an AbrechnungsId and a CreatedByCorrection flag. GetVar, GetResult and GetKommentar
 * answer from the replacement when one exists, unless told to ignore updated values. GetUpdatedMbl
 * hands out the replacement or the line itself. UpdateResult recomputes the original and then the
 * replacement, and SetCorrectionStatus then compares them. It drops a replacement that matches the
 * original; otherwise it marks the pair as original and replace line, with flags for a changed
 * result, text and variable. Copy, Update, SetNewLineNumber and IsEqual carry the replacement
 * along with the line.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Abre.Mb
{
    public class MblAbreFormel:MblFormel
    {
        /// <summary>
        /// Keeps the line's identity across copies: the copy constructor takes it over, and IsEqual
        /// requires it to match.
        /// </summary>
        public Guid AbrechnungsId;
        /// <summary>
        /// Replacement for a correction; null means the line is uncorrected. SetCorrectionStatus
        /// can reset it to null when it carries no change.
        /// </summary>
        public MblFormel? UpdatedFormel;
        /// <summary>
        /// Exposed through IsCreatedByCorrection and carried over by the copy constructor.
        /// </summary>
        public bool CreatedByCorrection;
        public MblAbreFormel(bool ff):base(ff)
        {
            AbrechnungsId = Guid.NewGuid();
        }

        public MblAbreFormel(MbA2063FormelErgebnis fe, MbA2063FormelErgebnis? feKor, decimal? resultKor, int line):
            base(fe)
        {
            // A Referenzid of Guid.Empty is swapped for a fresh Guid, so lines built here get a
            // distinct AbrechnungsId.
            AbrechnungsId = fe.Referenzid;
            if (AbrechnungsId == Guid.Empty)
            {
                AbrechnungsId = Guid.NewGuid();
            }
            LineNumber = line;
            
            // A full corrected result object takes precedence, and resultKor is used only when
            // feKor is null. Both branches need fe.Result to be set, because its Value is read
            // with the null-forgiving operator and throws otherwise.
            if (feKor != null)
            {
                UpdatedFormel = new MblFormel(feKor) { LineNumber = line };
                // Result and variable are taken from fe here, as in the branch for a bare
                // corrected result.
                FormulaResult = fe.Result!.Value;
                SetVar(fe.Variable);
                return;
            }

            if (resultKor != null)
            {
                // The replacement starts as a copy of fe and swaps only its formula for a free
                // formula holding the text of resultKor, so the corrected line shows the bare
                // number.
                UpdatedFormel = new MblFormel(fe)
                    { Formula = new FormelFrei(resultKor.ToString()), LineNumber = line };
                FormulaResult = fe.Result!.Value;
                SetVar(fe.Variable);
            }
        }
        //copy constructor
        public MblAbreFormel(MblAbreFormel mf):base(mf)
        {
            if (mf.UpdatedFormel != null)
            {
                // The source's replacement is copied through Copy rather than shared, so the two
                // lines hold separate replacement objects.
                UpdatedFormel = (MblFormel)mf.UpdatedFormel.Copy();
            }

            AbrechnungsId = mf.AbrechnungsId;
            CreatedByCorrection = mf.CreatedByCorrection;
        }
        public MblAbreFormel(MblHilfsberechnung mhb):base(mhb)
        {
            AbrechnungsId = Guid.NewGuid();
            // The formula is copied, while result and comment are taken over directly. The new
            // line gets its own AbrechnungsId and starts without a replacement.
            Formula = mhb.Formula.Copy();
            FormulaResult = mhb.FormulaResult;
            Comment = mhb.Comment;
            UpdatedFormel = null;
        }

        public override bool IsCreatedByCorrection => CreatedByCorrection;

        public void SetUpdatedFormel(bool set)
        {
            if (set)
            {
                // Copy is overridden below, so the replacement is a full MblAbreFormel copy of
                // this line, including a copy of any existing replacement. LineExtender is raised
                // by one on the copy only.
                UpdatedFormel = (MblFormel)Copy();
                UpdatedFormel.LineExtender++;
            }
            else
            {
                UpdatedFormel = null;
            }
        }

        public override void SetNewLineNumber(int ln)
        {
            // Keeps the replacement on the same line number as the original, so the pair stays
            // together after renumbering.
            base.SetNewLineNumber(ln);
            if (UpdatedFormel != null)
            {
                UpdatedFormel.LineNumber = ln;
            }
        }

        public override MbLine Copy()
        {
            return new MblAbreFormel(this);
        }

        public override MbLine GetUpdatedMbl()
        {
            return UpdatedFormel ?? this;
        }

        public override void RemoveUpdatedLine()
        {
            UpdatedFormel = null;
        }

        public override void SetUpdatedMbl(MbLine mbl, AvaError ae)
        {
            // Only formula lines are accepted. Any other type is reported to ae and leaves the
            // current replacement untouched.
            if (mbl is not MblFormel formel)
            {
                ae.OnError(mbl.Prefix, ErrorType.Error, "Korrektur kann nicht angewandt werden");
                return;
            }

            base.SetUpdatedMbl(mbl, ae);
            // The passed line is stored by reference, not copied, so later changes to it show up
            // here.
            UpdatedFormel = formel;
        }


        public override string GetVar(bool ignoreUpdatedLines = false)
        {
            // The non-short-circuit | evaluates both operands. Either a missing replacement or a
            // true flag falls back to the original's variable.
            if (UpdatedFormel == null | ignoreUpdatedLines)
            {
                return base.GetVar(ignoreUpdatedLines);
            }

            return UpdatedFormel.GetVar();
        }

        public override decimal GetResult(bool ignoreUpdatedValues = false)
        {
            if (UpdatedFormel == null | ignoreUpdatedValues)
            {
                return FormulaResult;
            }
            // The result is returned unrounded, unlike in the helper calculation line.
            return UpdatedFormel.FormulaResult;
        }

        public override string GetKommentar(bool ignoreUpdatedValues = false)
        {
            if (UpdatedFormel == null | ignoreUpdatedValues)
            {
                return Comment ?? "";
            }

            return UpdatedFormel.Comment ?? "";
        }

        public override void UpdateResult(Mengenberechnung mb, bool ignoreUpdatedValue, AvaError ae)
        {
            // The base pass gets "a replacement exists" as its ignore flag. The replacement is
            // recomputed next, and only once both results are current does SetCorrectionStatus
            // compare them.
            base.UpdateResult(mb, UpdatedFormel != null, ae);
            UpdatedFormel?.UpdateResult(mb, false, ae);
            if (!mb.IgnoreUpdateCorrection)
            {
                SetCorrectionStatus(mb, ae);
            }
        }

        public override void SetCorrectionStatus(Mengenberechnung mb, AvaError ae)
        {
            // The correction flags are cleared first, so each call rebuilds them from scratch.
            Correction.Reset();
            if (UpdatedFormel != null)
            {
                // The text counts as changed when the formula types differ, when two free formulas
                // differ in FormulaContent, or when other formulas fail IsEqual.
                var isTextChanged = Formula.GetType() != UpdatedFormel.Formula.GetType() ||
                                    (Formula is FormelFrei ? FormulaContent != UpdatedFormel.FormulaContent : !Formula.IsEqual(UpdatedFormel.Formula));
                
                // GetVar(true) reads the original's variable and GetVar() the replacement's. If
                // result, text and variable all match, for example 2*3=6 with variable A on both
                // sides, the replacement is dropped and the line becomes Normal.
                if (FormulaResult == UpdatedFormel.FormulaResult && !isTextChanged && GetVar(true)==GetVar())
                {
                    UpdatedFormel = null;
                    Correction.Type = MblCorrection.LineType.Normal;
                }
                else
                {
                    Correction.Type = MblCorrection.LineType.OriginalLine;
                    UpdatedFormel.Correction.Type = MblCorrection.LineType.ReplaceLine;
                    UpdatedFormel.Correction.IsResultChanged = FormulaResult != UpdatedFormel.FormulaResult;
                    UpdatedFormel.Correction.IsTextChanged = isTextChanged;
                    UpdatedFormel.Correction.IsVarChanged = GetVar(true) != GetVar();
                    // Even with an equal result, the replacement is flagged as result-changed when
                    // its formula refers to a corrected variable.
                    if (LogicMb.IsAnyReferenceCorrected(UpdatedFormel.FormulaContent, mb.Variables, ae))
                    {
                        UpdatedFormel.Correction.IsResultChanged = true;
                    }
                }
            }

            // A free formula without a replacement is evaluated against the original and then the
            // current variables, and a null evaluation counts as 0. For example, A*2 with A=3
            // originally and A=4 now gives 6 against 8, which marks the result as changed.
            if (UpdatedFormel == null && IsFreieFormel)
            {
                var originalResult = LogicMb.CalculateAnsatz(mb.MbErrorPrefix + LineNumber, FormulaContent,
                    mb.VariablesOriginal, ae) ?? 0;
                var currentResult = LogicMb.CalculateAnsatz(mb.MbErrorPrefix + LineNumber, FormulaContent, mb.Variables, ae) ?? 0;
                if (originalResult != currentResult)
                {
                    Correction.IsResultChanged = true;
                }

                if (LogicMb.IsAnyReferenceCorrected(FormulaContent, mb.Variables, ae))
                {
                    Correction.IsResultChanged = true;
                }
            }
        }

        public override void InitReferencedLines(Mengenberechnung mb, Mengenberechnung? hilfsberechnung,
            Mengenberechnung globaleHilfsberechnung, AvaError ae)
        {
            // Referenced lines are resolved through the replacement when one exists, unless the
            // calculation ignores updated values.
            if (UpdatedFormel == null||mb.IgnoreUpdatedValues)
            {
                base.InitReferencedLines(mb,hilfsberechnung,globaleHilfsberechnung,ae);
            }
            else
            {
                UpdatedFormel.InitReferencedLines(mb,hilfsberechnung,globaleHilfsberechnung,ae);
            }
        }
        public override void Update(MbLine mbl)
        {
            base.Update(mbl);
            // Takes over the other line's replacement by reference. An argument that is not an
            // MblAbreFormel leaves the current replacement in place.
            if (mbl is MblAbreFormel abrFormel)
            {
                UpdatedFormel = abrFormel.UpdatedFormel;
            }
        }
        public override bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not MblAbreFormel formel)
            {
                return false;
            }

            // Equality needs the base state, the AbrechnungsId and the replacements to match.
            return base.IsEqual(formel) && AbrechnungsId == formel.AbrechnungsId &&
                   UpdateFormelIsEqual(formel.UpdatedFormel);
        }

        public override bool NoContent()
        {
            // Checks only the original line, while IsEmpty also requires the replacement to be
            // absent or empty.
            return base.IsEmpty();
        }

        private bool UpdateFormelIsEqual(MblFormel? formel)
        {
            if (UpdatedFormel == null&&formel==null)
            {
                return true;
            }

            // A missing replacement here still matches when the other side's replacement equals
            // this original line.
            if (UpdatedFormel == null && formel != null && formel.IsEqual(this))
            {
                return true;
            }

            return UpdatedFormel != null && formel != null && UpdatedFormel.IsEqual(formel);
        }

        public override bool IsEmpty()
        {
            return base.IsEmpty() && (UpdatedFormel == null || UpdatedFormel.IsEmpty());
        }
    }
}
