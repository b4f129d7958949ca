/*
 * Maps GAEB award-phase structures to and from XML through the shared Xsd object, which is a
 * reader when importing and checked with IsReader or a Reader type test. Each tg method calls
 * Xsd.Element, ElementListe or Attrib once per child, in schema order, with a flag saying whether
 * the item is required. Comparisons with schemaVersion leave out elements that older schema
 * releases lack. The legacy helpers act only while reading: they skip 3.1-only elements with one
 * reported error, accept plain text where marked-up text is expected, and hang nested lists onto
 * the previous list entry.
 */
using LanbeVio.FileOperations.AvaXml;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml
{
    internal partial class File : IDisposable
    {
        // Begin methods "tg+typename+_xx"
        #region "protected void tgTextComplement_Lib(ref TextComplement tc)"
        protected void tgTextComplement_Lib(ref TextComplement tc)
        {
            // The calls below follow the sequence of the complement element, so moving one changes
            // the order in which children are matched or emitted.
            Xsd.Element(GAEBTag.ComplCaption, tgMLText, ref tc.complcaption, false); // Optional 

            // Decimal and integer bodies are alternatives of one choice, so at most one of
            // complbodydec and complbodyint is filled.
            Xsd.DoChoice(Xsd.InitChoice(false)
                .Option(GAEBTag.ComplBodyDec, tgComplBodyDec, ref tc.complbodydec)
                .Option(GAEBTag.ComplBodyInt, tgComplBodyInt, ref tc.complbodyint)
                );

            // The text body is the only required child here; true makes its absence an error.
            Xsd.Element(GAEBTag.ComplBody, tgMLText, ref tc.complbody, true);

            Xsd.Element(GAEBTag.ComplTail, tgMLText, ref tc.compltail, false); // Optional

            // Catalogue assignments exist only from schema 3.3 on; for earlier versions the list
            // is neither read nor written.
            if (schemaVersion >= GAEB.Schema.Version.E3_3)
            { Xsd.ElementListe<Def.CtlgAssign>(GAEBTag.CtlgAssign, tgCtlgAssign, ref tc.listCtlgassign, false); }
        }

        /// <summary>
        /// Attribute side of the same element: MarkLbl and Kind are required, while ID, Empty and
        /// ArtChrIdent may be missing.
        /// </summary>
        protected void tgTextComplement_Lib_Attribs(ref TextComplement tc)
        {
            Xsd.Attrib(GAEBTag.ID, tgGUID, ref tc.id, false); // Optional 
            Xsd.Attrib(GAEBTag.MarkLbl, tgInteger, ref tc.marklbl, true);
            Xsd.Attrib(GAEBTag.Kind, tgAttKind, ref tc.kind, true);
            Xsd.Attrib(GAEBTag.Empty, tgYes, ref tc.empty, false);
            Xsd.Attrib(GAEBTag.ArtChrIdent, tgInteger, ref tc.artchrident, false);
        }
        #endregion

        private bool Is31 => schemaVersion == GAEB.Schema.Version.E3_1;
        /// <summary>
        /// Legacy skipping applies only when both conditions hold; writing a 3.1 file or reading
        /// any other version leaves the stream untouched.
        /// </summary>
        private bool IsReading31 => Xsd.IsReader() && Is31;

        /// <summary>
        /// The data phase whose layout is read and written. Schema 3.1 has no layout for the
        /// phases E82 and E84, which are treated as Unknown; every other phase, and every phase of
        /// the other schema releases, keeps its layout (the 3.1 export adapts the document after).
        /// </summary>
        private DP SchemaDataPhase => Is31 && inputDP is (DP.E82 or DP.E84)
            ? DP.Unknown
            : inputDP;

        private void ReadLegacyCommunication()
        {
            // Communication blocks in 3.1 input are consumed and dropped, and the message tells
            // the user they were not imported.
            SkipLegacyElement("Communication", "GAEB-Kommunikationsdaten (Fragen/Antworten) werden nicht übernommen.");
        }

        private void SkipLegacyElement(string name, string message)
        {
            // Does nothing unless reading 3.1 through a Reader, so callers can invoke it for every
            // schema version.
            if (!IsReading31 || Xsd is not Reader reader)
            {
                return;
            }

            bool skipped = false;
            // Repeats while the next element has the given name, so several consecutive
            // occurrences are all consumed; the false argument lets the loop stop without error
            // when no more follow.
            while (reader.xsrd.Element_Begin(name, false))
            {
                ((XsdReader)reader.xsrd).Element_End();
                skipped = true;
            }

            // The error is reported once however many elements were skipped, and not at all when
            // none were present.
            if (skipped)
            {
                Xsd.Error(name, false, message);
            }
        }

        /// <summary>
        /// Reads text that may be plain or marked up in 3.1 files.
        /// </summary>
        private void tgLegacyPlainText(ref MLText text)
        {
            // A '<' in the raw content means child markup, so the normal MLText parser handles it;
            // for example "a <b>x</b>" goes through tgMLText, while "plain" takes the string path.
            if (Xsd is Reader reader && reader.xsrd.Reader.XmlContent()?.Contains('<') == true)
            {
                tgMLText(ref text);
                return;
            }

            string value = null;
            tgNormalizedString60(ref value);
            // Plain text becomes an MLText with a single span holding the whole string, so later
            // code sees the same shape as parsed markup.
            text = new MLText
            {
                content =
                [
                    new TextContent.Span { text = value }
                ]
            };
        }

        /// <summary>
        /// Collects list items until a tag other than li, ul or ol appears; that tag is left for
        /// the caller. The list is created lazily and stays null when no item was read.
        /// </summary>
        private void ReadLegacyList(ref System.Collections.Generic.List<TextContent.ListEntry> entries)
        {
            // The loop only runs while reading; otherwise it exits at once.
            while (Xsd is Reader reader)
            {
                switch (reader.GetTag())
                {
                    case GAEBTag.li:
                        {
                            TextContent.ListEntry entry = null;
                            Xsd.Element(GAEBTag.li, tgli, ref entry, true);
                            (entries ??= []).Add(entry);
                            // continue returns to the while to inspect the next tag; only the
                            // fall-through after the switch reaches break.
                            continue;
                        }

                    case GAEBTag.ul:
                        {
                            TextContent.UnorderedList list = null;
                            Xsd.Element(GAEBTag.ul, tgul, ref list, true);
                            AddLegacyNestedList(ref entries, list);
                            continue;
                        }

                    case GAEBTag.ol:
                        {
                            TextContent.OrderedList orderedList = null;
                            Xsd.Element(GAEBTag.ol, tgol, ref orderedList, true);
                            AddLegacyNestedList(ref entries, orderedList);
                            continue;
                        }
                }

                break;
            }
        }

        /// <summary>
        /// A nested list belongs to the preceding item. For a ul arriving before any li, an empty
        /// entry is created first, giving one entry whose content is that list.
        /// </summary>
        private static void AddLegacyNestedList(ref System.Collections.Generic.List<TextContent.ListEntry> entries, TextContent nested)
        {
            entries ??= [];
            if (entries.Count == 0)
            {
                entries.Add(new TextContent.ListEntry());
            }

            // entries is non-empty here, so the index-from-end access always finds an entry.
            TextContent.ListEntry last = entries[^1];
            (last.content ??= []).Add(nested);
        }

        #region "protected void tgAward_80(ref award awar)" 
        /// <summary>
        /// Sequence of the award element; the data phase is required and comes first, everything
        /// after it may be absent.
        /// </summary>
        protected void tgAward_80(ref Award award)
        {
            Xsd.Element(GAEBTag.DP, tgDP, ref award.dp, true);

            Xsd.Element(GAEBTag.AwardInfo, tgAwardInfo, ref award.awardinfo, false);       // Optional 

            Xsd.Element(GAEBTag.OWN, tgOWN, ref award.own, false);               // Optional

            Xsd.ElementListe<Requester>(GAEBTag.Requester, tgRequester, ref award.listRequester, false);

            Xsd.Element(GAEBTag.CTR, tgCTR, ref award.ctr, false);                   // Optional 

            // Site records go through VerbundListe with the CnstSite tag; false marks the list as
            // optional.
            Xsd.VerbundListe(false, ref award.listSite, tgSite,
                 GAEBTag.CnstSite);

            AddTextListe(ref award.listAddtext); // Optional 
            Xsd.Element(GAEBTag.BoQ, tgBoQ, ref award.boq, false);                   // Optional 
            Xsd.Element(GAEBTag.WgChange, tgWgChange, ref award.wgchange, false);               // Optional 
        }
        #endregion

        #region "protected void tgAwardInfo_80(ref awardinfo awai)"
        protected void tgAwardInfo_80(ref AwardInfo ai)
        {
            Xsd.Element(GAEBTag.BoQID, tgGUID, ref ai.ptboqid, false);
            Xsd.Element(GAEBTag.Cat, tgCat, ref ai.cat, false);
            Xsd.Element(GAEBTag.SpecialType, tgSpecialType, ref ai.specialtype, false);
            // Element returns whether the element was present, so the currency label is only
            // handled when a currency exists.
            if(Xsd.Element(GAEBTag.Cur, tgCur, ref ai.cur, false)) 
                Xsd.Element(GAEBTag.CurLbl, tgCurLbl, ref ai.curlbl, false);
            Xsd.Element(GAEBTag.BidDate, tgDate, ref ai.biddate, false);
            // Opening time is only considered when an opening date was found.
            if(Xsd.Element(GAEBTag.OpenDate, tgDate, ref ai.opendate, false)) 
                Xsd.Element(GAEBTag.OpenTime, tgTime, ref ai.opentime, false);
            Xsd.Element(GAEBTag.EvalEnd, tgDate, ref ai.evalend, false);
            Xsd.Element(GAEBTag.SubmLoc, tgNormalizedString60, ref ai.submloc, false);
            Xsd.Element(GAEBTag.CnstStart, tgDate, ref ai.cnststart, false);
            Xsd.Element(GAEBTag.CnstEnd, tgDate, ref ai.cnstend, false);
            Xsd.Element(GAEBTag.ContrNo, tgNormalizedString20, ref ai.contrno, false);
            Xsd.Element(GAEBTag.ContrDate, tgDate, ref ai.contrdate, false);
            Xsd.Element(GAEBTag.AcceptType, tgNormalizedString60, ref ai.accepttype, false);
            Xsd.Element(GAEBTag.AcceptDate, tgDate, ref ai.acceptdate, false);
            Xsd.Element(GAEBTag.WarrDur, tgWarrDur, ref ai.warrdur, false);
            Xsd.Element(GAEBTag.WarrUnit, tgWarrUnit, ref ai.warrunit, false);
            Xsd.Element(GAEBTag.WarrEnd, tgDate, ref ai.warrend, false);
            Xsd.Element(GAEBTag.PerformPcnt, tgDecimal_9_6, ref ai.performpcnt, false);
            Xsd.Element(GAEBTag.WarrantPcnt, tgDecimal_9_6, ref ai.warrantpcnt, false);
            Xsd.ElementListe<COInfo>(GAEBTag.COInfo, tgCOInfo, ref ai.listCoinfo, false);
            Xsd.Element(GAEBTag.MaintInfo, tgMaintInfo, ref ai.maintinfo, false);
            // Cash discounts use a helper given the tag name instead of a direct Element call.
            tgCashDiscounts(ref ai.cashdiscount, GAEBTag.CashDiscount);
            if (schemaVersion >= GAEB.Schema.Version.E3_3)
            { Xsd.ElementListe<Def.CtlgAssign>(GAEBTag.CtlgAssign, tgCtlgAssign, ref ai.listCtlgassign, false); }
        }
        #endregion

        #region "protected void tgBoQCtgy_80(ref BoQCtgy bc)"
        protected void tgBoQCtgy_80(ref BoQCtgy b)
        {
            Xsd.Element(GAEBTag.LblTx, tgMLText, ref b.lbltx, true);
            Xsd.ElementListe(GAEBTag.CPVCode, tgCPVCode, ref b.listCPVcode, false);
            // A change-order status is required, but only once a change-order number is present.
            if(Xsd.Element(GAEBTag.CONo, tgCONo, ref b.cono, false))
                Xsd.Element(GAEBTag.COStatus, tgCOStatus, ref b.costatus, true);
            // The serial number is required and acceptance optional, both only inside an existing
            // group number.
            if(Xsd.Element(GAEBTag.ALNBGroupNo, tgALNGroupNo, ref b.alnbgroupno, false))
            {
                Xsd.Element(GAEBTag.ALNBSerNo, tgALNSerNo, ref b.alnbserno, true);
                Xsd.Element(GAEBTag.Accepted, tgAccepted, ref b.accepted, false);
            }
            Xsd.Element(GAEBTag.NotApplBoQ, tgNotAppl, ref b.notapplboq, false);
            Xsd.ElementListe<CtlgAssign>(GAEBTag.CtlgAssign, tgCtlgAssign, ref b.listCtlgassign, false);
            Xsd.Element(GAEBTag.BoQBody, tgBoQBody, ref b.boqbody, false);
            Xsd.Element(GAEBTag.Totals, tgTotals, ref b.totals, false);
            Xsd.Element(GAEBTag.AlterBidStatus, tgAlterBidStatus, ref b.alterbidstatus, false);
        }
        #endregion

        #region "protected void tgBoQInfo_80(ref boqinfo boqi)"
        protected void tgBoQInfo_80(ref BoQInfo b)
        {
            Xsd.Element(GAEBTag.Name, tgNormalizedString20, ref b.name, true);
            Xsd.Element(GAEBTag.LblBoQ, tgNormalizedString60, ref b.lblboq, true);
            Xsd.ElementListe(GAEBTag.CPVCode, tgCPVCode, ref b.listCPVcode, false);
            if(Xsd.Element(GAEBTag.CONo, tgCONo, ref b.cono, false))
                Xsd.Element(GAEBTag.COStatus, tgCOStatus, ref b.costatus, true);
            Xsd.Element(GAEBTag.Date, tgDate, ref b.date, false);
            Xsd.Element(GAEBTag.OutlCompl, tgOutlCompl, ref b.outlcompl, true);
            Xsd.ElementListe(GAEBTag.BoQBkdn, tgBoQBkdn, ref b.boqbkdn, false);
            // The six unit-price component labels are handled only when their count is present;
            // lblupcomp must already hold at least six slots, indexed 0 to 5.
            if(Xsd.Element(GAEBTag.NoUPComps, tgNoUPComps, ref b.noupcomps, false))
            {
                Xsd.Element(GAEBTag.LblUPComp1, tgLblUpComp, ref b.lblupcomp[0], false);
                Xsd.Element(GAEBTag.LblUPComp2, tgLblUpComp, ref b.lblupcomp[1], false);
                Xsd.Element(GAEBTag.LblUPComp3, tgLblUpComp, ref b.lblupcomp[2], false);
                Xsd.Element(GAEBTag.LblUPComp4, tgLblUpComp, ref b.lblupcomp[3], false);
                Xsd.Element(GAEBTag.LblUPComp5, tgLblUpComp, ref b.lblupcomp[4], false);
                Xsd.Element(GAEBTag.LblUPComp6, tgLblUpComp, ref b.lblupcomp[5], false);
            }
            Xsd.Element(GAEBTag.LblTime, tgNormalizedString20, ref b.lbltime, false);
            Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref b.listCtlgassign, false);
            Xsd.Element(GAEBTag.Totals, tgTotals, ref b.totals, false);
            Xsd.ElementListe(GAEBTag.Ctlg, tgCtlg, ref b.listCtlg, false);
            Xsd.ElementListe(GAEBTag.CostType, tgCostType, ref b.listCosttype, false);
            Xsd.Element(GAEBTag.QtyDetermInfo, tgQtyDetermInfo, ref b.qtydeterminfo, false);
        }
        #endregion

        #region "protected void tgGAEB_80(ref gaeb gae)" 
        /// <summary>
        /// Root content for this phase: an optional award followed by optional additional texts.
        /// </summary>
        protected void tgGAEB_80(ref GAEB gaeb)
        {
            Xsd.Element(GAEBTag.Award, tgAward, ref gaeb.award, false); // Optional 
            AddTextListe(ref gaeb.listAddtext); // Optional 
        }
        #endregion

    }
}
