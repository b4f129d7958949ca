/*
 * Keeps the six text formats of sheet K6 in public fields. The parameterless constructor fills
 * them through InitializeDefaultParam. The copy constructor, used by Copy, passes the source to
 * the base class and takes each format from it. IsEqual compares the base part and then every
 * format, so a new format has to be added to all three.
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
	/// Print settings of the calculation sheet K6: the formats of its titles and content.
	/// </summary>
	[Serializable]
	public class DruckParamsKalkulationK6 : DruckParams
	{
		public PrintFormatObject FTitle;
		public PrintFormatObject FBigTitle;
		public PrintFormatObject FContent;
		public PrintFormatObject FItalicBoldTitle;
		public PrintFormatObject FBoldTitle;
		public PrintFormatObject FItalicTitle;

		public DruckParamsKalkulationK6()
		{
			InitializeDefaultParam();
		}

		/// <summary>
		/// InitializeDefaultParam is not called here; a format missing from this list would keep
		/// its default value in the copy.
		/// </summary>
		public DruckParamsKalkulationK6(DruckParamsKalkulationK6 source) : base(source)
		{
			FTitle = source.FTitle;
			FBigTitle = source.FBigTitle;
			FContent = source.FContent;
			FItalicBoldTitle = source.FItalicBoldTitle;
			FBoldTitle = source.FBoldTitle;
			FItalicTitle = source.FItalicTitle;
		}

		public override DruckParams Copy()
		{
			return new DruckParamsKalkulationK6(this);
		}

		private void InitializeDefaultParam()
		{
			FTitle = new PrintFormatObject("Titel", new Font("Arial", 10f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FBigTitle = new PrintFormatObject("Großer Titel", new Font("Arial", 14f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FContent = new PrintFormatObject("Inhalt", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			// Combining the two FontStyle flags with | gives a font that is bold and italic at
			// once; every other default format carries one style or none.
			FItalicBoldTitle = new PrintFormatObject("Titel fett kursiv", new Font("Arial", 10f, FontStyle.Bold | FontStyle.Italic), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FBoldTitle = new PrintFormatObject("Titel fett", new Font("Arial", 8f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FItalicTitle = new PrintFormatObject("Titel kursiv", new Font("Arial", 10f, FontStyle.Italic), Color.Black, 10f, 10f, 6f, 3f, 2f);
		}

		/// <summary>
		/// Returns false at the first difference; as an overload it is chosen only when both sides
		/// are statically typed as DruckParamsKalkulationK6.
		/// </summary>
		public bool IsEqual(DruckParamsKalkulationK6 dp)
		{
			return base.IsEqual(dp)
				&& FTitle.IsEqual(dp.FTitle)
				&& FBigTitle.IsEqual(dp.FBigTitle)
				&& FContent.IsEqual(dp.FContent)
				&& FItalicBoldTitle.IsEqual(dp.FItalicBoldTitle)
				&& FBoldTitle.IsEqual(dp.FBoldTitle)
				&& FItalicTitle.IsEqual(dp.FItalicTitle);
		}
	}
}
