/*
 * Reads and writes parts of a GAEB XML document. Each method walks the children of one element in
 * a fixed order through Xsd calls, and the same code either fills or writes out the passed Def
 * object depending on Xsd.IsReader(). Nested content is handled by the tg handler methods passed
 * to Xsd.Element, Xsd.ElementListe and the choice calls, and several methods forward to their 80,
 * 83 or Lib variants. The output depends on the schema, through the Is31 flag and comparisons of
 * schemaVersion with E3_3. The TextComplementOnly field is shared state: it is set while text is
 * read and saved and restored in tgTextComplement_84, so nested handlers see the intended value.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml
{
    partial class File : IDisposable
    {
        /// <summary>
        /// The order of the Xsd calls is the order of the elements in the XML. Moving a line
        /// changes what is written and what the reader expects, which holds for every method here.
        /// </summary>
        protected void tgBoQInfo_84(ref Def.BoQInfo b)
        {
            Xsd.Element<string>(GAEBTag.Name, tgNormalizedString20, ref b.name, true);
            Xsd.ElementListe<Def.BoQBkdn>(GAEBTag.BoQBkdn, tgBoQBkdn, ref b.boqbkdn);
            Xsd.Element<Def.Totals>(GAEBTag.Totals, tgTotals, ref b.totals);
            Xsd.Element<Def.QtyDetermInfo>(GAEBTag.QtyDetermInfo, tgQtyDetermInfo, ref b.qtydeterminfo);
        }

        protected void tgBoQText_84(ref Def.BoQText b)
        {
            // When a 3.1 file is written, the whole text goes to the Lib handler and the
            // complement filtering below is skipped. Reading a 3.1 file still takes the path
            // below.
            if (Is31 && Xsd.IsReader() == false)
            {
                tgBoQText_Lib(ref b);
                return;
            }

            // When reading, the local list starts as b.content so the choice list can fill it.
            // When writing, it is replaced just below by a filtered list.
            List<Def.TextContent> TextComplements = b.content;
            if (Xsd.IsReader() == false)
            {
                // Only entries whose exact runtime type is TextComplement are kept, because
                // derived types fail the GetType comparison. For example, content [FTextTC,
                // TextComplement, TextComplement] writes two elements. If no entry matches, or
                // content is null, the list stays null.
                TextComplements = null;
                if (b.content != null)
                {
                    foreach (Def.TextContent o in b.content)
                        if (o.GetType() == typeof(Def.TextComplement))
                        {
                            if (TextComplements == null)
                                TextComplements = new List<Def.TextContent>();
                            TextComplements.Add(o);
                        }
                }
            }


            // From schema 3.3 on, the reader takes Text and TextComplement in any mix straight
            // into b.content. The flag is raised for the nested handlers and cleared in finally,
            // even if reading throws.
            if (Xsd.IsReader() && schemaVersion >= Def.GAEB.Schema.Version.E3_3)
            {
                try
                {
                    TextComplementOnly = true;
                    Xsd.ChoiceList<Def.TextContent>(false, ref b.content,
                        ReaderWriter.ListOptionElement<Def.FTextTC>(GAEBTag.Text, tgFTextTC),
                        ReaderWriter.ListOptionElement<Def.TextComplement>(GAEBTag.TextComplement, tgTextComplement));
                }
                finally
                {
                    TextComplementOnly = false;
                }
            }
            else
            {
                // Writing, and reading a schema older than 3.3, handle only TextComplement
                // elements through the local list.
                Xsd.ChoiceList<Def.TextContent>(false, ref TextComplements, // in 3.3 not neccessary cause mixed
                    ReaderWriter.ListOptionElement<Def.TextComplement>(GAEBTag.TextComplement, tgTextComplement));
            }

            // This copies the read result back. On the 3.3+ read path b.content was already filled
            // by the choice list above, so it is not assigned here.
            if (Xsd.IsReader() && schemaVersion < Def.GAEB.Schema.Version.E3_3)
                b.content = TextComplements;
        }

        protected void tgCompleteText_84(ref Def.CompleteText ct)
        {
            // sonderfall 3.1; komplett redundanter tag: detailtxt
            if (Is31 && Xsd.IsReader() == false && ct.detailtxt == null)
            {
                // When writing 3.1 with no detail text, a DetailTxt element is still emitted from
                // a fresh empty BoQText. The value is discarded afterward, so ct.detailtxt stays
                // null.
                Def.BoQText v = new Def.BoQText();
                Xsd.Element<Def.BoQText>(GAEBTag.DetailTxt, tgBoQText, ref v, true);
                return;
            }


            Xsd.Element<Def.BoQText>(GAEBTag.DetailTxt, tgBoQText, ref ct.detailtxt, true);
        }

        protected void tgCTR_84(ref Def.CTR c)
        {
            Xsd.Element<Def.Address>(GAEBTag.Address, tgAddress, ref c.address);
            Xsd.Element<string>(GAEBTag.DPNo, tgNormalizedString60, ref c.dpno);
            Xsd.Element<string>(GAEBTag.AwardNo, tgNormalizedString60, ref c.awardno);
            Xsd.Element<string>(GAEBTag.AcctsPayNo, tgNormalizedString20, ref c.acctspayno);
            // CntryName is handled only when the CntryType call returns true, so a name without a
            // type is neither written nor read.
            if (Xsd.Element<Def.CntryType?>(GAEBTag.CntryType, tgCntryType, ref c.cntrytype))
                Xsd.Element<string>(GAEBTag.CntryName, tgCntryName, ref c.cntryname);
            Xsd.Element<Def.SectorType?>(GAEBTag.SectorType, tgSectorType, ref c.sectortype);
            Xsd.Element<Def.PrefBidType?>(GAEBTag.PrefBidType, tgPrefBidType, ref c.prefbidtype);
            Xsd.Element<Def.SCType?>(GAEBTag.SCType, tgSCType, ref c.sctype);
            Xsd.Element<Def.InsAs>(GAEBTag.InsAs, tgInsAs, ref c.insas);
            AddTextListe(ref c.listAddtext);
        }

        protected void tgDescription_84(ref Def.Description desc)
        {
            // The final argument is true only when writing a file that is not 3.1. Reading, and
            // writing 3.1, pass false.
            Xsd.Element<Def.CompleteText>(GAEBTag.CompleteText, tgCompleteText, ref desc.completetext, Xsd.IsReader() == false && Is31 == false);
        }

        protected void tgGAEB_84(ref Def.GAEB gaeb)
        {
            // Uses the same root element layout as tgGAEB_80.
            tgGAEB_80(ref gaeb);
        }

        protected void tgItem_84(ref Def.Item item)
        {
            Xsd.Element<Def.Yes?>(GAEBTag.NotOffered, tgYes, ref item.notoffered);
            Xsd.Element<decimal?>(GAEBTag.Qty, tgDecimal_11_3, ref item.qty);
            // The quantity unit QU is part of an item only in 3.1.
            if (Is31)
                Xsd.Element<string>(GAEBTag.QU, tgNormalizedString4, ref item.qu);

            // The six UP components and DiscountPcnt are handled only when the UP call returns
            // true. Without UP they are skipped on both read and write.
            if (Xsd.Element<decimal?>(GAEBTag.UP, tgPreisanteil, ref item.up))
            {
                Xsd.Element<decimal?>(GAEBTag.UPComp1, tgPreisanteil, ref item.upcomp1);
                Xsd.Element<decimal?>(GAEBTag.UPComp2, tgPreisanteil, ref item.upcomp2);
                Xsd.Element<decimal?>(GAEBTag.UPComp3, tgPreisanteil, ref item.upcomp3);
                Xsd.Element<decimal?>(GAEBTag.UPComp4, tgPreisanteil, ref item.upcomp4);
                Xsd.Element<decimal?>(GAEBTag.UPComp5, tgPreisanteil, ref item.upcomp5);
                Xsd.Element<decimal?>(GAEBTag.UPComp6, tgPreisanteil, ref item.upcomp6);
                Xsd.Element<decimal?>(GAEBTag.DiscountPcnt, tgDecimal_9_6, ref item.discountpcnt);
            }
            Xsd.Element<decimal?>(GAEBTag.IT, tgDecimal_13_2, ref item.it);
            Xsd.Element<decimal?>(GAEBTag.VAT, tgDecimal_5_2, ref item.vat);
            Xsd.Element<decimal?>(GAEBTag.TimeQu, tgDecimal_13_2, ref item.timequ);
            Xsd.Element<Def.Description>(GAEBTag.Description, tgDescription, ref item.description);
            Xsd.ElementListe<Def.MLText>(GAEBTag.BidComm, tgMLText, ref item.listBidcomm);
            Xsd.ElementListe<Def.SubDescr>(GAEBTag.SubDescr, tgSubDescr, ref item.listSubdescr);
            Xsd.Element<Def.Product>(GAEBTag.Product, tgProduct, ref item.product);
            Xsd.Element<Def.QtyDeterm>(GAEBTag.QtyDeterm, tgQtyDeterm, ref item.qtydeterm);
        }

        protected void tgItemlist_84(ref List<object> list)
        {
            // Item lists share the handling of tgItemlist_80.
            tgItemlist_80(ref list);
        }

        protected void tgLotGrp_84(ref Def.LotGrp l)
        {
            Xsd.Element<string>(GAEBTag.LotGrNo, tgNormalizedString, ref l.lotgrno, true);
            Xsd.Element<Def.Totals>(GAEBTag.Totals, tgTotals, ref l.totals, true);
        }

        protected void tgMarkupItem_84(ref Def.MarkupItem m)
        {
            Xsd.Element<decimal?>(GAEBTag.ITMarkup, tgDecimal_13_2, ref m.itmarkup);
            Xsd.Element<decimal?>(GAEBTag.Markup, tgDecimal_9_6, ref m.markup);
            Xsd.Element<decimal?>(GAEBTag.DiscountPcnt, tgDecimal_9_6, ref m.discountpcnt);
            Xsd.Element<decimal?>(GAEBTag.IT, tgDecimal_13_2, ref m.it);
            Xsd.Element<Def.Description>(GAEBTag.Description, tgDescription, ref m.description);
        }

        protected void tgPerfDescr_84(ref Def.PerfDescr pd)
        {
            Xsd.Element<uint?>(GAEBTag.PerfNo, tgPerfNo, ref pd.perfno, true);
            // A list of Description elements, each handled by tgPerfDescription rather than
            // tgDescription.
            Xsd.ElementListe<Def.Description>(GAEBTag.Description, tgPerfDescription, ref pd.listDescription);
        }

        protected void tgPrjInfo_84(ref Def.PrjInfo prjinfo)
        {
            Xsd.Element<string>(GAEBTag.NamePrj, tgNormalizedString60, ref prjinfo.nameprj, true);
            // PrjID exists only from schema 3.3 on. Older files neither write nor read it.
            if(schemaVersion >= Def.GAEB.Schema.Version.E3_3)
                Xsd.Element(GAEBTag.PrjID, tgGUID, ref prjinfo.prjid);
            Xsd.Element<string>(GAEBTag.LblPrj, tgNormalizedString100, ref prjinfo.lblprj);

            // Runs after the project name and label for every schema version.
            ReadLegacyCommunication();
        }

        protected void tgRemark_84(ref Def.Remark r)
        {
            Xsd.Element<Def.Description>(GAEBTag.Description, tgDescription, ref r.description);
        }

        protected void tgSubDescr_84(ref Def.SubDescr s)
        {
            Xsd.Element<uint?>(GAEBTag.SubDNo, tgSubDNo, ref s.subdno, true);
            Xsd.Element<Def.Description>(GAEBTag.Description, tgDescription, ref s.description);
            Xsd.Element<decimal?>(GAEBTag.Qty, tgDecimal_11_3, ref s.qty);
            if (Is31)
                Xsd.Element<string>(GAEBTag.QU, tgNormalizedString4, ref s.qu);
            // Same UP gating as in tgItem_84, but DiscountPcnt is not handled for a sub
            // description.
            if (Xsd.Element<decimal?>(GAEBTag.UP, tgPreisanteil, ref s.up))
            {
                Xsd.Element<decimal?>(GAEBTag.UPComp1, tgPreisanteil, ref s.upcomp1);
                Xsd.Element<decimal?>(GAEBTag.UPComp2, tgPreisanteil, ref s.upcomp2);
                Xsd.Element<decimal?>(GAEBTag.UPComp3, tgPreisanteil, ref s.upcomp3);
                Xsd.Element<decimal?>(GAEBTag.UPComp4, tgPreisanteil, ref s.upcomp4);
                Xsd.Element<decimal?>(GAEBTag.UPComp5, tgPreisanteil, ref s.upcomp5);
                Xsd.Element<decimal?>(GAEBTag.UPComp6, tgPreisanteil, ref s.upcomp6);
            }
        }
        protected void tgTextComplement_84(ref Def.TextComplement tc)
        {
            // The caller's flag is saved, for example true while tgBoQText_84 reads 3.3, and
            // cleared for the body of the complement. Finally restores it, so the caller still
            // sees its own setting after this returns or throws.
            bool Backup = TextComplementOnly;
            try
            {
                TextComplementOnly = false;
                // A choice between ComplBodyDec and ComplBodyInt comes first, then the ComplBody
                // text.
                Xsd.DoChoice(Xsd.InitChoice()
                    .Option<decimal?>(GAEBTag.ComplBodyDec, tgComplBodyDec, ref tc.complbodydec)
                    .Option<int?>(GAEBTag.ComplBodyInt, tgComplBodyInt, ref tc.complbodyint));
                Xsd.Element<Def.MLText>(GAEBTag.ComplBody, tgMLText, ref tc.complbody, true);
            }
            finally
            {
                TextComplementOnly = Backup;
            }
        }

        protected void tgTextComplement_84_Attribs(ref Def.TextComplement tc)
        {
            // Attribute handling is shared with the Lib variant.
            tgTextComplement_Lib_Attribs(ref tc);
        }

        protected void tgAward_85(ref Def.Award award)
        {
            Xsd.Element<Def.DP>(GAEBTag.DP, tgDP, ref award.dp, true);
            Xsd.Element<Def.AwardInfo>(GAEBTag.AwardInfo, tgAwardInfo, ref award.awardinfo);
            Xsd.Element<Def.CTR>(GAEBTag.CTR, tgCTR, ref award.ctr);
            AddTextListe(ref award.listAddtext);
            Xsd.Element<Def.BoQ>(GAEBTag.BoQ, tgBoQ, ref award.boq);
            Xsd.Element<Def.WgChange>(GAEBTag.WgChange, tgWgChange, ref award.wgchange);
        }

        protected void tgAwardInfo_85(ref Def.AwardInfo ai)
        {
            // CurLbl is handled only when the Cur call returns true.
            if (Xsd.Element<string>(GAEBTag.Cur, tgCur, ref ai.cur))
                Xsd.Element<string>(GAEBTag.CurLbl, tgCurLbl, ref ai.curlbl);
            Xsd.Element<Def.Date>(GAEBTag.BidDate, tgDate, ref ai.biddate);
            tgCashDiscounts(ref ai.cashdiscount, GAEBTag.CashDiscount);
            // Here CtlgAssign is limited to 3.3 and later, while tgBoQCtgy_85 and tgBoQInfo_85
            // handle it for every version.
            if (schemaVersion >= Def.GAEB.Schema.Version.E3_3)
                Xsd.ElementListe<Def.CtlgAssign>(GAEBTag.CtlgAssign, tgCtlgAssign, ref ai.listCtlgassign);
        }

        protected void tgBoQCtgy_85(ref Def.BoQCtgy b)
        {
            Xsd.Element<Def.MLText>(GAEBTag.LblTx, tgMLText, ref b.lbltx, true);
            // ALNBSerNo is handled only after an ALNBGroupNo.
            if (Xsd.Element<uint?>(GAEBTag.ALNBGroupNo, tgALNGroupNo, ref b.alnbgroupno))
                Xsd.Element<uint?>(GAEBTag.ALNBSerNo, tgALNSerNo, ref b.alnbserno, true);
            Xsd.ElementListe<Def.CtlgAssign>(GAEBTag.CtlgAssign, tgCtlgAssign, ref b.listCtlgassign);
            Xsd.Element<Def.BoQBody>(GAEBTag.BoQBody, tgBoQBody, ref b.boqbody);
            Xsd.Element<Def.Totals>(GAEBTag.Totals, tgTotals, ref b.totals);
            Xsd.Element<Def.AlterBidStatus?>(GAEBTag.AlterBidStatus, tgAlterBidStatus, ref b.alterbidstatus);
        }

        protected void tgBoQInfo_85(ref Def.BoQInfo b)
        {
            Xsd.Element<string>(GAEBTag.Name, tgNormalizedString20, ref b.name, true);
            Xsd.Element<string>(GAEBTag.LblBoQ, tgNormalizedString60, ref b.lblboq, true);
            Xsd.Element<Def.Date>(GAEBTag.Date, tgDate, ref b.date);
            Xsd.Element<Def.OutlCompl?>(GAEBTag.OutlCompl, tgOutlCompl, ref b.outlcompl, true);
            Xsd.ElementListe<Def.BoQBkdn>(GAEBTag.BoQBkdn, tgBoQBkdn, ref b.boqbkdn);
            // The six label slots are handled whenever NoUPComps is present, whatever its value.
            // b.lblupcomp must therefore hold at least six entries, indexes 0 to 5, before these
            // lines run.
            if (Xsd.Element<uint?>(GAEBTag.NoUPComps, tgNoUPComps, ref b.noupcomps))
            {
                Xsd.Element<Def.LblUPComp>(GAEBTag.LblUPComp1, tgLblUpComp, ref b.lblupcomp[0]);
                Xsd.Element<Def.LblUPComp>(GAEBTag.LblUPComp2, tgLblUpComp, ref b.lblupcomp[1]);
                Xsd.Element<Def.LblUPComp>(GAEBTag.LblUPComp3, tgLblUpComp, ref b.lblupcomp[2]);
                Xsd.Element<Def.LblUPComp>(GAEBTag.LblUPComp4, tgLblUpComp, ref b.lblupcomp[3]);
                Xsd.Element<Def.LblUPComp>(GAEBTag.LblUPComp5, tgLblUpComp, ref b.lblupcomp[4]);
                Xsd.Element<Def.LblUPComp>(GAEBTag.LblUPComp6, tgLblUpComp, ref b.lblupcomp[5]);
            }
            Xsd.Element<string>(GAEBTag.LblTime, tgNormalizedString20, ref b.lbltime);
            Xsd.ElementListe<Def.CtlgAssign>(GAEBTag.CtlgAssign, tgCtlgAssign, ref b.listCtlgassign);
            Xsd.Element<Def.Totals>(GAEBTag.Totals, tgTotals, ref b.totals);
            Xsd.ElementListe<Def.Ctlg>(GAEBTag.Ctlg, tgCtlg, ref b.listCtlg);
            Xsd.Element<Def.QtyDetermInfo>(GAEBTag.QtyDetermInfo, tgQtyDetermInfo, ref b.qtydeterminfo);
        }

        protected void tgDescription_85(ref Def.Description desc)
        {
            // This version uses the 83 description layout, not tgDescription_84.
            tgDescription_83(ref desc);
        }

        protected void tgGAEB_85(ref Def.GAEB gaeb)
        {
            tgGAEB_80(ref gaeb);
        }
    }
}
