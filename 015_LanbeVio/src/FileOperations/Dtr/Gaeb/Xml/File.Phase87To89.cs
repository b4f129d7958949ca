/*
 * Maps GAEB XML child elements onto the fields of the Def structures for the 87 and 89 phase
 * variants: markup items, bill-of-quantities categories and info, items, lot groups and the GAEB
 * root. Each method walks its structure's child tags in a fixed sequence through Xsd.Element,
 * Xsd.ElementListe and Xsd.DoChoice. Each call takes a tag, a handler for that tag and a ref to
 * the target field, so the order of the calls is the order in which the tags are handled. Some
 * children are visited only when Xsd.Element returns true for a preceding tag. Several phase
 * methods add no tags and forward to an earlier phase's handler, so those structures share one
 * implementation.
 */
using System;
using System.Collections.Generic;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml
{
    internal partial class File : IDisposable
    {
        protected void tgMarkupItem_87(ref Def.MarkupItem m)
        {
            // ALNSerNo and Accepted are visited only when the ALNGroupNo call returns true, so
            // without a group number both fields are left untouched.
            if (Xsd.Element<uint?>(GAEBTag.ALNGroupNo, tgALNGroupNo, ref m.alngroupno))
            {
                Xsd.Element<uint?>(GAEBTag.ALNSerNo, tgALNSerNo, ref m.alnserno, true);
                Xsd.Element<Def.Accepted?>(GAEBTag.Accepted, tgAccepted, ref m.accepted);
            }
            Xsd.Element(GAEBTag.Provis, tgProvis, ref m.provis);
            Xsd.Element(GAEBTag.ProvisAccpt, tgYesNo, ref m.provisaccept);
            Xsd.Element(GAEBTag.NotAppl, tgNotAppl, ref m.notappl);
            Xsd.Element(GAEBTag.HourIt, tgHourIt, ref m.hourit);
            Xsd.Element(GAEBTag.KeyIt, tgKeyIt, ref m.keyit);
            // COStatus depends on CONo in the same way and is handled only when the change-order
            // number call returns true.
            if (Xsd.Element<uint?>(GAEBTag.CONo, tgCONo, ref m.cono))
            {
                Xsd.Element<Def.COStatus?>(GAEBTag.COStatus, tgCOStatus, ref m.costatus, true);
            }
            Xsd.Element(GAEBTag.RefDescr, tgRefDescr, ref m.refdescr);
            // InitChoice(true) sets up a choice between RefRNo and RefPerfNo, both handled by
            // tgRefItem. DoChoice then settles which of the two options applies instead of
            // visiting them as two independent elements.
            Xsd.DoChoice(Xsd.InitChoice(true)
                .Option(GAEBTag.RefRNo, tgRefItem, ref m.refrno)
                .Option(GAEBTag.RefPerfNo, tgRefItem, ref m.refperfno));
            Xsd.Element(GAEBTag.MarkupType, tgMarkupType, ref m.markuptype, true);
            // ElementListe fills a list field with repeated MarkupSubQty elements, whereas Element
            // targets a single value.
            Xsd.ElementListe(GAEBTag.MarkupSubQty, tgMarkupSubQty, ref m.listMarkupsubqty);
            Xsd.Element(GAEBTag.ITMarkup, tgDecimal_13_2, ref m.itmarkup, true);
            Xsd.Element(GAEBTag.Markup, tgDecimal_9_6, ref m.markup);
            Xsd.Element(GAEBTag.DiscountPcnt, tgDecimal_9_6, ref m.discountpcnt);
            Xsd.Element(GAEBTag.IT, tgDecimal_13_2, ref m.it);
            Xsd.Element(GAEBTag.Description, tgDescription, ref m.description, true);
            Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref m.listCtlgassign);
            Xsd.Element(GAEBTag.AlterBidStatus, tgAlterBidStatus, ref m.alterbidstatus);
        }

        /// <summary>
        /// The phase 87 handlers for OWN, PerfDescr, Remark, SubDescr and text complement
        /// attributes add no tags of their own and pass the same ref on. Any change to the earlier
        /// handler therefore affects both phases.
        /// </summary>
        protected void tgOWN_87(ref Def.OWN own)
        {
            tgOWN_86(ref own);
        }

        protected void tgPerfDescr_87(ref Def.PerfDescr pd)
        {
            tgPerfDescr_80(ref pd);
        }

        protected void tgRemark_87(ref Def.Remark r)
        {
            tgRemark_80(ref r);
        }

        protected void tgSubDescr_87(ref Def.SubDescr s)
        {
            tgSubDescr_80(ref s);
        }

        protected void tgTextComplement_87_Attribs(ref Def.TextComplement tc)
        {
            tgTextComplement_80_Attribs(ref tc);
        }

        protected void tgBoQCtgy_89(ref Def.BoQCtgy b)
        {
            Xsd.Element(GAEBTag.LblTx, tgMLText, ref b.lbltx, true);
            Xsd.ElementListe(GAEBTag.CPVCode, tgCPVCode, ref b.listCPVcode);
            // The category uses its own ALNB tags but the same gating as items: ALNBSerNo and
            // Accepted are handled only when ALNBGroupNo returns true.
            if (Xsd.Element<uint?>(GAEBTag.ALNBGroupNo, tgALNGroupNo, ref b.alnbgroupno))
            {
                Xsd.Element<uint?>(GAEBTag.ALNBSerNo, tgALNSerNo, ref b.alnbserno, true);
                Xsd.Element<Def.Accepted?>(GAEBTag.Accepted, tgAccepted, ref b.accepted);
            }
            Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref b.listCtlgassign);
            // The category's body is processed through tgBoQBody before its Totals, matching the
            // fixed call order.
            Xsd.Element(GAEBTag.BoQBody, tgBoQBody, ref b.boqbody);
            Xsd.Element(GAEBTag.Totals, tgTotals, ref b.totals);
        }

        protected void tgBoQInfo_89(ref Def.BoQInfo b)
        {
            Xsd.Element(GAEBTag.Name, tgNormalizedString20, ref b.name, true);
            Xsd.Element(GAEBTag.LblBoQ, tgNormalizedString60, ref b.lblboq, true);
            Xsd.ElementListe(GAEBTag.CPVCode, tgCPVCode, ref b.listCPVcode);
            Xsd.Element(GAEBTag.Date, tgDate, ref b.date);
            Xsd.Element(GAEBTag.OutlCompl, tgOutlCompl, ref b.outlcompl, true);
            Xsd.ElementListe(GAEBTag.BoQBkdn, tgBoQBkdn, ref b.boqbkdn);
            // The six unit-price component labels go into lblupcomp slots 0 to 5, and only when
            // NoUPComps returns true. The indexes are fixed, so lblupcomp must already hold at
            // least six entries when this block runs.
            if (Xsd.Element<uint?>(GAEBTag.NoUPComps, tgNoUPComps, ref b.noupcomps))
            {
                Xsd.Element(GAEBTag.LblUPComp1, tgLblUpComp, ref b.lblupcomp[0]);
                Xsd.Element(GAEBTag.LblUPComp2, tgLblUpComp, ref b.lblupcomp[1]);
                Xsd.Element(GAEBTag.LblUPComp3, tgLblUpComp, ref b.lblupcomp[2]);
                Xsd.Element(GAEBTag.LblUPComp4, tgLblUpComp, ref b.lblupcomp[3]);
                Xsd.Element(GAEBTag.LblUPComp5, tgLblUpComp, ref b.lblupcomp[4]);
                Xsd.Element(GAEBTag.LblUPComp6, tgLblUpComp, ref b.lblupcomp[5]);
            }
            Xsd.Element(GAEBTag.LblTime, tgNormalizedString20, ref b.lbltime);
            Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref b.listCtlgassign);
            Xsd.Element(GAEBTag.Totals, tgTotals, ref b.totals, true);
            Xsd.ElementListe(GAEBTag.Ctlg, tgCtlg, ref b.listCtlg);
            Xsd.Element(GAEBTag.QtyDetermInfo, tgQtyDetermInfo, ref b.qtydeterminfo);
        }

        /// <summary>
        /// Phase 89 descriptions use the phase 83 handler unchanged.
        /// </summary>
        protected void tgDescription_89(ref Def.Description desc)
        {
            tgDescription_83(ref desc);
        }

        /// <summary>
        /// At the root, phase 89 handles only the Invoice element. The AddText list is handled
        /// after it through AddTextListe, so additional texts follow the invoice.
        /// </summary>
        protected void tgGAEB_89(ref Def.GAEB gaeb)
        {
            Xsd.Element(GAEBTag.Invoice, tgInvoice, ref gaeb.invoice);
            AddTextListe(ref gaeb.listAddtext);
        }

        protected void tgItem_89(ref Def.Item item)
        {
            // As in markup items, ALNSerNo and Accepted are visited only when the ALN group number
            // call returns true.
            if (Xsd.Element<uint?>(GAEBTag.ALNGroupNo, tgALNGroupNo, ref item.alngroupno))
            {
                Xsd.Element<uint?>(GAEBTag.ALNSerNo, tgALNSerNo, ref item.alnserno, true);
                Xsd.Element<Def.Accepted?>(GAEBTag.Accepted, tgAccepted, ref item.accepted);
            }
            Xsd.Element(GAEBTag.Provis, tgProvis, ref item.provis);
            Xsd.Element(GAEBTag.ProvisAccpt, tgYesNo, ref item.provisaccept);
            Xsd.Element(GAEBTag.LumpSumItem, tgYesNo, ref item.lumpsumitem);
            Xsd.Element(GAEBTag.HourIt, tgHourIt, ref item.hourit);
            Xsd.Element(GAEBTag.KeyIt, tgKeyIt, ref item.keyit);
            Xsd.Element(GAEBTag.UPBkdn, tgYesNo, ref item.upbkdn);
            Xsd.Element(GAEBTag.MarkupIt, tgYesNo, ref item.markupit);
            if (Xsd.Element<uint?>(GAEBTag.CONo, tgCONo, ref item.cono))
            {
                Xsd.Element(GAEBTag.COStatus, tgCOStatus, ref item.costatus, true);
            }
            Xsd.Element(GAEBTag.RefDescr, tgRefDescr, ref item.refdescr);
            Xsd.DoChoice(Xsd.InitChoice(true)
                .Option(GAEBTag.RefRNo, tgRefItem, ref item.refrno)
                .Option(GAEBTag.RefPerfNo, tgRefItem, ref item.refperfno));
            // HoldOutType gates the use-duration block. UseDur, UseDurLblTime and the RefBaseItem
            // list are visited only when the HoldOutType call returns true; otherwise none of the
            // three is touched.
            if (Xsd.Element<Def.HoldOutType?>(GAEBTag.HoldOutType, tgHoldOutType, ref item.holdouttype))
            {
                Xsd.Element(GAEBTag.UseDur, tgDecimal_13_2, ref item.usedur, true);
                Xsd.Element(GAEBTag.UseDurLblTime, tgUseDurLblTime, ref item.usedurlbltime, true);
                Xsd.ElementListe(GAEBTag.RefBaseItem, tgRefItem, ref item.listRefBaseItem);
            }
            Xsd.Element(GAEBTag.BillQty, tgDecimal_11_3, ref item.billqty);
            Xsd.Element(GAEBTag.QU, tgNormalizedString4, ref item.qu);
            Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref item.listCtlgassign);
            // UP gates its six price components and the discount. UPComp1 to UPComp6 use
            // tgPreisanteil like UP itself, while DiscountPcnt uses the 9,6 decimal handler. When
            // there is no unit price, none of these seven fields is visited. IT is still handled
            // afterwards.
            if (Xsd.Element<decimal?>(GAEBTag.UP, tgPreisanteil, ref item.up))
            {
                Xsd.Element(GAEBTag.UPComp1, tgPreisanteil, ref item.upcomp1);
                Xsd.Element(GAEBTag.UPComp2, tgPreisanteil, ref item.upcomp2);
                Xsd.Element(GAEBTag.UPComp3, tgPreisanteil, ref item.upcomp3);
                Xsd.Element(GAEBTag.UPComp4, tgPreisanteil, ref item.upcomp4);
                Xsd.Element(GAEBTag.UPComp5, tgPreisanteil, ref item.upcomp5);
                Xsd.Element(GAEBTag.UPComp6, tgPreisanteil, ref item.upcomp6);
                Xsd.Element(GAEBTag.DiscountPcnt, tgDecimal_9_6, ref item.discountpcnt);
            }
            Xsd.Element(GAEBTag.IT, tgDecimal_13_2, ref item.it, true);
            Xsd.Element(GAEBTag.VAT, tgDecimal_5_2, ref item.vat);
            Xsd.Element(GAEBTag.PriceInfo, tgPriceInfo, ref item.priceinfo);
            Xsd.Element(GAEBTag.TimeQu, tgDecimal_13_2, ref item.timequ);
            Xsd.Element(GAEBTag.Description, tgDescription, ref item.description, true);
            Xsd.Element(GAEBTag.SumDescr, tgYes, ref item.sumdescr);
            Xsd.ElementListe(GAEBTag.SubDescr, tgSubDescr, ref item.listSubdescr);
            Xsd.Element(GAEBTag.Product, tgProduct, ref item.product);
            Xsd.Element(GAEBTag.AlterBidStatus, tgAlterBidStatus, ref item.alterbidstatus);
            Xsd.ElementListe(GAEBTag.CostApproach, tgCostApproach, ref item.listCostapproach);
            Xsd.ElementListe(GAEBTag.CheckNote, tgCheckNote, ref item.listChecknote);
            Xsd.Element(GAEBTag.QtyDeterm, tgQtyDeterm, ref item.qtydeterm);
        }

        /// <summary>
        /// Item lists in phase 89 go through the phase 80 handler, with the list of mixed objects
        /// passed by ref.
        /// </summary>
        protected void tgItemlist_89(ref List<object> list)
        {
            tgItemlist_80(ref list);
        }

        protected void tgLotGrp_89(ref Def.LotGrp l)
        {
            Xsd.Element(GAEBTag.LotGrNo, tgNormalizedString, ref l.lotgrno, true);
            Xsd.ElementListe(GAEBTag.RefLotNo, tgRefBoQCtgy, ref l.listReflotno, true);
            Xsd.Element(GAEBTag.Totals, tgTotals, ref l.totals, true);
            // CtlgAssign inside a lot group is handled only when schemaVersion is E3_3 or later.
            // For earlier versions the tag is skipped and listCtlgassign is left untouched.
            if (schemaVersion >= Def.GAEB.Schema.Version.E3_3)
            {
                Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref l.listCtlgassign);
            }
        }
    }
}
