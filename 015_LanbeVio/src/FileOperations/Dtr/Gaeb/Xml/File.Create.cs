/*
 * Describes the GAEB XML layout of BoQ categories, items, markup items, sub-descriptions, lot
 * groups, wage changes, quantity determination and master-agreement items as calls on the shared
 * Xsd helper. Each tg method takes its target by ref and calls Xsd.Create or Xsd.CreateSimple on
 * it. A complex method then registers attributes and handles child elements between
 * ComplexType_Begin and ComplexType_End, passing each child to another tg method as a delegate.
 * Several methods choose their body by SchemaDataPhase, and two item kinds handle a catalog
 * assignment list only from schema version E3_3 on. Simple types map a single enum, flag or string
 * value and report a mismatch through Xsd.Error.
 */
namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml
{
    using Def;
    partial class File
    {
        /// <summary>
        /// Categories take ID and RNoPart but, unlike tgItem and tgMarkupItem, no RNoIndex
        /// attribute. Attributes are registered before ComplexType_Begin, the same order every
        /// complex tg method here follows.
        /// </summary>
        protected void tgBoQCtgy(ref BoQCtgy b)
        {
            Xsd.Create(ref b);
            Xsd.Attrib(GAEBTag.ID, xsID, ref b.id);
            Xsd.Attrib(GAEBTag.RNoPart, tgRNoPart, ref b.rnopart);    //NCF62
            Xsd.ComplexType_Begin();
            // The body layout depends on the data phase. Z variants share the handler of their
            // base phase, and the three 86 phases share one handler. A phase not listed here uses
            // the library layout, as the item switch does.
            switch (SchemaDataPhase)
            {
                case DP.D80:    tgBoQCtgy_80(ref b);    break;
                case DP.D81:    tgBoQCtgy_81(ref b);    break;
                case DP.D82:    tgBoQCtgy_82(ref b);    break;
                case DP.D83:
                case DP.D83Z:   tgBoQCtgy_83(ref b);    break;
                case DP.D84:
                case DP.D84Z:   tgBoQCtgy_84(ref b);    break;
                case DP.D85:    tgBoQCtgy_85(ref b);    break;
                case DP.D86:
                case DP.D86ZR:
                case DP.D86ZE:  tgBoQCtgy_86(ref b);    break;
                case DP.D87:    tgBoQCtgy_87(ref b);    break;
                case DP.D89:    tgBoQCtgy_89(ref b);    break;
                case DP.D89B:   tgBoQCtgy_89B(ref b);   break;
                default:        tgBoQCtgy_Lib(ref b);   break;
            }
            // Closes the bracket opened before the switch, whichever phase handler ran, so Begin
            // and End stay paired for every phase.
            Xsd.ComplexType_End();
        }

        /// <summary>
        /// Enum receives one option per accepted value, each pairing a GAEB tag with its enum
        /// member; only AltAccept and BasReject are mapped.
        /// </summary>
        protected void tgAccepted(ref Accepted? a)   //DB-464
        {
            Xsd.CreateSimple(ref a);
            Xsd.Enum(ref a, ReaderWriter.EnumOption(GAEBTag.AltAccept, Accepted.AltAccept),
                            ReaderWriter.EnumOption(GAEBTag.BasReject, Accepted.BasReject));
        }

        /// <summary>
        /// Items add RNoIndex as a third attribute, with a trailing false argument, to the two
        /// attributes a category has.
        /// </summary>
        protected void tgItem(ref Item item)
        {
            Xsd.Create(ref item);
            Xsd.Attrib(GAEBTag.ID, xsID, ref item.id);
            Xsd.Attrib(GAEBTag.RNoPart, tgRNoPart, ref item.rnopart);           //NCF62
            Xsd.Attrib(GAEBTag.RNoIndex, tgRNoIndex, ref item.rnoindex, false);
            Xsd.ComplexType_Begin();
            // Same phase dispatch as tgBoQCtgy, with separate handlers for D89 and D89B.
            switch (SchemaDataPhase)
            {
                case DP.D80:    tgItem_80(ref item);    break;
                case DP.D81:    tgItem_81(ref item);    break;
                case DP.D82:    tgItem_82(ref item);    break;
                case DP.D83:
                case DP.D83Z:   tgItem_83(ref item);    break;
                case DP.D84:
                case DP.D84Z:   tgItem_84(ref item);    break;
                case DP.D85:    tgItem_85(ref item);    break;
                case DP.D86:
                case DP.D86ZR:
                case DP.D86ZE:  tgItem_86(ref item);    break;
                case DP.D87:    tgItem_87(ref item);    break;
                case DP.D89:    tgItem_89(ref item);    break;
                case DP.D89B:   tgItem_89B(ref item);   break;
                default:        tgItem_Lib(ref item);   break;
            }
            Xsd.ComplexType_End();
        }
        /// <summary>
        /// Two-value enum, mapped the same way as tgAccepted.
        /// </summary>
        protected void tgProvis(ref Provis? p)   //DB-466
        {
            Xsd.CreateSimple(ref p);
            Xsd.Enum(ref p, ReaderWriter.EnumOption(GAEBTag.WithoutTotal, Provis.WithoutTotal),
                            ReaderWriter.EnumOption(GAEBTag.WithTotal, Provis.WithTotal));
        }
        /// <summary>
        /// tgHourIt and tgKeyIt have identical bodies and both route the nullable flag through
        /// tgYesNo, so a change to the yes/no mapping belongs in tgYesNo.
        /// </summary>
        protected void tgHourIt(ref bool? b)   //DB-524
        {
            Xsd.CreateSimple(ref b);
            tgYesNo(ref b);
        }
        protected void tgKeyIt(ref bool? b)   //DB-552
        {
            Xsd.CreateSimple(ref b);
            tgYesNo(ref b);
        }
        protected void tgQtySplit(ref QtySplit q)   //DB-213
        {
            Xsd.Create(ref q);
            Xsd.ComplexType_Begin();
            // QtyPcnt and Qty are the two options of one choice, each with its own decimal format.
            Xsd.DoChoice(Xsd.InitChoice(true)
                         .Option(GAEBTag.QtyPcnt, tgDecimal_9_6, ref q.qtypcnt)
                         .Option(GAEBTag.Qty, tgDecimal_11_3, ref q.qty));
            // The CtlgAssign list comes after the choice, so it is handled whichever option was
            // taken.
            Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref q.listCtlgassign, false);
            Xsd.ComplexType_End();
        }

        protected void tgSubDescr(ref SubDescr s)   //DB-245
        {
            Xsd.Create(ref s);
            Xsd.ComplexType_Begin();
            // Unlike tgItem there is no D89 case here, so D89 falls to default; the D89B label is
            // written out but also reaches tgSubDescr_Lib.
            switch (SchemaDataPhase)
            {
                case DP.D80:    tgSubDescr_80(ref s);   break;
                case DP.D81:    tgSubDescr_81(ref s);   break;
                case DP.D82:    tgSubDescr_82(ref s);   break;
                case DP.D83:
                case DP.D83Z:   tgSubDescr_83(ref s);   break;
                case DP.D84:
                case DP.D84Z:   tgSubDescr_84(ref s);   break;
                case DP.D85:    tgSubDescr_85(ref s);   break;
                case DP.D86:
                case DP.D86ZR:
                case DP.D86ZE:  tgSubDescr_86(ref s);   break;
                case DP.D87:    tgSubDescr_87(ref s);   break;
                case DP.D89B:
                default:        tgSubDescr_Lib(ref s);  break;
            }
            Xsd.ComplexType_End();
        }

        protected void tgProduct(ref Product p)   //DB-445
        {
            Xsd.Create(ref p);
            Xsd.ComplexType_Begin();
            // Product children are handled in this order: address, additional texts through
            // AddTextListe, then articles.
            Xsd.Element(GAEBTag.Address, tgAddress, ref p.address, false);   //DB-17
            AddTextListe(ref p.listAddtext);
            Xsd.ElementListe(GAEBTag.Article, tgArticle, ref p.listArticle, false);
            Xsd.ComplexType_End();
        }
        protected void tgArticle(ref Article a)   //DB-306
        {
            Xsd.Create(ref a);
            Xsd.ComplexType_Begin();
            // Every child call of Article passes false, unlike the true arguments in
            // tgCostApproach.
            Xsd.Element(GAEBTag.Brand, tgNormalizedString60, ref a.brand, false);
            Xsd.Element(GAEBTag.ArtNo, tgNormalizedString15, ref a.artno, false);
            Xsd.Element(GAEBTag.Qty, tgDecimal_11_3, ref a.qty, false);
            Xsd.Element(GAEBTag.QU, tgNormalizedString4, ref a.qu, false);
            Xsd.Element(GAEBTag.ArtOutline, tgMLText, ref a.artoutline, false);  //DB-29
            AddTextListe(ref a.listAddtext);   //DB-303
            Xsd.ComplexType_End();
        }
        protected void tgCostApproach(ref CostApproach ca)   //DB-116
        {
            Xsd.Create(ref ca);
            // Key is the only attribute. CostApproachQty and Value pass true, while CostApproachQU
            // and Performance pass false.
            Xsd.Attrib(GAEBTag.Key, tgNormalizedString, ref ca.key);
            Xsd.ComplexType_Begin();
            Xsd.Element(GAEBTag.CostApproachQty, tgDecimal_13_3, ref ca.costapproachqty, true);
            Xsd.Element(GAEBTag.CostApproachQU, tgNormalizedString4, ref ca.costapproachqu, false);
            Xsd.Element(GAEBTag.Performance, tgDecimal_13_3, ref ca.performance, false);
            Xsd.Element(GAEBTag.Value, tgDecimal_13_3, ref ca.value, true);
            Xsd.ComplexType_End();
        }
        /// <summary>
        /// Markup items carry the same three attributes as items and use the same phase dispatch,
        /// including separate D89 and D89B handlers.
        /// </summary>
        protected void tgMarkupItem(ref MarkupItem m)
        {
            Xsd.Create(ref m);
            Xsd.Attrib(GAEBTag.ID, xsID, ref m.id);
            Xsd.Attrib(GAEBTag.RNoPart, tgRNoPart, ref m.rnopart);    //NCF62
            Xsd.Attrib(GAEBTag.RNoIndex, tgRNoIndex, ref m.rnoindex, false);
            Xsd.ComplexType_Begin();
            switch (SchemaDataPhase)
            {
                case DP.D80:    tgMarkupItem_80(ref m);     break;
                case DP.D81:    tgMarkupItem_81(ref m);     break;
                case DP.D82:    tgMarkupItem_82(ref m);     break;
                case DP.D83:
                case DP.D83Z:   tgMarkupItem_83(ref m);     break;
                case DP.D84:
                case DP.D84Z:   tgMarkupItem_84(ref m);     break;
                case DP.D85:    tgMarkupItem_85(ref m);     break;
                case DP.D86:
                case DP.D86ZR:
                case DP.D86ZE:  tgMarkupItem_86(ref m);     break;
                case DP.D87:    tgMarkupItem_87(ref m);     break;
                case DP.D89:    tgMarkupItem_89(ref m);     break;
                case DP.D89B:   tgMarkupItem_89B(ref m);    break;
                default:        tgMarkupItem_Lib(ref m);    break;
            }
            Xsd.ComplexType_End();
        }
        protected void tgMarkupSubQty(ref MarkupSubQty m)   //DB-324
        {
            Xsd.Create(ref m);
            Xsd.ComplexType_Begin();
            // RefItem is called without the trailing flag that SubQty passes as false.
            Xsd.Element(GAEBTag.RefItem, tgRefItem, ref m.refitem);
            Xsd.Element(GAEBTag.SubQty, tgDecimal_11_3, ref m.subqty, false);
            Xsd.ComplexType_End();
        }
        protected void tgLotGrp(ref LotGrp l)   //DB-553
        {
            // Lot groups have only an ID attribute.
            Xsd.Create(ref l);
            Xsd.Attrib(GAEBTag.ID, xsID, ref l.id);
            Xsd.ComplexType_Begin();
            // Only D83 and D84 (with their Z variants), D89 and D89B have their own layouts. Every
            // other phase, D80 to D82 and D85 to D87 included, uses tgLotGrp_Lib.
            switch (SchemaDataPhase)
            {
                case DP.D83:
                case DP.D83Z:   tgLotGrp_83(ref l);     break;
                case DP.D84:
                case DP.D84Z:   tgLotGrp_84(ref l);     break;
                case DP.D89:    tgLotGrp_89(ref l);     break;
                case DP.D89B:   tgLotGrp_89B(ref l);    break;
                default:        tgLotGrp_Lib(ref l);    break;
            }
            Xsd.ComplexType_End();
        }
        #region E3093

        /// <summary>
        /// Handles one entry of the wage-change list and is passed to VerbundListe as its callback.
        /// It opens no complex type of its own, so its elements fall inside the one opened by
        /// tgWgChange.
        /// </summary>
        protected bool tgWgChangeItem(ref WgChangeItem wci)   //DB-559
        {
            Xsd.Create(ref wci);
            // Offers four reference kinds into wci.listObject. The RefLotNo tag is paired with
            // RefBoQCtgy and RefLotGrNo with RefLotGrp. The rate is handled only when ChoiceList
            // returns true, and that same bool is the method's result.
            if (Xsd.ChoiceList(false, ref wci.listObject,
                ReaderWriter.ListOptionElement<RefBoQ>(GAEBTag.RefBoQ, tgRefBoQ),
                ReaderWriter.ListOptionElement<RefBoQCtgy>(GAEBTag.RefLotNo, tgRefBoQCtgy),
                ReaderWriter.ListOptionElement<RefLotGrp>(GAEBTag.RefLotGrNo, tgRefLotGrp),
                ReaderWriter.ListOptionElement<RefItem>(GAEBTag.RefItem, tgRefItem)))
            {
                Xsd.Element(GAEBTag.WgChangeRate, tgDecimal_6_4, ref wci.wgchangerate, false);
                return true;
            }
            return false;
        }
        protected void tgWgChange(ref WgChange w)   //DB-547
        {
            Xsd.Create(ref w);
            Xsd.ComplexType_Begin();
            Xsd.Element(GAEBTag.LblRefWage, tgNormalizedString120, ref w.lblrefwage);
            Xsd.Element(GAEBTag.RedPriceComp, tgDecimal_9_6, ref w.redpricecomp, false);
            // These four tags are the same as the options in tgWgChangeItem's ChoiceList, so both
            // lists must change together when a reference kind is added.
            Xsd.VerbundListe(true, ref w.listWgchange, tgWgChangeItem,
                GAEBTag.RefBoQ, GAEBTag.RefLotNo, GAEBTag.RefLotGrNo, GAEBTag.RefItem);
            Xsd.ComplexType_End();
        }

        protected void tgAlterBidStatus(ref AlterBidStatus? abs)   //DB-077
        {
            Xsd.CreateSimple(ref abs);
            // Four-value enum, one option per AlterBidStatus member.
            Xsd.Enum(ref abs, ReaderWriter.EnumOption(GAEBTag.Identical, AlterBidStatus.Identical),
                              ReaderWriter.EnumOption(GAEBTag.N_A, AlterBidStatus.N_A),
                              ReaderWriter.EnumOption(GAEBTag.Modified, AlterBidStatus.Modified),
                              ReaderWriter.EnumOption(GAEBTag.New, AlterBidStatus.New));
        }

        protected void tgQTakeoff(ref string qtakeoff)   //DB-117
        {
            // No Create call and no complex type: the whole string goes through the Row attribute
            // and is checked by tgQTakeoffRow.
            Xsd.Attrib(GAEBTag.Row, tgQTakeoffRow, ref qtakeoff);
        }

        protected void tgQDetermItem(ref QDetermItem qd)   //DB-283
        {
            Xsd.Create(ref qd);
            Xsd.ComplexType_Begin();
            Xsd.Element(GAEBTag.QTakeoff, tgQTakeoff, ref qd.qtakeoff);
            Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref qd.listCtlgassign, false);
            Xsd.ComplexType_End();
        }
        
        protected void tgQTakeoffRow(ref string s)
        {
            Xsd.CreateSimple(ref s);
            tgNormalizedString(ref s);
		    // After normalization the value must be exactly 80 characters: 2 spaces, then 9
		    // spaces, then 69 characters other than a line break. The first 11 characters must
		    // therefore be spaces, so a 79-character row, or one with a non-space in the fifth
		    // position, goes to Xsd.Error. Regex.IsMatch throws on a null input, so s must not be
		    // null here.
		    if (!System.Text.RegularExpressions.Regex.IsMatch(s, "^ {2,2} {9,9}.{69,69}$"))
            {
                Xsd.Error("tgQTakeoffRow", true, "Wert ungültig {0}!", s);
            }
        }
        protected void tgQtyDeterm(ref QtyDeterm q)   //DB-232
        {
            Xsd.Create(ref q);
            Xsd.ComplexType_Begin();
            // Qty is followed by a list of QDetermItem entries, each holding one takeoff row and
            // its catalog assignments.
            Xsd.Element(GAEBTag.Qty, tgDecimal_11_3, ref q.qty, false);
            Xsd.ElementListe(GAEBTag.QDetermItem, tgQDetermItem, ref q.listQDetermitem, false);
            Xsd.ComplexType_End();
        }
        protected void tgBidUpDownPct(ref decimal? d)   //DB-70
        {
            // Named simple type whose only work is tgDecimal_9_6; it has the same shape as
            // tgHourIt.
            Xsd.CreateSimple(ref d);
            tgDecimal_9_6(ref d);
        }
        protected void tgIndivAgrInfo(ref IndivAgrInfo ind)
        {
            Xsd.Create(ref ind);
            Xsd.ComplexType_Begin();
            // Two person names as 80-character normalized strings, then the construction site
            // location as multilingual text.
            Xsd.Element(GAEBTag.InfoPerson, tgNormalizedString80, ref ind.infoperson, false);
            Xsd.Element(GAEBTag.AttestPerson, tgNormalizedString80, ref ind.attestperson, false);
            Xsd.Element(GAEBTag.CnstSiteLoc, tgMLText, ref ind.cnstsiteloc, false);
            Xsd.ComplexType_End();
        }

        protected void tgMastAgrItems(ref MastAgrItems m)
        {
            Xsd.Create(ref m);
            Xsd.ComplexType_Begin();
            // Collects four item kinds into one mixed listObject. Unlike tgWgChangeItem, the bool
            // returned by ChoiceList is ignored here.
            Xsd.ChoiceList(false, ref m.listObject,
                ReaderWriter.ListOptionElement<HourItem>(GAEBTag.HourItem, tgHourItem),
                ReaderWriter.ListOptionElement<MaterialItem>(GAEBTag.MaterialItem, tgMaterialItem),
                ReaderWriter.ListOptionElement<MarkupItemOWN>(GAEBTag.MarkupItemOWN, tgMarkupItemOWN),
                ReaderWriter.ListOptionElement<MarkupItemCTR>(GAEBTag.MarkupItemCTR, tgMarkupItemCTR));
            Xsd.ComplexType_End();
        }
        #endregion
        #region Techn. Vertrag V4.0

        protected void tgQUHour(ref string s)
        {
		    Xsd.CreateSimple(ref s);
		    // The value is normalized first and must then equal "h" exactly. The comparison is
		    // ordinal and case-sensitive, so "H" fails, and a null value fails as well.
		    tgNormalizedString4(ref s);
		    if (s != "h")
            {
		    	Xsd.Error("tgQUHour", true, "Wert muss h sein {0}!", s);
		    }
		}

        protected void tgHourItem(ref HourItem h)
        {
            Xsd.Create(ref h);
            Xsd.Attrib(GAEBTag.ID, xsID, ref h.id);
            Xsd.Attrib(GAEBTag.RNoPart, tgRNoPart, ref h.rnopart);
            Xsd.Attrib(GAEBTag.RNoIndex, tgRNoIndex, ref h.rnoindex, false);
            Xsd.ComplexType_Begin();
            // Child order is the MarkupIt flag, a choice of PredQty or BillQty, QU (which must be
            // h), UP, IT, Description, and then CtlgAssign.
            Xsd.Element(GAEBTag.MarkupIt, tgYesNo, ref h.markupit, false);
            Xsd.DoChoice(
                Xsd.InitChoice(false)
                .Option(GAEBTag.PredQty, tgDecimal_11_3, ref h.predqty)
                .Option(GAEBTag.BillQty, tgDecimal_11_3, ref h.billqty));
            Xsd.Element(GAEBTag.QU, tgQUHour, ref h.qu, false);
            Xsd.Element(GAEBTag.UP, tgPreisanteil, ref h.up, false);
            Xsd.Element(GAEBTag.IT, tgDecimal_13_2, ref h.it, false);
            Xsd.Element(GAEBTag.Description, tgDescription, ref h.description, false);
            // For schema versions before E3_3 this method neither visits nor changes
            // listCtlgassign.
            if (schemaVersion >= Def.GAEB.Schema.Version.E3_3)
                Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref h.listCtlgassign, false);
            Xsd.ComplexType_End();
        }
        
        protected void tgMaterialItem(ref MaterialItem m)
        {
            Xsd.Create(ref m);
            Xsd.Attrib(GAEBTag.ID, xsID, ref m.id);
            Xsd.Attrib(GAEBTag.RNoPart, tgRNoPart, ref m.rnopart);
            Xsd.Attrib(GAEBTag.RNoIndex, tgRNoIndex, ref m.rnoindex, false);
            Xsd.ComplexType_Begin();
            // Same three attributes as HourItem. The children are a predicted total, the
            // description, and a surcharge or discount percentage through tgBidUpDownPct.
            Xsd.Element(GAEBTag.PredIT, tgDecimal_13_2, ref m.predit, false);
            Xsd.Element(GAEBTag.Description, tgDescription, ref m.description, false);
            Xsd.Element(GAEBTag.BidUpDownPct, tgBidUpDownPct, ref m.bidupdownpct, false);
            // Same version gate as in tgHourItem: below E3_3, listCtlgassign is left untouched.
            if (schemaVersion >= Def.GAEB.Schema.Version.E3_3)
                Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref m.listCtlgassign, false);
            Xsd.ComplexType_End();
        }
        #endregion
    }
}
