/*
 * Reads or writes the element content of item-list records (items, markup items, performance
 * descriptions, remarks, sub-descriptions and text-complement attributes) by walking each record's
 * elements in a fixed order through the Xsd helper. Every field is passed by ref, so one routine
 * can serve both directions: the helper either fills the field or takes its value. Where a call's
 * boolean result guards a block, the nested elements are handled only when the leading one was.
 * DoChoice groups alternative elements. Some steps depend on the schemaVersion field, and the 8.1
 * category routine reuses the 8.0 one.
 */
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml
{
    // Reader-/Writer-Routinen für Elemente in GBD- und LV-Dateien
    internal partial class File : IDisposable
    {
        /// <summary>
        /// The order of these calls is the element order of an item, so inserting or moving a call
        /// changes which tag is expected or emitted next; dependent groups sit inside the if
        /// blocks.
        /// </summary>
        protected void tgItem_80(ref Item item)
        {
            // ALNSerNo and Accepted belong to the ALN group number: they are processed only when
            // ALNGroupNo was, and ALNSerNo is called with the extra true flag inside that block.
            if (Xsd.Element(GAEBTag.ALNGroupNo, (ref UInt32? x) => tgALNGroupNo(ref x), ref item.alngroupno))
            {
                Xsd.Element(GAEBTag.ALNSerNo, (ref UInt32? x) => tgALNSerNo(ref x), ref item.alnserno, true);
                Xsd.Element(GAEBTag.Accepted, (ref Accepted? x) => tgAccepted(ref x), ref item.accepted);
            }
            Xsd.Element(GAEBTag.Provis, (ref Provis? x) => tgProvis(ref x), ref item.provis);
            Xsd.Element(GAEBTag.ProvisAccpt, tgYesNo, ref item.provisaccept);
            Xsd.Element(GAEBTag.LumpSumItem, tgYesNo, ref item.lumpsumitem);
            Xsd.Element(GAEBTag.NotAppl, (ref bool? x) => tgNotAppl(ref x), ref item.notappl);
            Xsd.Element(GAEBTag.HourIt, (ref bool? x) => tgHourIt(ref x), ref item.hourit);
            Xsd.Element(GAEBTag.KeyIt, (ref bool? x) => tgKeyIt(ref x), ref item.keyit);
            Xsd.Element(GAEBTag.UPBkdn, tgYesNo, ref item.upbkdn);
            Xsd.Element(GAEBTag.MarkupIt, tgYesNo, ref item.markupit);
            // COStatus is handled only together with a change-order number; if the CONo call
            // yields false, the status is skipped entirely.
            if (Xsd.Element(GAEBTag.CONo, tgCONo, ref item.cono))
            {
                Xsd.Element(GAEBTag.COStatus, (ref COStatus? x) => tgCOStatus(ref x), ref item.costatus, true);
            }
            Xsd.Element(GAEBTag.RefDescr, tgRefDescr, ref item.refdescr);
            // RefRNo and RefPerfNo are alternatives; both use tgRefItem but land in separate
            // fields, and the choice result is not used here.
            Xsd.DoChoice(
                Xsd.InitChoice()
                    .Option(GAEBTag.RefRNo, tgRefItem, ref item.refrno)
                    .Option(GAEBTag.RefPerfNo, tgRefItem, ref item.refperfno)
            );
            // A hold-out type opens its usage duration, its time unit and the list of referenced
            // base items; without it none of the three is processed.
            if (Xsd.Element(GAEBTag.HoldOutType, (ref HoldOutType? x) => tgHoldOutType(ref x), ref item.holdouttype))
            {
                Xsd.Element(GAEBTag.UseDur, (ref Decimal? x) => tgDecimal_13_2(ref x), ref item.usedur, true);
                Xsd.Element(GAEBTag.UseDurLblTime, (ref UseDurLblTime? x) => tgUseDurLblTime(ref x), ref item.usedurlbltime, true);
                Xsd.ElementListe(GAEBTag.RefBaseItem, tgRefItem, ref item.listRefBaseItem);
            }
            // The returned option number picks the follow-up: result 1 adds a Qty element after
            // the choice, result 2 adds the QtySplit list, and any other result adds nothing.
            switch (Xsd.DoChoice(
                Xsd.InitChoice()
                    .Option(GAEBTag.QtyTBD, tgYes, ref item.qtytbd)
                    .Option(GAEBTag.Qty, tgDecimal_11_3, ref item.qty)
            ))
            {
                case 1:
                    Xsd.Element(GAEBTag.Qty, (ref Decimal? x) => tgDecimal_11_3(ref x), ref item.qty);
                    break;
                case 2:
                    Xsd.ElementListe(GAEBTag.QtySplit, tgQtySplit, ref item.qtysplit);
                    break;
            }
            // Predicted and billed quantity are alternatives that share the decimal handler
            // tgDecimal_11_3, just as Qty does.
            Xsd.DoChoice(
                Xsd.InitChoice()
                    .Option(GAEBTag.PredQty, (ref Decimal? x) => tgDecimal_11_3(ref x), ref item.predqty)
                    .Option(GAEBTag.BillQty, (ref Decimal? x) => tgDecimal_11_3(ref x), ref item.billqty)
            );
            Xsd.Element(GAEBTag.QU, (ref string x) => tgNormalizedString4(ref x), ref item.qu);
            Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref item.listCtlgassign);
            // UP110, the six price components and the discount percentage are handled only when a
            // unit price UP was; all of them except the discount use tgPreisanteil.
            if (Xsd.Element(GAEBTag.UP, (ref Decimal? x) => tgPreisanteil(ref x), ref item.up))
            {
                Xsd.Element(GAEBTag.UP110, (ref Decimal? x) => tgPreisanteil(ref x), ref item.up110);
                Xsd.Element(GAEBTag.UPComp1, (ref Decimal? x) => tgPreisanteil(ref x), ref item.upcomp1);
                Xsd.Element(GAEBTag.UPComp2, (ref Decimal? x) => tgPreisanteil(ref x), ref item.upcomp2);
                Xsd.Element(GAEBTag.UPComp3, (ref Decimal? x) => tgPreisanteil(ref x), ref item.upcomp3);
                Xsd.Element(GAEBTag.UPComp4, (ref Decimal? x) => tgPreisanteil(ref x), ref item.upcomp4);
                Xsd.Element(GAEBTag.UPComp5, (ref Decimal? x) => tgPreisanteil(ref x), ref item.upcomp5);
                Xsd.Element(GAEBTag.UPComp6, (ref Decimal? x) => tgPreisanteil(ref x), ref item.upcomp6);
                Xsd.Element(GAEBTag.DiscountPcnt, (ref Decimal? x) => tgDecimal_9_6(ref x), ref item.discountpcnt);
            }
            // The price-range and weighted-price fields stand outside the UP block, so they are
            // processed whether or not a unit price exists.
            Xsd.Element(GAEBTag.UPFrom, (ref Decimal? x) => tgPreisanteil(ref x), ref item.upfrom);
            Xsd.Element(GAEBTag.UPAvg, (ref Decimal? x) => tgPreisanteil(ref x), ref item.upavg);
            Xsd.Element(GAEBTag.UPTo, (ref Decimal? x) => tgPreisanteil(ref x), ref item.upto);
            Xsd.Element(GAEBTag.UPWgFrom, (ref Decimal? x) => tgPreisanteil(ref x), ref item.upwgfrom);
            Xsd.Element(GAEBTag.UPWgAvg, (ref Decimal? x) => tgPreisanteil(ref x), ref item.upwgavg);
            Xsd.Element(GAEBTag.UPWgTo, (ref Decimal? x) => tgPreisanteil(ref x), ref item.upwgto);
            Xsd.Element(GAEBTag.IT, (ref Decimal? x) => tgDecimal_13_2(ref x), ref item.it);
            Xsd.Element(GAEBTag.VAT, (ref Decimal? x) => tgDecimal_5_2(ref x), ref item.vat);
            Xsd.Element(GAEBTag.PriceInfo, (ref PriceInfo? x) => tgPriceInfo(ref x), ref item.priceinfo);
            Xsd.Element(GAEBTag.TimeQu, (ref Decimal? x) => tgDecimal_13_2(ref x), ref item.timequ);
            Xsd.Element(GAEBTag.Description, tgDescription, ref item.description);
            Xsd.ElementListe(GAEBTag.BidComm, tgMLText, ref item.listBidcomm);
            // Sub-descriptions follow only when the SumDescr flag was handled; otherwise
            // listSubdescr is not touched.
            if (Xsd.Element(GAEBTag.SumDescr, tgYes, ref item.sumdescr))
            {
                Xsd.ElementListe(GAEBTag.SubDescr, tgSubDescr, ref item.listSubdescr);
            }
            Xsd.Element(GAEBTag.Product, tgProduct, ref item.product);
            Xsd.Element(GAEBTag.AlterBidStatus, (ref AlterBidStatus? x) => tgAlterBidStatus(ref x), ref item.alterbidstatus);
            Xsd.ElementListe(GAEBTag.CostApproach, tgCostApproach, ref item.listCostapproach);
            Xsd.Element(GAEBTag.QtyDeterm, tgQtyDeterm, ref item.qtydeterm);
        }

        /// <summary>
        /// Processes the mixed content of an item list: each entry in list is one of four record
        /// types, chosen by its tag and passed to the matching routine; for example, an Item entry
        /// goes to tgItem.
        /// </summary>
        protected void tgItemlist_80(ref System.Collections.Generic.List<object> list)
        {
            Xsd.ChoiceList(false, ref list,
                ReaderWriter.ListOptionElement<Remark>(GAEBTag.Remark, tgRemark),
                ReaderWriter.ListOptionElement<PerfDescr>(GAEBTag.PerfDescr, tgPerfDescr),
                ReaderWriter.ListOptionElement<Item>(GAEBTag.Item, tgItem),
                ReaderWriter.ListOptionElement<MarkupItem>(GAEBTag.MarkupItem, tgMarkupItem)
            );
        }

        /// <summary>
        /// Markup items share the leading ALN, provisional, flag, change-order and reference
        /// sequence with tgItem_80 but have no quantities or unit prices; MarkupType,
        /// sub-quantities and markup amounts follow instead.
        /// </summary>
        protected void tgMarkupItem_80(ref MarkupItem m)
        {
            if (Xsd.Element(GAEBTag.ALNGroupNo, (ref UInt32? x) => tgALNGroupNo(ref x), ref m.alngroupno))
            {
                Xsd.Element(GAEBTag.ALNSerNo, (ref UInt32? x) => tgALNSerNo(ref x), ref m.alnserno, true);
                Xsd.Element(GAEBTag.Accepted, (ref Accepted? x) => tgAccepted(ref x), ref m.accepted);
            }
            Xsd.Element(GAEBTag.Provis, (ref Provis? x) => tgProvis(ref x), ref m.provis);
            Xsd.Element(GAEBTag.ProvisAccpt, tgYesNo, ref m.provisaccept);
            Xsd.Element(GAEBTag.NotAppl, (ref bool? x) => tgNotAppl(ref x), ref m.notappl);
            Xsd.Element(GAEBTag.HourIt, (ref bool? x) => tgHourIt(ref x), ref m.hourit);
            Xsd.Element(GAEBTag.KeyIt, (ref bool? x) => tgKeyIt(ref x), ref m.keyit);
            if (Xsd.Element(GAEBTag.CONo, tgCONo, ref m.cono))
            {
                Xsd.Element(GAEBTag.COStatus, (ref COStatus? x) => tgCOStatus(ref x), ref m.costatus, true);
            }
            Xsd.Element(GAEBTag.RefDescr, tgRefDescr, ref m.refdescr);
            Xsd.DoChoice(
                Xsd.InitChoice()
                    .Option(GAEBTag.RefRNo, tgRefItem, ref m.refrno)
                    .Option(GAEBTag.RefPerfNo, tgRefItem, ref m.refperfno)
            );
            // MarkupType is the only element of the markup part called with the true flag, so it
            // comes before the sub-quantity list and the amount fields.
            Xsd.Element(GAEBTag.MarkupType, tgMarkupType, ref m.markuptype, true);
            Xsd.ElementListe(GAEBTag.MarkupSubQty, tgMarkupSubQty, ref m.listMarkupsubqty);
            Xsd.Element(GAEBTag.ITMarkup, (ref Decimal? x) => tgDecimal_13_2(ref x), ref m.itmarkup);
            Xsd.Element(GAEBTag.Markup, (ref Decimal? x) => tgDecimal_9_6(ref x), ref m.markup);
            Xsd.Element(GAEBTag.DiscountPcnt, (ref Decimal? x) => tgDecimal_9_6(ref x), ref m.discountpcnt);
            Xsd.Element(GAEBTag.IT, (ref Decimal? x) => tgDecimal_13_2(ref x), ref m.it);
            Xsd.Element(GAEBTag.Description, (ref Description x) => tgDescription(ref x), ref m.description, true);
            Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref m.listCtlgassign);
            Xsd.Element(GAEBTag.AlterBidStatus, tgAlterBidStatus, ref m.alterbidstatus);
        }

        /// <summary>
        /// A performance description starts with number, label and a list of descriptions, all
        /// three called with the true flag, then CONo and AlterBidStatus.
        /// </summary>
        protected void tgPerfDescr_80(ref PerfDescr pd)
        {
            Xsd.Element(GAEBTag.PerfNo, (ref UInt32? x) => tgPerfNo(ref x), ref pd.perfno, true);
            Xsd.Element(GAEBTag.PerfLbl, (ref string x) => tgNormalizedString55(ref x), ref pd.perflbl, true);
            Xsd.ElementListe(GAEBTag.Description, tgPerfDescription, ref pd.listDescription, true);
            Xsd.Element(GAEBTag.CONo, tgCONo, ref pd.cono);
            Xsd.Element(GAEBTag.AlterBidStatus, tgAlterBidStatus, ref pd.alterbidstatus);
            // Catalogue assignments are handled only for schema version E3_3 or later; for older
            // versions listCtlgassign is not processed at all.
            if (schemaVersion >= GAEB.Schema.Version.E3_3)
            {
                Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref pd.listCtlgassign);
            }
        }

        /// <summary>
        /// A remark is a description with change-order number and alternative-bid status, and the
        /// same E3_3 gate as in tgPerfDescr_80 applies to its catalogue list.
        /// </summary>
        protected void tgRemark_80(ref Remark r)
        {
            Xsd.Element(GAEBTag.Description, tgDescription, ref r.description, true);
            Xsd.Element(GAEBTag.CONo, tgCONo, ref r.cono);
            Xsd.Element(GAEBTag.AlterBidStatus, tgAlterBidStatus, ref r.alterbidstatus);
            if (schemaVersion >= GAEB.Schema.Version.E3_3)
            {
                Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref r.listCtlgassign);
            }
        }

        /// <summary>
        /// Funktionsgruppe "Komponenten"
        /// </summary>
        protected void tgSubDescr_80(ref SubDescr s)
        {
            // Number and description come first, both with the true flag, followed by the quantity
            // group and the price group.
            Xsd.Element(GAEBTag.SubDNo, (ref UInt32? x) => tgSubDNo(ref x), ref s.subdno, true);
            Xsd.Element(GAEBTag.Description, tgDescription, ref s.description, true);
            // QtyTBD is handled only when QtySpec was.
            if (Xsd.Element(GAEBTag.QtySpec, tgYes, ref s.qtyspec))
            {
                Xsd.Element(GAEBTag.QtyTBD, tgYes, ref s.qtytbd);
            }

            // Here the unit QU is tied to a quantity, unlike in tgItem_80, where QU stands on its
            // own after the quantity choice.
            if (Xsd.Element(GAEBTag.Qty, tgDecimal_11_3, ref s.qty))
            {
                Xsd.Element(GAEBTag.QU, (ref string x) => tgNormalizedString4(ref x), ref s.qu);
            }
            Xsd.Element(GAEBTag.UPSpec, tgYesNo, ref s.upspec);

            Xsd.Element(GAEBTag.UPBkdn, tgYesNo, ref s.upbkdn);

            // This is the same component pattern as in an item, but without UP110 and the discount
            // percentage.
            if (Xsd.Element(GAEBTag.UP, tgPreisanteil, ref s.up))
            {
                Xsd.Element(GAEBTag.UPComp1, tgPreisanteil, ref s.upcomp1);
                Xsd.Element(GAEBTag.UPComp2, tgPreisanteil, ref s.upcomp2);
                Xsd.Element(GAEBTag.UPComp3, tgPreisanteil, ref s.upcomp3);
                Xsd.Element(GAEBTag.UPComp4, tgPreisanteil, ref s.upcomp4);
                Xsd.Element(GAEBTag.UPComp5, tgPreisanteil, ref s.upcomp5);
                Xsd.Element(GAEBTag.UPComp6, tgPreisanteil, ref s.upcomp6);
            }

            // This uses the same E3_3 gate for catalogue assignments as remarks and performance
            // descriptions.
            if (schemaVersion >= GAEB.Schema.Version.E3_3)
            {
                Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref s.listCtlgassign);
            }
        }

        /// <summary>
        /// Text-Ergänzung (Attribute-Gruppe)
        /// </summary>
        protected void tgTextComplement_80_Attribs(ref TextComplement tc)
        {
            // These are attributes of the text complement rather than child elements, so they go
            // through Xsd.Attrib; MarkLbl and Kind pass the true flag.
            Xsd.Attrib(GAEBTag.MarkLbl, tgInteger, ref tc.marklbl, true);
            Xsd.Attrib(GAEBTag.Kind, tgAttKind, ref tc.kind, true);
            Xsd.Attrib(GAEBTag.Empty, tgYes, ref tc.empty);
            Xsd.Attrib(GAEBTag.ArtChrIdent, tgInteger, ref tc.artchrident);
        }

        /// <summary>
        /// Delegates entirely to tgBoQCtgy_80, so any change there also changes the 8.1 handling.
        /// </summary>
        protected void tgBoQCtgy_81(ref BoQCtgy b)
        {
            tgBoQCtgy_80(ref b);
        }
    }
}
