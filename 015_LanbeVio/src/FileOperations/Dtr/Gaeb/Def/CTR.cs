using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
	//
	// Group 65
	//
	// InsAs=Group 66
	//
	public class InsAs
	{
		// Name
		public string insasname;

		// Datum
		public Date insasdate;

		// Urkundennummer des Versicherungsvertrages
		public string insasno;
	}

	//
	// Bieter-Block
	// den Block nennt man auch "Type A1"
	// AN=Auftragnehmer, inkl ihrer Postanschrift
	//
	public class CTR
	{
		// Anschriftenteil
		public Address address;

		// Direktion, Btl=5000 (< 1.09)
		public string dpno;

		// Vergabestellennummer, Typ 5002 (< 1.09)
		public string awardno;

		// Kontierungsnummer, 2 char Unternehmensnummer + 5 char Kostenstelle, Typ 501 (< 1.09)
		public string acctspayno;

		// Bieternummer Bieternummer
		public string bidderno;

		// Art des Landeskennzeichens, Typ 3146 (< 1.09)
		public CntryType? cntrytype;

		// Name des Laendes (< 1.09)
		public string cntryname;

		// unbekannt OZ 0 StartReqInfo
		public SectorType? sectortype;

		// Form der Bevorzugung OZ 0 3.1
		public PrefBidType? prefbidtype;

		// Schwerbehindertenkennzeichen OZ 0 3.1
		public SCType? sctype;

		// Versicherung group 66
		public InsAs insas;

		// Zusaetzlicher Vernetzungstext, Typ 3775
		public List<AddText> listAddtext;
	}
}
