/*
 * Represents an auxiliary calculation line whose result is either a free-text formula evaluated
 * against the calculation's variables or a structured formula computed with an optional
 * multiplier. References to other lines are rebuilt by InitReferencedLines and rewritten by
 * UpdateReferences, and UpdateResult must run before GetResult returns a current value. Copies
 * share no reference map: each copy starts empty and must be re-initialised.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.DataTypes.Mb
{
	public class MblHilfsberechnung : MbLine, IMblFormel
	{
		public bool IsExpanded;

		public string PrintStorage1;

		private Dictionary<string, MbLine> _referencedLines;

		public Formel Formula { get; set; }

		public decimal FormulaResult { get; set; }

		public string Comment { get; set; }

		/// <summary>
		/// Only a FormelFrei carries text, so for any other formula the getter returns an empty
		/// string and the setter does nothing.
		/// </summary>
		public string FormulaContent
		{
			get
			{
				if (Formula is FormelFrei { Rechenansatz: var rechenansatz })
				{
					return rechenansatz;
				}

				return string.Empty;
			}

			set
			{
				if (Formula is FormelFrei formelFrei)
				{
					formelFrei.Rechenansatz = value;
				}
			}
		}

		public bool IsFreieFormel => Formula is FormelFrei;

		public MblHilfsberechnung()
		{
			Formula = new FormelFrei();
			_referencedLines = new Dictionary<string, MbLine>();
			Comment = "";
			IsExpanded = false;
		}

		public MblHilfsberechnung(MblHilfsberechnung mr)
			: base(mr)
		{
			Formula = mr.Formula?.Copy();
			FormulaResult = mr.FormulaResult;
			// The copy gets an empty reference map rather than the source's, so
			// InitReferencedLines has to be called on it before its references can be used.
			_referencedLines = new Dictionary<string, MbLine>();
			Comment = mr.Comment;
			IsExpanded = mr.IsExpanded;
		}

		public MblHilfsberechnung(MblFormel mf)
			: base(mf)
		{
			Formula = mf.Formula?.Copy();
			FormulaResult = mf.FormulaResult;
			Comment = mf.Comment;
			IsExpanded = mf.IsExpanded;
			_referencedLines = new Dictionary<string, MbLine>();
		}

		public override void Update(MbLine mbl)
		{
			// Lines of another type are ignored; FormulaResult is not taken over, so the result
			// stays stale until UpdateResult runs.
			if (mbl is not MblHilfsberechnung mblR)
			{
				return;
			}

			base.Update(mbl);
			Formula = mblR.Formula?.Copy();
			Comment = mblR.Comment;
			IsExpanded = mblR.IsExpanded;
		}

		public override MbLine Copy()
		{
			return new MblHilfsberechnung(this);
		}

		/// <summary>
		/// Formula stays null when the import has none, and the reference map is not created here,
		/// so it remains null until it is set; IsReferencingVar treats a null map as referencing
		/// nothing.
		/// </summary>
		public MblHilfsberechnung(MbA2063FormelErgebnis fe)
		{
			if (fe.Formula != null)
			{
				Formula = fe.Formula.Copy();
			}

			SetVar(fe.Variable);
			Comment = fe.Anmerkung;
			IsExpanded = false;
		}

		public override void InitReferencedLines(Mengenberechnung mb, Mengenberechnung hilfsberechnung, Mengenberechnung globaleHilfsberechnung, AvaError ae)
		{
			if (string.IsNullOrEmpty(FormulaContent))
			{
				return;
			}

			// The text is first rewritten with the previous map and only then is the map rebuilt
			// from the rewritten text; reversing the order would rewrite the text against the new
			// map.
			FormulaContent = LogicMb.UpdateReferences(Index, FormulaContent, mb.Type, _referencedLines, ae);
			_referencedLines = LogicMb.GetReferences(Index, LineNumber, FormulaContent, mb, hilfsberechnung, globaleHilfsberechnung, ae);
		}

		public override string GetLineNumberOutput(MbType mbType)
		{
			string base_ = base.GetLineNumberOutput(mbType);
			// Only structured formulas can be expanded, so only they get the marker: "(-)" when
			// expanded, "(+)" when collapsed.
			return Formula is not FormelFrei ? base_ + (IsExpanded ? "(-)" : "(+)") : base_;
		}

		public override Dictionary<string, MbLine> GetReferencedLines()
		{
			return _referencedLines;
		}

		public override void SetReferencedLines(Dictionary<string, MbLine> lines)
		{
			_referencedLines = lines;
		}

		public override void UpdateReferences(MbType type, AvaError ae)
		{
			if (IsFreieFormel)
			{
				FormulaContent = LogicMb.UpdateReferences(Index, FormulaContent, type, _referencedLines, ae);
			}
		}

		public override MbLineType LType => MbLineType.Hilfsberechnung;

		public override string Text => IsFreieFormel ? Formula.ToString() : Formula + " '" + Formula.DisplayName + "'";

		public override bool IsReferencingVar(MbLine mbl)
		{
			// A line with no variable name is never counted as referenced.
			return string.IsNullOrEmpty(mbl.GetVar()) || _referencedLines == null ? false : _referencedLines.ContainsKey(mbl.GetVar());
		}

		public override decimal GetResult(bool ignoreUpdatedValues = false)
		{
			return Math.Round(FormulaResult, 3, MidpointRounding.AwayFromZero);
		}

		public override string GetKommentar(bool ignoreUpdatedValues = false)
		{
			return Comment ?? "";
		}

		public override bool IsEqual(IAvaCollectionItem item)
		{
			if (item is not MblHilfsberechnung mbl)
			{
				return false;
			}

			return base.IsEqual(mbl) && Text == mbl.Text && Comment == mbl.Comment;
		}

		public override bool IsEmpty()
		{
			if (Formula != null)
			{
				if (Formula is FormelFrei)
				{
					// Text made up only of newlines, spaces and zeros, such as "0 0\n", counts as
					// empty, but only if no variable is set either.
					return (string.IsNullOrEmpty(FormulaContent) || FormulaContent.All((c) => c is '\n' or ' ' or '0')) && string.IsNullOrEmpty(GetVar());
				}

				// A structured formula is never empty, whereas a null formula always is.
				return false;
			}

			return true;
		}

		public override void UpdateResult(Mengenberechnung mb, bool ignoreUpdatedValue, AvaError ae)
		{
			if (IsFreieFormel)
			{
				// A result of null from the evaluation becomes 0; the error prefix is the
				// calculation's prefix followed by this line number.
				FormulaResult = LogicMb.CalculateAnsatz(mb.MbErrorPrefix + LineNumber.ToString(), FormulaContent, ignoreUpdatedValue ? mb.VariablesOriginal : mb.Variables, ae) ?? 0;
			}
			else
			{
				decimal ergebnis = Formula.Calculate();
				// The multiplier defaults to 1 when none is set; for example, Calculate() = 2.5
				// with multiplier 3 gives 7.5, and 1.2345 would round to 1.235.
				decimal multiplier = Formula.HasMultiplier() && Formula.Multiplikator.Value != null ? Formula.Multiplikator.Value ?? 0 : 1;
				FormulaResult = Math.Round(ergebnis * multiplier, 3, MidpointRounding.AwayFromZero);
			}
		}
	}
}
