/*
 * Handles the GAEB elements of markup items and project info for exchange phases 89 and 89B
 * through the shared Xsd helper, with one call per element in a fixed sequence. The 89B handlers
 * add nothing of their own: each passes the same object by reference to a phase 89, 83 or 80
 * handler, so changing one of those also changes 89B. Whether an element is handled can depend on
 * the schemaVersion field or on whether an earlier element in the sequence was handled.
 */
namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml;

using Def;

using DataTypes;
using DataTypes.Error;

using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using GAEB = Def.GAEB;
using Path = System.IO.Path;
using FileInfo = System.IO.FileInfo;

internal partial class File : IDisposable
{
		protected void tgMarkupItem_89(ref MarkupItem m)
		{
			// ALNSerNo and Accepted are handled only when the ALNGroupNo call returns true, so
			// neither is processed for a markup item without a group number.
			if (Xsd.Element(GAEBTag.ALNGroupNo, tgALNGroupNo, ref m.alngroupno))
			{
				Xsd.Element(GAEBTag.ALNSerNo, tgALNSerNo, ref m.alnserno, true);
				Xsd.Element(GAEBTag.Accepted, tgAccepted, ref m.accepted);
			}

			Xsd.Element(GAEBTag.Provis, tgProvis, ref m.provis);
			Xsd.Element(GAEBTag.ProvisAccpt, tgYesNo, ref m.provisaccept);

			Xsd.Element(GAEBTag.HourIt, tgHourIt, ref m.hourit);
			Xsd.Element(GAEBTag.KeyIt, tgKeyIt, ref m.keyit);

			// COStatus depends on CONo in the same way, being handled only after a change order
			// number was.
			if (Xsd.Element(GAEBTag.CONo, tgCONo, ref m.cono))
				Xsd.Element(GAEBTag.COStatus, tgCOStatus, ref m.costatus, true);

			Xsd.Element(GAEBTag.RefDescr, tgRefDescr, ref m.refdescr);
			// RefRNo and RefPerfNo are offered as the two options of one choice and share the
			// tgRefItem handler, so both fields hold the same kind of reference.
			Xsd.DoChoice(
				Xsd.InitChoice()
				   .Option(GAEBTag.RefRNo, tgRefItem, ref m.refrno)
				   .Option(GAEBTag.RefPerfNo, tgRefItem, ref m.refperfno)
			);

			Xsd.Element(GAEBTag.MarkupType, tgMarkupType, ref m.markuptype, true);
			Xsd.ElementListe(GAEBTag.MarkupSubQty, tgMarkupSubQty, ref m.listMarkupsubqty);

			Xsd.Element(GAEBTag.ITMarkup, tgDecimal_13_2, ref m.itmarkup);
			Xsd.Element(GAEBTag.Markup, tgDecimal_9_6, ref m.markup, true);
			Xsd.Element(GAEBTag.DiscountPcnt, tgDecimal_9_6, ref m.discountpcnt);
			Xsd.Element(GAEBTag.IT, tgDecimal_13_2, ref m.it, true);

			Xsd.Element(GAEBTag.Description, tgDescription, ref m.description, true);

			Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref m.listCtlgassign);
			Xsd.ElementListe(GAEBTag.CheckNote, tgCheckNote, ref m.listChecknote);
		}

		protected void tgPerfDescr_89(ref PerfDescr pd)
		{
			tgPerfDescr_83(ref pd);
		}

		protected void tgPrjInfo_89(ref PrjInfo prjinfo)
		{
			Xsd.Element(GAEBTag.NamePrj, tgNormalizedString60, ref prjinfo.nameprj);
			// PrjID and, further down, the catalogue assignments are handled only from schema
			// version E3_3 on; a File built for E3_1, as the 3.1 export does, skips both calls
			// even when the fields hold data.
			if (schemaVersion >= GAEB.Schema.Version.E3_3)
				Xsd.Element(GAEBTag.PrjID, tgGUID, ref prjinfo.prjid);
			Xsd.Element(GAEBTag.LblPrj, tgNormalizedString100, ref prjinfo.lblprj);
			Xsd.Element(GAEBTag.Descrip, tgFText, ref prjinfo.descrip);
			// CurLbl is handled only after the currency itself was handled.
			if (Xsd.Element(GAEBTag.Cur, tgCur, ref prjinfo.cur))
				Xsd.Element(GAEBTag.CurLbl, tgCurLbl, ref prjinfo.curlbl);
			// Additional texts go through AddTextListe rather than Xsd.ElementListe, and their
			// place between the currency and UPFracDig is kept by the call order.
			AddTextListe(ref prjinfo.listAddtext);
			Xsd.Element(GAEBTag.UPFracDig, tgUPFracDig, ref prjinfo.upfracdig);
			if (schemaVersion >= GAEB.Schema.Version.E3_3)
				Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref prjinfo.listCtlgassign);
		}

		protected void tgRemark_89(ref Remark r)
		{
			tgRemark_83(ref r);
		}

		protected static void tgBoQCtgy_89B(ref BoQCtgy b) { }
		protected static void tgBoQInfo_89B(ref BoQInfo b) { }

		protected void tgDescription_89B(ref Description desc)
		{
			tgDescription_83(ref desc);
		}

		protected void tgGAEB_89B(ref GAEB gaeb)
		{
			tgGAEB_89(ref gaeb);
		}

		protected void tgItem_89B(ref Item item)
		{
			tgItem_89(ref item);
		}

		protected void tgItemlist_89B(ref List<object> list)
		{
			// The 89B item list is handled by the phase 80 handler directly, not by a phase 89
			// one.
			tgItemlist_80(ref list);
		}

		protected void tgLotGrp_89B(ref LotGrp l)
		{
			tgLotGrp_89(ref l);
		}

		protected void tgMarkupItem_89B(ref MarkupItem m)
		{
			tgMarkupItem_89(ref m);
		}

		protected void tgPerfDescr_89B(ref PerfDescr pd)
		{
			tgPerfDescr_83(ref pd);
		}

		protected void tgPrjInfo_89B(ref PrjInfo prjinfo)
		{
			tgPrjInfo_89(ref prjinfo);
		}

		protected void tgRemark_89B(ref Remark r)
		{
			tgRemark_83(ref r);
		}
}
