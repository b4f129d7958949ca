/*
 * Maps GAEB XML structures onto their model objects: award info, owner, contractor, construction
 * site, bill-of-quantities info, texts and categories. The same methods serve both reading and
 * writing, and Xsd.IsReader() separates the two where they differ. Each method takes its model by
 * ref and passes every child tag, its handler and the target field to Xsd.Element,
 * Xsd.ElementListe, Xsd.ChoiceList or Xsd.DoChoice, in the order the elements appear. Some
 * optional elements are handled only after an earlier one returned true, and schemaVersion, Is31
 * and inputOutlCompl decide which elements are handled at all.
 */
using LanbeVio.FileOperations.Dtr.Gaeb.Def;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml;

internal partial class File
{
    protected void tgAwardInfo_Lib(ref AwardInfo ai)
    {
        Xsd.Element(GAEBTag.BoQID, tgGUID, ref ai.ptboqid);
        Xsd.Element(GAEBTag.Cat, tgCat, ref ai.cat);
        Xsd.Element(GAEBTag.SpecialType, tgSpecialType, ref ai.specialtype);
        // CurLbl is read or written only when the Cur call returns true. OpenDate and OpenTime
        // below are paired the same way.
        if (Xsd.Element(GAEBTag.Cur, tgCur, ref ai.cur))
            Xsd.Element(GAEBTag.CurLbl, tgCurLbl, ref ai.curlbl);
        Xsd.Element(GAEBTag.BidDate, tgDate, ref ai.biddate);
        if (Xsd.Element(GAEBTag.OpenDate, tgDate, ref ai.opendate))
            Xsd.Element(GAEBTag.OpenTime, tgTime, ref ai.opentime);
        Xsd.Element(GAEBTag.EvalEnd, tgDate, ref ai.evalend);
        Xsd.Element(GAEBTag.SubmLoc, tgNormalizedString60, ref ai.submloc);
        Xsd.Element(GAEBTag.CnstStart, tgDate, ref ai.cnststart);
        Xsd.Element(GAEBTag.CnstEnd, tgDate, ref ai.cnstend);
        Xsd.Element(GAEBTag.ContrNo, tgNormalizedString20, ref ai.contrno);
        Xsd.Element(GAEBTag.ContrDate, tgDate, ref ai.contrdate);
        Xsd.Element(GAEBTag.AcceptType, tgNormalizedString60, ref ai.accepttype);
        Xsd.Element(GAEBTag.AcceptDate, tgDate, ref ai.acceptdate);
        Xsd.Element(GAEBTag.WarrDur, tgWarrDur, ref ai.warrdur);
        Xsd.Element(GAEBTag.WarrUnit, tgWarrUnit, ref ai.warrunit);
        Xsd.Element(GAEBTag.WarrEnd, tgDate, ref ai.warrend);
        Xsd.Element(GAEBTag.PerformPcnt, tgDecimal_9_6, ref ai.performpcnt);
        Xsd.Element(GAEBTag.WarrantPcnt, tgDecimal_9_6, ref ai.warrantpcnt);
        Xsd.ElementListe(GAEBTag.COInfo, tgCOInfo, ref ai.listCoinfo);
        Xsd.Element(GAEBTag.MaintInfo, tgMaintInfo, ref ai.maintinfo);
        Xsd.Element(GAEBTag.MastAgrInfo, tgMastAgrInfo, ref ai.mastagrinfo);
        // Cash discounts go through their own helper, which receives the target field and the tag
        // as arguments instead of going through Xsd.Element.
        tgCashDiscounts(ref ai.cashdiscount, GAEBTag.CashDiscount);
        // CtlgAssign is handled here only from schema E3_3 on. For older versions this method
        // neither reads nor writes the list and leaves listCtlgassign as it was.
        if (schemaVersion >= GAEB.Schema.Version.E3_3)
        {
            Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref ai.listCtlgassign);
        }
    }

    protected void tgOWN_Lib(ref OWN own)
    {
        Xsd.Element(GAEBTag.Address, tgAddress, ref own.address);
        Xsd.Element(GAEBTag.DPNo, tgNormalizedString60, ref own.dpno);
        Xsd.Element(GAEBTag.AwardNo, tgNormalizedString60, ref own.awardno);
        Xsd.Element(GAEBTag.AcctRecNo, tgNormalizedString20, ref own.acctrecno);
        // CntryName is handled only when the CntryType call returns true, so a country name
        // without a country type is skipped.
        if (Xsd.Element(GAEBTag.CntryType, tgCntryType, ref own.cntrytype))
            Xsd.Element(GAEBTag.CntryName, tgCntryName, ref own.cntryname);
        AddTextListe(ref own.listAddtext);
    }

    protected void tgCTR_Lib(ref CTR c)
    {
        // Unlike the owner and the site, the contractor's Address call gets a fourth argument, the
        // negation of Is31, so its handling changes when Is31 is set.
        Xsd.Element(GAEBTag.Address, tgAddress, ref c.address, !Is31);
        Xsd.Element(GAEBTag.DPNo, tgNormalizedString60, ref c.dpno);
        Xsd.Element(GAEBTag.AwardNo, tgNormalizedString60, ref c.awardno);
        Xsd.Element(GAEBTag.AcctsPayNo, tgNormalizedString20, ref c.acctspayno);
        Xsd.Element(GAEBTag.BidderNo, tgNormalizedString8, ref c.bidderno);
        if (Xsd.Element(GAEBTag.CntryType, tgCntryType, ref c.cntrytype))
            Xsd.Element(GAEBTag.CntryName, tgCntryName, ref c.cntryname);
        Xsd.Element(GAEBTag.SectorType, tgSectorType, ref c.sectortype);
        Xsd.Element(GAEBTag.PrefBidType, tgPrefBidType, ref c.prefbidtype);
        Xsd.Element(GAEBTag.SCType, tgSCType, ref c.sctype);
        Xsd.Element(GAEBTag.InsAs, tgInsAs, ref c.insas);
        AddTextListe(ref c.listAddtext);
    }

    protected void tgCnstSite_Lib(ref CnstSite site)
    {
        Xsd.Element(GAEBTag.Address, tgAddress, ref site.address);
        Xsd.Element(GAEBTag.CnstSiteIDNo, tgNormalizedString20, ref site.cnstsiteidno);
        Xsd.Element(GAEBTag.CnstSiteName, tgNormalizedString60, ref site.cnstsitename);
        AddTextListe(ref site.listAddtext);
    }

    protected void tgItemlist_Lib(ref List<object> list)
    {
        // Five kinds of entries share one List<object>. Each option pairs a model type with its
        // tag and handler, so remarks, performance descriptions, items, markup items and master
        // agreement items can be mixed in any order.
        Xsd.ChoiceList(false, ref list,
            ReaderWriter.ListOptionElement<Remark>(GAEBTag.Remark, tgRemark),
            ReaderWriter.ListOptionElement<PerfDescr>(GAEBTag.PerfDescr, tgPerfDescr),
            ReaderWriter.ListOptionElement<Item>(GAEBTag.Item, tgItem),
            ReaderWriter.ListOptionElement<MarkupItem>(GAEBTag.MarkupItem, tgMarkupItem),
            ReaderWriter.ListOptionElement<MastAgrItems>(GAEBTag.MastAgrItems, tgMastAgrItems)
        );
    }

    protected void tgBoQInfo_Lib(ref BoQInfo b)
    {
        Xsd.Element(GAEBTag.Name, tgNormalizedString20, ref b.name);
        Xsd.Element(GAEBTag.LblBoQ, tgNormalizedString60, ref b.lblboq);
        Xsd.ElementListe(GAEBTag.CPVCode, tgCPVCode, ref b.listCPVcode);

        // COStatus is handled only when CONo returned true, and it is the one call in this method
        // that passes true as its fourth argument.
        if (Xsd.Element(GAEBTag.CONo, tgCONo, ref b.cono))
            Xsd.Element(GAEBTag.COStatus, tgCOStatus, ref b.costatus, true);
        Xsd.Element(GAEBTag.Date, tgDate, ref b.date);

        Xsd.Element(GAEBTag.OutlCompl, tgOutlCompl, ref b.outlcompl);
        Xsd.ElementListe(GAEBTag.BoQBkdn, tgBoQBkdn, ref b.boqbkdn);
        // The six label calls run only when NoUPComps returned true. They write into lblupcomp
        // slots 0 to 5, so that array must already exist with at least six slots, or the indexing
        // throws.
        if (Xsd.Element(GAEBTag.NoUPComps, tgNoUPComps, ref b.noupcomps))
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
        Xsd.Element(GAEBTag.Totals, tgTotals, ref b.totals);
        Xsd.ElementListe(GAEBTag.Ctlg, tgCtlg, ref b.listCtlg);
        Xsd.ElementListe(GAEBTag.CostType, tgCostType, ref b.listCosttype);
        Xsd.Element(GAEBTag.QtyDetermInfo, tgQtyDetermInfo, ref b.qtydeterminfo);
    }

    protected void tgCompleteText_Lib(ref CompleteText ct)
    {
        // AllTxt handles both parts. DetailTxt handles only the two flags and the detail text, and
        // OutTxt handles only the outline text. Any other value leaves the CompleteText untouched.
        if (inputOutlCompl == OutlCompl.AllTxt || inputOutlCompl == OutlCompl.DetailTxt)
        {
            Xsd.Element(GAEBTag.ComplTSA, tgYesNo, ref ct.compltsa);
            Xsd.Element(GAEBTag.ComplTSB, tgYesNo, ref ct.compltsb);


            // When writing with Is31 and no detail text, a fresh empty BoQText is passed instead,
            // so a DetailTxt element is still produced. ct.detailtxt itself stays null.
            if (Is31 && !Xsd.IsReader() && ct.detailtxt == null)
            {
                BoQText txt = new();
                Xsd.Element(GAEBTag.DetailTxt, tgBoQText, ref txt, true);
            }
            else
            {
                Xsd.Element(GAEBTag.DetailTxt, tgBoQText, ref ct.detailtxt, true);
            }
        }

        if (inputOutlCompl == OutlCompl.AllTxt || inputOutlCompl == OutlCompl.OutTxt)
        {
            Xsd.Element(GAEBTag.OutlineText, tgOutlineText, ref ct.outlinetext);
        }
    }

    protected void tgCompleteText_NurOutline(ref CompleteText ct)
    {
        // When writing, nothing is emitted unless an outline text exists; the null-conditional
        // also covers a null ct.
        if (!Xsd.IsReader())
        {
            if (ct?.outlinetext == null)
                return;
        }
        // ct may still be null on the reading path, so Create is called before ct.outlinetext is
        // dereferenced.
        Xsd.Create(ref ct);
        // Only the outline text is filled. A CompleteText built this way keeps its flags and
        // detail text unset.
        tgOutlineText_Helper(ref ct.outlinetext);
    }

    protected void tgDescription_Lib(ref Description desc)
    {
        // At most one of the two standard-text references is handled, stlbbau or stlno.
        Xsd.DoChoice(
            Xsd.InitChoice(false)
            .Option<STLBBau>(GAEBTag.STLBBau, tgSTLBBau, ref desc.stlbbau)
            .Option<StLNo>(GAEBTag.StLNo, tgStLNo, ref desc.stlno)
        );
        Xsd.Element(GAEBTag.WICNo, tgNormalizedString40, ref desc.wicno);
        // When reading, either a full CompleteText element or a bare OutlineText element is
        // accepted, and both fill desc.completetext. The second goes through the outline-only
        // handler.
        if (Xsd.IsReader())
            Xsd.DoChoice(
                Xsd.InitChoice(false)
                .Option<CompleteText>(GAEBTag.CompleteText, tgCompleteText, ref desc.completetext)
                .Option<CompleteText>(GAEBTag.OutlineText, tgCompleteText_NurOutline, ref desc.completetext)
            );
        else
            switch (inputOutlCompl)
            {
                // When writing, inputOutlCompl picks the element. Full or detail text produces
                // CompleteText, and outline-only produces a bare OutlineText from the same
                // completetext field.
                case OutlCompl.AllTxt: case OutlCompl.DetailTxt:
                    Xsd.Element(GAEBTag.CompleteText, tgCompleteText, ref desc.completetext, true);
                    break;
                case OutlCompl.OutTxt:
                    Xsd.Element(GAEBTag.OutlineText, tgCompleteText_NurOutline, ref desc.completetext, true);
                    break;
                // Any other outline setting writes no text element for the description.
                default:
                    break;
            }

        Xsd.Element(GAEBTag.SubmissionComment, tgMLText, ref desc.submissioncomment);
    }

    protected void tgBoQText_Lib(ref BoQText b)
    {
        Xsd.Element(GAEBTag.Style, tgStyle, ref b.style);
        // The text body is one mixed list of formatted text, text complements and attachments,
        // kept in document order.
        Xsd.ChoiceList(false, ref b.content,
            ReaderWriter.ListOptionElement<FTextTC>(GAEBTag.Text, tgFTextTC),
            ReaderWriter.ListOptionElement<TextComplement>(GAEBTag.TextComplement, tgTextComplement),
            ReaderWriter.ListOptionElement<Attachment>(GAEBTag.attachment, tgAttachment));
    }

    protected void tgBoQCtgy_Lib(ref BoQCtgy b)
    {
        Xsd.Element(GAEBTag.LblTx, tgMLText, ref b.lbltx);
        Xsd.ElementListe(GAEBTag.CPVCode, tgCPVCode, ref b.listCPVcode);
        if (Xsd.Element(GAEBTag.CONo, tgCONo, ref b.cono))
            Xsd.Element(GAEBTag.COStatus, tgCOStatus, ref b.costatus, true);
        // The serial number, acceptance flag, not-applicable marker and catalogue assignments are
        // handled only when an ALNB group number was present; the serial number call passes true
        // as its fourth argument.
        if (Xsd.Element(GAEBTag.ALNBGroupNo, tgALNGroupNo, ref b.alnbgroupno))
        {
            Xsd.Element(GAEBTag.ALNBSerNo, tgALNSerNo, ref b.alnbserno, true);
            Xsd.Element(GAEBTag.Accepted, tgAccepted, ref b.accepted);
            Xsd.Element(GAEBTag.NotApplBoQ, tgNotAppl, ref b.notapplboq);
            Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref b.listCtlgassign);
        }
        Xsd.Element(GAEBTag.BoQBody, tgBoQBody, ref b.boqbody);
        Xsd.Element(GAEBTag.Totals, tgTotals, ref b.totals);
        Xsd.Element(GAEBTag.AlterBidStatus, tgAlterBidStatus, ref b.alterbidstatus);
        // Bid-up/down is either a yes/no request or a percentage, never both in one category.
        Xsd.DoChoice(
            Xsd.InitChoice(false)
            .Option<bool?>(GAEBTag.BidUpDownReq, tgYesNo, ref b.bidupdownreq)
            .Option<decimal?>(GAEBTag.BidUpDownPct, tgBidUpDownPct, ref b.bidupdownpct)
        );
    }
}
