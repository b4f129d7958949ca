/*
 * XmlSerializer model of formatted text. TextContent is the common base, and its nested classes
 * (text blocks, spans, paragraphs, divs, lists, tables, images and breaks) derive from it so that
 * each container can hold an ordered, mixed List<TextContent>. The XmlElement(typeof(...)) choices
 * on every content list decide which child elements that container allows and map each element to
 * its class. MLText, FText, BoQText and OutlTxt are the text bodies used elsewhere. CompleteText
 * combines an outline body and a detail body and decides when a text counts as empty.
 */
using LanbeVio.AvaText;
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
    /*
     Base class for text content types
     @see https://www.w3.org/TR/xhtml1/dtds.html
     */
    public class TextContent
    {
        /// <summary>
        /// XmlRoot only names the element when a TextBlock is serialized on its own; inside content
        /// lists, the list's XmlElement choice governs.
        /// </summary>
        [XmlRoot("Z")]
        public class TextBlock : TextContent
        {
            /// <summary>
            /// XmlText stores the string as the element's character content rather than as a child
            /// element.
            /// </summary>
            [XmlText]
            public String text;
        }

        [XmlRoot("ZRTF")]
        public class TextBlockRTF : TextContent
        {
            [XmlText]
            public String text;
        }

        public class Style
        {
            [XmlElement]
            public Type? type;
            /// <summary>
            /// XmlType gives this enum its own schema type name, and XmlEnum writes text_css as
            /// "text/css".
            /// </summary>
            [XmlType("StyleType")] public enum Type { [XmlEnum("text/css")] text_css }
            [XmlText]
            public String text;
        }

        public class AttHeight
        {
            [XmlAttribute]
            public String height;
        }

        public class AttWidth
        {
            [XmlAttribute]
            public String width;
        }

        public class AttBorder
        {
            [XmlAttribute]
            public int? b;
        }

        public class TextHeight
        {
            [XmlAttribute]
            public String height;
        }

        public class TextWidth
        {
            [XmlAttribute]
            public String width;
        }

        public class Div : TextContent
        {
            [XmlAttribute("class")]
            public String? class_;
            [XmlAttribute("style")]
            public String? style;
            /// <summary>
            /// A div accepts text blocks, spans and tables, but not paragraphs or lists directly.
            /// </summary>
            [XmlElement(typeof(TextBlock)), XmlElement(typeof(Span)), XmlElement(typeof(Table))]
            public List<TextContent>? content;
        }

        public class Span : TextContent
        {
            [XmlAttribute("class")]
            public String? class_;
            [XmlAttribute("style")]
            public String? style;
            [XmlText]
            public String? text;
        }

        public class Paragraph : TextContent
        {
            [XmlAttribute("class")]
            public String? class_;
            [XmlAttribute("style")]
            public String? style;
            /// <summary>
            /// Paragraphs additionally allow soft breaks, but they cannot contain lists or other
            /// paragraphs.
            /// </summary>
            [XmlElement(typeof(TextBlock)), XmlElement(typeof(Span)), XmlElement(typeof(Softbreak)) , XmlElement(typeof(Table))]
            public List<TextContent>? content;
        }

        public class Softbreak : TextContent
        {
            // empty Element
        }

        public class Pagebreak : TextContent
        {
            // empty Element
        }

        public class ListEntry : TextContent
        {
            [XmlAttribute("class")]
            public String? class_;
            [XmlAttribute("style")]
            public String? style;
            /// <summary>
            /// Entries can hold nested ordered and unordered lists, so lists nest to any depth
            /// through ListEntry.
            /// </summary>
            [XmlElement(typeof(TextBlock)), XmlElement(typeof(Paragraph)), XmlElement(typeof(OrderedList)), XmlElement(typeof(UnorderedList))]
            public List<TextContent>? content;
        }

        public class UnorderedList : TextContent
        {
            [XmlAttribute("class")]
            public String? class_;
            [XmlAttribute("style")]
            public String? style;
            [XmlElement("ListEntry")]
            public List<ListEntry>? entries;
        }

        public class OrderedList : TextContent
        {
            [XmlAttribute("class")]
            public String? class_;
            [XmlAttribute("style")]
            public String? style;
            /// <summary>
            /// start is mapped as a child element rather than an attribute, as are align and valign
            /// in the table classes.
            /// </summary>
            [XmlElement("start")]
            public Int32? start;
            [XmlElement("ListEntry")]
            public List<ListEntry>? entries;
        }

        public enum AttAlign
        {
            left, center, right, justify
        }

        public enum AttValign
        {
            bottom, middle, top
        }

        public class TableHeader : TextContent
        {
            [XmlAttribute("class")]
            public String? class_;
            [XmlAttribute("style")]
            public String? style;
            [XmlElement("align")]
            public AttAlign? align;
            [XmlElement("valign")]
            public AttValign? valign;
            [XmlElement(typeof(TextBlock)), XmlElement(typeof(Span)), XmlElement(typeof(Paragraph))]
            public List<TextContent>? content;
        }

        public class TableCell : TextContent
        {
            [XmlAttribute("class")]
            public String? class_;
            [XmlAttribute("style")]
            public String? style;
            [XmlElement("align")]
            public AttAlign? align;
            [XmlElement("valign")]
            public AttValign? valign;
            [XmlElement("colspan")]
            public int? colspan;
            [XmlElement("rowspan")]
            public int? rowspan;
            /// <summary>
            /// Cells may contain a Table, so tables nest recursively through TableRow and
            /// TableCell.
            /// </summary>
            [XmlElement(typeof(TextBlock)), XmlElement(typeof(Span)), XmlElement(typeof(Paragraph)), XmlElement(typeof(Table))]
            public List<TextContent>? content;
        }

        public class TableRow : TextContent
        {
            [XmlAttribute("class")]
            public String? class_;
            [XmlAttribute("style")]
            public String? style;
            [XmlElement("align")]
            public AttAlign? align;
            [XmlElement("valign")]
            public AttValign? valign;
            /// <summary>
            /// The explicit element names let one row mix data cells and header cells in document
            /// order.
            /// </summary>
            [XmlElement("TableCell", typeof(TableCell)), XmlElement("TableHeader", typeof(TableHeader))]
            public List<TextContent>? cells;
        }

        public enum AttAlignTable
        {
            left, center, right
        }

        public enum AttFrame
        {
            /// <summary>
            /// _void has no XmlEnum, so it is read and written as the text "_void".
            /// </summary>
            box, hsides, _void, vsides
        }

        public enum AttOrg
        {
            TAB
        }

        public class Table : TextContent
        {
            [XmlAttribute("class")]
            public String? class_;
            [XmlAttribute("style")]
            public String? style;
            [XmlElement("align")]
            public AttAlignTable? align;
            [XmlElement("border")]
            public int? border;
            [XmlElement("cellpadding")]
            public FormatLength? cellpadding;
            [XmlElement("frame")]
            public AttFrame? frame;
            [XmlElement("height")]
            public FormatLength? height;
            [XmlElement("width")]
            public FormatLength? width;
            [XmlElement("org")]
            public AttOrg? org;
            [XmlElement("TableRow")]
            public List<TableRow>? listRow;
        }

        public class Image: TextContent
        {
            public enum Encoding
            {
                base64
            }
            /// <summary>
            /// Without XmlEnum, these members are serialized under their member names, underscores
            /// included.
            /// </summary>
            public enum Type
            {
                image_jpeg,
                image_gif,
                image_png
            }
            [XmlElement("align")]
            public AttAlign? align;
            [XmlElement("border")]
            public int? border;
            [XmlElement("hspace")]
            public int? hspace;
            [XmlElement("vspace")]
            public int? vspace;
            [XmlElement("width")]
            public FormatLength? width;
            [XmlElement("type")]
            public Type? type;
            [XmlAttribute("name")]
            public String? name;
            [XmlElement("encoding")]
            public Encoding? encoding;
            /// <summary>
            /// The image bytes are written base64-encoded in a content element; encoding and type
            /// only describe the data and are not applied by the serializer.
            /// </summary>
            [XmlElement("content", DataType = "base64Binary")]
            public byte[]? buffer;
        }
    }

    public class TextComplement: TextContent
    {
        /// <summary>
        /// XmlIgnore keeps this Guid out of XML, so it serves only as an in-memory identifier.
        /// </summary>
        [XmlAttribute, XmlIgnore]
        public System.Guid? id; // internal
        [XmlElement("marklbl")]
        public int? marklbl;
        /// <summary>
        /// The type element is read into the kind field.
        /// </summary>
        [XmlElement("type")]
        public AttKind? kind;
        public Yes? empty;
        public int? artchrident;
        public MLText? complcaption;
        /// <summary>
        /// The body value can arrive as a decimal, an int or formatted text, each in its own
        /// nullable field; which of them are set depends on the input.
        /// </summary>
        [XmlElement(DataType = "decimal")]
        public decimal? complbodydec;
        [XmlElement(DataType = "int")]
        public int? complbodyint;
        public MLText? complbody;
        public MLText? compltail;
        public List<CtlgAssign>? listCtlgassign;
    }

    /*
     * <Attachment> Dateianlage im XML-Kontext
     * */
    public class Attachment : TextContent
    {
        [XmlText]
        public string attachment;
    }

    /*
     Base class for every multi-language-text.
     */
    public class PMLText
    {
        /// <summary>
        /// Unlike the other text classes, PMLText uses non-nullable references and does not derive
        /// from TextContent, so it cannot sit in a content list.
        /// </summary>
        [XmlAttribute("class")]
        public String class_;
        [XmlAttribute("style")]
        public String style;
        [XmlElement(typeof(TextContent.TextBlock)), XmlElement(typeof(TextContent.Span)), XmlElement(typeof(TextContent.Softbreak)), XmlElement(typeof(TextContent.Table))]
        public List<TextContent> content;
    }

    /*
     * Definition of MLText.
     */
    public class MLText : TextContent
    {
        [XmlAttribute("style")]
        public String? style;
        [XmlElement("textwidth")]
        public TextWidth? textwidth;
        /// <summary>
        /// Accepts the same element set as BoQText minus TextBlockRTF.
        /// </summary>
        [XmlElement(typeof(TextBlock)), XmlElement(typeof(Span)), XmlElement(typeof(Paragraph)),
         XmlElement(typeof(Div)), XmlElement(typeof(UnorderedList)), XmlElement(typeof(OrderedList)),
        XmlElement(typeof(Softbreak)), XmlElement(typeof(Pagebreak)), XmlElement(typeof(Table)), XmlElement(typeof(Image))]
        public List<TextContent>? content;
    }

    /*
     * Definition of FText.
     */
    public class FText : TextContent
    {
        [XmlAttribute("style")]
        public String? style;
        [XmlElement("textwidth")]
        public TextWidth? textwidth;
        /// <summary>
        /// Same members and element choices as MLText, but a separate type, so neither can be
        /// assigned to the other.
        /// </summary>
        [XmlElement(typeof(TextBlock)), XmlElement(typeof(Span)), XmlElement(typeof(Paragraph)),
         XmlElement(typeof(Div)), XmlElement(typeof(UnorderedList)), XmlElement(typeof(OrderedList)),
         XmlElement(typeof(Softbreak)), XmlElement(typeof(Pagebreak)), XmlElement(typeof(Table)), XmlElement(typeof(Image))]
        public List<TextContent>? content;
    }

    /// <summary>
    /// Adds nothing to FText and differs only as a type.
    /// </summary>
    public class FTextTC : FText
    {
    }

    /*
     * AddText is used for product texts
     */
    public class AddText
    {
        public MLText outline;
        public FText detail;
        public List<ExtDat> listExtdat;
    }

    /*
     * Default body class for description fields.
     */
    public class BoQText
    {
        /// <summary>
        /// attstyle is read from an element named att.
        /// </summary>
        [XmlElement("att")]
        public String? attstyle;
        /// <summary>
        /// Optional style block whose type is written as "text/css".
        /// </summary>
        public TextContent.Style? style;
        [XmlElement(typeof(TextContent.TextBlock)), XmlElement(typeof(TextContent.TextBlockRTF)), XmlElement(typeof(TextContent.Span)),
         XmlElement(typeof(TextContent.Paragraph)), XmlElement(typeof(TextContent.Div)), XmlElement(typeof(TextContent.Softbreak)),
         XmlElement(typeof(TextContent.Pagebreak)), XmlElement(typeof(TextContent.UnorderedList)), XmlElement(typeof(TextContent.OrderedList)),
         XmlElement(typeof(TextContent.Table)), XmlElement(typeof(TextContent.Image))]
        public List<TextContent>? content;
    }

    /*
     * Optional body class for outline fields.
    */
    public class OutlTxt
    {
        [XmlElement("att")]
        public String? attstyle;
        public TextContent.Style? style;
        /// <summary>
        /// Outline bodies accept only plain text blocks, RTF blocks and spans, with no paragraphs,
        /// lists or tables.
        /// </summary>
        [XmlElement(typeof(TextContent.TextBlock)), XmlElement(typeof(TextContent.TextBlockRTF)), XmlElement(typeof(TextContent.Span))]
        public List<TextContent>? content;
    }

    /*
     * Optional outline section.
     */
    public class OutlineText
    {
        public bool? outltsa;
        public OutlTxt? outltxt;
    }

    /*
     * CompleteText contains structure and content of the specification text within a LV,
     * consisting of an outline text and a detail text.
     */
    public class CompleteText
    {
        public bool? compltsa;
        public bool? compltsb;
        public BoQText? detailtxt;
        public OutlineText? outlinetext;
        /// <summary>
        /// When d84 is set, only compltsb counts: unset or false means empty, whatever the bodies
        /// hold. Otherwise AllTxt needs both bodies missing, OutTxt only the outline and DetailTxt
        /// only the detail, and any other mode never counts as empty. Example: with d84 false and
        /// OutTxt, a present outline and a null detail give false.
        /// </summary>
        public bool IsEmpty(OutlCompl outl, bool d84) {
            if (d84) { return !compltsb.GetValueOrDefault(); }
            return outl switch { OutlCompl.AllTxt => (detailtxt == null) && (outlinetext == null),
                OutlCompl.OutTxt => outlinetext == null,
                OutlCompl.DetailTxt => detailtxt == null, _ => false };
        }
    }

    public class Kommunikation
    {
        public String frage;
        public String antwort;
    }

    /*
     * ExtDat: Additional attributes.
     */
    public class ExtDat
    {
        /// <summary>
        /// Maps to an upper-case NAME attribute, unlike the lower-case names used elsewhere.
        /// </summary>
        [XmlAttribute("NAME")]
        public string? extdatname;
        public MLText? extdatbeschr;
    }
}
