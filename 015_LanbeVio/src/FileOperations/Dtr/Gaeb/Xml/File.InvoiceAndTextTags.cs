/*
 * Reads or writes a GAEB invoice and the formatted text types as XML through the shared Xsd
 * object. Each tg method calls Xsd.Create on its target, handles its attributes, then wraps its
 * child elements between ComplexType_Begin and ComplexType_End in a fixed order. Text elements
 * nest recursively: paragraphs, divs, list entries, header cells and the text containers pass
 * their children to HandleTextContent. HandleTextContent turns a set of TP flags into the element
 * handlers allowed at that level. Two shared flags shape the result: TextComplementAllowed,
 * switched on only while tgFTextTC runs, and TextComplementOnly, which drops formatting attributes
 * and several inline element kinds.
 */
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System;
using System.Collections.Generic;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml
{
    internal partial class File : IDisposable
    {
        #region GAEB-Tags
        /// <summary>
        /// Handles the invoice's child elements strictly in the numbered order below, so reordering
        /// any call changes the sequence being read or written.
        /// </summary>
        protected void tgInvoice(ref Invoice inv)
        {
            Xsd!.Create(ref inv);
            Xsd.ComplexType_Begin();

            Xsd.Element(GAEBTag.DP, tgDP, ref inv.dp, true); // (1)
            // Several elements below pass isPre33 as their final flag, so they are handled
            // differently for schemas older than 3.3 than for 3.3 and later.
            bool isPre33 = schemaVersion < GAEB.Schema.Version.E3_3;
            // The DP element was handled just above, so inv.dp already holds the phase from this
            // pass. Pre-3.3 schemas reject any phase other than 89.
            if (isPre33 && inv.dp != DP.D89)
                Xsd.Error(nameof(tgInvoice), true, "GAEB-Datenaustauschphase muss 89 sein {0}!", inv.dp);
            Xsd.Element(GAEBTag.OWN, tgOWN, ref inv.own, false); // (2)
            Xsd.ElementListe(GAEBTag.Requester, tgRequester, ref inv.listRequester, false); // (3)
            Xsd.Element(GAEBTag.CTR, tgCTR, ref inv.ctr, false); // (4)
            // (5)
            // (5.1)
            // (5.2)
            Xsd.VerbundListe(false, ref inv.listSite,
                tgSite, // (5.3)
                new GAEBTag[1] { GAEBTag.CnstSite } // (5.4)
                );
            AddTextListe(ref inv.listAddtext); // (6)
            Xsd.Element(GAEBTag.BoQ, tgBoQ, ref inv.boq, false); // (7)
            Xsd.Element(GAEBTag.InvoiceHeader, tgInvoiceHeader, ref inv.invoiceheader, isPre33); // (8)
            Xsd.Element(GAEBTag.InvoiceCreator, tgInvoiceCreator, ref inv.invoicecreator, isPre33); // (9)
            Xsd.Element(GAEBTag.InvoiceRecipient, tgInvoiceRecipient, ref inv.invoicerecipient, isPre33); // (10)
            Xsd.ElementListe(GAEBTag.CheckNote, tgCheckNote, ref inv.listChecknote, false); // (11)
            Xsd.Element(GAEBTag.BudgetDept, tgNormalizedString, ref inv.budgetdept, false); // (12)
            Xsd.Element(GAEBTag.BookingNo, tgNormalizedString, ref inv.bookingno, false); // (13)
            Xsd.Element(GAEBTag.QuantityDeterminationRemark, tgNormalizedString, ref inv.quantitydeterminationremark, false); // (14)
            Xsd.ElementListe(GAEBTag.InvoiceShare, tgInvoiceShare, ref inv.listInvoiceshare, isPre33); // (15)
            // Payment terms go through the shared cash-discount handler under the Terms tag rather
            // than a dedicated Xsd.Element call.
            tgCashDiscounts(ref inv.terms, GAEBTag.Terms); // (16)
            Xsd.ElementListe(GAEBTag.PaymentMade, tgPaymentMade, ref inv.listPaymentmade, false); // (17)
            Xsd.ElementListe(GAEBTag.InvoiceMadeOut, tgInvoiceMadeOut, ref inv.listInvoicemadeout, false); // (18)
            Xsd.Element(GAEBTag.TotalGross, tgDecimal_13_2, ref inv.totalgross, isPre33); // (19)

            Xsd.ComplexType_End();
        }
        protected void tgOrder(ref Order order)
        {

        }
        #region Text
        /// <summary>
        /// Builds the choice of child handlers for a text container from the requested TP flags,
        /// after masking them with the shared mode flags. Example: tgp asks for
        /// span|br|image|textcomplement; with TextComplementOnly set and TextComplementAllowed
        /// false, every flag is removed and no choice list is processed. bImage selects the image31
        /// tag instead of image for the image option.
        /// </summary>
        private void HandleTextContent(ref List<TextContent> content, TP allowed, bool bImage = false)
        {
            // Text complements are only permitted inside tgFTextTC, which switches this flag on
            // for its whole subtree.
            if (!TextComplementAllowed)
                allowed &= ~TP.textcomplement;

            // In complement-only mode inline formatting, images and page breaks are removed, while
            // structural containers such as div, p, lists and tables stay available.
            if (TextComplementOnly)
                allowed &= ~(TP.span | TP.br | TP.image | TP.page);

            var Options = new List<ReaderWriter.ListOptionInfo>();

            if (allowed.HasFlag(TP.span))
            {
                Options.Add(ReaderWriter.ListOptionElement<TextContent.Span>(GAEBTag.span, tgspan));
            }
            if (allowed.HasFlag(TP.br))
            {
                Options.Add(ReaderWriter.ListOptionElement<TextContent.Softbreak>(GAEBTag.br, tgbr));
            }
            if (allowed.HasFlag(TP.div))
            {
                Options.Add(ReaderWriter.ListOptionElement<TextContent.Div>(GAEBTag.div, tgdiv));
            }
            if (allowed.HasFlag(TP.p))
            {
                Options.Add(ReaderWriter.ListOptionElement<TextContent.Paragraph>(GAEBTag.p, tgp));
            }
            if (allowed.HasFlag(TP.ol))
            {
                Options.Add(ReaderWriter.ListOptionElement<TextContent.OrderedList>(GAEBTag.ol, tgol));
            }
            if (allowed.HasFlag(TP.ul))
            {
                Options.Add(ReaderWriter.ListOptionElement<TextContent.UnorderedList>(GAEBTag.ul, tgul));
            }
            if (allowed.HasFlag(TP.table))
            {
                Options.Add(ReaderWriter.ListOptionElement<TextContent.Table>(GAEBTag.table, tgtable));
            }
            if (allowed.HasFlag(TP.image))
            {
                Options.Add(ReaderWriter.ListOptionElement<TextContent.Image>(bImage ? GAEBTag.image31 : GAEBTag.image, tgImage));
            }
            if (allowed.HasFlag(TP.textcomplement))
            {
                Options.Add(ReaderWriter.ListOptionElement<TextComplement>(GAEBTag.TextComplement, tgTextComplement));
            }
            if (allowed.HasFlag(TP.page))
            {
                Options.Add(ReaderWriter.ListOptionElement<TextContent.Pagebreak>(GAEBTag.page, tgpage));
            }

            // With no options left the content list is left untouched instead of processing an
            // empty choice.
            if (Options.Count > 0)
                Xsd!.ChoiceList(false, ref content, Options.ToArray());
        }
        #endregion
        #region Paragraph
        /// <summary>
        /// Simple paragraph text: attributes are handled before ComplexType_Begin, and the only
        /// content allowed is spans and soft breaks.
        /// </summary>
        protected void tgpMLText(ref PMLText p) // Paragraph 254
        {
            Xsd!.Create(ref p);
            Xsd.Attrib(GAEBTag._class, tgAttClass, ref p.class_, false);
            Xsd.Attrib(GAEBTag.style, tgAttStyle, ref p.style, false);
            Xsd.ComplexType_Begin();
            HandleTextContent(ref p.content, TP.span | TP.br);
            Xsd.ComplexType_End();
        }
        #endregion
        #region MLText
        /// <summary>
        /// Multi-line text adds div and p to span and br, but not lists, tables, images or page
        /// breaks.
        /// </summary>
        protected void tgMLText(ref MLText m)
        {
            Xsd!.Create(ref m);
            Xsd.Attrib(GAEBTag.style, tgAttStyle, ref m.style, false); // (1)
            Xsd.Attrib(GAEBTag.textWidth, tgTextWidth, ref m.textwidth, false); // (2)
            Xsd.ComplexType_Begin();
            HandleTextContent(ref m.content, TP.span | TP.br | TP.div | TP.p);
            Xsd.ComplexType_End();
        }
        #endregion
        #region Html
        protected void tgp(ref TextContent.Paragraph p) // p
        {
            Xsd!.Create(ref p);
            // Complement-only mode skips the class and style attributes, keeping just the nested
            // content.
            if (!TextComplementOnly)
            {
                Xsd!.Attrib(GAEBTag._class, tgAttClass, ref p.class_, false); // (1)
                Xsd!.Attrib(GAEBTag.style, tgAttStyle, ref p.style, false); // (2)
            }
            Xsd.ComplexType_Begin();
            HandleTextContent(ref p.content, TP.span | TP.br | TP.image | TP.textcomplement);
            Xsd.ComplexType_End();
        }
        /// <summary>
        /// Full formatted text uses every content kind except text complements, and uses the
        /// image31 tag for images.
        /// </summary>
        protected void tgFText(ref FText f) // F-Text 26
        {
            Xsd!.Create(ref f);
            Xsd.Attrib(GAEBTag.style, tgAttStyle, ref f.style, false); // (1)
            Xsd.Attrib(GAEBTag.textWidth, tgTextWidth, ref f.textwidth, false); // (2)
            Xsd.ComplexType_Begin();
            HandleTextContent(ref f.content, TP.span | TP.br | TP.div | TP.p | TP.ol | TP.ul | TP.table | TP.image | TP.page, true);
            Xsd.ComplexType_End();
        }
        /// <summary>
        /// Same content as tgFText plus text complements. The flag is set before any nested handler
        /// runs, and the finally block sets it back to false even if processing throws, so
        /// complements stay confined to this subtree.
        /// </summary>
        protected void tgFTextTC(ref FTextTC f)
        {
            try
            {
                TextComplementAllowed = true;
                Xsd.Create(ref f);
                if (!TextComplementOnly)
                {
                    Xsd.Attrib(GAEBTag.style, tgAttStyle, ref f.style, false); // (1)
                    Xsd.Attrib(GAEBTag.textWidth, tgTextWidth, ref f.textwidth, false); // (2)
                }
                Xsd.ComplexType_Begin();
                HandleTextContent(ref f.content, TP.span | TP.br | TP.div | TP.p | TP.ol | TP.ul | TP.table | TP.image | TP.textcomplement | TP.page, true);
                Xsd.ComplexType_End();
            }
            finally
            {
                TextComplementAllowed = false;
            }
        }
        /// <summary>
        /// Soft and page breaks carry no attributes or content; creating the object is all that is
        /// needed.
        /// </summary>
        protected void tgbr(ref TextContent.Softbreak br) // br
        {
            Xsd.Create(ref br);
        }
        protected void tgpage(ref TextContent.Pagebreak pg) // page
        {
            Xsd.Create(ref pg);
        }
        /// <summary>
        /// A span has simple string content, so there is no ComplexType_Begin/End pair around the
        /// text.
        /// </summary>
        protected void tgspan(ref TextContent.Span sp) // span
        {
            Xsd.Create(ref sp);
            Xsd.Attrib(GAEBTag._class, tgAttClass, ref sp.class_, false); // (1)
            Xsd.Attrib(GAEBTag.style, tgAttStyle, ref sp.style, false); // (2)
            Xsd.StringType(ref sp.text);
        }
        protected void tgdiv(ref TextContent.Div d) // div
        {
            Xsd!.Create(ref d);
            if (!TextComplementOnly)
            {
                Xsd!.Attrib(GAEBTag._class, tgAttClass, ref d.class_, false); // (1)
                Xsd!.Attrib(GAEBTag.style, tgAttStyle, ref d.style, false); // (2)
            }
            Xsd.ComplexType_Begin();
            // A div allows only inline spans, breaks and text complements, so it cannot contain a
            // nested div or a list.
            HandleTextContent(ref d.content, TP.span | TP.br | TP.textcomplement);
            Xsd.ComplexType_End();
        }
        protected void tgul(ref TextContent.UnorderedList ul) // ul
        {
            Xsd!.Create(ref ul);
            if (!TextComplementOnly)
            {
                Xsd!.Attrib(GAEBTag._class, tgAttClass, ref ul.class_, false); // (1)
                Xsd!.Attrib(GAEBTag.style, tgAttStyle, ref ul.style, false); // (2)
            }
            Xsd.ComplexType_Begin();
            // Legacy 3.1 input stores list entries differently, so a separate reader fills the
            // entries instead of the li element list.
            if (IsReading31)
            {
                ReadLegacyList(ref ul.entries);
            }
            else
            {
                Xsd.ElementListe(GAEBTag.li, tgli, ref ul.entries, true);
            }
            Xsd.ComplexType_End();
        }
        protected void tgol(ref TextContent.OrderedList ol) // ol
        {
            Xsd!.Create(ref ol);
            if (!TextComplementOnly)
            {
                Xsd!.Attrib(GAEBTag._class, tgAttClass, ref ol.class_, false); // (1)
                Xsd!.Attrib(GAEBTag.style, tgAttStyle, ref ol.style, false); // (2)
                // The start attribute, handled as an integer, is also skipped in complement-only
                // mode, like class and style.
                Xsd!.Attrib(GAEBTag.start, tgInteger, ref ol.start, false); // (3)
            }
            Xsd.ComplexType_Begin();
            if (IsReading31)
            {
                ReadLegacyList(ref ol.entries);
            }
            else
            {
                Xsd.ElementListe(GAEBTag.li, tgli, ref ol.entries, true);
            }
            Xsd.ComplexType_End();
        }
        /// <summary>
        /// A list entry allows nested lists, divs and paragraphs, which makes lists recursive, but
        /// it excludes tables, images and page breaks.
        /// </summary>
        protected void tgli(ref TextContent.ListEntry le) // li
        {
            Xsd!.Create(ref le);
            if (!TextComplementOnly)
            {
                Xsd!.Attrib(GAEBTag._class, tgAttClass, ref le.class_, false); // (1)
                Xsd!.Attrib(GAEBTag.style, tgAttStyle, ref le.style, false); // (2)
            }
            Xsd.ComplexType_Begin();
            HandleTextContent(ref le.content, TP.span | TP.br | TP.div | TP.p | TP.ol | TP.ul | TP.textcomplement);
            Xsd.ComplexType_End();
        }
        /// <summary>
        /// Tables keep all nine attributes even in complement-only mode, unlike rows and cells.
        /// Their rows are handled through tgtr.
        /// </summary>
        protected void tgtable(ref TextContent.Table t) // table
        {
            Xsd!.Create(ref t);
            Xsd.Attrib(GAEBTag._class, tgAttClass, ref t.class_, false); // (1)
            Xsd.Attrib(GAEBTag.style, tgAttStyle, ref t.style, false); // (2)
            Xsd.Attrib(GAEBTag.align, tgAttAlignTable, ref t.align, false); // (3)
            Xsd.Attrib(GAEBTag.border, tgAttBorder, ref t.border, false); // (4)
            Xsd.Attrib(GAEBTag.cellpadding, tgAttCellpadding, ref t.cellpadding, false); // (5)
            Xsd.Attrib(GAEBTag.frame, tgAttFrame, ref t.frame, false); // (6)
            Xsd.Attrib(GAEBTag.height, tgAttHeight, ref t.height, false); // (7)
            Xsd.Attrib(GAEBTag.width, tgAttWidth, ref t.width, false); // (8)
            Xsd.Attrib(GAEBTag.org, tgAttOrg, ref t.org, false); // (9)
            Xsd.ComplexType_Begin();
            Xsd.ElementListe(GAEBTag.tr, tgtr, ref t.listRow, true);
            Xsd.ComplexType_End();
        }
        protected void tgtr(ref TextContent.TableRow r) // tr
        {
            // Options are gathered before ComplexType_Begin because the header-cell choice depends
            // on the mode flag checked together with the attributes.
            var options = new List<ReaderWriter.ListOptionInfo>();
            Xsd!.Create(ref r);
            if(!TextComplementOnly)
            {
                Xsd!.Attrib(GAEBTag._class, tgAttClass, ref r.class_, false); // (1)
                Xsd!.Attrib(GAEBTag.style, tgAttStyle, ref r.style, false); // (2)
                Xsd.Attrib(GAEBTag.align, tgAttAlign, ref r.align, false); // (3)
                Xsd.Attrib(GAEBTag.valign, tgAttValign, ref r.valign, false); // (4)
                // Header cells are offered only outside complement-only mode. Data cells are
                // always allowed and come after th in the options list.
                options.Add(ReaderWriter.ListOptionElement<TextContent.TableHeader>(GAEBTag.th, tgth));
            }
            Xsd.ComplexType_Begin();
            options.Add(ReaderWriter.ListOptionElement<TextContent.TableCell>(GAEBTag.td, tgtd));
            Xsd.ChoiceList(false, ref r.cells, options.ToArray());
            Xsd.ComplexType_End();
        }
        /// <summary>
        /// Header cell content allows nested tables but neither text complements, images nor page
        /// breaks.
        /// </summary>
        protected void tgth(ref TextContent.TableHeader h) // th
        {
            Xsd.Create(ref h);
            Xsd.Attrib(GAEBTag._class, tgAttClass, ref h.class_, false);
            Xsd.Attrib(GAEBTag.style, tgAttStyle, ref h.style, false);
            Xsd.Attrib(GAEBTag.align, tgAttAlign, ref h.align, false);
            Xsd.Attrib(GAEBTag.valign, tgAttValign, ref h.valign, false);
            Xsd.ComplexType_Begin();
            HandleTextContent(ref h.content, TP.span | TP.br | TP.div | TP.p | TP.ol | TP.ul | TP.table);
            Xsd.ComplexType_End();
        }
        #endregion
        #endregion
    }
}
