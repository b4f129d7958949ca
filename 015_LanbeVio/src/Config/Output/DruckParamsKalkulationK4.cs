/*
 * Keeps the six text formats of sheet K4 in public fields. The parameterless constructor fills
 * them through InitializeDefaultParam. The copy constructor, used by Copy, passes the source to
 * the base class and takes each format from it. IsEqual compares the base part and then every
 * format through its own IsEqual, so a format added here must be set, copied and compared in all
 * three places.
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
	/// Print settings of the calculation sheet K4: the formats of its titles and content.
	/// </summary>
	[Serializable]
	public class DruckParamsKalkulationK4 : DruckParams
	{
		public PrintFormatObject FTitle;
		public PrintFormatObject FBigTitle;
		public PrintFormatObject FContent;
		public PrintFormatObject FItalicTitle;
		public PrintFormatObject FItalicSmall;
		public PrintFormatObject FBoldTitle;

		public DruckParamsKalkulationK4()
		{
			InitializeDefaultParam();
		}

		/// <summary>
		/// Does not call InitializeDefaultParam, so any format not assigned here keeps its default
		/// value in the copy.
		/// </summary>
		public DruckParamsKalkulationK4(DruckParamsKalkulationK4 source) : base(source)
		{
			FTitle = source.FTitle;
			FBigTitle = source.FBigTitle;
			FContent = source.FContent;
			FItalicTitle = source.FItalicTitle;
			FItalicSmall = source.FItalicSmall;
			FBoldTitle = source.FBoldTitle;
		}

		public override DruckParams Copy()
		{
			return new DruckParamsKalkulationK4(this);
		}

		private void InitializeDefaultParam()
		{
			// Black Arial throughout with the same five trailing numbers; only names, sizes (7 to
			// 14 pt) and styles differ.
			FTitle = new PrintFormatObject("Titel", new Font("Arial", 10f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FBigTitle = new PrintFormatObject("Großer Titel", new Font("Arial", 14f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FContent = new PrintFormatObject("Inhalt", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FItalicTitle = new PrintFormatObject("Titel kursiv", new Font("Arial", 10f, FontStyle.Italic), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FItalicSmall = new PrintFormatObject("Kursiv klein", new Font("Arial", 7f, FontStyle.Italic), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FBoldTitle = new PrintFormatObject("Titel fett", new Font("Arial", 8f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
		}

		/// <summary>
		/// Returns false at the first difference; as an overload it is chosen only when both sides
		/// are statically typed as DruckParamsKalkulationK4.
		/// </summary>
		public bool IsEqual(DruckParamsKalkulationK4 dp)
		{
			return base.IsEqual(dp)
				&& FTitle.IsEqual(dp.FTitle)
				&& FBigTitle.IsEqual(dp.FBigTitle)
				&& FContent.IsEqual(dp.FContent)
				&& FItalicTitle.IsEqual(dp.FItalicTitle)
				&& FItalicSmall.IsEqual(dp.FItalicSmall)
				&& FBoldTitle.IsEqual(dp.FBoldTitle);
		}
	}
}
