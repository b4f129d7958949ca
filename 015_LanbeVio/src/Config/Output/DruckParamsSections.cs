using System;
using System.Drawing;
using LanbeVio.Config.Datatypes;

namespace LanbeVio.Config.Output
{
	/// <summary>
	/// Adds title and table-header formats to the base print settings.
	/// </summary>
	[Serializable]
	public class DruckParamsSections : DruckParams
	{
		public PrintFormatObject FTitle = null;
		public PrintFormatObject FTableHeader = null;

        /// <summary>
        /// Initializes new instance of DruckParamsSections.
        /// </summary>
        public DruckParamsSections()
		{
			InitializeDefaultParam();
		}

		/// <summary>
		/// iInitializes the private class variables with default settings.
		/// </summary>
		private void InitializeDefaultParam()
		{
			// Both formats carry the name "Standard", like the base body format, and differ only
			// in font: 12 pt for the title and 10 pt bold for the header.
			FTitle = new PrintFormatObject("Standard", new Font("Arial", 12f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FTableHeader = new PrintFormatObject("Standard", new Font("Arial", 10f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
		}

		/// <summary>
		/// Checks if all propertys are equal.
		/// </summary>
		/// <param name="dp">Object to be compared with.</param>
		/// <returns>True if equal, false if not.</returns>
		public bool IsEqual(DruckParamsSections dp)
		{
			// This overload is chosen only when the static type is DruckParamsSections. The base
			// IsEqual does not compare FTitle and FTableHeader.
			return base.IsEqual(dp) &&
				FTitle.IsEqual(dp.FTitle) &&
				FTableHeader.IsEqual(dp.FTableHeader);
		}
	}
}
