/*
 * Describes how GAEB table cells, text attributes, images, styles, outline texts, BoQ texts, text
 * complements and the project, award and top-level GAEB sections map onto model fields. Each tg
 * method takes its target by ref, and most first call Xsd.Create or Xsd.CreateSimple on it.
 * Complex ones then register attributes through Xsd.Attrib and only afterwards wrap child elements
 * between ComplexType_Begin and ComplexType_End. Enumerated values pair each GAEBTag with a model
 * enum member through ReaderWriter.EnumOption, so only the listed tags have a mapping. Instance
 * state such as TextComplementOnly, SchemaDataPhase and schemaVersion selects which attributes,
 * variants or elements take part.
 */
#pragma warning disable 1591
#pragma warning disable 8618

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml
{
using System;
using System.IO;
using System.Linq;

using DalneTra;
using LanbeVio.AvaText;

using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using Version = LanbeVio.FileOperations.Dtr.Gaeb.Def.GAEB.Schema.Version;
using static LanbeVio.FileOperations.Dtr.Gaeb.Def.TextContent;



internal partial class File : System.IDisposable
{
    /// <summary>
    /// Handles one table cell in two stages: its six presentation attributes first, then its mixed
    /// text content inside the complex type.
    /// </summary>
    protected void tgtd(ref TableCell c)
    {
        Xsd.Create(ref c);

        // When TextComplementOnly is set, the class, style, align, colspan, rowspan and valign
        // attributes are all skipped, and only the cell content is processed.
        if (!TextComplementOnly)
        {
            Xsd.Attrib(GAEBTag._class, tgAttClass, ref c.class_, false);
            Xsd.Attrib(GAEBTag.style, tgAttStyle, ref c.style, false);
            Xsd.Attrib(GAEBTag.align, tgAttAlign, ref c.align, false);
            Xsd.Attrib(GAEBTag.colspan, tgAttColspan, ref c.colspan, false);
            Xsd.Attrib(GAEBTag.rowspan, tgAttRowspan, ref c.rowspan, false);
            Xsd.Attrib(GAEBTag.valign, tgAttValign, ref c.valign, false);
        }

        this.Xsd.ComplexType_Begin();
        // Table is among the permitted content kinds, so a cell may contain a nested table
        // alongside spans, paragraphs, lists and text complements.
        this.HandleTextContent(ref c.content, TP.span | TP.br | TP.div | TP.p | TP.ol | TP.ul |
                                                 TP.table | TP.textcomplement, false);
        this.Xsd.ComplexType_End();
    }

    protected void tgAttAlign(ref AttAlign? a)
    {
        Xsd.CreateSimple(ref a);
        Xsd.Enum(ref a, 
                      ReaderWriter.EnumOption(GAEBTag.left, AttAlign.left),
                      ReaderWriter.EnumOption(GAEBTag.center, AttAlign.center),
                      ReaderWriter.EnumOption(GAEBTag.right, AttAlign.right),
                      ReaderWriter.EnumOption(GAEBTag.justify, AttAlign.justify));
    }



    /// <summary>
    /// Table alignment accepts only left, center and right; unlike tgAttAlign, it has no justify
    /// option.
    /// </summary>
    protected void tgAttAlignTable(ref AttAlignTable? at)
    {
        Xsd.CreateSimple(ref at);
        Xsd.Enum(ref at, 
                      ReaderWriter.EnumOption(GAEBTag.left, AttAlignTable.left),
                      ReaderWriter.EnumOption(GAEBTag.center, AttAlignTable.center),
                      ReaderWriter.EnumOption(GAEBTag.right, AttAlignTable.right));
    }
    
    protected void tgAttBorder(ref int? border)
    {
        this.tgInteger(ref border);
    }

    protected void tgAttCellpadding(ref FormatLength? cellpadding)
    {
        this.tgAvaTextLength(ref cellpadding);
    }

    protected void tgAttColspan(ref int? cs)
    {
        Xsd.Create(ref cs);
        this.tgInteger(ref cs);
    }

    protected void tgAttFrame(ref AttFrame? a)
    {
        Xsd.CreateSimple(ref a);
        Xsd.Enum(ref a, 
                      ReaderWriter.EnumOption(GAEBTag.box, AttFrame.box),
                      ReaderWriter.EnumOption(GAEBTag.hsides, AttFrame.hsides),
                      ReaderWriter.EnumOption(GAEBTag._void, AttFrame._void),
                      ReaderWriter.EnumOption(GAEBTag.vsides, AttFrame.vsides));
    }

    protected void tgAttRowspan(ref int? rs)
    {
        Xsd.CreateSimple(ref rs);
        this.tgInteger(ref rs);
    }

    protected void tgAttValign(ref AttValign? v)
    {
        Xsd.CreateSimple(ref v);
        Xsd.Enum(ref v, 
                      ReaderWriter.EnumOption(GAEBTag.bottom, AttValign.bottom),
                      ReaderWriter.EnumOption(GAEBTag.middle, AttValign.middle),
                      ReaderWriter.EnumOption(GAEBTag.top, AttValign.top));
    }

    protected void tgAttHeight(ref FormatLength? height)
    {
        tgAvaTextLength(ref height);
    }

    protected void tgAttWidth(ref FormatLength? width)
    {
       this.tgAvaTextLength(ref width);
    }

    /// <summary>
    /// Class and style attributes share the same normalized-string handling, and tgtd, tgOutlTxt
    /// and tgBoQText pass these methods as their attribute handlers.
    /// </summary>
    protected void tgAttClass(ref string class_)
    {
        Xsd.CreateSimple(ref class_);
        this.tgNormalizedString(ref class_);
    }

    protected void tgAttStyle(ref string style)
    {
        Xsd.CreateSimple(ref style);
        this.tgNormalizedString(ref style);
    }


    /// <summary>
    /// The text width is kept as a normalized string in tw.width, not as a FormatLength like the
    /// width attribute handled by tgAttWidth.
    /// </summary>
    protected void tgTextWidth(ref TextWidth tw)
    {
        Xsd.Create(ref tw);
        this.tgNormalizedString(ref tw.width);
    }

    protected void tgAttOrg(ref AttOrg? a)
    {
        Xsd.CreateSimple(ref a);
        // TAB is the only org value with a mapping.
        Xsd.Enum(ref a, ReaderWriter.EnumOption(GAEBTag.TAB, AttOrg.TAB));
    }

    private void tgImageType(ref Image.Type? t)
    {
        Xsd.CreateSimple(ref t);
        Xsd.Enum(ref t, 
                      ReaderWriter.EnumOption(GAEBTag.image_jpeg, Image.Type.image_jpeg),
                      ReaderWriter.EnumOption(GAEBTag.image_gif, Image.Type.image_gif),
                      ReaderWriter.EnumOption(GAEBTag.image_png, Image.Type.image_png));
    }

    private void tgImageEncoding(ref Image.Encoding? e)
    {
        Xsd.CreateSimple(ref e);
        Xsd.Enum(ref e, ReaderWriter.EnumOption(GAEBTag.base64, Image.Encoding.base64));
    }

    /// <summary>
    /// The image attributes are registered first, and then the element body is handled as base64
    /// binary into img.buffer. No ComplexType_Begin is used because the image has no child
    /// elements.
    /// </summary>
    protected void tgImage(ref Image img)
    {
        Xsd.Create(ref img);

        Xsd.Attrib(GAEBTag.align, tgAttAlign, ref img.align, false);
        Xsd.Attrib(GAEBTag.border, tgAttBorder, ref img.border, false);
        Xsd.Attrib(GAEBTag.hspace, tgInteger, ref img.hspace, false);
        Xsd.Attrib(GAEBTag.vspace, tgInteger, ref img.vspace, false);
        // Width and Type are the only image attributes passed with true as the trailing flag; the
        // other six pass false.
        Xsd.Attrib(GAEBTag.width, tgAttWidth, ref img.width, true);
        Xsd.Attrib(GAEBTag.Type, tgImageType, ref img.type, true);
        Xsd.Attrib(GAEBTag.Name, tgNormalizedString, ref img.name, false);
        Xsd.Attrib(GAEBTag.Encoding, tgImageEncoding, ref img.encoding, false);

        Xsd.Base64Binary(ref img.buffer);
    }

    private void tgStyleType(ref Style.Type? t)
    {
        Xsd.CreateSimple(ref t);
        // text_css is the only style type with a mapping.
        Xsd.Enum(ref t, ReaderWriter.EnumOption(GAEBTag.text_css, Style.Type.text_css));
    }

    protected void tgStyle(ref Style s)
    {
        Xsd.Create(ref s);

        Xsd.Attrib(GAEBTag.type, tgStyleType, ref s.type, false);

        // The style body goes through tgString, not tgNormalizedString, so it is handled as a
        // plain string.
        this.tgString(ref s.text);
    }


    /// <summary>
    /// OutlTSA, a yes/no value, precedes OutlTxt in the sequence, and OutlTxt is the only child
    /// passed with true.
    /// </summary>
    protected void tgOutlineText_Helper(ref OutlineText o)
    {
        Xsd.Create(ref o);
        this.Xsd.ComplexType_Begin();

        Xsd.Element(GAEBTag.OutlTSA, tgYesNo, ref o.outltsa, false);
        Xsd.Element(GAEBTag.OutlTxt, tgOutlTxt, ref o.outltxt, true);

        this.Xsd.ComplexType_End();
    }

    protected void tgOutlineText(ref OutlineText o)
    {
        // Delegates unchanged to the helper.
        this.tgOutlineText_Helper(ref o);
    }

    protected void tgOutlTxt(ref OutlTxt o)
    {
        Xsd.Create(ref o);

        Xsd.Attrib(GAEBTag.style, tgAttStyle, ref o.attstyle, false);

        this.Xsd.ComplexType_Begin();
        Xsd.Element(GAEBTag.Style, tgStyle, ref o.style, false);

        // The content is one list that can mix TextOutlTxt entries, handled as MLText, with
        // TextComplement entries, each tag routed to its own handler.
        Xsd.ChoiceList(false, ref o.content,
            ReaderWriter.ListOptionElement<MLText>(GAEBTag.TextOutlTxt, this.tgMLText),
            ReaderWriter.ListOptionElement<TextComplement>(GAEBTag.TextComplement, 
                                                  tgTextComplement));

        this.Xsd.ComplexType_End();
    }

    protected void tgAttachment(ref Attachment att)
    {
        Xsd.Create(ref att);
        this.tgNormalizedString(ref att.attachment);
    }

    protected void tgBoQText(ref BoQText b)
    {
        Xsd.Create(ref b);

        // The style attribute is registered before ComplexType_Begin, which keeps the
        // attribute-then-children order used throughout these methods.
        Xsd.Attrib(GAEBTag.style, tgAttStyle, ref b.attstyle, false);

        this.Xsd.ComplexType_Begin();

        // Data phases n83Dp84 and n83Dp84P use the _84 body layout. Every other phase falls
        // through to the _Lib variant.
        switch (this.SchemaDataPhase)
        {
            case DP.n83Dp84:
            case DP.n83Dp84P:
                {
                    this.tgBoQText_84(ref b);
                    break;
                }
            default:
                {
                    this.tgBoQText_Lib(ref b);
                    break;
                }
        }

        this.Xsd.ComplexType_End();
    }

    protected void tgAttKind(ref AttKind? a)
    {
        Xsd.CreateSimple(ref a);
        Xsd.Enum(ref a, 
                      ReaderWriter.EnumOption(GAEBTag.Bidder, AttKind.Bidder),
                      ReaderWriter.EnumOption(GAEBTag.Owner, AttKind.Owner));
    }

    /// <summary>
    /// The number sits in a Value attribute passed with true. The decimal and integer forms differ
    /// only in their value handler.
    /// </summary>
    protected void tgComplBodyDec(ref decimal? d)
    {
        Xsd.CreateSimple(ref d);
        Xsd.Attrib(GAEBTag.Value, tgDecimal, ref d, true);
    }

    protected void tgComplBodyInt(ref int? i)
    {
        Xsd.CreateSimple(ref i);
        Xsd.Attrib(GAEBTag.Value, tgInteger, ref i, true);
    }

    /// <summary>
    /// Attributes and child elements are split into two helpers, and the attributes are handled
    /// before the complex type opens.
    /// </summary>
    protected void tgTextComplement(ref TextComplement tc)
    {

        Xsd.Create(ref tc);
        this.tgTextComplement_Attribs(ref tc);

        this.Xsd.ComplexType_Begin();
        this.tgTextComplement_Elems(ref tc);
        this.Xsd.ComplexType_End();
    }

    /// <summary>
    /// Order is handled as a list, and like Award and Invoice its Xsd call passes false.
    /// </summary>
    protected void tgGAEB_Lib(ref GAEB gaeb)
    {
        Xsd.Element(GAEBTag.Award, tgAward, ref gaeb.award, false);
        Xsd.Element(GAEBTag.Invoice, tgInvoice, ref gaeb.invoice, false);
        Xsd.ElementListe(GAEBTag.Order, tgOrder, ref gaeb.listOrder, false);

        // Additional texts follow Award, Invoice and the Order list, through the shared
        // AddTextListe.
        this.AddTextListe(ref gaeb.listAddtext);
    }

    protected void tgPrjInfo_Lib(ref PrjInfo prjinfo)
    {
        Xsd.Element(GAEBTag.NamePrj, this.tgNormalizedString60, ref prjinfo.nameprj, false);
        // PrjID, a GUID, is handled only for schema versions at or above E3_3; for older versions
        // the call is skipped.
        if (this.schemaVersion >= Version.E3_3)
        {
            Xsd.Element(GAEBTag.PrjID, tgGUID, ref prjinfo.prjid, false);
        }

        Xsd.Element(GAEBTag.LblPrj, this.tgNormalizedString100, ref prjinfo.lblprj, false);
        Xsd.Element(GAEBTag.Descrip, tgFText, ref prjinfo.descrip, false);

        // Element returns a bool, and CurLbl is attempted only when Cur was handled, so this
        // method never processes a currency label without a currency.
        if (Xsd.Element(GAEBTag.Cur, tgCur, ref prjinfo.cur, false))
        {
            Xsd.Element(GAEBTag.CurLbl, tgCurLbl, ref prjinfo.curlbl, false);
        }
        Xsd.Element(GAEBTag.BidCommPerm, tgYesNo, ref prjinfo.bidcommperm, false);
        Xsd.Element(GAEBTag.AlterBidPerm, tgYes, ref prjinfo.alterbidperm, false);
        // ReadLegacyCommunication is called at this point in the sequence, between AlterBidPerm
        // and the additional texts.
        this.ReadLegacyCommunication();
        this.AddTextListe(ref prjinfo.listAddtext);

        Xsd.Element(GAEBTag.UPFracDig, tgUPFracDig, ref prjinfo.upfracdig, false);
        if (this.schemaVersion >= Version.E3_3)
        {
            // The CtlgAssign list carries the same E3_3 version gate as PrjID.
            Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref prjinfo.listCtlgassign, false);
        }
    }

    /// <param name="award">
    /// <para>You can access award.boq</para>
    /// <para>The others are also available:</para>
    /// <para>award.awardinfo</para>
    /// <para>award.ctr</para>
    /// <para>award.dp</para>
    /// <para>award.indivagrinfo</para>
    /// <para>award.listAddtext</para>
    /// <para>award.listRequester</para>
    /// <para>award.listSite</para>
    /// <para>award.own</para>
    /// <para>award.wgchange</para>
    /// </param>
    protected void tgAward_Lib(ref Award award)
    {

        // DP is the only award child here passed with true; every other element and list passes
        // false.
        Xsd.Element(GAEBTag.DP, tgDP, ref award.dp, true);
        Xsd.Element(GAEBTag.AwardInfo, tgAwardInfo, ref award.awardinfo, false);
        Xsd.Element(GAEBTag.IndivAgrInfo, tgIndivAgrInfo, ref award.indivagrinfo, false);
        Xsd.Element(GAEBTag.OWN, tgOWN, ref award.own, false);
        Xsd.ElementListe(GAEBTag.Requester, tgRequester, ref award.listRequester, false);
        Xsd.Element(GAEBTag.CTR, tgCTR, ref award.ctr, false);
        // Construction sites are handled as a list through VerbundListe, keyed by the CnstSite
        // tag, into award.listSite.
        Xsd.VerbundListe(false, ref award.listSite, tgSite,
                         GAEBTag.CnstSite);

        this.AddTextListe(ref award.listAddtext);
        // BoQ comes after the additional texts and before WgChange in the call sequence.
        Xsd.Element(GAEBTag.BoQ, tgBoQ, ref award.boq, false);

        Xsd.Element(GAEBTag.WgChange, tgWgChange, ref award.wgchange, false);
    }

}
}
#pragma warning restore 8618
#pragma warning restore 1591
