using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
	//
	// Anschriften-Block
	// den Block nennt man auch "Type 7", "Sender" oder "Owner"
	// AG=Auftraggeber, inkl ihrer Postanschrift
	//
	public class OWN
	{
		// Anschriftenteil
		public Address address;

		// Direktion, Btl=5000
		public string dpno;

		// Vergabestellennummer, Typ 5002
		public string awardno;

		// Kontierungsnummer, 2 char Unternehmensnummer + 5 char Kostenstelle, Typ 501
		public string acctrecno;

		// Art des Landeskennzeichens, Typ 3146
		public CntryType? cntrytype;

		// Name des Laendes
		public string cntryname;

		// Zusaetzlicher Vernetzungstext, Typ 3775
		public List<AddText> listAddtext;
	}
}
