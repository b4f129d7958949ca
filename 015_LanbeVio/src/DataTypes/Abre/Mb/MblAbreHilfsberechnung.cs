/*
 * Lets a helper calculation line hold an optional replacement, UpdatedHilfsberechnung, next to its
 * original, along with an AbrechnungsId and a CreatedByCorrection flag. It follows the same
 * pattern as the formula line. Accessors answer from the replacement unless told to ignore it, and
 * UpdateResult recomputes the original and then the replacement before SetCorrectionStatus
 * compares them. A replacement that matches the original is dropped, and a differing one marks the
 * pair as original and replace line. This class differs in two ways. GetResult rounds to three
 * decimals. For a free formula without a replacement, SetCorrectionStatus writes the recomputed
 * current value back into FormulaResult.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Abre.Mb
{
    public class MblAbreHilfsberechnung:MblHilfsberechnung
    {
        public Guid AbrechnungsId;
        /// <summary>
        /// Replacement for a correction; null means the line is uncorrected. SetCorrectionStatus
        /// clears it when it carries no change.
        /// </summary>
        public MblHilfsberechnung? UpdatedHilfsberechnung;
        /// <summary>
        /// Exposed through IsCreatedByCorrection and carried over by the copy constructor.
        /// </summary>
        public bool CreatedByCorrection;
        public MblAbreHilfsberechnung()
        {
            AbrechnungsId = Guid.NewGuid();
        }

        /// <summary>
        /// As in the formula line, the original keeps fe's result and variable even when feKor is
        /// present, and the correction carries its own values.
        /// </summary>
        public MblAbreHilfsberechnung(MbA2063FormelErgebnis fe, MbA2063FormelErgebnis? feKor, decimal? resultKor, int line):
        base (fe)
        {
            // A Referenzid of Guid.Empty is swapped for a fresh Guid, so lines built here get a
            // distinct AbrechnungsId.
            AbrechnungsId = fe.Referenzid;
            if (AbrechnungsId == Guid.Empty)
            {
                AbrechnungsId = Guid.NewGuid();
            }

            LineNumber = line;
            // feKor takes precedence over resultKor. Both branches read fe.Result with the
            // null-forgiving operator, so it must be set there.
            if (feKor != null)
            {
                UpdatedHilfsberechnung = new MblHilfsberechnung(feKor) { LineNumber = line };
                FormulaResult = fe.Result!.Value;
                SetVar(fe.Variable);
                return;
            }

            if (resultKor != null)
            {
                // The replacement copies fe and swaps only its formula for a free formula holding
                // the text of resultKor.
                UpdatedHilfsberechnung = new MblHilfsberechnung(fe)
                    { Formula = new FormelFrei(resultKor.ToString()), LineNumber = line };
                FormulaResult = fe.Result!.Value;
                SetVar(fe.Variable);
            }
        }

        public override bool IsCreatedByCorrection => CreatedByCorrection;

        /// <summary>
        /// A fresh AbrechnungsId is generated here, so it is never empty.
        /// </summary>
        public MblAbreHilfsberechnung(MblFormel mf):base(mf)
        {
            AbrechnungsId = Guid.NewGuid();
            UpdatedHilfsberechnung = null;
        }

        public MblAbreHilfsberechnung(MblHilfsberechnung mHb):base(mHb)
        {
            // A plain helper line is wrapped without any replacement.
            UpdatedHilfsberechnung = null;
        }
        
        public MblAbreHilfsberechnung(MblAbreHilfsberechnung mAhb):base(mAhb)
        {
            if (mAhb.UpdatedHilfsberechnung != null)
            {
                // The source's replacement is copied through Copy rather than shared.
                UpdatedHilfsberechnung = (MblHilfsberechnung)mAhb.UpdatedHilfsberechnung.Copy();
            }

            AbrechnungsId = mAhb.AbrechnungsId;
            CreatedByCorrection = mAhb.CreatedByCorrection;
        }


        public void SetUpdatedHilfsberechnung(bool set)
        {
            if (set)
            {
                // Copy is overridden below, so the replacement is a full MblAbreHilfsberechnung
                // copy of this line, nested replacement included. LineExtender is raised by one on
                // the copy only.
                UpdatedHilfsberechnung = (MblHilfsberechnung)Copy();
                UpdatedHilfsberechnung.LineExtender++;
            }
            else
            {
                UpdatedHilfsberechnung = null;
            }
        }
        
        public override void SetNewLineNumber(int ln)
        {
            // Keeps the replacement on the same line number as the original after renumbering.
            base.SetNewLineNumber(ln);
            if (UpdatedHilfsberechnung != null)
            {
                UpdatedHilfsberechnung.LineNumber = ln;
            }
        }
        public override MbLine Copy()
        {
            return new MblAbreHilfsberechnung(this);
        }

        public override MbLine GetUpdatedMbl()
        {
            return UpdatedHilfsberechnung ?? this;
        }

        public override void RemoveUpdatedLine()
        {
            UpdatedHilfsberechnung = null;
        }

        public override void SetUpdatedMbl(MbLine mbl, AvaError ae)
        {
            // Only helper calculation lines are accepted. Any other type is reported to ae and
            // leaves the state unchanged.
            if (mbl is not MblHilfsberechnung mb)
            {
                ae.OnError(mbl.Prefix, ErrorType.Error, "Korrektur kann nicht angewandt werden");
                return;
            }

            base.SetUpdatedMbl(mbl, ae);
            // Stored by reference, not copied.
            UpdatedHilfsberechnung = mb;
        }



        public override string GetVar(bool ignoreUpdatedLines = false)
        {
            // Both operands of | are evaluated. Either a missing replacement or a true flag falls
            // back to the original's variable.
            if (UpdatedHilfsberechnung == null | ignoreUpdatedLines)
            {
                return base.GetVar(ignoreUpdatedLines);
            }

            return UpdatedHilfsberechnung.GetVar();
        }

        public override decimal GetResult(bool ignoreUpdatedValues = false)
        {
            if (UpdatedHilfsberechnung == null | ignoreUpdatedValues)
            {
                // Rounds to three decimals with halves away from zero, so 1.2345 gives 1.235 and
                // -1.2345 gives -1.235. FormulaResult itself stays unrounded, so
                // SetCorrectionStatus compares full-precision values.
                return Math.Round(FormulaResult,3, MidpointRounding.AwayFromZero);
            }
            return Math.Round(UpdatedHilfsberechnung.FormulaResult,3, MidpointRounding.AwayFromZero);
        }

        
        
        public override string GetKommentar(bool ignoreUpdatedValues = false)
        {
            if (UpdatedHilfsberechnung == null | ignoreUpdatedValues)
            {
                return Comment ?? "";
            }

            return UpdatedHilfsberechnung.Comment ?? "";
        }

        public override void UpdateResult(Mengenberechnung mb, bool ignoreUpdatedValues, AvaError ae)
        {
            // The base pass gets "a replacement exists" as its ignore flag. The replacement is
            // recomputed next, and SetCorrectionStatus runs last so it compares current results.
            base.UpdateResult(mb, UpdatedHilfsberechnung != null, ae);
            UpdatedHilfsberechnung?.UpdateResult(mb, false, ae);
            if (!mb.IgnoreUpdateCorrection)
            {
                SetCorrectionStatus(mb, ae);
            }
        }

        public override void SetCorrectionStatus(Mengenberechnung mb, AvaError ae)
        {
            // The flags are cleared first, so each call rebuilds them.
            Correction.Reset();
            if (UpdatedHilfsberechnung != null)
            {
                // The text counts as changed when the formula types differ, when free formulas
                // differ in FormulaContent, or when other formulas fail IsEqual.
                var isTextChanged = Formula.GetType() != UpdatedHilfsberechnung.Formula.GetType() ||
                                    (Formula is FormelFrei ? FormulaContent != UpdatedHilfsberechnung.FormulaContent : !Formula.IsEqual(UpdatedHilfsberechnung.Formula));
                
                // GetVar(true) reads the original's variable and GetVar() the replacement's. If
                // result, text and variable all match, the replacement is dropped and the line
                // becomes Normal.
                if (FormulaResult == UpdatedHilfsberechnung.FormulaResult && !isTextChanged && GetVar(true)==GetVar())
                {
                    UpdatedHilfsberechnung = null;
                    Correction.Type = MblCorrection.LineType.Normal;
                }
                else
                {
                    Correction.Type = MblCorrection.LineType.OriginalLine;
                    UpdatedHilfsberechnung.Correction.Type = MblCorrection.LineType.ReplaceLine;
                    UpdatedHilfsberechnung.Correction.IsResultChanged = FormulaResult != UpdatedHilfsberechnung.FormulaResult;
                    UpdatedHilfsberechnung.Correction.IsTextChanged = isTextChanged;
                    UpdatedHilfsberechnung.Correction.IsVarChanged = GetVar(true) != GetVar();
                    // A formula that refers to a corrected variable is flagged as result-changed
                    // even when its own result is equal.
                    if (LogicMb.IsAnyReferenceCorrected(UpdatedHilfsberechnung.FormulaContent, mb.Variables, ae))
                    {
                        UpdatedHilfsberechnung.Correction.IsResultChanged = true;
                    }
                }
            }

            // A free formula without a replacement is evaluated against the original and then the
            // current variables, and a null evaluation counts as 0. For example, A*2 with A=3
            // originally and A=4 now gives 6 against 8 and marks the result as changed.
            if (UpdatedHilfsberechnung == null && IsFreieFormel)
            {
                var originalResult = LogicMb.CalculateAnsatz(mb.MbErrorPrefix + LineNumber, FormulaContent,
                    mb.VariablesOriginal, ae) ?? 0;
                var currentResult = LogicMb.CalculateAnsatz(mb.MbErrorPrefix + LineNumber, FormulaContent, mb.Variables, ae) ?? 0;
                if (originalResult != currentResult)
                {
                    Correction.IsResultChanged = true;
                }

                // The current value is stored, so in the example FormulaResult becomes 8 and
                // GetResult follows the corrected variables.
                FormulaResult = currentResult;
            }
        }

        public override void InitReferencedLines(Mengenberechnung mb, Mengenberechnung? hilfsberechnung,
            Mengenberechnung globaleHilfsberechnung, AvaError ae)
        {
            // Referenced lines come from the replacement when one exists, unless the calculation
            // ignores updated values.
            if (UpdatedHilfsberechnung == null||mb.IgnoreUpdatedValues)
            {
                base.InitReferencedLines(mb,hilfsberechnung,globaleHilfsberechnung,ae);
            }
            else
            {
                UpdatedHilfsberechnung.InitReferencedLines(mb,hilfsberechnung,globaleHilfsberechnung,ae);
            }
        }
        public override void Update(MbLine mbl)
        {
            base.Update(mbl);
            // Takes over the other line's replacement by reference. Any other type leaves the
            // current replacement in place.
            if (mbl is MblAbreHilfsberechnung abrHb)
            {
                UpdatedHilfsberechnung = abrHb.UpdatedHilfsberechnung;
            }
        }

        public override bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not MblAbreHilfsberechnung ahb)
            {
                return false;
            }

            // Equality needs the base state, the AbrechnungsId and the replacements to match.
            return base.IsEqual(ahb) && AbrechnungsId == ahb.AbrechnungsId && UpdateHilfsberechnungIsEqual(ahb.UpdatedHilfsberechnung);
        }

        private bool UpdateHilfsberechnungIsEqual(MblHilfsberechnung? hb)
        {
            if (UpdatedHilfsberechnung == null && hb == null)
            {
                return true;
            }

            // A missing replacement here still matches when the other side's replacement equals
            // this original line.
            if (UpdatedHilfsberechnung == null && hb != null && hb.IsEqual(this))
            {
                return true;
            }

            return UpdatedHilfsberechnung != null && hb != null && UpdatedHilfsberechnung.IsEqual(hb);
        }

        public override bool NoContent()
        {
            // Checks only the original line, while IsEmpty also requires the replacement to be
            // absent or empty.
            return base.IsEmpty();
        }

        public override bool IsEmpty()
        {
            return base.IsEmpty() && (UpdatedHilfsberechnung == null || UpdatedHilfsberechnung.IsEmpty());
        }
    }
}
