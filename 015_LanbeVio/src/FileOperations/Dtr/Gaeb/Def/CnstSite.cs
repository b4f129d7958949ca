using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
	//
	// Verwendung seit 3.2 in Group 65 (Site)
	//
	public class CnstSite
	{
		// Anschriftenteil
		public Address address;

		// ID-Nummer Bau- bzw. Lieferstelle
		public string cnstsiteidno;

		// Bezeichnung Bau- bzw. Lieferstelle
		public string cnstsitename;

		// Zusaetzlicher Vernetzungstext, Typ 3775
		public List<AddText> listAddtext;
	}
}
