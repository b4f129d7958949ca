using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
	//
	// Group 20
	//
	// BoQInfo/CPVCode, Info: siehe auch MeasOut D01
	public class CPVCode
	{
		// Gemeinsames Vokabular fuer oeffentliche Auftraege
		public string cpvno;     // Code, 2297=cpvno, 2297=8 x 0..9 + "-" + Text
		/// <summary>
		/// Text part belonging to the code in cpvno.
		/// </summary>
		public string cpvtext;   // Text
	}
}
