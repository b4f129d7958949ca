/*
 * Represents a title line that groups the lines assigned to it and can be collapsed in the
 * display. Copies and updates share the assigned list with their source and start with a fresh
 * correction, and equality and emptiness look only at the title text and number.
 */
using System.Collections.Generic;
using System.Text;

namespace LanbeVio.DataTypes.Mb
{
	public class MblTitel : MbLine
	{
		public string TitleNumber;

		public string Title;

		public bool Collapsed;

		protected List<MbLine> AssignedLines;

		public MblTitel()
		{
			AssignedLines = new List<MbLine>();
		}

		public MblTitel(MblTitel mt)
		{
			LineNumber = mt.LineNumber;
			TitleNumber = mt.TitleNumber;
			Title = mt.Title;
			Collapsed = mt.Collapsed;
			// The list object is shared rather than copied, so both titles see the same assigned
			// lines.
			AssignedLines = mt.AssignedLines;
			Correction = new MblCorrection();
		}

		public override void Update(MbLine mbl)
		{
			if (mbl is not MblTitel mblT)
			{
				return;
			}

			LineNumber = mblT.LineNumber;
			TitleNumber = mblT.TitleNumber;
			Title = mblT.Title;
			// Collapsed is not taken over, so the display state stays as it was.
			AssignedLines = mblT.AssignedLines;
			Correction = new MblCorrection();
		}

		public override MbLine Copy()
		{
			return new MblTitel(this);
		}

		public override string GetLineNumberOutput(MbType mbType)
		{
			// "(+)" marks a collapsed title and "(-)" an expanded one.
			return base.GetLineNumberOutput(mbType) + (Collapsed ? "(+)" : "(-)");
		}

		public override List<MbLine> GetAssignedLines()
		{
			return AssignedLines;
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

		public override MbLineType LType => MbLineType.Titel;

		public override string Text
		{
			get
			{
				StringBuilder sb = new();
				// The number and separator are only added when a number exists, e.g. "3" and
				// "Roof" give "3 - Roof", while a missing number gives just "Roof".
				if (!string.IsNullOrEmpty(TitleNumber))
				{
					_ = sb.Append(TitleNumber);
					_ = sb.Append(" - ");
				}

				_ = sb.Append(Title);
				return sb.ToString();
			}
		}

		public override bool IsEqual(IAvaCollectionItem item)
		{
			// The base comparison is not used, so line numbers and corrections do not affect
			// equality.
			return item is not MblTitel mbt ? false : Title == mbt.Title && TitleNumber == mbt.TitleNumber;
		}

		public override bool IsEmpty()
		{
			return string.IsNullOrEmpty(Title) && string.IsNullOrEmpty(TitleNumber);
		}
	}
}
