/*
 * Represents a named variable line whose formula is evaluated like a formula line. CalcLineCol
 * registers the rounded Value under the name in Variable so that later formulas can use it.
 * Variable also serves as Ref, which ReAssemble keeps unique by automatic renaming, and
 * SetReferences rewrites the formula after renumbering.
 */
using System;
using System.Collections.Generic;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Kalkulation.K7Calc
{
    public class CalcLineVariable : CalcLine
    {
        public CalcLineVariable()
        {
            _referencedLines = [];
        }

        /// <summary>
        /// Assign shares the source's referenced-line map instead of copying it, so both lines hold
        /// the same dictionary until one of them calls SetReferences or SetReferencedLines.
        /// </summary>
        public CalcLineVariable(CalcLineVariable cv)
        {
            base.Update(cv);
            Assign(cv);
        }

        public string? Bezeichnung;
        public string? Variable;

        /// <summary>
        /// The raw value is stored and rounded to DigitsK7Rechenzeile when read.
        /// </summary>
        public decimal Value
        {
            get => KalkGlobals.ApplyRounding(_value, KalkGlobals.DigitsK7Rechenzeile);
            set => _value = value;
        }

        public string? FormelAnsatz
        {
            get => _formelAnsatz;
            set
            {
                if (value == null)
                {
                    _formelAnsatz = null;
                    return;
                }

                _formelAnsatz = value
                    .Replace(Environment.NewLine, "\n");
            }
        }

        public override Dictionary<string, CalcLine> ReferencedLines => _referencedLines;

        private Dictionary<string, CalcLine> _referencedLines;

        public void SetReferencedLines(Dictionary<string, CalcLine> newReferencedLines)
        {
            _referencedLines = newReferencedLines;
        }

        private void Assign(CalcLineVariable clv)
        {
            Bezeichnung = clv.Bezeichnung;

            FormelAnsatz = clv.FormelAnsatz;
            Variable = clv.Variable;
            Value = clv.Value;
            _referencedLines = clv._referencedLines;
        }

        public override void Update(CalcLine cl)
        {
            base.Update(cl);

            if (cl is not CalcLineVariable clv) return;

            Assign(clv);
        }

        /// <summary>
        /// A failed evaluation sets the value to 0.
        /// </summary>
        public override void UpdateResult(CalcLineCol calc, AvaError ae)
        {
            Value = CalculateAnsatz(LineNr, FormelAnsatz, calc, ae) ?? 0;
        }

        /// <summary>
        /// Same two-step order as in CalcLineRechenzeile: rewrite the formula from the old map,
        /// then rebuild the map from the new text.
        /// </summary>
        public void SetReferences(CalcLineCol calc, AvaError? ae)
        {
            FormelAnsatz = UpdateReferences(LineNr, FormelAnsatz, _referencedLines, ae);
            _referencedLines = GetReferences(LineNr, FormelAnsatz, calc, ae);
        }

        public override CalcLineType LType => CalcLineType.Variable;

        public override string Text => Bezeichnung;

        public override string Ref => Variable;

        public override string? Ansatz => FormelAnsatz;

        public override decimal Result => Value;

        private decimal _value;
        private string? _formelAnsatz;

        /// <summary>
        /// Unlike the other line kinds, equality here also compares the computed Result.
        /// </summary>
        public override bool IsEqual(IAvaCollectionItem? item)
        {
            if (item is not CalcLineVariable clv)
            {
                return false;
            }

            return Result == clv.Result && FormelAnsatz == clv.FormelAnsatz && Ref == clv.Ref && Text == clv.Text;
        }

        /// <summary>
        /// Empty only when both the description and the name are missing, so a line with a formula
        /// but neither still counts as empty and CalcLineCol does not insert it.
        /// </summary>
        public override bool IsEmpty()
        {
            return String.IsNullOrEmpty(Bezeichnung) && String.IsNullOrEmpty(Variable);
        }
    }
}
