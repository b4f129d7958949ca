using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.Utils;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
	// Group 68 simple data, obsolete since 3.2
	public class InvoiceHeader
	{
		// Rechnungsnummer
		public string invoiceno;

		// Rechnungsdatum
		public Date invoicedate;

		// Rechnung laut Rueckschein
		public string refinvoiceno;

		// Art der Rechnung
		public InvoiceType? invoicetype;

		// Gutschrift
		public Yes? creditnote;

		// rechtserhebliche Abrechnung
		public SettlementType? settlementtype;

		// Nummer der Abschlags- bzw. Schlussrechnung
		public int? sequentialno;

		// Beginn Leistungszeitraum
		public Date serviceprovisionstartdate;

		// Ende Leistungszeitraum
		public Date serviceprovisionenddate;
	}

	/// <summary>
	/// Same shape as InvoiceRecipient; the address belongs to the contractor side.
	/// </summary>
	public class InvoiceCreator
	{
		// Anschriftenteil CTR
		public Address address;

		// Steuernummer
		public string taxno;
	}

	public class InvoiceRecipient
	{
		// Anschriftenteil OWN
		public Address address;

		// Steuernummer
		public string taxno;
	}

	// Group 60 81
	public class InvoiceShare
	{
		// Anteilbezeichnung
		public InvoiceShareType? invoicesharetype;

		// Beschreibung (iw)
		public string description;

		// Brutto-Anteilwert
		public decimal? total;

		// Anteilprozentsatz
		public decimal? percent;

		// Gegenrechnung
		public Yes? counterclaim;
	}

	/// <summary>
	/// One payment already received against the invoice.
	/// </summary>
	public class PaymentMade
	{
		public decimal? totalvat;
		public decimal? discountamt;
		public decimal? discountvatamt;
		public decimal? total;
		public Date paymentdate;
		public InvoiceType? invoicetype;
		public string invoiceno;
		public string paymentno;
		public string paymentnote;
	}

	/// <summary>
	/// One earlier invoice set off against this one.
	/// </summary>
	public class InvoiceMadeOut
	{
		// Gesamtbetrag der MwSt
		// Gesamtbetrag
		// Datum der Rechnung
		// Art der Rechnung
		// Rechnungsnummer

		public decimal? totalvat;
		public decimal? total;
		public Date invoicedate;
		public InvoiceType? invoicetype;
		public string invoiceno;
	}

	// Group 4010 invoice
	public class Invoice
	{
		//
		// DA SB zumindest 3.1, nicht 3.2
		//

		// Direktion
		public DP dp;

		// Anschrift des Auftraggebers
		public OWN own;

		// Datenberechtigter
		public List<Requester> listRequester;

		// Bieter/Auftragnehmer
		public CTR ctr;

		// Ausfuehrungsorte
		public List<Site> listSite;

		// Zusaetzlicher Vernetzungstext, Typ 3775 (to 3.3)
		public List<AddText> listAddtext;

		// Leistungsverzeichnis Block
		public BoQ boq;

		// Rechnung-Kopfblock
		public InvoiceHeader invoiceheader;

		// Absender
		public InvoiceCreator invoicecreator;

		// Empfaenger
		public InvoiceRecipient invoicerecipient;

		// Kennungen fuer ungewoehnliche Fälle beim Rechnungsdetail, DtrA0108
		public List<CheckNote> listChecknote;

		// Haushaltsstelle
		public string budgetdept;

		// Buchungsnummer
		public string bookingno;

		// Zusaetzlicher Rechnungstext
		public string quantitydeterminationremark;

		// group 60 Anteil beim MwST-Satz, Iteration ist 0..n
		public List<InvoiceShare> listInvoiceshare;

		// Zahlungsbedingungen1,2,3
		public CashDiscount[] terms;

		// Rechnungserstatung
		public List<PaymentMade> listPaymentmade;

		// Rechnungsabsetzung
		public List<InvoiceMadeOut> listInvoicemadeout;

		// Noch von Auftraggeber faellige Zahlung
		public decimal? totalgross;

		// Constructor
		public Invoice()
		{
			// Up to three payment terms, like AwardInfo.cashdiscount; unused slots stay null.
			terms = new CashDiscount[3];
		}
	}

	//
	// Group 30
	//
	public class Order
	{
		public Order()
		{
		}
	}
}
