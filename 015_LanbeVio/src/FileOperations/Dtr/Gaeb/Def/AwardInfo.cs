using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
	//
	// Group 251
	//
	public class AwardInfo
	{
		// Typ 3461 (3.4)
		// Client specified BOQ Unique identifier
		public Guid? ptboqid;

		// Vergabeart
		public Cat? cat;

		// Verfahrensart spezieller Art, Typ 3299 (3.3)
		public SpecialType? specialtype;

		// Waehrung auf die sich alle Preisangaben beziehen.
		// EUR=35318 (E85)
		public string cur;

		// Label Waehrung. Bei EUR muss hier 'EUR' angegeben werden
		public string curlbl;

		// Datum der Submission
		public Date biddate;

		// Datum des Oeffnungstermins auf den sich die Submissionsergebnisse beziehen
		public Date opendate;

		// Zeit der Submission
		public Time opentime;

		// ABschluss der Submission
		public Date evalend;

		// Submissionsort
		public string submloc;

		// Datum der Bauausfuehrungsbeginns
		public Date cnststart;

		// Datum der Bauausfuehrungsendes
		public Date cnstend;

		// Vertragsnummer des AG
		public string contrno;

		// Datum des Details
		public Date contrdate;

		// Art der Abnahme
		public string accepttype;

		// tatsaechliches Abnahmedatum
		public Date acceptdate;

		// Gewaehrleistungsdauer
		public uint? warrdur;

		// Gewaehrleistungsdauereinheit
		public WarrUnit? warrunit;

		// Gewaehrleistungsende
		public Date warrend;

		// Erfuellungsbuergschaft in Prozent vom Gesamtauftragswert in ProcessingAward
		public decimal? performpcnt;

		// Gewaehrleistungszeitraum
		public decimal? warrantpcnt;

		// Abrechnungsangaben als Liste
		public List<COInfo> listCoinfo;

		// Instandhaltungsangaben
		public MaintInfo maintinfo;

		// Group 202
		public MastAgrInfo mastagrinfo;

		// Zahlungsbedingungen1,2,3
		public CashDiscount[] cashdiscount;

		// Liste Katalogzuordnung der Preisstarnd-BIM-Elemente, Andere.
		public List<CtlgAssign> listCtlgassign;

		// Constructor
		public AwardInfo()
		{
			// Holds up to three payment terms; unused slots stay null.
			cashdiscount = new CashDiscount[3];
		}
	}
}
