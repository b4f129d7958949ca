/*
 * Holds five text formats of the K2 print as public fields. The parameterless constructor sets the
 * defaults, the copy constructor and Copy produce a copy, and IsEqual compares field by field
 * after the base check.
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
	/// Print settings of the calculation sheet K2: the formats of its titles and content.
	/// </summary>
	[Serializable]
	public class DruckParamsKalkulationK2 : DruckParams
	{
		public PrintFormatObject FTitle;
		public PrintFormatObject FContent;
		public PrintFormatObject FItalicTitle;
		public PrintFormatObject FBigTitle;
		public PrintFormatObject FSmallerItalicTitle;

		public DruckParamsKalkulationK2()
		{
			InitializeDefaultParam();
		}

		/// <summary>
		/// The base constructor copies the shared settings first; the five formats are then taken
		/// over by assignment.
		/// </summary>
		public DruckParamsKalkulationK2(DruckParamsKalkulationK2 source) : base(source)
		{
			FTitle = source.FTitle;
			FContent = source.FContent;
			FItalicTitle = source.FItalicTitle;
			FBigTitle = source.FBigTitle;
			FSmallerItalicTitle = source.FSmallerItalicTitle;
		}

		public override DruckParams Copy()
		{
			return new DruckParamsKalkulationK2(this);
		}

		/// <summary>
		/// All five formats use Arial in black with the same further values and differ only in size
		/// and style, from 8 pt to 14 pt.
		/// </summary>
		private void InitializeDefaultParam()
		{
			FTitle = new PrintFormatObject("Titel", new Font("Arial", 10f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FContent = new PrintFormatObject("Inhalt", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FItalicTitle = new PrintFormatObject("Titel kursiv", new Font("Arial", 10f, FontStyle.Italic), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FBigTitle = new PrintFormatObject("Großer Titel", new Font("Arial", 14f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FSmallerItalicTitle = new PrintFormatObject("Titel kursiv klein", new Font("Arial", 8f, FontStyle.Italic), Color.Black, 10f, 10f, 6f, 3f, 2f);
		}

		/// <summary>
		/// Stops at the first unequal format; each comparison is left to PrintFormatObject.IsEqual.
		/// </summary>
		public bool IsEqual(DruckParamsKalkulationK2 dp)
		{
			return base.IsEqual(dp)
				&& FTitle.IsEqual(dp.FTitle)
				&& FContent.IsEqual(dp.FContent)
				&& FItalicTitle.IsEqual(dp.FItalicTitle)
				&& FBigTitle.IsEqual(dp.FBigTitle)
				&& FSmallerItalicTitle.IsEqual(dp.FSmallerItalicTitle);
		}
	}
}
