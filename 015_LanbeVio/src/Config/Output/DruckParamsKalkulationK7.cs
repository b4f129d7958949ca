/*
 * Keeps the print settings of sheet K7: three text formats, eleven on/off switches for the form of
 * the printout and the printed columns, and a position number format. The parameterless
 * constructor sets the defaults through InitializeDefaultParam. The copy constructor, called by
 * Copy, passes the source to the base class and takes every field from it, building a separate
 * number format object. IsEqual compares all of them after the base part.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LanbeVio.Config.Datatypes;
using PE = LanbeVio.Config.Datatypes.PrintEnums;

namespace LanbeVio.Config.Output
{
	/// <summary>
	/// Print settings of the calculation sheet K7 (unit-price breakdown per position): formats, the
	/// form of the printout and which columns are printed.
	/// </summary>
	[Serializable]
	public class DruckParamsKalkulationK7 : DruckParams
	{
		public PrintFormatObject FTitle;
		public PrintFormatObject FContent;
		public PrintFormatObject FStandardSmall;
		public bool PrintAsKostenkalkulation;
		public bool PrintPositionNumberInSumLine;
		public bool PrintPositionNumberTitleLine;
		public bool PrintAsEinheitsmengenAusdruck;
		public bool PrintPreisanteileCol;
		public bool PrintPreisCol;
		public bool PrintAnsatzCol;
		public bool PrintPreisEhCol;
		public bool PrintZuschlagCol;
		public bool PrintSumZuschlag;
		public bool PrintPageBreakEveryPosition;
		/// <summary>
		/// Compared through its own IsEqual, not by reference.
		/// </summary>
		public PrintPositionNumberFormat PosNumberFormat;

		public DruckParamsKalkulationK7()
		{
			InitializeDefaultParam();
		}

		public DruckParamsKalkulationK7(DruckParamsKalkulationK7 source) : base(source)
		{
			FTitle = source.FTitle;
			FContent = source.FContent;
			FStandardSmall = source.FStandardSmall;
			PrintAsKostenkalkulation = source.PrintAsKostenkalkulation;
			PrintPositionNumberInSumLine = source.PrintPositionNumberInSumLine;
			PrintPositionNumberTitleLine = source.PrintPositionNumberTitleLine;
			PrintAsEinheitsmengenAusdruck = source.PrintAsEinheitsmengenAusdruck;
			PrintPreisanteileCol = source.PrintPreisanteileCol;
			PrintPreisCol = source.PrintPreisCol;
			PrintAnsatzCol = source.PrintAnsatzCol;
			PrintPreisEhCol = source.PrintPreisEhCol;
			PrintZuschlagCol = source.PrintZuschlagCol;
			PrintSumZuschlag = source.PrintSumZuschlag;
			PrintPageBreakEveryPosition = source.PrintPageBreakEveryPosition;
			// Unlike the formats, which are assigned directly, the number format is rebuilt from
			// the source's through its copy constructor, so the copy and the source hold different
			// PrintPositionNumberFormat objects.
			PosNumberFormat = new PrintPositionNumberFormat(source.PosNumberFormat);
		}

		public override DruckParams Copy()
		{
			return new DruckParamsKalkulationK7(this);
		}

		private void InitializeDefaultParam()
		{
			FTitle = new PrintFormatObject("Titel", new Font("Arial", 10f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FContent = new PrintFormatObject("Inhalt", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			// At 6 pt this is the smallest of the three default formats.
			FStandardSmall = new PrintFormatObject("Standard klein", new Font("Arial", 6f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			// Of the eleven switches only PrintAsKostenkalkulation, PrintAsEinheitsmengenAusdruck
			// and PrintPageBreakEveryPosition start as false; all the column switches start as
			// true.
			PrintAsKostenkalkulation = false;
			PrintPositionNumberInSumLine = true;
			PrintPositionNumberTitleLine = true;
			PrintAsEinheitsmengenAusdruck = false;
			PrintPreisanteileCol = true;
			PrintPreisCol = true;
			PrintAnsatzCol = true;
			PrintPreisEhCol = true;
			PrintZuschlagCol = true;
			PrintSumZuschlag = true;
			PrintPageBreakEveryPosition = false;
			PosNumberFormat = new PrintPositionNumberFormat();
		}

		/// <summary>
		/// Returns false at the first difference; as an overload it runs only when both sides are
		/// statically typed as DruckParamsKalkulationK7.
		/// </summary>
		public bool IsEqual(DruckParamsKalkulationK7 dp)
		{
			return base.IsEqual(dp)
				&& FTitle.IsEqual(dp.FTitle)
				&& FContent.IsEqual(dp.FContent)
				&& FStandardSmall.IsEqual(dp.FStandardSmall)
				&& PrintAsKostenkalkulation == dp.PrintAsKostenkalkulation
				&& PrintPositionNumberInSumLine == dp.PrintPositionNumberInSumLine
				&& PrintPositionNumberTitleLine == dp.PrintPositionNumberTitleLine
				&& PrintAsEinheitsmengenAusdruck == dp.PrintAsEinheitsmengenAusdruck
				&& PrintPreisanteileCol == dp.PrintPreisanteileCol
				&& PrintPreisCol == dp.PrintPreisCol
				&& PrintAnsatzCol == dp.PrintAnsatzCol
				&& PrintPreisEhCol == dp.PrintPreisEhCol
				&& PrintZuschlagCol == dp.PrintZuschlagCol
				&& PrintSumZuschlag == dp.PrintSumZuschlag
				&& PrintPageBreakEveryPosition == dp.PrintPageBreakEveryPosition
				&& PosNumberFormat.IsEqual(dp.PosNumberFormat);
		}
	}
}
