/*
 * Maps the content of GAEB elements (item, markup item, performance description, project info,
 * remark, award, contractor, construction site, bill-of-quantities category) onto fields of model
 * objects through the shared Xsd helper, one method per element. Each method walks the children in
 * a fixed sequence by calling Xsd.Element or Xsd.ElementListe with a tag, a handler for that tag's
 * content and a ref to the target field, so the call order is the element order. The boolean
 * returned by Xsd.Element gates children that are only visited after their lead element. Some
 * methods add elements only from schema version E3_3 on, and several just forward to a handler
 * with another number.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml {
	partial class File {
		protected void tgItem_85( ref Item item ) {
			// ALNSerNo is only visited when the ALNGroupNo call returned true, so a serial number
			// is never handled without its group number.
			if( Xsd.Element( GAEBTag.ALNGroupNo, tgALNGroupNo, ref item.alngroupno, false ) )
				Xsd.Element( GAEBTag.ALNSerNo, tgALNSerNo, ref item.alnserno );
			Xsd.Element( GAEBTag.Provis, tgProvis, ref item.provis, false );
			Xsd.Element( GAEBTag.LumpSumItem, tgYesNo, ref item.lumpsumitem, false );
			Xsd.Element( GAEBTag.HourIt, tgHourIt, ref item.hourit, false );
			Xsd.Element( GAEBTag.KeyIt, tgKeyIt, ref item.keyit, false );
			Xsd.Element( GAEBTag.UPBkdn, tgYesNo, ref item.upbkdn, false );
			Xsd.Element( GAEBTag.MarkupIt, tgYesNo, ref item.markupit, false );
			Xsd.Element( GAEBTag.RefDescr, tgRefDescr, ref item.refdescr, false );

			// RefRNo and RefPerfNo go through one choice instead of two separate calls, so they
			// are treated as alternatives to each other.
			Xsd.DoChoice( Xsd.InitChoice( false )
				.Option( GAEBTag.RefRNo, tgRefItem, ref item.refrno )
				.Option( GAEBTag.RefPerfNo, tgRefItem, ref item.refperfno )
			);

			// UseDur, UseDurLblTime and the RefBaseItem list belong to a hold-out item and are
			// skipped entirely when HoldOutType is not handled.
			if( Xsd.Element( GAEBTag.HoldOutType, tgHoldOutType, ref item.holdouttype, false ) ) {
				Xsd.Element( GAEBTag.UseDur, tgDecimal_13_2, ref item.usedur );
				Xsd.Element( GAEBTag.UseDurLblTime, tgUseDurLblTime, ref item.usedurlbltime );
				Xsd.ElementListe( GAEBTag.RefBaseItem, tgRefItem, ref item.listRefBaseItem, false );
			}

			// QtySplit entries only make sense as a split of a quantity, so they are visited only
			// after Qty returned true.
			if( Xsd.Element( GAEBTag.Qty, tgDecimal_11_3, ref item.qty, false ) ) {
				Xsd.ElementListe( GAEBTag.QtySplit, tgQtySplit, ref item.qtysplit, false );
			}

			// QU is the one call in this run that passes true as the last argument where its
			// neighbours pass false.
			Xsd.Element( GAEBTag.QU, tgNormalizedString4, ref item.qu, true );
			Xsd.ElementListe( GAEBTag.CtlgAssign, tgCtlgAssign, ref item.listCtlgassign, false );

			// The unit price gates its breakdown: if UP returns false, UP110, UPComp1 to UPComp6
			// and DiscountPcnt are all skipped even when present.
			if( Xsd.Element( GAEBTag.UP, tgPreisanteil, ref item.up, false ) ) {
				Xsd.Element( GAEBTag.UP110, tgPreisanteil, ref item.up110, false );
				Xsd.Element( GAEBTag.UPComp1, tgPreisanteil, ref item.upcomp1, false );
				Xsd.Element( GAEBTag.UPComp2, tgPreisanteil, ref item.upcomp2, false );
				Xsd.Element( GAEBTag.UPComp3, tgPreisanteil, ref item.upcomp3, false );
				Xsd.Element( GAEBTag.UPComp4, tgPreisanteil, ref item.upcomp4, false );
				Xsd.Element( GAEBTag.UPComp5, tgPreisanteil, ref item.upcomp5, false );
				Xsd.Element( GAEBTag.UPComp6, tgPreisanteil, ref item.upcomp6, false );
				Xsd.Element( GAEBTag.DiscountPcnt, tgDecimal_9_6, ref item.discountpcnt, false );
			}

			Xsd.Element( GAEBTag.IT, tgDecimal_13_2, ref item.it, false );
			Xsd.Element( GAEBTag.VAT, tgDecimal_5_2, ref item.vat, false );
			Xsd.Element( GAEBTag.PriceInfo, tgPriceInfo, ref item.priceinfo, false );
			Xsd.Element( GAEBTag.TimeQu, tgDecimal_13_2, ref item.timequ, false );
			Xsd.Element( GAEBTag.Description, tgDescription, ref item.description, false );
			Xsd.ElementListe( GAEBTag.BidComm, tgMLText, ref item.listBidcomm, false );

			// SubDescr entries are visited only when SumDescr returned true.
			if( Xsd.Element( GAEBTag.SumDescr, tgYes, ref item.sumdescr, false ) ) {
				Xsd.ElementListe( GAEBTag.SubDescr, tgSubDescr, ref item.listSubdescr, false );
			}

			Xsd.Element( GAEBTag.Product, tgProduct, ref item.product, false );
			Xsd.Element( GAEBTag.AlterBidStatus, tgAlterBidStatus, ref item.alterbidstatus, false );
			Xsd.Element( GAEBTag.QtyDeterm, tgQtyDeterm, ref item.qtydeterm, false );
		}

		/// <summary>
		/// Version 85 item lists use the same element sequence as version 80.
		/// </summary>
		protected void tgItemlist_85( ref List<object> list ) {
			tgItemlist_80( ref list );
		}

		/// <summary>
		/// Shares the head of tgItem_85 (ALN numbers, Provis, HourIt, KeyIt, references) but has no
		/// quantity or unit-price section. MarkupType and Description are passed without the false
		/// argument that the other calls here use.
		/// </summary>
		protected void tgMarkupItem_85( ref MarkupItem m ) {
			if( Xsd.Element( GAEBTag.ALNGroupNo, tgALNGroupNo, ref m.alngroupno, false ) )
				Xsd.Element( GAEBTag.ALNSerNo, tgALNSerNo, ref m.alnserno );
			Xsd.Element( GAEBTag.Provis, tgProvis, ref m.provis, false );
			Xsd.Element( GAEBTag.HourIt, tgHourIt, ref m.hourit, false );
			Xsd.Element( GAEBTag.KeyIt, tgKeyIt, ref m.keyit, false );
			Xsd.Element( GAEBTag.RefDescr, tgRefDescr, ref m.refdescr, false );

			Xsd.DoChoice( Xsd.InitChoice( false )
				.Option( GAEBTag.RefRNo, tgRefItem, ref m.refrno )
				.Option( GAEBTag.RefPerfNo, tgRefItem, ref m.refperfno )
			);
			Xsd.Element( GAEBTag.MarkupType, tgMarkupType, ref m.markuptype );
			Xsd.ElementListe( GAEBTag.MarkupSubQty, tgMarkupSubQty, ref m.listMarkupsubqty, false );
			Xsd.Element( GAEBTag.ITMarkup, tgDecimal_13_2, ref m.itmarkup, false );
			Xsd.Element( GAEBTag.Markup, tgDecimal_9_6, ref m.markup, false );
			Xsd.Element( GAEBTag.DiscountPcnt, tgDecimal_9_6, ref m.discountpcnt, false );
			Xsd.Element( GAEBTag.IT, tgDecimal_13_2, ref m.it, false );
			Xsd.Element( GAEBTag.Description, tgDescription, ref m.description );
			Xsd.ElementListe( GAEBTag.CtlgAssign, tgCtlgAssign, ref m.listCtlgassign, false );
			Xsd.Element( GAEBTag.AlterBidStatus, tgAlterBidStatus, ref m.alterbidstatus, false );
		}

		protected void tgPerfDescr_85( ref PerfDescr pd ) {
			Xsd.Element( GAEBTag.PerfNo, tgPerfNo, ref pd.perfno );
			Xsd.Element( GAEBTag.PerfLbl, tgNormalizedString55, ref pd.perflbl );
			Xsd.ElementListe( GAEBTag.Description, tgPerfDescription, ref pd.listDescription );
			Xsd.Element( GAEBTag.AlterBidStatus, tgAlterBidStatus, ref pd.alterbidstatus, false );
			// CtlgAssign on a performance description is only handled for schema E3_3 or later;
			// below that the list is left untouched.
			if( schemaVersion >= GAEB.Schema.Version.E3_3 )
				Xsd.ElementListe( GAEBTag.CtlgAssign, tgCtlgAssign, ref pd.listCtlgassign, false );
		}

		protected void tgPrjInfo_85( ref PrjInfo prjinfo ) {
			Xsd.Element( GAEBTag.NamePrj, tgNormalizedString60, ref prjinfo.nameprj, false );

			// PrjID sits between NamePrj and LblPrj, so the version check must stay at this
			// position to keep the element order.
			if( schemaVersion >= GAEB.Schema.Version.E3_3 )
				Xsd.Element( GAEBTag.PrjID, tgGUID, ref prjinfo.prjid, false );

			Xsd.Element( GAEBTag.LblPrj, tgNormalizedString100, ref prjinfo.lblprj, false );
			Xsd.Element( GAEBTag.Descrip, tgFText, ref prjinfo.descrip, false );

			// CurLbl is only visited after Cur returned true.
			if( Xsd.Element( GAEBTag.Cur, tgCur, ref prjinfo.cur, false ) ) {
				Xsd.Element( GAEBTag.CurLbl, tgCurLbl, ref prjinfo.curlbl, false );
			}

			Xsd.Element( GAEBTag.BidCommPerm, tgYesNo, ref prjinfo.bidcommperm, false );
			// The project's additional texts go through AddTextListe rather than a direct
			// Xsd.ElementListe call, as do those of the award, construction site and contractor
			// below.
			AddTextListe( ref prjinfo.listAddtext );

			if( schemaVersion >= GAEB.Schema.Version.E3_3 )
				Xsd.ElementListe( GAEBTag.CtlgAssign, tgCtlgAssign, ref prjinfo.listCtlgassign, false );
		}

		protected void tgRemark_85( ref Remark r ) {
			Xsd.Element( GAEBTag.Description, tgDescription, ref r.description );
			Xsd.Element( GAEBTag.AlterBidStatus, tgAlterBidStatus, ref r.alterbidstatus, false );
		}

		protected void tgSubDescr_85( ref SubDescr s ) {
			tgSubDescr_80( ref s );
		}

		/// <summary>
		/// Award elements DP and OWN are passed without the false argument used by most other
		/// calls.
		/// </summary>
		protected void tgAward_86( ref Award award ) {
			Xsd.Element( GAEBTag.DP, tgDP, ref award.dp );
			Xsd.Element( GAEBTag.AwardInfo, tgAwardInfo, ref award.awardinfo, false );
			Xsd.Element( GAEBTag.OWN, tgOWN, ref award.own );
			Xsd.ElementListe( GAEBTag.Requester, tgRequester, ref award.listRequester, false );
			// The last argument depends on direction: it is true whenever Xsd.IsReader() is false
			// and false when reading, so CTR is treated differently depending on which way the
			// helper is running.
			Xsd.Element( GAEBTag.CTR, tgCTR, ref award.ctr, !Xsd.IsReader() );
			// Sites are collected into listSite as Site objects under the CnstSite tag via
			// VerbundListe.
			Xsd.VerbundListe<Site>( false, ref award.listSite, tgSite, GAEBTag.CnstSite );
			AddTextListe( ref award.listAddtext );
			Xsd.Element( GAEBTag.BoQ, tgBoQ, ref award.boq, false );
			Xsd.Element( GAEBTag.WgChange, tgWgChange, ref award.wgchange, false );
		}

		protected void tgAwardInfo_86( ref AwardInfo ai ) {
			// Delegates to the version 87 handler first and then appends CtlgAssign for E3_3 or
			// later, so the catalogue assignments always come after everything tgAwardInfo_87
			// handles.
			tgAwardInfo_87( ref ai );
			if( schemaVersion >= GAEB.Schema.Version.E3_3 )
				Xsd.ElementListe( GAEBTag.CtlgAssign, tgCtlgAssign, ref ai.listCtlgassign, false );
		}

		protected void tgBoQCtgy_86( ref BoQCtgy b ) {
			Xsd.Element( GAEBTag.LblTx, tgMLText, ref b.lbltx );
			Xsd.ElementListe( GAEBTag.CPVCode, tgCPVCode, ref b.listCPVcode, false );

			// COStatus is only visited when CONo returned true.
			if( Xsd.Element( GAEBTag.CONo, tgCONo, ref b.cono, false ) ) {
				Xsd.Element( GAEBTag.COStatus, tgCOStatus, ref b.costatus );
			}

			// Accepted is tied to the ALNB group number along with ALNBSerNo, so both are skipped
			// when ALNBGroupNo is absent.
			if( Xsd.Element( GAEBTag.ALNBGroupNo, tgALNGroupNo, ref b.alnbgroupno, false ) ) {
				Xsd.Element( GAEBTag.ALNBSerNo, tgALNSerNo, ref b.alnbserno );
				Xsd.Element( GAEBTag.Accepted, tgAccepted, ref b.accepted, false );
			}

			Xsd.Element( GAEBTag.NotApplBoQ, tgNotAppl, ref b.notapplboq, false );
			Xsd.ElementListe( GAEBTag.CtlgAssign, tgCtlgAssign, ref b.listCtlgassign, false );
			Xsd.Element( GAEBTag.BoQBody, tgBoQBody, ref b.boqbody, false );
			Xsd.Element( GAEBTag.Totals, tgTotals, ref b.totals );
			Xsd.Element( GAEBTag.AlterBidStatus, tgAlterBidStatus, ref b.alterbidstatus, false );
		}

		protected void tgBoQInfo_86( ref BoQInfo b ) {
			tgBoQInfo_81( ref b );
		}

		protected void tgCnstSite_86( ref CnstSite site ) {
			Xsd.Element( GAEBTag.Address, tgAddress, ref site.address );
			Xsd.Element( GAEBTag.CnstSiteIDNo, tgNormalizedString20, ref site.cnstsiteidno, false );
			Xsd.Element( GAEBTag.CnstSiteName, tgNormalizedString60, ref site.cnstsitename, false );
			AddTextListe( ref site.listAddtext );
		}

		protected void tgCTR_86( ref CTR c ) {
			Xsd.Element( GAEBTag.Address, tgAddress, ref c.address, false );
			Xsd.Element( GAEBTag.DPNo, tgNormalizedString60, ref c.dpno , false );
			Xsd.Element( GAEBTag.AwardNo, tgNormalizedString60, ref c.awardno , false );
			Xsd.Element( GAEBTag.AcctsPayNo, tgNormalizedString20, ref c.acctspayno , false );
			Xsd.Element( GAEBTag.BidderNo, tgNormalizedString8, ref c.bidderno , false );

			// CntryName is only visited after CntryType returned true.
			if( Xsd.Element( GAEBTag.CntryType, tgCntryType, ref c.cntrytype, false ) ) {
				Xsd.Element( GAEBTag.CntryName, tgCntryName, ref c.cntryname, false );
			}

			Xsd.Element( GAEBTag.SectorType, tgSectorType, ref c.sectortype, false );
			Xsd.Element( GAEBTag.PrefBidType, tgPrefBidType, ref c.prefbidtype, false );
			Xsd.Element( GAEBTag.SCType, tgSCType, ref c.sctype, false );
			Xsd.Element( GAEBTag.InsAs, tgInsAs, ref c.insas, false );
			AddTextListe( ref c.listAddtext );
		}

		protected void tgDescription_86( ref Description desc ) {
			tgDescription_83( ref desc );
		}

		/// <summary>
		/// The version 86 root element uses the version 80 sequence unchanged.
		/// </summary>
		protected void tgGAEB_86( ref GAEB gaeb ) {
			tgGAEB_80( ref gaeb );
		}
	}
}
