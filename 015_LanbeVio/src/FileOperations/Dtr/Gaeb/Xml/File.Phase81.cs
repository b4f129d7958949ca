/*
 * Handles the 81 element sequences for BoQInfo and Item. Each child goes through an Xsd helper
 * with its own tg handler and a ref to the target field, and the calls run in a fixed order. Where
 * one element's presence decides whether others may follow, the boolean result of the leading
 * Xsd.Element call gates the dependent calls. The other _81 methods pass straight through to their
 * _80 counterparts, so changing those also changes 81 behaviour.
 */
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System;
using System.Collections.Generic;
using System.IO;
using TestSchutzNet;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml;

internal partial class File : System.IDisposable
{
    /// <summary>
    /// The call order is the element order, so moving a line changes the sequence handled.
    /// Repeating children such as CPVCode, BoQBkdn, CtlgAssign and Ctlg go through ElementListe
    /// into list fields rather than single values.
    /// </summary>
    protected void tgBoQInfo_81(ref Def.BoQInfo b)
    {
        Xsd.Element<string?>(GAEBTag.Name, tgNormalizedString20, ref b.name, true);
        Xsd.Element<string?>(GAEBTag.LblBoQ, tgNormalizedString60, ref b.lblboq, true);
        Xsd.ElementListe<CPVCode>(GAEBTag.CPVCode, tgCPVCode, ref b.listCPVcode);
        // COStatus is handled only when the CONo call returns true; without a CONo the status step
        // is skipped entirely.
        if (Xsd.Element<uint?>(GAEBTag.CONo, tgCONo, ref b.cono))
            Xsd.Element<COStatus?>(GAEBTag.COStatus, tgCOStatus, ref b.costatus, true);
        Xsd.Element<Date>(GAEBTag.Date, tgDate, ref b.date);
        Xsd.Element<OutlCompl?>(GAEBTag.OutlCompl, tgOutlCompl, ref b.outlcompl, true);
        Xsd.ElementListe<BoQBkdn>(GAEBTag.BoQBkdn, tgBoQBkdn, ref b.boqbkdn);
        // The six label calls run only when NoUPComps returns true. They write fixed slots 0 to 5
        // of lblupcomp, so that array must already exist with at least six entries.
        if (Xsd.Element<uint?>(GAEBTag.NoUPComps, tgNoUPComps, ref b.noupcomps))
        {
            Xsd.Element<LblUPComp>(GAEBTag.LblUPComp1, tgLblUpComp, ref b.lblupcomp[0]);
            Xsd.Element<LblUPComp>(GAEBTag.LblUPComp2, tgLblUpComp, ref b.lblupcomp[1]);
            Xsd.Element<LblUPComp>(GAEBTag.LblUPComp3, tgLblUpComp, ref b.lblupcomp[2]);
            Xsd.Element<LblUPComp>(GAEBTag.LblUPComp4, tgLblUpComp, ref b.lblupcomp[3]);
            Xsd.Element<LblUPComp>(GAEBTag.LblUPComp5, tgLblUpComp, ref b.lblupcomp[4]);
            Xsd.Element<LblUPComp>(GAEBTag.LblUPComp6, tgLblUpComp, ref b.lblupcomp[5]);
        }
        Xsd.Element<string?>(GAEBTag.LblTime, tgNormalizedString20, ref b.lbltime);
        Xsd.ElementListe<CtlgAssign>(GAEBTag.CtlgAssign, tgCtlgAssign, ref b.listCtlgassign);
        Xsd.Element<Totals>(GAEBTag.Totals, tgTotals, ref b.totals);
        Xsd.ElementListe<Ctlg>(GAEBTag.Ctlg, tgCtlg, ref b.listCtlg);
        Xsd.Element<QtyDetermInfo>(GAEBTag.QtyDetermInfo, tgQtyDetermInfo, ref b.qtydeterminfo);

    }
    /// <summary>
    /// 81 adds nothing for the root element, which is handled exactly as in 80.
    /// </summary>
    protected void tgGAEB_81(ref Def.GAEB gaeb)
    {
        tgGAEB_80(ref gaeb);
    }


    /// <summary>
    /// As in BoQInfo, the call order mirrors the item's child elements, and several groups depend
    /// on a leading element's call returning true.
    /// </summary>
    protected void tgItem_81(ref Def.Item item)
    {
        // ALNSerNo and Accepted are skipped unless the ALNGroupNo call returns true.
        if (Xsd.Element<uint?>(GAEBTag.ALNGroupNo, tgALNGroupNo, ref item.alngroupno))
        {
            Xsd.Element<uint?>(GAEBTag.ALNSerNo, tgALNSerNo, ref item.alnserno, true);
            Xsd.Element<Accepted?>(GAEBTag.Accepted, tgAccepted, ref item.accepted);
        }
        Xsd.Element<Provis?>(GAEBTag.Provis, tgProvis, ref item.provis);
        Xsd.Element<bool?>(GAEBTag.ProvisAccpt, tgYesNo, ref item.provisaccept);
        Xsd.Element<bool?>(GAEBTag.LumpSumItem, tgYesNo, ref item.lumpsumitem);
        Xsd.Element<bool?>(GAEBTag.NotAppl, tgNotAppl, ref item.notappl);
        Xsd.Element<bool?>(GAEBTag.HourIt, tgHourIt, ref item.hourit);
        Xsd.Element<bool?>(GAEBTag.KeyIt, tgKeyIt, ref item.keyit);
        Xsd.Element<bool?>(GAEBTag.UPBkdn, tgYesNo, ref item.upbkdn);
        Xsd.Element<bool?>(GAEBTag.MarkupIt, tgYesNo, ref item.markupit);

        if (Xsd.Element<uint?>(GAEBTag.CONo, tgCONo, ref item.cono))
            Xsd.Element<COStatus?>(GAEBTag.COStatus, tgCOStatus, ref item.costatus, true);

        Xsd.Element<RefDescr?>(GAEBTag.RefDescr, tgRefDescr, ref item.refdescr);
        // DoChoice takes RefRNo or RefPerfNo, both through tgRefItem but into separate fields. The
        // returned index is discarded because no later step depends on which one matched.
        Xsd.DoChoice(Xsd.InitChoice()
            .Option<RefItem>(GAEBTag.RefRNo, tgRefItem, ref item.refrno)
            .Option<RefItem>(GAEBTag.RefPerfNo, tgRefItem, ref item.refperfno)
        );

        // UseDur, UseDurLblTime and the RefBaseItem list are handled only for an item whose
        // HoldOutType call returns true.
        if (Xsd.Element<Def.HoldOutType?>(GAEBTag.HoldOutType, tgHoldOutType, ref item.holdouttype))
        {
            Xsd.Element<decimal?>(GAEBTag.UseDur, tgDecimal_13_2, ref item.usedur, true);
            Xsd.Element<UseDurLblTime?>(GAEBTag.UseDurLblTime, tgUseDurLblTime, ref item.usedurlbltime, true);
            Xsd.ElementListe<RefItem>(GAEBTag.RefBaseItem, tgRefItem, ref item.listRefBaseItem);
        }

        // The switch dispatches on DoChoice's result, following the option order: 1 is the QtyTBD
        // branch and 2 is the Qty branch. Any other result runs neither case.
        switch (Xsd.DoChoice(Xsd.InitChoice()
            .Option<Yes?>(GAEBTag.QtyTBD, tgYes, ref item.qtytbd)
            .Option<decimal?>(GAEBTag.Qty, tgDecimal_11_3, ref item.qty)))
        {
            // After QtyTBD, a Qty element may still follow. It goes into the same item.qty field
            // that the second option uses.
            case 1:
                Xsd.Element<decimal?>(GAEBTag.Qty, tgDecimal_11_3, ref item.qty);
                break;
            // Once Qty has matched, a QtySplit list may follow it.
            case 2:
                Xsd.ElementListe<QtySplit>(GAEBTag.QtySplit, tgQtySplit, ref item.qtysplit);
                break;
        }

        // PredQty and BillQty are alternatives, and the chosen index is not used.
        Xsd.DoChoice(Xsd.InitChoice().Option<decimal?>(GAEBTag.PredQty, tgDecimal_11_3, ref item.predqty)
            .Option<decimal?>(GAEBTag.BillQty, tgDecimal_11_3, ref item.billqty));

        Xsd.Element<string?>(GAEBTag.QU, tgNormalizedString4, ref item.qu);
        Xsd.ElementListe<CtlgAssign>(GAEBTag.CtlgAssign, tgCtlgAssign, ref item.listCtlgassign);

        // UP110, the six UPComp values and DiscountPcnt are handled only when the UP call returns
        // true. UPFrom and the later price fields are handled regardless.
        if (Xsd.Element<decimal?>(GAEBTag.UP, tgPreisanteil, ref item.up))
        {
            Xsd.Element<decimal?>(GAEBTag.UP110, tgPreisanteil, ref item.up110);
            Xsd.Element<decimal?>(GAEBTag.UPComp1, tgPreisanteil, ref item.upcomp1);
            Xsd.Element<decimal?>(GAEBTag.UPComp2, tgPreisanteil, ref item.upcomp2);
            Xsd.Element<decimal?>(GAEBTag.UPComp3, tgPreisanteil, ref item.upcomp3);
            Xsd.Element<decimal?>(GAEBTag.UPComp4, tgPreisanteil, ref item.upcomp4);
            Xsd.Element<decimal?>(GAEBTag.UPComp5, tgPreisanteil, ref item.upcomp5);
            Xsd.Element<decimal?>(GAEBTag.UPComp6, tgPreisanteil, ref item.upcomp6);
            Xsd.Element<decimal?>(GAEBTag.DiscountPcnt, tgDecimal_9_6, ref item.discountpcnt);
        }

        Xsd.Element<decimal?>(GAEBTag.UPFrom, tgPreisanteil, ref item.upfrom);
        Xsd.Element<decimal?>(GAEBTag.UPAvg, tgPreisanteil, ref item.upavg);
        Xsd.Element<decimal?>(GAEBTag.UPTo, tgPreisanteil, ref item.upto);

        Xsd.Element<decimal?>(GAEBTag.UPWgFrom, tgPreisanteil, ref item.upwgfrom);
        Xsd.Element<decimal?>(GAEBTag.UPWgAvg, tgPreisanteil, ref item.upwgavg);
        Xsd.Element<decimal?>(GAEBTag.UPWgTo, tgPreisanteil, ref item.upwgto);

        Xsd.Element<decimal?>(GAEBTag.IT, tgDecimal_13_2, ref item.it);

        Xsd.Element<decimal?>(GAEBTag.VAT, tgDecimal_5_2, ref item.vat);
        Xsd.Element<PriceInfo?>(GAEBTag.PriceInfo, tgPriceInfo, ref item.priceinfo);
        Xsd.Element<decimal?>(GAEBTag.TimeQu, tgDecimal_13_2, ref item.timequ);

        Xsd.Element<Description>(GAEBTag.Description, tgDescription, ref item.description);
        Xsd.ElementListe<MLText>(GAEBTag.BidComm, tgMLText, ref item.listBidcomm);

        // SubDescr entries are handled only after a SumDescr marker returns true.
        if (Xsd.Element<Yes?>(GAEBTag.SumDescr, tgYes, ref item.sumdescr))
            Xsd.ElementListe<SubDescr>(GAEBTag.SubDescr, tgSubDescr, ref item.listSubdescr);

        Xsd.Element<Product>(GAEBTag.Product, tgProduct, ref item.product);
        Xsd.Element<AlterBidStatus?>(GAEBTag.AlterBidStatus, tgAlterBidStatus, ref item.alterbidstatus);
        Xsd.Element<QtyDeterm>(GAEBTag.QtyDeterm, tgQtyDeterm, ref item.qtydeterm);
    }

    /// <summary>
    /// The remaining 81 methods add nothing and defer directly to 80.
    /// </summary>
    protected void tgItemlist_81(ref List<object> list)
    {
        tgItemlist_80(ref list);
    }

    protected void tgMarkupItem_81(ref Def.MarkupItem m)
    {
        tgMarkupItem_80(ref m);
    }

    protected void tgPerfDescr_81(ref Def.PerfDescr pd)
    {
        tgPerfDescr_80(ref pd);
    }

    protected void tgRemark_81(ref Def.Remark r)
    {
        tgRemark_80(ref r);
    }

    protected void tgSubDescr_81(ref Def.SubDescr s)
    {
        tgSubDescr_80(ref s);
    }

    protected void tgTextComplement_81_Attribs(ref Def.TextComplement tc)
    {
        tgTextComplement_80_Attribs(ref tc);
    }
}
