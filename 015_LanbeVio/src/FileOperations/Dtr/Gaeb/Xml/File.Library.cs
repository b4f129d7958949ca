/*
 * Binds the fields of several GAEB record types (item, lot group, markup item, performance
 * description, remark, sub-description and text complement) to their XML tags, in a fixed tag
 * order, through the shared Xsd helper. Single tags go through Xsd.Element, repeated tags through
 * Xsd.ElementListe, and alternatives through an InitChoice/Option chain passed to DoChoice, with
 * each target field passed by ref so the helper can fill or take its value. Some tags are only
 * visited once a leading tag has been handled, and some only when schemaVersion is E3_3 or later.
 * The two text-complement methods pick a handler per SchemaDataPhase.
 */
using LanbeVio.FileOperations.Dtr.Gaeb.Def;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml
{
    partial class File
    {
        /// <summary>
        /// The calls must stay in this order because they follow the schema's tag sequence. Where
        /// Xsd.Element returns true for a leading tag, the tags that depend on it are visited next;
        /// otherwise they are skipped.
        /// </summary>
        protected void tgItem_Lib(ref Item item) {
            // ALNSerNo and Accepted are only visited when ALNGroupNo was handled, so a missing
            // group number also leaves both of them untouched.
            if(Xsd.Element(GAEBTag.ALNGroupNo, tgALNGroupNo, ref item.alngroupno)) {
                Xsd.Element(GAEBTag.ALNSerNo, tgALNSerNo, ref item.alnserno, true);
                Xsd.Element(GAEBTag.Accepted, tgAccepted, ref item.accepted);
            }
            Xsd.Element(GAEBTag.Provis, tgProvis, ref item.provis);
            Xsd.Element(GAEBTag.ProvisAccpt, tgYesNo, ref item.provisaccept);
            Xsd.Element(GAEBTag.LumpSumItem, tgYesNo, ref item.lumpsumitem);
            Xsd.Element(GAEBTag.NotAppl, tgNotAppl, ref item.notappl);
            Xsd.Element(GAEBTag.NotOffered, tgYes, ref item.notoffered);
            Xsd.Element(GAEBTag.HourIt, tgHourIt, ref item.hourit);
            Xsd.Element(GAEBTag.KeyIt, tgKeyIt, ref item.keyit);
            Xsd.Element(GAEBTag.UPBkdn, tgYesNo, ref item.upbkdn);
            Xsd.Element(GAEBTag.MarkupIt, tgYesNo, ref item.markupit);
            // COStatus is tied to CONo in the same way; without CONo it is not visited.
            if(Xsd.Element(GAEBTag.CONo, tgCONo, ref item.cono)) {
                Xsd.Element(GAEBTag.COStatus, tgCOStatus, ref item.costatus, true);
            }
            Xsd.Element(GAEBTag.RefDescr, tgRefDescr, ref item.refdescr);
            // RefRNo and RefPerfNo are alternatives that share tgRefItem; the return value of
            // DoChoice is not used here.
            Xsd.DoChoice(Xsd.InitChoice()
                .Option(GAEBTag.RefRNo, tgRefItem, ref item.refrno)
                .Option(GAEBTag.RefPerfNo, tgRefItem, ref item.refperfno)
            );
            // UseDur, UseDurLblTime and the RefBaseItem list are only visited after HoldOutType.
            if(Xsd.Element(GAEBTag.HoldOutType, tgHoldOutType, ref item.holdouttype)) {
                Xsd.Element(GAEBTag.UseDur, tgDecimal_13_2, ref item.usedur, true);
                Xsd.Element(GAEBTag.UseDurLblTime, tgUseDurLblTime, ref item.usedurlbltime, true);
                Xsd.ElementListe(GAEBTag.RefBaseItem, tgRefItem, ref item.listRefBaseItem);
            }
            // The switch treats the DoChoice result as the position of the option taken. With 1
            // (QtyTBD), Qty is visited afterwards. With 2 (Qty), the QtySplit list follows. Any
            // other value visits neither.
            switch(Xsd.DoChoice(Xsd.InitChoice()
                .Option(GAEBTag.QtyTBD, tgYes, ref item.qtytbd)
                .Option(GAEBTag.Qty, tgDecimal_11_3, ref item.qty))) {
            case 1:
                Xsd.Element(GAEBTag.Qty, tgDecimal_11_3, ref item.qty);
                break;
            case 2:
                Xsd.ElementListe(GAEBTag.QtySplit, tgQtySplit, ref item.qtysplit);
                break;
            }
            // PredQty and BillQty form one more choice, and its result is ignored.
            Xsd.DoChoice(Xsd.InitChoice()
                .Option(GAEBTag.PredQty, tgDecimal_11_3, ref item.predqty)
                .Option(GAEBTag.BillQty, tgDecimal_11_3, ref item.billqty)
            );
            Xsd.Element(GAEBTag.QU, tgNormalizedString4, ref item.qu);
            Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref item.listCtlgassign);
            // UP110, UPComp1 to UPComp6 and DiscountPcnt hang on UP. The price-range tags from
            // UPFrom onward are visited whether or not UP was handled.
            if(Xsd.Element(GAEBTag.UP, tgPreisanteil, ref item.up)) {
                Xsd.Element(GAEBTag.UP110, tgPreisanteil, ref item.up110);
                Xsd.Element(GAEBTag.UPComp1, tgPreisanteil, ref item.upcomp1);
                Xsd.Element(GAEBTag.UPComp2, tgPreisanteil, ref item.upcomp2);
                Xsd.Element(GAEBTag.UPComp3, tgPreisanteil, ref item.upcomp3);
                Xsd.Element(GAEBTag.UPComp4, tgPreisanteil, ref item.upcomp4);
                Xsd.Element(GAEBTag.UPComp5, tgPreisanteil, ref item.upcomp5);
                Xsd.Element(GAEBTag.UPComp6, tgPreisanteil, ref item.upcomp6);
                Xsd.Element(GAEBTag.DiscountPcnt, tgDecimal_9_6, ref item.discountpcnt);
            }
            Xsd.Element(GAEBTag.UPFrom, tgPreisanteil, ref item.upfrom);
            Xsd.Element(GAEBTag.UPAvg, tgPreisanteil, ref item.upavg);
            Xsd.Element(GAEBTag.UPTo, tgPreisanteil, ref item.upto);
            Xsd.Element(GAEBTag.UPWgFrom, tgPreisanteil, ref item.upwgfrom);
            Xsd.Element(GAEBTag.UPWgAvg, tgPreisanteil, ref item.upwgavg);
            Xsd.Element(GAEBTag.UPWgTo, tgPreisanteil, ref item.upwgto);
            Xsd.Element(GAEBTag.IT, tgDecimal_13_2, ref item.it);
            Xsd.Element(GAEBTag.VAT, tgDecimal_5_2, ref item.vat);
            Xsd.Element(GAEBTag.PriceInfo, tgPriceInfo, ref item.priceinfo);
            Xsd.Element(GAEBTag.TimeQu, tgDecimal_13_2, ref item.timequ);
            Xsd.Element(GAEBTag.Description, tgDescription, ref item.description);
            Xsd.ElementListe(GAEBTag.BidComm, tgMLText, ref item.listBidcomm);
            Xsd.Element(GAEBTag.SumDescr, tgYes, ref item.sumdescr);
            Xsd.ElementListe(GAEBTag.SubDescr, tgSubDescr, ref item.listSubdescr);
            Xsd.Element(GAEBTag.Product, tgProduct, ref item.product);
            Xsd.Element(GAEBTag.AlterBidStatus, tgAlterBidStatus, ref item.alterbidstatus);
            Xsd.ElementListe(GAEBTag.CostApproach, tgCostApproach, ref item.listCostapproach);
            Xsd.ElementListe(GAEBTag.CheckNote, tgCheckNote, ref item.listChecknote);
            Xsd.Element(GAEBTag.QtyDeterm, tgQtyDeterm, ref item.qtydeterm);
            // The item ends with a choice between a yes/no request flag and a BidUpDownPct value.
            Xsd.DoChoice(Xsd.InitChoice()
                .Option(GAEBTag.BidUpDownReq, tgYesNo, ref item.bidupdownreq)
                .Option(GAEBTag.BidUpDownPct, tgBidUpDownPct, ref item.bidupdownpct)
            );
        }

        /// <summary>
        /// For lot groups, LotGrNo and Totals are always visited, and the CtlgAssign list is added
        /// only for newer schemas.
        /// </summary>
        protected void tgLotGrp_Lib(ref LotGrp l) {
            Xsd.Element(GAEBTag.LotGrNo, tgNormalizedString, ref l.lotgrno, true);
            Xsd.ElementListe(GAEBTag.RefLotNo, tgRefBoQCtgy, ref l.listReflotno);
            Xsd.Element(GAEBTag.Totals, tgTotals, ref l.totals);
            // For any schemaVersion ordered below E3_3, listCtlgassign is not touched at all.
            // Unlike in tgItem_Lib and tgMarkupItem_Lib, which visit CtlgAssign with no version
            // check, this tag depends on the version here.
            if(schemaVersion >= Def.GAEB.Schema.Version.E3_3) {
                Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref l.listCtlgassign);
            }
        }

        /// <summary>
        /// Repeats the opening of tgItem_Lib (ALN group, provisional flags, CONo/COStatus,
        /// reference choice) but leaves out the quantity and price blocks. In their place come the
        /// MarkupType, MarkupSubQty, ITMarkup and Markup tags, all visited without any gating.
        /// </summary>
        protected void tgMarkupItem_Lib(ref MarkupItem m) {
            if(Xsd.Element(GAEBTag.ALNGroupNo, tgALNGroupNo, ref m.alngroupno)) {
                Xsd.Element(GAEBTag.ALNSerNo, tgALNSerNo, ref m.alnserno, true);
                Xsd.Element(GAEBTag.Accepted, tgAccepted, ref m.accepted);
            }
            Xsd.Element(GAEBTag.Provis, tgProvis, ref m.provis);
            Xsd.Element(GAEBTag.ProvisAccpt, tgYesNo, ref m.provisaccept);
            Xsd.Element(GAEBTag.NotAppl, tgNotAppl, ref m.notappl);
            Xsd.Element(GAEBTag.HourIt, tgHourIt, ref m.hourit);
            Xsd.Element(GAEBTag.KeyIt, tgKeyIt, ref m.keyit);
            if(Xsd.Element(GAEBTag.CONo, tgCONo, ref m.cono)) {
                Xsd.Element(GAEBTag.COStatus, tgCOStatus, ref m.costatus, true);
            }
            Xsd.Element(GAEBTag.RefDescr, tgRefDescr, ref m.refdescr);
            // Same RefRNo/RefPerfNo alternative as in tgItem_Lib, again with the result unused.
            Xsd.DoChoice(Xsd.InitChoice()
                .Option(GAEBTag.RefRNo, tgRefItem, ref m.refrno)
                .Option(GAEBTag.RefPerfNo, tgRefItem, ref m.refperfno)
            );
            Xsd.Element(GAEBTag.MarkupType, tgMarkupType, ref m.markuptype);
            Xsd.ElementListe(GAEBTag.MarkupSubQty, tgMarkupSubQty, ref m.listMarkupsubqty);
            Xsd.Element(GAEBTag.ITMarkup, tgDecimal_13_2, ref m.itmarkup);
            Xsd.Element(GAEBTag.Markup, tgDecimal_9_6, ref m.markup);
            Xsd.Element(GAEBTag.DiscountPcnt, tgDecimal_9_6, ref m.discountpcnt);
            Xsd.Element(GAEBTag.IT, tgDecimal_13_2, ref m.it);
            Xsd.Element(GAEBTag.Description, tgDescription, ref m.description);
            Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref m.listCtlgassign);
            Xsd.Element(GAEBTag.AlterBidStatus, tgAlterBidStatus, ref m.alterbidstatus);
            Xsd.ElementListe(GAEBTag.CheckNote, tgCheckNote, ref m.listChecknote);
        }

        /// <summary>
        /// Unlike in the other types, Description here is a list, read with tgPerfDescription. CONo
        /// is not followed by COStatus.
        /// </summary>
        protected void tgPerfDescr_Lib(ref PerfDescr pd) {
            Xsd.Element(GAEBTag.PerfNo, tgPerfNo, ref pd.perfno, true);
            Xsd.Element(GAEBTag.PerfLbl, tgNormalizedString55, ref pd.perflbl);
            Xsd.ElementListe(GAEBTag.Description, tgPerfDescription, ref pd.listDescription);
            Xsd.Element(GAEBTag.CONo, tgCONo, ref pd.cono);
            Xsd.Element(GAEBTag.AlterBidStatus, tgAlterBidStatus, ref pd.alterbidstatus);
            // CtlgAssign only applies for E3_3 or later, as for lot groups.
            if(schemaVersion >= Def.GAEB.Schema.Version.E3_3) {
                Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref pd.listCtlgassign);
            }
        }

        /// <summary>
        /// A remark holds a single description, CONo and AlterBidStatus, plus CtlgAssign on newer
        /// schemas.
        /// </summary>
        protected void tgRemark_Lib(ref Remark r) {
            Xsd.Element(GAEBTag.Description, tgDescription, ref r.description);
            Xsd.Element(GAEBTag.CONo, tgCONo, ref r.cono);
            Xsd.Element(GAEBTag.AlterBidStatus, tgAlterBidStatus, ref r.alterbidstatus);
            if(schemaVersion >= Def.GAEB.Schema.Version.E3_3) {
                Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref r.listCtlgassign);
            }
        }

        /// <summary>
        /// SubDNo is the only tag here passed with the trailing true argument.
        /// </summary>
        protected void tgSubDescr_Lib(ref SubDescr s) {
            Xsd.Element(GAEBTag.SubDNo, tgSubDNo, ref s.subdno, true);
            Xsd.Element(GAEBTag.Description, tgDescription, ref s.description);
            // QtyTBD is only visited after QtySpec. In tgItem_Lib, by contrast, QtyTBD is a choice
            // option of its own.
            if(Xsd.Element(GAEBTag.QtySpec, tgYes, ref s.qtyspec)) {
                Xsd.Element(GAEBTag.QtyTBD, tgYes, ref s.qtytbd);
            }
            // Here QU hangs on Qty, whereas tgItem_Lib visits QU unconditionally.
            if(Xsd.Element(GAEBTag.Qty, tgDecimal_11_3, ref s.qty)) {
                Xsd.Element(GAEBTag.QU, tgNormalizedString4, ref s.qu);
            }
            Xsd.Element(GAEBTag.UPSpec, tgYesNo, ref s.upspec);
            Xsd.Element(GAEBTag.UPBkdn, tgYesNo, ref s.upbkdn);
            // Only the six UPComp parts follow UP; UP110 and DiscountPcnt from the item block are
            // not visited here.
            if(Xsd.Element(GAEBTag.UP, tgPreisanteil, ref s.up)) {
                Xsd.Element(GAEBTag.UPComp1, tgPreisanteil, ref s.upcomp1);
                Xsd.Element(GAEBTag.UPComp2, tgPreisanteil, ref s.upcomp2);
                Xsd.Element(GAEBTag.UPComp3, tgPreisanteil, ref s.upcomp3);
                Xsd.Element(GAEBTag.UPComp4, tgPreisanteil, ref s.upcomp4);
                Xsd.Element(GAEBTag.UPComp5, tgPreisanteil, ref s.upcomp5);
                Xsd.Element(GAEBTag.UPComp6, tgPreisanteil, ref s.upcomp6);
            }
            if(schemaVersion >= Def.GAEB.Schema.Version.E3_3) {
                Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref s.listCtlgassign);
            }
        }

        /// <summary>
        /// Attributes get a separate handler for each data phase. The Z, ZR and ZE variants share
        /// the handler of their base phase, e.g. D86ZE goes to the 86 handler. Phases not listed
        /// fall back to the shared Lib attribute handler.
        /// </summary>
        protected void tgTextComplement_Attribs(ref TextComplement tc) {
            switch(SchemaDataPhase) {
            case DP.D80: tgTextComplement_80_Attribs(ref tc); break;
            case DP.D81: tgTextComplement_81_Attribs(ref tc); break;
            case DP.D82: tgTextComplement_82_Attribs(ref tc); break;
            case DP.D83: case DP.D83Z: tgTextComplement_83_Attribs(ref tc); break;
            case DP.D84: case DP.D84Z: tgTextComplement_84_Attribs(ref tc); break;
            case DP.D86: case DP.D86ZR: case DP.D86ZE: tgTextComplement_86_Attribs(ref tc); break;
            case DP.D87: tgTextComplement_87_Attribs(ref tc); break;
            default: tgTextComplement_Lib_Attribs(ref tc); break;
            }
        }

        /// <summary>
        /// Child elements only have a separate handler for D84 and D84Z. Every other phase,
        /// including D86 and D87, uses tgTextComplement_Lib.
        /// </summary>
        protected void tgTextComplement_Elems(ref TextComplement tc) {
            switch(SchemaDataPhase) {
            case DP.D84: case DP.D84Z: tgTextComplement_84(ref tc); break;
            default: tgTextComplement_Lib(ref tc); break;
            }
        }
    }
}
