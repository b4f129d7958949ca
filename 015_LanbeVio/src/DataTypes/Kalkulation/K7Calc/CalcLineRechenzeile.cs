/*
 * Represents a formula line that scales a linked Bm entry by the evaluated formula. Its result
 * comes from CalcLine.CalculateAnsatz, and the price and cost properties multiply the Bm's
 * per-unit labour and other amounts by that result and round to the price precision.
 * CalcLineCol.ReAssemble calls SetReferences so the formula text and the referenced-line map
 * follow renumbering, and ReCalculate calls UpdateResult in line order.
 */
using System;
using System.Collections.Generic;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Kalkulation.K7Calc
{
    public class CalcLineRechenzeile : CalcLine
    {
        public CalcLineRechenzeile()
        {
            _referencedLines = [];
        }

        /// <summary>
        /// The referenced-line map is copied into a new dictionary, so later changes to either map
        /// do not affect the other; the line objects inside are shared.
        /// </summary>
        public CalcLineRechenzeile(CalcLineRechenzeile clr)
        {
            base.Update(clr);
            AssignContent(clr);
        }

        public void SetReferencedLines(Dictionary<string, CalcLine> newReferencedLines)
        {
            _referencedLines = newReferencedLines;
        }

        public override void Update(CalcLine cl)
        {
            base.Update(cl);

            if (cl is not CalcLineRechenzeile clr) return;

            AssignContent(clr);
        }

        private void AssignContent(CalcLineRechenzeile clr)
        {
            FormelAnsatz = clr.FormelAnsatz;
            FormulaResult = clr.FormulaResult;
            BmRef = clr.BmRef;
            _referencedLines = new Dictionary<string, CalcLine>(clr._referencedLines);
        }

        /// <summary>
        /// Stores line breaks as "\n": where NewLine is "\r\n" that pair is collapsed, and
        /// elsewhere the text is kept as given.
        /// </summary>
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

        /// <summary>
        /// The raw value is stored and rounded to DigitsK7Rechenzeile on every read, so Result and
        /// all price figures use the rounded quantity.
        /// </summary>
        public decimal FormulaResult
        {
            get => KalkGlobals.ApplyRounding(_formulaResult, KalkGlobals.DigitsK7Rechenzeile);
            set => _formulaResult = value;
        }

        /// <summary>
        /// Without a linked Bm, every price and cost figure is 0. With quantity 2.5 and a Bm with
        /// PreisLohn 10 and PreisSonstiges 4, this gives 25 and 10 and a PreisGesamt of 35, each
        /// rounded to DigitsK7Preis.
        /// </summary>
        public decimal PreisLohn =>
            BmRef == null
                ? 0
                : KalkGlobals.ApplyRounding(BmRef.PreisLohn * FormulaResult, KalkGlobals.DigitsK7Preis);

        public decimal PreisSonstiges =>
            BmRef == null
                ? 0
                : KalkGlobals.ApplyRounding(BmRef.PreisSonstiges * FormulaResult, KalkGlobals.DigitsK7Preis);

        public decimal PreisGesamt =>
            KalkGlobals.ApplyRounding(PreisLohn + PreisSonstiges, KalkGlobals.DigitsK7Preis);

        /// <summary>
        /// Per-unit figures ignore the quantity.
        /// </summary>
        public decimal PreisEh => KalkGlobals.ApplyRounding((BmRef?.PreisLohn ?? 0) + (BmRef?.PreisSonstiges ?? 0),
            KalkGlobals.DigitsK7Preis);

        public decimal KostenEh => KalkGlobals.ApplyRounding((BmRef?.KostenLohn ?? 0) + (BmRef?.KostenSonstiges ?? 0),
            KalkGlobals.DigitsK7Preis);

        /// <summary>
        /// Markups are differences of totals that are already rounded.
        /// </summary>
        public decimal ZuschlagLohn => PreisLohn - KostenLohn;

        public decimal ZuschlagSonstiges => PreisSonstiges - KostenSonstiges;

        public decimal KostenLohn =>
            BmRef == null
                ? 0
                : KalkGlobals.ApplyRounding(BmRef.KostenLohn * FormulaResult, KalkGlobals.DigitsK7Preis);

        public decimal KostenSonstiges =>
            BmRef == null
                ? 0
                : KalkGlobals.ApplyRounding(BmRef.KostenSonstiges * FormulaResult, KalkGlobals.DigitsK7Preis);

        /// <summary>
        /// Sum of the two rounded cost totals, not rounded again.
        /// </summary>
        public decimal KostenGesamt => KostenLohn + KostenSonstiges;

        public override Dictionary<string, CalcLine> ReferencedLines => _referencedLines;

        /// <summary>
        /// Counts the quantity as hours only when the linked Bm is a BmLohn with unit "h".
        /// </summary>
        public decimal LohnStunden => (BmRef is BmLohn { Einheit: "h" }) ? Result : 0;

        public override CalcLineType LType => CalcLineType.Rechenzeile;

        public Bm? BmRef;

        private string? _formelAnsatz;
        private decimal _formulaResult;
        private Dictionary<string, CalcLine> _referencedLines;

        public override string Ref => BmRef == null ? "" : BmRef.Name;

        public override string Text => BmRef == null ? "" : BmRef.Bezeichnung;

        public override string Ansatz => FormelAnsatz;

        public override decimal Result => FormulaResult;

        public override bool IsEqual(IAvaCollectionItem? item)
        {
            if (item is not CalcLineRechenzeile calc)
            {
                return false;
            }

            // Equality looks at the formula, the Bm name and the description, not at the result or
            // numbering.
            return Ansatz == calc.Ansatz && Text == calc.Text && Ref == calc.Ref;
        }

        /// <summary>
        /// A line without formula text is empty, and CalcLineCol.InsertItem drops it.
        /// </summary>
        public override bool IsEmpty()
        {
            return String.IsNullOrEmpty(FormelAnsatz);
        }

        /// <summary>
        /// A failed evaluation leaves a result of 0.
        /// </summary>
        public override void UpdateResult(CalcLineCol calc, AvaError ae)
        {
            FormulaResult = CalculateAnsatz(LineNr, FormelAnsatz, calc, ae) ?? 0;
        }

        /// <summary>
        /// The order matters: the formula is first rewritten from the old map, turning stale Z(n)
        /// references and renamed variables into current ones, and only then is the map rebuilt
        /// from the new text. Reversing the steps would search for the old references.
        /// </summary>
        public void SetReferences(CalcLineCol calc, AvaError ae)
        {
            FormelAnsatz = UpdateReferences(LineNr, FormelAnsatz, _referencedLines, ae);
            _referencedLines = GetReferences(LineNr, FormelAnsatz, calc, ae);
        }

        /// <summary>
        /// True when the given line is among the values of the map this formula's references were
        /// resolved to.
        /// </summary>
        public override bool IsReferencingVar(CalcLine calc)
        {
            return _referencedLines.ContainsValue(calc);
        }
    }
}
