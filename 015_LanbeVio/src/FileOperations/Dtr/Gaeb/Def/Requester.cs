using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
	//
	// Datenberechtigter 3.1, Auftraggeber 3.2
	//
	public class Requester
	{
		// Anschriftenteil
		public Address address;

		// ID-Nummer
		public string requestidno;

		// Name
		public string requestname;

		// Zusaetzlicher Vernetzungstext, Typ 3775
		public List<AddText> listAddtext;
	}
}
