using System;
using System.Collections.Generic;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;

namespace AVAKalkulation.DataTypes
{
    public class CalcLineVariable : CalcLine
    {
        #region Methods
        /// <summary>
        /// Create an empty calcLine.
        /// </summary>
        public CalcLineVariable()
            : base()
        {
			referencedLines = new Dictionary<string, CalcLine>();
		}
        /// <summary>
        /// Convert VB-Line to .net
        /// </summary>
        public CalcLineVariable(CalcLineVariable cv)
            : base()
        {
			base.Update(cv);
			Assign(cv);
		}

		/// <summary>
		/// Sets a modified referenced line dictionary
		/// </summary>
		/// <param name="newReferencedLines">The new referenced lines.</param>
		public void SetReferencedLines(Dictionary<string, CalcLine> newReferencedLines)
		{
			referencedLines = newReferencedLines;
		}

		private void Assign(CalcLineVariable clv)
		{
			Bezeichnung = clv.Bezeichnung;
			FormelAnsatz = clv.FormelAnsatz;
			Variable = clv.Variable;
			Value = clv.Value;
			// Unlike the Rechenzeile copy, this shares the same dictionary instance with the
			// source, so changes through one line show up in the other.
			referencedLines = clv.referencedLines;
		}
        public override void Update(CalcLine cl)
        {
            base.Update(cl);
            CalcLineVariable clv = cl as CalcLineVariable;
            if (clv == null)
            {
                return;
            }
			Assign(clv);
		}

		/// <summary>
		/// Updates the result of this object. Only needed for validation purposes (Excel export)
		/// </summary>
		/// <param name="calc">The calculation data.</param>
		/// <param name="ae">The error object.</param>
		public override void UpdateResult(CalcLineCol calc, AvaError ae)
		{
			var result = CalculateAnsatz(LineNr, FormelAnsatz, calc, ae);
			// When evaluation fails, the value falls back to 0.
			Value = result ?? 0.0m;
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

		#endregion

		#region Properties
		public override CalcLineType LType
        {
            get
            {
                return CalcLineType.Variable;
            }
        }
        public override string Text
        {
            get
            {
                return Bezeichnung;
            }
        }
        public override string Ref
        {
            get
            {
                return Variable;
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
                return Value;
            }
        }
        #endregion
        #region Member variables

        public string Bezeichnung;
        public string Variable;
        private decimal _value;
        public decimal Value
        {
            get
            {
                // The stored value stays unrounded, and each read rounds it to
                // DigitsK7Rechenzeile.
                return LanbeVio.KalkGlobals.ApplyRounding(_value, LanbeVio.KalkGlobals.DigitsK7Rechenzeile);
            }

            set
            {
                _value = value;
            }
        }
        private string _formelAnsatz;
        public string FormelAnsatz
        {
            get { return _formelAnsatz; }

            set
            {
                if (null == value)
                    _formelAnsatz = null;
                else
                    _formelAnsatz = value.Replace(System.Environment.NewLine, "\n");
            }
        }
		/// <summary>
		/// Referenced lines and all of their sub lines as a list
		/// </summary>
		private Dictionary<string, CalcLine> referencedLines;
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
		#endregion

		#region Comparison
		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <returns>true if the specified object  is equal to the current object; otherwise, false.</returns>
		/// <param name="item">The object to compare with the current object. </param>
		public override bool IsEqual(LanbeVio.DataTypes.IAvaCollectionItem item)
		{
			CalcLineVariable clv = item as CalcLineVariable;
			if (clv == null)
			{
				return false;
			}
			// The rounded results are compared, so values that differ only below the shown digits
			// count as equal.
			return ((Result == clv.Result))
				&& (FormelAnsatz == clv.FormelAnsatz)
				&& (Ref == clv.Ref)
				&& (Text == clv.Text);
		}
		/// <summary>
		/// Ist der Eintrag leer
		/// </summary>
		public override bool IsEmpty()
		{
			// The line counts as empty only when both the description and the variable name are
			// empty; a formula alone does not count.
			return (string.IsNullOrEmpty(Bezeichnung)) && (string.IsNullOrEmpty(Variable));
		}
		#endregion
	}
}
