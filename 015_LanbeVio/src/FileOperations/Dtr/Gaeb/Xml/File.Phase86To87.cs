/*
 * Maps the child elements of GAEB XML items, markup items, owners, awards and BoQ categories onto
 * fields of Def records through the shared Xsd helper, one call per child tag in a fixed order.
 * Each field is passed by ref so the helper can fill or read it in place. Dependent tags are
 * guarded by the bool that Xsd.Element returns, so they are handled only after their leading tag
 * was. Many methods with suffix 86 or 87 hold no logic of their own and forward to a handler with
 * a lower suffix, so both names process the same element sequence.
 */
using System.Collections.Generic;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml;

partial class File
{



	/// <summary>
	/// Walks an item's child elements in a fixed sequence, writing into item through ref; tgItem_87
	/// reuses this method unchanged.
	/// </summary>
	protected void tgItem_86(ref Def.Item item)
	{
		// ALNSerNo and Accepted are handled only when ALNGroupNo was; of the two, only ALNSerNo is
		// passed the extra true flag.
		if (Xsd.Element(GAEBTag.ALNGroupNo, tgALNGroupNo, ref item.alngroupno))
		{
			Xsd.Element(GAEBTag.ALNSerNo, tgALNSerNo, ref item.alnserno, true);
			Xsd.Element(GAEBTag.Accepted, tgAccepted, ref item.accepted);
		}
		Xsd.Element(GAEBTag.Provis, tgProvis, ref item.provis);
		Xsd.Element(GAEBTag.ProvisAccpt, tgYesNo, ref item.provisaccept);
		Xsd.Element(GAEBTag.LumpSumItem, tgYesNo, ref item.lumpsumitem);
		Xsd.Element(GAEBTag.NotAppl, tgNotAppl, ref item.notappl);
		Xsd.Element(GAEBTag.HourIt, tgHourIt, ref item.hourit);
		Xsd.Element(GAEBTag.KeyIt, tgKeyIt, ref item.keyit);
		Xsd.Element(GAEBTag.UPBkdn, tgYesNo, ref item.upbkdn);
		Xsd.Element(GAEBTag.MarkupIt, tgYesNo, ref item.markupit);
		if (Xsd.Element(GAEBTag.CONo, tgCONo, ref item.cono))
		{
			// COStatus depends on CONo having been handled; the same pairing appears in
			// tgMarkupItem_86 and tgBoQCtgy_87.
			Xsd.Element(GAEBTag.COStatus, tgCOStatus, ref item.costatus, true);
		}
		Xsd.Element(GAEBTag.RefDescr, tgRefDescr, ref item.refdescr);
		// Offers RefRNo and RefPerfNo as alternatives; the DoChoice result is discarded because no
		// later step depends on which one applied.
		Xsd.DoChoice(Xsd.InitChoice()
			.Option(GAEBTag.RefRNo, tgRefItem, ref item.refrno)
			.Option(GAEBTag.RefPerfNo, tgRefItem, ref item.refperfno));
		// UseDur, UseDurLblTime and the RefBaseItem list are tied to HoldOutType and are skipped
		// when that element was not handled.
		if (Xsd.Element(GAEBTag.HoldOutType, tgHoldOutType, ref item.holdouttype))
		{
			Xsd.Element(GAEBTag.UseDur, tgDecimal_13_2, ref item.usedur, true);
			Xsd.Element(GAEBTag.UseDurLblTime, tgUseDurLblTime, ref item.usedurlbltime, true);
			Xsd.ElementListe(GAEBTag.RefBaseItem, tgRefItem, ref item.listRefBaseItem);
		}
		// The switch reads the DoChoice result as the position of the option taken: on 1 (QtyTBD)
		// a Qty element may still follow, on 2 (Qty) the QtySplit list follows, and any other
		// result skips both.
		switch (Xsd.DoChoice(Xsd.InitChoice()
			.Option(GAEBTag.QtyTBD, tgYes, ref item.qtytbd)
			.Option(GAEBTag.Qty, tgDecimal_11_3, ref item.qty)))
		{
			case 1:
				Xsd.Element(GAEBTag.Qty, tgDecimal_11_3, ref item.qty);
				break;
			case 2:
				Xsd.ElementListe(GAEBTag.QtySplit, tgQtySplit, ref item.qtysplit);
				break;
		}
		// PredQty is run through a one-option choice, and its result is not used.
		Xsd.DoChoice(Xsd.InitChoice()
			.Option(GAEBTag.PredQty, tgDecimal_11_3, ref item.predqty));
		Xsd.Element(GAEBTag.QU, tgNormalizedString4, ref item.qu);
		Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref item.listCtlgassign);
		// UP110, the six UPComp tags and DiscountPcnt are handled only when UP was; every price
		// part shares the tgPreisanteil handler.
		if (Xsd.Element(GAEBTag.UP, tgPreisanteil, ref item.up))
		{
			Xsd.Element(GAEBTag.UP110, tgPreisanteil, ref item.up110);
			Xsd.Element(GAEBTag.UPComp1, tgPreisanteil, ref item.upcomp1);
			Xsd.Element(GAEBTag.UPComp2, tgPreisanteil, ref item.upcomp2);
			Xsd.Element(GAEBTag.UPComp3, tgPreisanteil, ref item.upcomp3);
			Xsd.Element(GAEBTag.UPComp4, tgPreisanteil, ref item.upcomp4);
			Xsd.Element(GAEBTag.UPComp5, tgPreisanteil, ref item.upcomp5);
			Xsd.Element(GAEBTag.UPComp6, tgPreisanteil, ref item.upcomp6);
			Xsd.Element(GAEBTag.DiscountPcnt, tgDecimal_9_6, ref item.discountpcnt);
		}
		Xsd.Element(GAEBTag.IT, tgDecimal_13_2, ref item.it);
		Xsd.Element(GAEBTag.VAT, tgDecimal_5_2, ref item.vat);
		Xsd.Element(GAEBTag.TimeQu, tgDecimal_13_2, ref item.timequ);
		Xsd.Element(GAEBTag.Description, tgDescription, ref item.description);
		Xsd.ElementListe(GAEBTag.BidComm, tgMLText, ref item.listBidcomm);
		// The SubDescr list is processed only when SumDescr was handled.
		if (Xsd.Element(GAEBTag.SumDescr, tgYes, ref item.sumdescr))
		{
			Xsd.ElementListe(GAEBTag.SubDescr, tgSubDescr, ref item.listSubdescr);
		}
		Xsd.Element(GAEBTag.Product, tgProduct, ref item.product);
		Xsd.Element(GAEBTag.AlterBidStatus, tgAlterBidStatus, ref item.alterbidstatus);
		Xsd.Element(GAEBTag.QtyDeterm, tgQtyDeterm, ref item.qtydeterm);
	}



	/// <summary>
	/// Forwards to tgItemlist_80; tgItemlist_87 does the same, so lists of items are handled
	/// identically under both suffixes.
	/// </summary>
	protected void tgItemlist_86(ref List<object?> list)
	{
		tgItemlist_80(ref list);
	}



	/// <summary>
	/// Follows the start of tgItem_86 (ALN group, Provis, CONo, references) but has no quantity or
	/// price tags; markup type, sub-quantities and markup amounts come instead.
	/// </summary>
	protected void tgMarkupItem_86(ref Def.MarkupItem m)
	{
		if (Xsd.Element(GAEBTag.ALNGroupNo, tgALNGroupNo, ref m.alngroupno))
		{
			Xsd.Element(GAEBTag.ALNSerNo, tgALNSerNo, ref m.alnserno, true);
			Xsd.Element(GAEBTag.Accepted, tgAccepted, ref m.accepted);
		}
		Xsd.Element(GAEBTag.Provis, tgProvis, ref m.provis);
		Xsd.Element(GAEBTag.ProvisAccpt, tgYesNo, ref m.provisaccept);
		Xsd.Element(GAEBTag.NotAppl, tgNotAppl, ref m.notappl);
		Xsd.Element(GAEBTag.HourIt, tgHourIt, ref m.hourit);
		Xsd.Element(GAEBTag.KeyIt, tgKeyIt, ref m.keyit);
		if (Xsd.Element(GAEBTag.CONo, tgCONo, ref m.cono))
		{
			Xsd.Element(GAEBTag.COStatus, tgCOStatus, ref m.costatus, true);
		}
		Xsd.Element(GAEBTag.RefDescr, tgRefDescr, ref m.refdescr);
		Xsd.DoChoice(Xsd.InitChoice()
			.Option(GAEBTag.RefRNo, tgRefItem, ref m.refrno)
			.Option(GAEBTag.RefPerfNo, tgRefItem, ref m.refperfno));
		// MarkupType, ITMarkup and Markup are passed the extra true flag, unlike DiscountPcnt and
		// IT that follow.
		Xsd.Element(GAEBTag.MarkupType, tgMarkupType, ref m.markuptype, true);
		Xsd.ElementListe(GAEBTag.MarkupSubQty, tgMarkupSubQty, ref m.listMarkupsubqty);
		Xsd.Element(GAEBTag.ITMarkup, tgDecimal_13_2, ref m.itmarkup, true);
		Xsd.Element(GAEBTag.Markup, tgDecimal_9_6, ref m.markup, true);
		Xsd.Element(GAEBTag.DiscountPcnt, tgDecimal_9_6, ref m.discountpcnt);
		Xsd.Element(GAEBTag.IT, tgDecimal_13_2, ref m.it);
		Xsd.Element(GAEBTag.Description, tgDescription, ref m.description);
		Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref m.listCtlgassign);
		Xsd.Element(GAEBTag.AlterBidStatus, tgAlterBidStatus, ref m.alterbidstatus);
	}



	protected void tgOWN_86(ref Def.OWN own)
	{
		Xsd.Element(GAEBTag.Address, tgAddress, ref own.address, true);
		Xsd.Element(GAEBTag.DPNo, tgNormalizedString60, ref own.dpno);
		Xsd.Element(GAEBTag.AwardNo, tgNormalizedString60, ref own.awardno);
		Xsd.Element(GAEBTag.AcctRecNo, tgNormalizedString20, ref own.acctrecno);
		// CntryName is handled only after CntryType was.
		if (Xsd.Element(GAEBTag.CntryType, tgCntryType, ref own.cntrytype))
		{
			Xsd.Element(GAEBTag.CntryName, tgCntryName, ref own.cntryname);
		}
		// Additional text entries come last through AddTextListe, the same helper tgAward_87 uses
		// for its texts.
		AddTextListe(ref own.listAddtext);
	}



	/// <summary>
	/// Forwards to tgPerfDescr_80; tgRemark_86 and tgSubDescr_86 below follow the same pattern with
	/// their _80 handlers.
	/// </summary>
	protected void tgPerfDescr_86(ref Def.PerfDescr pd)
	{
		tgPerfDescr_80(ref pd);
	}



	protected void tgRemark_86(ref Def.Remark r)
	{
		tgRemark_80(ref r);
	}

	protected void tgSubDescr_86(ref Def.SubDescr s)
	{
		tgSubDescr_80(ref s);
	}

	/// <summary>
	/// Attribute handling forwards to tgTextComplement_Lib_Attribs rather than to a numbered
	/// handler.
	/// </summary>
	protected void tgTextComplement_86_Attribs(ref Def.TextComplement tc)
	{
		tgTextComplement_Lib_Attribs(ref tc);
	}

	/// <summary>
	/// DP, OWN and CTR carry the true flag here; requesters, sites and additional texts are lists,
	/// and BoQ and WgChange close the sequence.
	/// </summary>
	protected void tgAward_87(ref Def.Award award)
	{
		Xsd.Element(GAEBTag.DP, tgDP, ref award.dp, true);
		Xsd.Element(GAEBTag.AwardInfo, tgAwardInfo, ref award.awardinfo);
		Xsd.Element(GAEBTag.OWN, tgOWN, ref award.own, true);
		Xsd.ElementListe(GAEBTag.Requester, tgRequester, ref award.listRequester);
		Xsd.Element(GAEBTag.CTR, tgCTR, ref award.ctr, true);
		// Site entries go through VerbundListe under the CnstSite tag, with tgSite as the
		// per-entry handler.
		Xsd.VerbundListe(false,
			ref award.listSite, tgSite,
			GAEBTag.CnstSite);
		AddTextListe(ref award.listAddtext);
		Xsd.Element(GAEBTag.BoQ, tgBoQ, ref award.boq);
		Xsd.Element(GAEBTag.WgChange, tgWgChange, ref award.wgchange);
	}

	protected void tgAwardInfo_87(ref Def.AwardInfo ai)
	{
		// CurLbl is handled only when Cur was.
		if (Xsd.Element(GAEBTag.Cur, tgCur, ref ai.cur))
		{
			Xsd.Element(GAEBTag.CurLbl, tgCurLbl, ref ai.curlbl);
		}
		Xsd.Element(GAEBTag.BidDate, tgDate, ref ai.biddate);
		Xsd.Element(GAEBTag.CnstStart, tgDate, ref ai.cnststart);
		Xsd.Element(GAEBTag.CnstEnd, tgDate, ref ai.cnstend);
		Xsd.Element(GAEBTag.ContrNo, tgNormalizedString20, ref ai.contrno);
		Xsd.Element(GAEBTag.ContrDate, tgDate, ref ai.contrdate);
		Xsd.Element(GAEBTag.AcceptType, tgNormalizedString60, ref ai.accepttype);
		Xsd.Element(GAEBTag.WarrDur, tgWarrDur, ref ai.warrdur);
		Xsd.Element(GAEBTag.WarrUnit, tgWarrUnit, ref ai.warrunit);
		Xsd.Element(GAEBTag.WarrEnd, tgDate, ref ai.warrend);
		Xsd.Element(GAEBTag.PerformPcnt, tgDecimal_9_6, ref ai.performpcnt);
		Xsd.Element(GAEBTag.WarrantPcnt, tgDecimal_9_6, ref ai.warrantpcnt);
		Xsd.ElementListe(GAEBTag.COInfo, tgCOInfo, ref ai.listCoinfo);
		Xsd.Element(GAEBTag.MaintInfo, tgMaintInfo, ref ai.maintinfo);
		Xsd.Element(GAEBTag.MastAgrInfo, tgMastAgrInfo, ref ai.mastagrinfo);
		// The CashDiscount tag is passed in explicitly, so tgCashDiscounts is not bound to one
		// element name.
		tgCashDiscounts(ref ai.cashdiscount, GAEBTag.CashDiscount);
	}

	/// <summary>
	/// Processes LblTx first, then CPV codes, the CONo/COStatus pair and the ALNBGroupNo group,
	/// then the nested BoQBody followed by Totals.
	/// </summary>
	protected void tgBoQCtgy_87(ref Def.BoQCtgy b)
	{
		Xsd.Element(GAEBTag.LblTx, tgMLText, ref b.lbltx, true);
		Xsd.ElementListe(GAEBTag.CPVCode, tgCPVCode, ref b.listCPVcode);
		if (Xsd.Element(GAEBTag.CONo, tgCONo, ref b.cono))
		{
			Xsd.Element(GAEBTag.COStatus, tgCOStatus, ref b.costatus, true);
		}
		// The ALNB tags reuse the tgALNGroupNo and tgALNSerNo handlers that items use for
		// ALNGroupNo and ALNSerNo.
		if (Xsd.Element(GAEBTag.ALNBGroupNo, tgALNGroupNo, ref b.alnbgroupno))
		{
			Xsd.Element(GAEBTag.ALNBSerNo, tgALNSerNo, ref b.alnbserno, true);
			Xsd.Element(GAEBTag.Accepted, tgAccepted, ref b.accepted);
		}
		Xsd.Element(GAEBTag.NotApplBoQ, tgNotAppl, ref b.notapplboq);
		Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref b.listCtlgassign);
		Xsd.Element(GAEBTag.BoQBody, tgBoQBody, ref b.boqbody);
		Xsd.Element(GAEBTag.Totals, tgTotals, ref b.totals, true);
		Xsd.Element(GAEBTag.AlterBidStatus, tgAlterBidStatus, ref b.alterbidstatus);
	}



	/// <summary>
	/// Forwards to tgBoQInfo_81; the CnstSite, CTR and Description handlers below likewise forward
	/// to handlers with suffix 86 and 83.
	/// </summary>
	protected void tgBoQInfo_87(ref Def.BoQInfo b)
	{
		tgBoQInfo_81(ref b);
	}



	protected void tgCnstSite_87(ref Def.CnstSite site)
	{
		tgCnstSite_86(ref site);
	}



	protected void tgCTR_87(ref Def.CTR c)
	{
		tgCTR_86(ref c);
	}



	protected void tgDescription_87(ref Def.Description desc)
	{
		tgDescription_83(ref desc);
	}



	/// <summary>
	/// Forwards to tgGAEB_80, so the root element sequence is the same under suffix 80 and 87.
	/// </summary>
	protected void tgGAEB_87(ref Def.GAEB gaeb)
	{
		tgGAEB_80(ref gaeb);
	}

	/// <summary>
	/// Reuses tgItem_86 in full, so any change there also affects items handled through this
	/// method.
	/// </summary>
	protected void tgItem_87(ref Def.Item item)
	{
		tgItem_86(ref item);
	}

	protected void tgItemlist_87(ref List<object?> list)
	{
		tgItemlist_80(ref list);
	}
}
