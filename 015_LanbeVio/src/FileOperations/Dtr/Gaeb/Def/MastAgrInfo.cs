using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.Utils;
using System;
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
	//
	// Group 203
	//
	public class ContrValCode
	{
		// Auftragssummenfaktor
		public decimal? percent;

		// Plausibilitaetscode, dieser muss mit den Daten Vertragswertdefinition A121 mit DV=31 uebereinstimmen.
		public uint? number;
	}

	// Group 202

	// Rahmenvertragsdefinition Auftrag B078, Kopfblock
	public class MastAgrInfo
	{
		// Rangfolge der Bewerberermittlung / Eignungspruefung
		public Yes? bidupdown;

		// Bezeichnung des Vertrags, 3.2=Label, 3.3=MLText
		public MLText mastagrlbl;

		// Rahmenvertragsnummer
		public string mastagrno;

		// Beschreibung des Vertrags
		public FText descrip;

		// Beginn des Rahmenvertrags
		public Date mastagrbeg;

		// Dauer des Rahmenvertrags in Monaten
		public uint? mastagrdur;

		// Ende des Rahmenvertrags
		public Date mastagrend;

		// Datum des Rahmenvertrags
		public Date mastagrdate;

		// Version des Rahmenvertrags
		public string mastagrvers;

		// Rahmenvertragssumme in dieser Waehrung
		public decimal? totcontrval;

		// Mindestvertragswert in dieser Waehrung
		public decimal? mincontrval;

		// Mindestmengenabruf als Auftragswert, AW in dieser Waehrung
		public decimal? mincontrawd;

		// Hoechstvertragswert in dieser Waehrung
		public decimal? maxcontrval;

		// Vertragswertdefinition mit Code
		public ContrValCode contrvalcode;

		// Angaben des Auftraggebers, AW=Namen+Anschrift der AG
		public Address awardagencyadr;

		// Ansprechpartner fuer den Abruf
		public MLText costresponsible;
	}

}
