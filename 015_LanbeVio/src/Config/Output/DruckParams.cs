/*
 * Holds general print settings (base text format, page format, indents, start page, date and time
 * switches, column headers, currencies and a second print language) as a serializable value object
 * that other parameter classes extend. The parameterless constructor fills in defaults. The copy
 * constructor and the virtual Copy build a copy in which the format and page objects are new
 * instances. IsEqual compares every field after the base comparison. IsPageFormatValid checks that
 * margins and indents still leave printable width.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace LanbeVio.Config.Output
{
	[Serializable]
    public class DruckParams : Params
	{
		/// <summary>
		/// Base text format. The copy constructor replaces it with a new instance, and IsEqual
		/// calls IsEqual on it, so it must be non-null when instances are compared.
		/// </summary>
		public PrintFormatObject FStandard = null;
		public PageFormat Page = null;
		public decimal IndentLeftCm = 0;
		public decimal IndentRightCm = 0;
		public bool CustomIndentLeft = false;
		public bool CustomIndentRight = false;
		/// <summary>
		/// Has no initializer, so it is 0 until InitializeDefaultParam sets it to 1.
		/// </summary>
		public int Startseite;
		public bool PrintDate = false;
		public bool PrintTime = false;
		public PrintDateMode PrintDateContent;
		public bool PrintSpaltenueberschrift = false;
		public string Currency;
		public string CurrencyPrint;
		public bool PrintSecondCurrency = false;
		public string SecondCurrency;
		public string SecondCurrencyPrint;

		public bool StichwortCapitalized = false;
		public PrintFormatGeschuetzterUmbruch PrintFormatUmbruch;

        public string FirstPrintLanguage;
        public bool PrintSecondLanguage = false;
        public bool PrintSecondLanguageHorizontal = false;
        public string SecondPrintLanguage;
        public string ResourceFileSecondLanguage;

        #region Constructors

        /// <summary>
        /// Initializes new instance of DruckParms.
        /// </summary>
        public DruckParams()
		{
			// Calls this class's own private InitializeDefaultParam. Because that method is
			// private, a derived class's method with the same name neither overrides nor replaces
			// it.
			InitializeDefaultParam();
		}

		/// <summary>
		/// Initializes a new instance of DruckParms and sets class propertys of source.
		/// </summary>
		/// <param name="source">Alle parameter zum Drucken aus dieser Instanz werden der neuen Instanz zugewiesen.</param>
		public DruckParams(DruckParams source) : base(source)
		{
			// Builds new format and page objects rather than sharing the source's references, so
			// changing them on the copy leaves the source unchanged. A null in the source stays
			// null.
			FStandard = source.FStandard != null ? new PrintFormatObject(source.FStandard.Name, source.FStandard) : null;
			Page = source.Page != null ? new PageFormat(source.Page) : null;
			IndentLeftCm = source.IndentLeftCm;
			IndentRightCm = source.IndentRightCm;
			CustomIndentLeft = source.CustomIndentLeft;
			CustomIndentRight = source.CustomIndentRight;
			Startseite = source.Startseite;
			PrintDate = source.PrintDate;
			PrintTime = source.PrintTime;
			PrintDateContent = source.PrintDateContent;
			PrintSpaltenueberschrift = source.PrintSpaltenueberschrift;
			Currency = source.Currency;
			CurrencyPrint = source.CurrencyPrint;
			PrintSecondCurrency = source.PrintSecondCurrency;
			SecondCurrency = source.SecondCurrency;
			SecondCurrencyPrint = source.SecondCurrencyPrint;
		    StichwortCapitalized = source.StichwortCapitalized;
		    PrintFormatUmbruch = source.PrintFormatUmbruch;
            FirstPrintLanguage = source.FirstPrintLanguage;
            PrintSecondLanguage = source.PrintSecondLanguage;
            PrintSecondLanguageHorizontal = source.PrintSecondLanguageHorizontal;
            SecondPrintLanguage = source.SecondPrintLanguage;
            ResourceFileSecondLanguage = source.ResourceFileSecondLanguage;
        }

		/// <summary>
		/// Virtual so that copying through a DruckParams reference keeps the runtime type. Derived
		/// classes override it to call their own copy constructor.
		/// </summary>
		public virtual DruckParams Copy()
		{
			return new DruckParams(this);
		}

		#endregion

		/// <summary>
		/// Initializes the private class variables with default settings.
		/// </summary>
		private void InitializeDefaultParam()
		{
			// Default base format is Arial 8 in black. The remaining numeric arguments are passed
			// through to PrintFormatObject unchanged.
			FStandard = new PrintFormatObject("Standard",new Font("Arial",8f),Color.Black,10f,10f,6f,3f,2f);
			Page = new PageFormat();
			IndentLeftCm = 0;
			IndentRightCm = 0;
			CustomIndentLeft = false;
			CustomIndentRight = false;
			Startseite = 1;
			// With these defaults, the date is printed and the time is not, column headers are
			// printed, and EUR is used for both the currency and its printed form.
			PrintDateContent = PrintDateMode.PrintDate;
			PrintDate = true;
			PrintTime = false;
			PrintSpaltenueberschrift = true;
			Currency = "EUR";
			CurrencyPrint = "EUR";
			PrintSecondCurrency = false;
			SecondCurrency = "";
			SecondCurrencyPrint = "";
			StichwortCapitalized = false;
            PrintFormatUmbruch = PrintFormatGeschuetzterUmbruch.OnlyPreisleisten;
            FirstPrintLanguage = "";
            PrintSecondLanguage = false;
            PrintSecondLanguageHorizontal = false;
            SecondPrintLanguage = "";
            ResourceFileSecondLanguage = "";
        }

        /// <summary>
		/// Checks if all propertys are equal.
		/// </summary>
		/// <param name="dp">Object to be compared with.</param>
		/// <returns>True if equal, false if not.</returns>
		public bool IsEqual(DruckParams dp)
        {
            // The && chain stops at the first mismatch. Because FStandard and Page are
            // dereferenced here, both must be non-null on this instance.
            return base.IsEqual(dp) &&
				(FStandard.IsEqual(dp.FStandard)) &&
				(Page.IsEqual(dp.Page)) &&
				IndentLeftCm == dp.IndentLeftCm &&
				IndentRightCm == dp.IndentRightCm &&
				CustomIndentLeft == dp.CustomIndentLeft &&
				CustomIndentRight == dp.CustomIndentRight &&
				Startseite == dp.Startseite &&
				PrintDate == dp.PrintDate &&
				PrintTime == dp.PrintTime &&
				PrintDateContent == dp.PrintDateContent &&
				PrintSpaltenueberschrift == dp.PrintSpaltenueberschrift &&
				Currency == dp.Currency &&
				CurrencyPrint == dp.CurrencyPrint &&
				PrintSecondCurrency == dp.PrintSecondCurrency &&
				SecondCurrency == dp.SecondCurrency &&
				SecondCurrencyPrint == dp.SecondCurrencyPrint &&
                StichwortCapitalized == dp.StichwortCapitalized &&
                PrintFormatUmbruch == dp.PrintFormatUmbruch &&
                FirstPrintLanguage == dp.FirstPrintLanguage &&
                PrintSecondLanguage == dp.PrintSecondLanguage &&
                PrintSecondLanguageHorizontal == dp.PrintSecondLanguageHorizontal &&
                SecondPrintLanguage == dp.SecondPrintLanguage &&
                ResourceFileSecondLanguage == dp.ResourceFileSecondLanguage;
        }

		/// <summary>
		/// Checks page format.
		/// </summary>
		/// <returns>False if the pagewidth - margin left - margin right - indentRight - indentLeft is smaller than 0.</returns>
		public bool IsPageFormatValid()
		{
			// Indents are scaled by 10 before being subtracted from the page width and margins.
			// For example, width 210, margins 20 and 20, and indents 1.5 and 0.5 give 210 − 20 −
			// 20 − 15 − 5 = 150, which is greater than 0, so the format is valid. A result of
			// exactly 0 counts as invalid.
			return (Page.IsValid()) && ((Page.PageWidth - Page.MarginLeft - Page.MarginRight - (IndentLeftCm * 10) - (IndentRightCm * 10)) > 0);
		}
		/// <summary>
		/// Checks equality of two lists.
		/// </summary>
		/// <param name="l1">List to compare to l2.</param>
		/// <param name="l2">List to compare to l1.</param>
		/// <returns>True if equal, false if not.</returns>
		public static bool IsEqual(List<PrintFormatObject> l1,List<PrintFormatObject> l2)
		{
			// The comparison is order-sensitive and element by element, so two empty lists are
			// equal. Both lists and every element of l1 must be non-null, because Count and
			// IsEqual are called on them.
			if (l1.Count != l2.Count) return false;

			for (int i = 0; i < l1.Count; i++)
			{
				if (!l1[i].IsEqual(l2[i])) return false;
			}

			return true;
		}

	}
}
