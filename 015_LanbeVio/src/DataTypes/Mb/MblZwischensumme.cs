/*
 * Represents a subtotal line whose result is the sum of the lines assigned to it, recalculating
 * each of them first. The assigned list is shared with copies and updated lines, and it is created
 * only when SetAssignedLines is called with null. Equality compares the base line and the title
 * but not the stored result.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using System;
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Mb
{
	public class MblZwischensumme : MbLine
	{
		public string Title;

		public decimal ErgebnisResult;

		protected List<MbLine> AssignedLines;

		public MblZwischensumme()
		{
		}

		public MblZwischensumme(MblZwischensumme mz)
			: base(mz)
		{
			Title = mz.Title;
			ErgebnisResult = mz.ErgebnisResult;
			// The copy shares the same assigned list object with its source.
			AssignedLines = mz.AssignedLines;
		}

		public MblZwischensumme(MbA2063TeilErgebnis mbi)
		{
			Title = mbi.Comment;
			// The assigned list is not created here, so UpdateResult adds nothing until
			// SetAssignedLines(null) has created it.
			SetVar(mbi.Variable);
		}

		public override void Update(MbLine mbl)
		{
			if (mbl is not MblZwischensumme mblZ)
			{
				return;
			}

			base.Update(mbl);
			Title = mblZ.Title;
			ErgebnisResult = mblZ.ErgebnisResult;
			AssignedLines = mblZ.AssignedLines;
		}

		public override MbLine Copy()
		{
			return new MblZwischensumme(this);
		}

		public override List<MbLine> GetAssignedLines()
		{
			return AssignedLines;
		}

		public override MbLineType LType => MbLineType.Zwischensumme;

		public override string Text => Title;

		public override decimal GetResult(bool ignoreUpdatedValues = false)
		{
			return Math.Round(ErgebnisResult, 3, MidpointRounding.AwayFromZero);
		}

		public override bool IsEqual(IAvaCollectionItem item)
		{
			return item is not MblZwischensumme mbz ? false : base.IsEqual(mbz) && Title == mbz.Title;
		}

		public override bool IsEmpty()
		{
			return string.IsNullOrEmpty(Title) && ErgebnisResult == 0;
		}

		public override void UpdateResult(Mengenberechnung mb, bool ignoreUpdatedValue, AvaError ae)
		{
			decimal sum = 0;
			if (AssignedLines != null)
			{
				// Unlike a position line, every assigned line is recalculated and summed, with no
				// type or correction filter and no exception handling; each child's rounded result
				// is taken with the default arguments.
				foreach (MbLine mbl in AssignedLines)
				{
					mbl.UpdateResult(mb, ignoreUpdatedValue, ae);
					sum += mbl.GetResult();
				}
			}

			ErgebnisResult = sum;
		}

		public override void SetAssignedLines(MbLine mbl)
		{
			if (mbl == null)
			{
				AssignedLines = new List<MbLine>();
				return;
			}

			AssignedLines.Add(mbl);
		}
	}
}
