using System;
using System.Collections.Generic;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;

namespace AVAKalkulation.DataTypes
{
    public class CalcLineRechenzeile : CalcLine
    {
		#region Methods
		/// <summary>
		/// Create an empty calcLine.
		/// </summary>
		public CalcLineRechenzeile()
			: base()
		{
			referencedLines = new Dictionary<string, CalcLine>();
		}
		/// <summary>
		/// Convert VB-Line to .net
		/// </summary>
		public CalcLineRechenzeile(CalcLineRechenzeile clr)
			: base()
		{
			// The copy constructor does not go through the virtual Update, so the base data and
			// the content are assigned explicitly.
			base.Update(clr);
			AssignContent(clr);
		}
		/// <summary>
		/// Sets a modified referenced line dictionary
		/// </summary>
		/// <param name="newReferencedLines">The new referenced lines.</param>
		public void SetReferencedLines(Dictionary<string, CalcLine> newReferencedLines)
		{
			referencedLines = newReferencedLines;
		}
        public override void Update(CalcLine cl)
        {
            base.Update(cl);
            CalcLineRechenzeile clr = cl as CalcLineRechenzeile;
            if (clr == null)
            {
                return;
            }
            AssignContent(clr);
        }
        private void AssignContent(CalcLineRechenzeile clr)
		{
			FormelAnsatz = clr.FormelAnsatz;
			FormulaResult = clr.FormulaResult;
			BmRef = clr.BmRef;
			// The dictionary is copied so that later reference changes on one line do not alter
			// the other, but the CalcLine values are shared.
			referencedLines = new Dictionary<string, CalcLine>(clr.referencedLines);
		}
		public override CalcLineType LType
		{
			get
			{
				return CalcLineType.Rechenzeile;
			}
		}
		public override string Ref
		{
			get
			{
				// A formula line without an assigned Bm has an empty reference and text, and zero
				// Lohn and Sonstiges.
				if (BmRef == null)
				{
					return "";
				}
				return BmRef.Name;
			}
		}
		public override string Text
		{
			get
			{
				if (BmRef == null)
				{
					return "";
				}
				return BmRef.Bezeichnung;
			}
		}
		public override string Ansatz
		{
			get
			{
				return FormelAnsatz;
			}
		}
		public override decimal Result
		{
			get
			{
				return FormulaResult;
			}
		}
		public string FormelAnsatz
		{
			get { return formelAnsatz; }

			set
			{
				// Line breaks are stored as bare "\n" so formulas compare equal no matter which
				// newline form was entered.
				if (null == value)
					formelAnsatz = null;
				else
					formelAnsatz = value.Replace(System.Environment.NewLine, "\n");
			}
		}
		/// <summary>
		/// Ergebnis der Formelberechnung
		/// Property ist selbst für Rundung auf Darstellung gekümmert.
		/// </summary>
		public decimal FormulaResult
		{
			get
			{
				// The raw value is kept unrounded and rounded on every read, so repeated reads
				// never compound rounding.
				return LanbeVio.KalkGlobals.ApplyRounding(formulaResult, LanbeVio.KalkGlobals.DigitsK7Rechenzeile);
			}

			set
			{
				formulaResult = value;
			}
		}
		/// <summary>
		/// In Kostenberechnung zugeordneter Bm.
		/// </summary>
		public Bm BmRef;
		/// <summary>
		/// Kosten Lohn
		/// </summary>
		public decimal Lohn
		{
			get
			{
				if (BmRef == null)
				{
					return 0;
				}

				// The price is multiplied by the already rounded result and rounded again. For
				// example, a price of 12.50 times a result of 3.333 gives 41.6625 before rounding
				// to DigitsK7Preis.
				return LanbeVio.KalkGlobals.ApplyRounding(BmRef.PreisLohn * FormulaResult, LanbeVio.KalkGlobals.DigitsK7Preis);
			}
		}
		/// <summary>
		/// Kosten Sonstiges
		/// </summary>
		public decimal Sonstiges
		{
			get
			{
				if (BmRef == null)
				{
					return 0;
				}

				return LanbeVio.KalkGlobals.ApplyRounding(BmRef.PreisSonstiges * FormulaResult, LanbeVio.KalkGlobals.DigitsK7Preis);
			}
		}
		/// <summary>
		/// Kosten Gesamt
		/// </summary>
		public decimal Gesamt
		{
			get
			{
				// The total sums the two rounded parts, so it can differ from rounding the
				// unrounded sum.
				return LanbeVio.KalkGlobals.ApplyRounding(Lohn + Sonstiges, LanbeVio.KalkGlobals.DigitsK7Preis);
			}
		}
		/// <summary>
		/// Liste referenzierter Zeilen (Var und Rechenzeile)
		/// </summary>
		public override Dictionary<string, CalcLine> ReferencedLines
		{
			get
			{
				return referencedLines;
			}
		}

		public override bool IsEqual(LanbeVio.DataTypes.IAvaCollectionItem item)
		{
			CalcLineRechenzeile c = item as CalcLineRechenzeile;
			if (c == null)
			{
				return false;
			}
			// Equality ignores the result and compares only the formula and the Bm name and
			// description.
			return ((Ansatz == c.Ansatz) && (Text == c.Text) && (Ref == c.Ref));
		}
		public override bool IsEmpty()
		{
			return (string.IsNullOrEmpty(FormelAnsatz));
		}

		/// <summary>
		/// Updates the result of this object. Only needed for validation purposes (Excel export)
		/// </summary>
		/// <param name="calc">The calculation data.</param>
		/// <param name="ae">The error object.</param>
		public override void UpdateResult(CalcLineCol calc, AvaError ae)
		{
			var result = CalculateAnsatz(LineNr, FormelAnsatz, calc, ae);
			// When the formula cannot be evaluated, the result becomes 0 instead of keeping the
			// old value.
			this.FormulaResult = result ?? 0.0m;
		}

		/// <summary>
		/// Tidies up the formula. Updates references. Collects metadata (i.e. referenced lines) about this calcLine.
		/// </summary>
		public void SetReferences(CalcLineCol calc, AvaError ae)
		{
			// update the formula with the current reference data
			FormelAnsatz = UpdateReferences(LineNr, FormelAnsatz, referencedLines, ae);

			// get the new referenced lines and assign them
			referencedLines = GetReferences(LineNr, FormelAnsatz, calc, ae);
		}

		/// <summary>
		/// Is this calcline referencing a given calclines result.
		/// </summary>
		/// <param name="calc">Calcline to check.</param>
		public override bool IsReferencingVar(CalcLine calc)
		{
			// This compares the CalcLine instances by reference, so a copied line does not match.
			return referencedLines.ContainsValue(calc);
		}
		#endregion
		
		#region Member variables

		private string formelAnsatz;
		private decimal formulaResult;
		private Dictionary<string, CalcLine> referencedLines;
        #endregion
    }
}
