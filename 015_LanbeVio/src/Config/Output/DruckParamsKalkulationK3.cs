/*
 * Keeps the print settings of sheet K3 in public fields that the print code reads and that can be
 * serialized. The parameterless constructor sets every field to its default through
 * InitializeDefaultParam. The copy constructor, which Copy calls, passes the source to the base
 * class and then takes each field declared here from it. IsEqual checks the base part first and
 * then every field, so a new field belongs in all three places.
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
	/// Print settings of the calculation sheet K3 (wage or salary calculation): the formats and which
	/// kind (wage or salary) and purpose (prefabrication, assembly, daywork) are ticked.
	/// </summary>
	[Serializable]
	public class DruckParamsKalkulationK3 : DruckParams
	{
		public PrintFormatObject FTitle;
		public PrintFormatObject FBigTitle;
		public PrintFormatObject FTitleBold;
		public PrintFormatObject FBezeichnung;
		public PrintFormatObject FBmpl;
		public PrintFormatObject FTitleItalic;
		public PrintFormatObject FTitleSmaller;
		public PrintFormatObject FItalicSmall;
		public K3LohnGehalt LohnGehalt;
		public K3Zweck Zweck;

		public DruckParamsKalkulationK3()
		{
			InitializeDefaultParam();
		}

		/// <summary>
		/// InitializeDefaultParam is not run here, so a field left out of this list would stay null
		/// or 0 in the copy; for Zweck that means Vorfertigung, not Montage.
		/// </summary>
		public DruckParamsKalkulationK3(DruckParamsKalkulationK3 source) : base(source)
		{
			FTitle = source.FTitle;
			FBigTitle = source.FBigTitle;
			FTitleBold = source.FTitleBold;
			FBezeichnung = source.FBezeichnung;
			FBmpl = source.FBmpl;
			FTitleItalic = source.FTitleItalic;
			FTitleSmaller = source.FTitleSmaller;
			FItalicSmall = source.FItalicSmall;
			LohnGehalt = source.LohnGehalt;
			Zweck = source.Zweck;
		}

		public override DruckParams Copy()
		{
			return new DruckParamsKalkulationK3(this);
		}

		private void InitializeDefaultParam()
		{
			// All default formats are black Arial with the same five trailing numbers and differ
			// only in name, size and style, from 14 pt bold down to 7 pt italic.
			FTitle = new PrintFormatObject("Titel", new Font("Arial", 10f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FBigTitle = new PrintFormatObject("Großer Titel", new Font("Arial", 14f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FTitleBold = new PrintFormatObject("Titel fett", new Font("Arial", 8f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FBezeichnung = new PrintFormatObject("Bezeichnung", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FBmpl = new PrintFormatObject("Baustellenmittellohn", new Font("Arial", 8f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FTitleItalic = new PrintFormatObject("Titel kursiv", new Font("Arial", 10f, FontStyle.Italic), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FTitleSmaller = new PrintFormatObject("Titel klein", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FItalicSmall = new PrintFormatObject("Kursiv klein", new Font("Arial", 7f, FontStyle.Italic), Color.Black, 10f, 10f, 6f, 3f, 2f);
			LohnGehalt = K3LohnGehalt.Lohn;
			Zweck = K3Zweck.Montage;
		}

		/// <summary>
		/// Returns false at the first field that differs. Being an overload rather than an
		/// override, it is chosen only when both the object and the argument are statically typed
		/// as DruckParamsKalkulationK3; otherwise the base version runs.
		/// </summary>
		public bool IsEqual(DruckParamsKalkulationK3 dp)
		{
			return base.IsEqual(dp)
				&& FTitle.IsEqual(dp.FTitle)
				&& FBigTitle.IsEqual(dp.FBigTitle)
				&& FTitleBold.IsEqual(dp.FTitleBold)
				&& FBezeichnung.IsEqual(dp.FBezeichnung)
				&& FBmpl.IsEqual(dp.FBmpl)
				&& FTitleItalic.IsEqual(dp.FTitleItalic)
				&& FTitleSmaller.IsEqual(dp.FTitleSmaller)
				&& FItalicSmall.IsEqual(dp.FItalicSmall)
				&& LohnGehalt == dp.LohnGehalt
				&& Zweck == dp.Zweck;
		}

		/// <summary>
		/// Lohn is 0 and so is also the value of an unassigned field of this type.
		/// </summary>
		public enum K3LohnGehalt
		{
			Lohn,
			Gehalt
		}

		/// <summary>
		/// Vorfertigung is 0, while InitializeDefaultParam picks Montage as the default.
		/// </summary>
		public enum K3Zweck
		{
			Vorfertigung,
			Montage,
			Regie
		}
	}
}
