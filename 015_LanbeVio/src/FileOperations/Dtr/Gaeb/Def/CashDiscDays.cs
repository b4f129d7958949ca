using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
	//
	// Group 259
	//
	public class CashDiscDays
	{
		/// <summary>
		/// How the cash discount days are counted.
		/// </summary>
		public TypeOfDays? type;

		// nur beim Angebot (nicht Anpasung)
		// wg. Zahlungsbedingungen-Gruppe
		public uint? days;
	}
}
