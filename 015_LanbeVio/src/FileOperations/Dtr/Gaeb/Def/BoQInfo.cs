using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.Utils;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
	//
	// BoQInfo/BoQBkdn
	//
	public class BoQBkdn
	{
		// unbekannt
		public BoQBkdnType? type;

		// Lbl BoQBkdn DtrP0031 (< 1.09)
		public string lblboqbkdn;

		// DtrP0105 Laenge (< 1.09)
		public uint? length;

		// DtrP0106 Zaehlung in Ziffern +
		public bool? num;

		// DtrP0107 Textausrichtung (< 1.09)
		public Alignment? alignment;
	}

	//
	// V890 Preisermittlungsbasis passend zu BoQInfo/UPComp
	//
	public class LblUPComp
	{
		// Type der Preisermittlungsverfahren, waehlt die zutreffende Zeile aus
		public UpCompType? type;
		// Name des Preisermittlungsverfahrens bzw der Preisermittlungsbasis
		public string name;
	}

	//
	// Insert definition start 3.3
	//
	public class QtyDetermInfo
	{
		// Identification of the quantity determination
		public Guid? id;

		// Description method (< 3.3)
		public MethodDescription? methoddescription;

		// Auftragsbeschreibung (< 3.3)
		public string orddescr;

		// Projektbeschreibung (< 3.3)
		public string projdescr;

		// Beginn Leistungszeitraum (< 3.3)
		// Datum nach Format Datum Kalendertage DtrA0080,
		public Date serviceprovisionstartdate;

		// Ende Leistungszeitraum (< 3.3)
		public Date serviceprovisionenddate;

		// Ersteller
		public Address creator;

		// Bearbeiter
		public Address profiler;

		// Reapeatable Katalogzuordnung group46, Liste
		public List<CtlgAssign> listCtlgassign;
	}

	/// <summary>
	/// usertype is only filled when type is Type.usertype.
	/// </summary>
	public class CtlgType
	{
		// BIM 3.3-regeln, DtrA0109
		public enum Type
		{
			// Usertype, string
			usertype,

			//
			// costgroup-Plan
			//
			// Kostengruppen nach DIN 276:1981-08
			cost_group_DIN_276_81,

			// Kostengruppen nach DIN 276:1993-06
			cost_group_DIN_276_93,

			// Kostengruppen nach DIN 276:2006-12
			cost_group_DIN_276_06,

			// Kostengruppen nach DIN 276-1:2008-12
			cost_group_DIN_276_1_2008_12,

			// Kostengruppen nach DIN 276:2018-12
			cost_group_DIN_276_2018_12,

			//
			// Sonstiges
			//
			// Ortrangliste Region
			locality,

			// work_category
			work_category,

			// cost_unit, Kostenstelle
			cost_unit,

			// BIM
			BIM,

			// miscellaneous, Sonstiges
			miscellaneous
		}

		public Type type;
		public string usertype;   // wenn type=usertype
	}

	public class Ctlg
	{
		// Katalogbezeichner
		public string ctlgid;

		// Typ und Rang des Katalogs
		public CtlgType ctlgtype;

		// Katalogtitel
		public string ctlgname;

		// Katalogzuordnungsart
		public CtlgAssignType? ctlgassigntype;
	}

	//
	// group-CostType
	//
	public class CostType
	{
		// CostType/Key
		public string key;
		// CostType/CostdDescription
		public PMLText costdescription;
		// CostType/Unit
		public string costtypeunit;
		// CostType/Markup
		public decimal? markup;
	}
	// Insert definition end 3.3

	//
	// Leistungsverzeichnis-Info-Block, Group 213
	//
	public class BoQInfo
	{
		// group30 BoQInfo/Name
		public string name;

		// Bezeichnung des LV, 3.2=Label, 3.3=MLText
		public string lblboq;

		// Rubrikensystem ggf. verschiedene Rubriksysteme werden uebertragen
		public List<CPVCode> listCPVcode;

		// Nr der Abrechnung
		public uint? cono;

		// Abrechnungsstatus
		public COStatus? costatus;

		// Vorbereitungsdatum
		public Date date;

		// vollstaendig abgeschlossen
		public OutlCompl? outlcompl;

		// Titelbildung
		public List<BoQBkdn> boqbkdn;

		// Anzahl der Hierarchiestufen der Prozentsaetze (UU Zuschlag)
		public uint? noupcomps;

		// NoUpComps bestimmt die Anzahl der Bezeichnungen: UPTxt1..6
		public LblUPComp[] lblupcomp;            // LblUPComp=Lbl

		// Lbl=Preisermittlungsbasis (Lbl+Qty im Position)
		public string lbltime;

		// Katalogzuordnung
		public List<CtlgAssign> listCtlgassign;

		// Totals/LabCost etc
		public Totals totals;

		// Kataloge
		public List<Ctlg> listCtlg;

		// Table of cost types
		public List<CostType> listCosttype;

		// Quantity determination
		public QtyDetermInfo qtydeterminfo;

		// Constructor
		public BoQInfo()
		{
			// Six slots, one per price component level UPTxt1..6; noupcomps gives how many are
			// used, the rest stay null.
			lblupcomp = new LblUPComp[6];
		}
	}

	// Loskreis
	// 3.2 = Lot Group OrdDescr - aufgebaut wie Ctgy
	public class LotGrp
	{
		// Attribut: OZ krit. Loskreis (3.3)
		public string id;

		// Attribut:               Loskreis (3.2)
		public string lotgrno;             // Nr Loskreis

		// Ctgy=Referenz Referenz oder Teilnahme am Los
		public List<RefBoQCtgy> listReflotno;

		// identisch zum Ctgy
		public Totals totals;

		// Liste Katalogzuordnung der Preisstarnd-BIM-Elemente, Andere.
		public List<CtlgAssign> listCtlgassign;
	}

	//
	// Class LB
	//
	public class BoQ
	{
		// optional attributes
		// V3.2 = OZ krit. Leistungsbeschreibung ( z.B. = 0412.12 )
		// V3.3 virtuelle ID des Leistungsbeschreibung, Standard GUID
		public string id;

		// V3.3 vor den Elementen im BoQ
		public BoQInfo boqinfo;

		// Hauptteil der Leistungsbeschreibung als BoQ nach DA_P021
		public BoQBody boqbody;

		// Die Gruppe Loskreis ist verwendet worden, um dem zu exportierenden Datenbestand einen Bezugsrahmen zu geben. Wird vom AG benutzt
		public List<LotGrp> listLotgrp;
	}

	//
	// Group 20 in 'V003 Angebotsaenderung A260'
	//
	public class WgChangeItem
	{
		// list<object>
		public List<object> listObject;

		// Aenderung in Prozent
		public decimal? wgchangerate;
	}


	//
	// Group 20
	//
	// Angebotsaenderung A260
	//
	public class WgChange
	{
		// unknown purpose (V003 Angebotsaenderung)
		public string lblrefwage;

		// unknown purpose (V003 Angebotsaenderung)
		public decimal? redpricecomp;

		// V092 Angebotsaenderung, Erlaeuterungen, Aenderungsanteilregelung
		public List<WgChangeItem> listWgchange;
	}
}
