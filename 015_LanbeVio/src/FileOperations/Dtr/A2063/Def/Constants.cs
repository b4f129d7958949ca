#pragma warning disable IDE1006 // ignore warning:
// IDE1006 : Benennungsstile
// Namen sind von unserm C#-Quellcode implizit durch das msxsd-Tool (Microsoft -> Message Queuing Webdownloads)
// wegen Uebersichtlichkeit vorgegeben - wird also explizit hier ignoriert.


namespace LanbeVio.FileOperations.Dtr.A2063.Def
{
	/// <summary>
	/// The constant names must match the names in the schema file exactly.
	/// </summary>
	public static class Constants
	{
        #region Max. Einträge
        // property names müssen ("MaxPreis") identisch sein mit der Namensgebung im XML-Schema (.xsd)
		////////////////////////////////////////
		// für Preisanteile und Umsatzsteuer
        public const int MaxPreisanteile	= 2;
		/// <summary>
		/// Ten entries are allowed for VAT data against two for price shares.
		/// </summary>
		public const int MaxUst				= 10;

		////////////////////////////////////////
		// sonstige Constants

		// Wird im neusten Java-Tool angelehnt an ein anderes Tool
        public const int MaxGrafikdaten		= 65536;
        #endregion
        ////////////////////////////////////////////////////////////////////////////////
    }
}
