using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
    /*
     * Basic data shared by most or several DAx files, especially LV and submission files.
    */
    public class Totals
    {
        // 1;M,1;LV, OS, AN, GAEB 2000;MENGE*EP, rundungskaufm., 2 Stellen; Gesamtbetrag der Position
        [XmlElement(DataType = "decimal")]
        public Decimal? total;
        // 1;S,1;LV, OS, AN, Gaeb 2000;Eingabe: Prozentsatz; Rabatt in Prozent
        [XmlElement(DataType = "decimal")]
        public Decimal? discountpcnt;
        // 1;S,1;LV, OS, AN, GAeb 2000;Eingabe: Betrag; Rabattbetrag
        [XmlElement(DataType = "decimal")]
        public Decimal? discountamt;
        // 1;S,1;OS, AN, Gaeb 2000;TOTPOS - RABATTB; Teilsumme nach Abzug des Rabattes
        [XmlElement(DataType = "decimal")]
        public Decimal? totafterdisc;
        // 1;C,2;GAEB 2000;Gesamtbetrag;
        [XmlElement(DataType = "decimal")]
        public Decimal? totallsum;
        // 1;S,1;OS, AN, GAeb 2000;Eingabe: Prozentsatz; Mehrwertsteuer in Prozent;
        [XmlElement(DataType = "decimal")]
        public Decimal? vat;
        // 1;S,1;LV, OS, AN, Gaeb 2000;Summe der NETTO-EP der Hauptvordersätze; Teilsumme NETTO
        [XmlElement(DataType = "decimal")]
        public Decimal? totalnet;
        /// <summary>
        /// Net total split into unit price components.
        /// </summary>
        public TotalNetUpComp? totalnetupcomp;
        // Mehrwertsteuer-Sätze und Beträge
        public List<VATPart>? listVatpart;
        // 1;S,1;OS, AN, Gaeb 2000;TPMWST*Vhd. MWST-SATZ; Mehrwertsteuerbetrag;
        [XmlElement(DataType = "decimal")]
        public Decimal? vatamount;
        // 1;S,1;OS, AN, Gaeb 2000;TOTPOS+TPMWST; Brutto-Auftragssumme/-angebotssumme
        [XmlElement(DataType = "decimal")]
        public Decimal? totalgross;
        // Skonto - Prozentsatz
        [XmlElement(DataType = "decimal")]
        public Decimal? skonto;
        /// <summary>
        /// Payment term in days, stored as an integer element.
        /// </summary>
        [XmlElement(DataType = "int")]
        public int? zahlungsfrist;
    }

    /*
     All references (e.g. costapproach, product) follow the same base model as BoQCategories.
     */
    public class RefItem
    {
        /// <summary>
        /// Id of the referenced element in the same document.
        /// </summary>
        public String? idref;
    }

    public class RefBoQ : RefItem
    {
    }

    public class RefLotGrp : RefItem
    {
    }

    public class RefBoQCtgy : RefItem
    {
    }

    /// <summary>
    /// Part of a position quantity, given either as a percentage change or as an absolute quantity.
    /// </summary>
    public class QtySplit
    {
        // Mehr- oder Minderung von LV-Positionsmenge in Prozent
        [XmlAttribute(DataType = "decimal")]
        public Decimal? qtypcnt;
        // Mengenangabe
        [XmlAttribute(DataType = "decimal")]
        public Decimal? qty;
        public List<CtlgAssign>? listCtlgassign;
        public Data90? d90;

        public class Data90
        {
            // "Kostenstellennummer"
            public string? kostennr;

            // "Teilleistungsort"
            public string? lokalit;

            // "Teilleistungsortnummer"
            public string? lokalnr;

            public string? lb;

            public Date? datum;
        }
    }

    public class SubDescr
    {
        // Nebentext-Nummer
        [XmlAttribute("subdno", DataType = "unsignedInt")]
        public uint? subdno;
        // Nebentext
        public Description? description;
        /// <summary>
        /// Yes-flags are written as present or absent elements and carry no value of their own.
        /// </summary>
        public Yes? qtyspec;
        public Yes? qtytbd;
        // Nebenmenge
        [XmlElement(DataType = "decimal")]
        public Decimal? qty;
        // Mengeneinheit
        public String? qu;
        public bool? upspec;
        public bool? upbkdn;
        // Einheitspreis
        [XmlElement(DataType = "decimal")]
        public Decimal? up;
        [XmlElement(DataType = "decimal")]
        public Decimal? upcomp1;
        [XmlElement(DataType = "decimal")]
        public Decimal? upcomp2;
        [XmlElement(DataType = "decimal")]
        public Decimal? upcomp3;
        [XmlElement(DataType = "decimal")]
        public Decimal? upcomp4;
        [XmlElement(DataType = "decimal")]
        public Decimal? upcomp5;
        [XmlElement(DataType = "decimal")]
        public Decimal? upcomp6;
        public List<CtlgAssign>? listCtlgassign;
    }

    public class Article
    {
        // Markenbezeichnung
        public String? brand;
        // Artikelnummer
        public String? artno;
        // Artikelmenge
        [XmlElement(DataType = "decimal")]
        public Decimal? qty;
        // Artikelmengeneinheit
        public String? qu;
        // Artikelkurztext
        public MLText? artoutline;
        // Artikeltext
        public List<AddText>? listAddtext;
    }

    public class Product
    {
        // Herstellerangaben
        public Address? address;
        public List<AddText>? listAddtext;
        public List<Article>? listArticle;
    }

    public class CostApproach
    {
        // Ordnungsbegriff
        public String? key;
        [XmlElement(DataType = "decimal")]
        public Decimal? costapproachqty;
        // Mengeneinheit
        public String? costapproachqu;
        [XmlElement(DataType = "decimal")]
        public Decimal? performance;
        [XmlElement(DataType = "decimal")]
        public Decimal? value;
    }

    public class CheckNote
    {
        public CheckNoteState? state;
        public Date? checkdate;
        public String? annotation;
    }

    public class QDetermItem
    {
        // Einzelmaß
        public String? qtakeoff;
        public List<CtlgAssign>? listCtlgassign;
    }

    public class QtyDeterm
    {
        // Gesamtmenge
        [XmlElement(DataType = "decimal")]
        public Decimal? qty;
        // Einzelermittlung
        public List<QDetermItem>? listQDetermitem;
    }

    /*
     * Leistungspositionen (Positions of a LV)
     */
    public class Item : BaseItem
    {
        public bool? lumpsumitem;
        // Leistung vom Bieter nicht anzubieten.
        public Yes? notoffered;
        /// <summary>
        /// True when the unit price is split into its components upcomp1 to upcomp6.
        /// </summary>
        public bool? upbkdn;
        public bool? markupit;
        public HoldOutType? holdouttype;
        // Nutzungsdauer
        [XmlElement(DataType = "decimal")]
        public Decimal? usedur;
        // Einheit für die Nutzungsdauer
        public UseDurLblTime? usedurlbltime;
        /// <summary>
        /// References to base positions that this position depends on.
        /// </summary>
        public List<RefItem>? listRefBaseItem;
        // 1;M,1;LV, GAEB 2000;MENGE; Positionsmenge
        [XmlElement(DataType = "decimal")]
        public Decimal? qty;
        public Yes? qtytbd;
        // Mehr- oder Minderung von LV-Positionsmenge
        public List<QtySplit>? qtysplit;
        /// <summary>
        /// Predicted quantity and billed quantity, kept beside the tendered quantity.
        /// </summary>
        [XmlElement(DataType = "decimal")]
        public Decimal? predqty;
        [XmlElement(DataType = "decimal")]
        public Decimal? billqty;
        // Mengeneinheit
        public String? qu;
        // Einheitspreis
        [XmlElement(DataType = "decimal")]
        public Decimal? up;
        [XmlElement(DataType = "decimal")]
        public Decimal? up110;
        [XmlElement(DataType = "decimal")]
        public Decimal? upcomp1;
        [XmlElement(DataType = "decimal")]
        public Decimal? upcomp2;
        [XmlElement(DataType = "decimal")]
        public Decimal? upcomp3;
        [XmlElement(DataType = "decimal")]
        public Decimal? upcomp4;
        [XmlElement(DataType = "decimal")]
        public Decimal? upcomp5;
        [XmlElement(DataType = "decimal")]
        public Decimal? upcomp6;
        // Rabatt
        [XmlElement(DataType = "decimal")]
        public Decimal? discountpcnt;
        /// <summary>
        /// Price range values: plain lowest, average and highest unit price, then the weighted
        /// ones.
        /// </summary>
        [XmlElement(DataType = "decimal")]
        public Decimal? upfrom;
        [XmlElement(DataType = "decimal")]
        public Decimal? upavg;
        [XmlElement(DataType = "decimal")]
        public Decimal? upto;
        [XmlElement(DataType = "decimal")]
        public Decimal? upwgfrom;
        [XmlElement(DataType = "decimal")]
        public Decimal? upwgavg;
        [XmlElement(DataType = "decimal")]
        public Decimal? upwgto;
        // MWST in Prozent
        [XmlElement(DataType = "decimal")]
        public Decimal? vat;
        // Preisstand der Positionspreise
        public PriceInfo? priceinfo;
        [XmlElement(DataType = "decimal")]
        public Decimal? timequ;
        public List<MLText>? listBidcomm;
        public Yes? sumdescr;
        public List<SubDescr>? listSubdescr;
        public Product? product;
        public List<CostApproach>? listCostapproach;
        public QtyDeterm? qtydeterm;
        public bool? bidupdownreq;
        [XmlElement(DataType = "decimal")]
        public Decimal? bidupdownpct;
        public bool? kzbelo;
    }
}
