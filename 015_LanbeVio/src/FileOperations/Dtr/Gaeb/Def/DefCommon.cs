/*
 * XmlSerializer shapes for the text and item parts of a bill of quantities. Description wraps a
 * CompleteText plus catalog assignments, and Remark and BaseItem each carry one Description.
 * BoQCtgy nests further content through its BoQBody, while the markup, hour and material item
 * classes hold prices and references. Emptiness checks chain from Remark.IsEmpty to
 * Description.IsEmpty to CompleteText.IsEmpty. Fields without explicit names are written under
 * their own field names.
 */
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
    public class Description
    {
        /// <summary>
        /// XmlIgnore makes the serializer skip this member despite XmlAttribute, so the Guid exists
        /// only in memory.
        /// </summary>
        [XmlAttribute,XmlIgnore]
        public System.Guid? id;
        public STLBBau? stlbbau;
        public StLNo? stlno;
        public String? wicno;
        public CompleteText? completetext;
        public MLText? submissioncomment;
        public List<ExtDat>? listExtdat;
        public List<CtlgAssign>? listCtlgassign;
        /// <summary>
        /// A missing CompleteText counts as empty; otherwise CompleteText.IsEmpty decides from the
        /// outline mode and the d84 flag.
        /// </summary>
        public bool IsEmpty(OutlCompl outl, bool d84)
            => (completetext == null) || completetext.IsEmpty(outl, d84);
    }

    /*
     Annotation
     */
    public class Remark
    {
        [XmlAttribute]
        public String? id;
        // Bemerkungstext
        public Description? description;
        // Änderungs- oder Bemerkungsnummer
        [XmlElement(DataType = "unsignedInt")]
        public uint? cono;
        public AlterBidStatus? alterbidstatus;
        public List<CtlgAssign>? listCtlgassign;
        /// <summary>
        /// A remark without a description is empty. Otherwise Description.IsEmpty decides, so a
        /// remark whose description lacks a CompleteText is empty as well.
        /// </summary>
        public bool IsEmpty(OutlCompl outl, bool d84)
            => (description == null) || description.IsEmpty(outl, d84);
    }

    /// <summary>
    /// Unlike BaseItem, which has a single Description, a performance description can hold several
    /// Description blocks.
    /// </summary>
    public class PerfDescr
    {
        [XmlAttribute]
        public String? id;
        /* Ordnungsbegriff */
        [XmlElement(DataType = "unsignedInt")]
        public uint? perfno;
        /* TEILLEISTUNGSBEZ */
        public String? perflbl;
        public List<Description>? listDescription;
        /* Änderungsnummer (CONO) */
        [XmlElement(DataType = "unsignedInt")]
        public uint? cono;
        public AlterBidStatus? alterbidstatus;
        public List<CtlgAssign>? listCtlgassign;
    }

    /*
     * BoQCategories can be nested, combining Positions (Item) with Descriptions (Text element) as well.
     * Subtotals/Netto values will be supplied at the end of the structure.
    */
    public class BoQCtgy
    {
        [XmlAttribute]
        public String? id;
        /* Ordnungsbegriff */
        public String? rnopart;
        public MLText? lbltx;
        // CPV-Nummern
        public List<CPVCode>? listCPVcode;
        /* Änderungsnummer (CONO) */
        [XmlElement(DataType = "unsignedInt")]
        public uint? cono;
        public COStatus? costatus;
        /// <summary>
        /// Both numbers are typed unsignedInt, so negative values in the input do not parse.
        /// </summary>
        [XmlElement(DataType = "unsignedInt")]
        public uint? alnbgroupno;
        [XmlElement(DataType = "unsignedInt")]
        public uint? alnbserno;
        public Accepted? accepted;
        public bool? notapplboq;
        public List<CtlgAssign>? listCtlgassign;
        /// <summary>
        /// Nested content: a category holding further BoQCtgy objects through this body forms the
        /// tree of the bill.
        /// </summary>
        public BoQBody? boqbody;
        public Totals? totals;
        public AlterBidStatus? alterbidstatus;
        public bool? bidupdownreq;
        [XmlElement(DataType = "decimal")]
        public Decimal? bidupdownpct;
    }

    public class MarkupSubQty
    {
        [XmlElement(DataType = "decimal")]
        public Decimal? subqty;
        public RefItem? refitem; // only referrences
    }

    /// <summary>
    /// Common base of Item and MarkupItem, holding the ordinal parts, acceptance and change status,
    /// description and catalog assignments that both share.
    /// </summary>
    public class BaseItem
    {
        [XmlAttribute]
        public String? id;
        /* Ordnungsbegriff */
        public String? rnopart;
        public String? rnoindex;
        [XmlElement(DataType = "unsignedInt")]
        public uint? alngroupno;
        [XmlElement(DataType = "unsignedInt")]
        public uint? alnserno;
        public Accepted? accepted;
        public Provis? provis;
        public bool? provisaccept;
        public bool? notappl;
        public bool? hourit;
        public bool? keyit;
        // Änderungsnummer (CONO)
        [XmlElement(DataType = "unsignedInt")]
        public uint? cono;
        public COStatus? costatus;
        public RefDescr? refdescr;
        public RefItem? refrno;
        public RefItem? refperfno;
        public Description? description;
        public List<CtlgAssign>? listCtlgassign;
        public decimal? it;
        public AlterBidStatus? alterbidstatus;
        public List<CheckNote>? listChecknote;
        [XmlElement(DataType = "decimal")]
        public decimal? aufabfak;
        [XmlElement(DataType = "decimal")]
        public decimal? zuschsu;
    }

    public class MarkupItem : BaseItem
    {
        /// <summary>
        /// Adds the markup kind, the sub-quantities it applies to and the markup amounts to the
        /// BaseItem fields.
        /// </summary>
        public MarkupType? markuptype;
        public List<MarkupSubQty>? listMarkupsubqty;
        [XmlElement(DataType = "decimal")]
        public decimal? itmarkup;
        [XmlElement(DataType = "decimal")]
        public decimal? markup;
        // Rabatt
        [XmlElement(DataType = "decimal")]
        public decimal? discountpcnt;
    }

    /// <summary>
    /// HourItem, MaterialItem and the two markup classes below do not derive from BaseItem, so code
    /// that handles BaseItem does not see them.
    /// </summary>
    public class HourItem
    {
        [XmlAttribute]
        public String? id;
        /* Ordnungsbegriff */
        public String? rnopart;
        public String? rnoindex;
        public bool? markupit;
        [XmlElement(DataType = "decimal")]
        public decimal? predqty;
        [XmlElement(DataType = "decimal")]
        public decimal? billqty;
        // Mengeneinheit
        public String? qu;
        [XmlElement(DataType = "decimal")]
        public decimal? up;
        [XmlElement(DataType = "decimal")]
        public decimal? it;
        public Description? description;
        public List<CtlgAssign>? listCtlgassign;
    }

    public class MaterialItem
    {
        [XmlAttribute]
        public String? id;
        public String? rnopart;
        public String? rnoindex;
        [XmlElement(DataType = "decimal")]
        public decimal? predit;
        public Description? description;
        [XmlElement(DataType = "decimal")]
        public decimal? bidupdownpct;
        public List<CtlgAssign>? listCtlgassign;
    }

    /// <summary>
    /// MarkupItemOWN and MarkupItemCTR have the same members and differ only as types.
    /// </summary>
    public class MarkupItemOWN
    {
        [XmlAttribute]
        public String? id;
        public String? rnopart;
        public String? rnoindex;
        public List<RefItem>? listRefitem;
        [XmlElement(DataType = "decimal")]
        public decimal? markup;
        public Description? description;
        public List<CtlgAssign>? listCtlgassign;
    }

    public class MarkupItemCTR
    {
        [XmlAttribute]
        public String? id;
        public String? rnopart;
        public String? rnoindex;
        public List<RefItem>? listRefitem;
        [XmlElement(DataType = "decimal")]
        public decimal? markup;
        public Description? description;
        public List<CtlgAssign>? listCtlgassign;
    }
}
