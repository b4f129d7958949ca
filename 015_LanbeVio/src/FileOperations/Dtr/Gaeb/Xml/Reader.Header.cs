/*
 * Maps the header-related parts of a GAEB XML document onto the model types through one set of
 * methods per element type, which run both when reading and when writing, as the IsReader check in
 * tgBank shows. Simple types go through Xsd.Enum, which pairs each GAEB tag with an enum member,
 * or through a normalizing reader followed by a value check that reports via Xsd.Error. Complex
 * types follow a fixed pattern: Xsd.Create on the target, Xsd.ComplexType_Begin, child Element,
 * ElementListe or DoChoice calls in a fixed sequence, then Xsd.ComplexType_End. Several methods
 * branch on shared state (Is31, IsReading31, SchemaDataPhase, schemaVersion), so the same model
 * can produce different element sets per GAEB version or data phase.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml
{
    internal partial class File
    {
        #region tgCOStatusxx

        /// <summary>
        /// Unlike most enum readers below, first calls Xsd.CreateSimple on the nullable target
        /// before matching one of eight status tags.
        /// </summary>
        protected void tgCOStatus(ref COStatus? co)
        {
            Xsd.CreateSimple(ref co);
            Xsd.Enum(ref co,
                     ReaderWriter.EnumOption(GAEBTag.Recog, COStatus.Recog),
                     ReaderWriter.EnumOption(GAEBTag.Filed, COStatus.Filed),
                     ReaderWriter.EnumOption(GAEBTag.Offered, COStatus.Offered),
                     ReaderWriter.EnumOption(GAEBTag.Withdrawn, COStatus.Withdrawn),
                     ReaderWriter.EnumOption(GAEBTag.Rejected, COStatus.Rejected),
                     ReaderWriter.EnumOption(GAEBTag.ObjToRecj, COStatus.ObjToRecj),
                     ReaderWriter.EnumOption(GAEBTag.FormAckn, COStatus.FormAckn),
                     ReaderWriter.EnumOption(GAEBTag.Approved, COStatus.Approved));
        }

        #endregion

        #region tgMaintypPF

        /// <summary>
        /// Maps five maintenance tags to MaintType; Xsd.Enum is called without a preceding
        /// CreateSimple.
        /// </summary>
        protected void tgMaintType(ref MaintType? mt)
        {
            Xsd.Enum(ref mt,
                     ReaderWriter.EnumOption(GAEBTag.Maint, MaintType.Maint),
                     ReaderWriter.EnumOption(GAEBTag.Repair, MaintType.Repair),
                     ReaderWriter.EnumOption(GAEBTag.Modern, MaintType.Modern),
                     ReaderWriter.EnumOption(GAEBTag.Warr, MaintType.Warr),
                     ReaderWriter.EnumOption(GAEBTag.Cancelorder, MaintType.Cancelorder));
        }

        #endregion

        #region tgProcessType

        protected void tgProcessType(ref ProcessType? pt)
        {
            Xsd.Enum(ref pt,
                     ReaderWriter.EnumOption(GAEBTag.StandCon, ProcessType.StandCon),
                     ReaderWriter.EnumOption(GAEBTag.InsurClaim, ProcessType.InsurClaim),
                     ReaderWriter.EnumOption(GAEBTag.InvoicToTen, ProcessType.InvoicToTen),
                     ReaderWriter.EnumOption(GAEBTag.FinApartInsp, ProcessType.FinApartInsp),
                     ReaderWriter.EnumOption(GAEBTag.ThirdPartyBill, ProcessType.ThirdPartyBill));
        }

        #endregion

        #region tgContrLaw

        protected void tgContrLaw(ref ContrLaw? cl)
        {
          Xsd.Enum(ref cl,
                   ReaderWriter.EnumOption(GAEBTag.OwnForOwn, ContrLaw.OwnForOwn),
                   ReaderWriter.EnumOption(GAEBTag.OwnForThi, ContrLaw.OwnForThi),
                   ReaderWriter.EnumOption(GAEBTag.ThiForThi, ContrLaw.ThiForThi));
        }

        #endregion

        #region tgDeadline

        protected void tgDeadline(ref Deadline? d)
        {
          Xsd.Enum(ref d,
                   ReaderWriter.EnumOption(GAEBTag.Imm, Deadline.Imm),
                   ReaderWriter.EnumOption(GAEBTag.Rush, Deadline.Rush),
                   ReaderWriter.EnumOption(GAEBTag.AsArr, Deadline.AsArr));
        }

        #endregion

        #region tgMaintInfo

        /// <summary>
        /// MaintType and ProcessType are passed true as the last argument, the other four false.
        /// </summary>
        protected void tgMaintInfo(ref MaintInfo maintinfo)
        {
          Xsd.Create(ref maintinfo);
          Xsd.ComplexType_Begin();
            Xsd.Element(GAEBTag.MaintType, tgMaintType, ref maintinfo.mainttype, true);
            Xsd.Element(GAEBTag.ProcessType, tgProcessType, ref maintinfo.processtype, true);
            // Element returns whether the element was processed, so ContrTransTime is only
            // attempted when ContrTransDate was present; a time without a date is never handled.
            if (Xsd.Element(GAEBTag.ContrTransDate, tgDate, ref maintinfo.contrtransdate, false))
                Xsd.Element(GAEBTag.ContrTransTime, tgTime, ref maintinfo.contrtranstime, false);
            Xsd.Element(GAEBTag.ContrLaw, tgContrLaw, ref maintinfo.contrlaw, false);
            Xsd.Element(GAEBTag.Deadline, tgDeadline, ref maintinfo.deadline, false);
          Xsd.ComplexType_End();
        }

        #endregion

        #region MastAgr zs.

        #region tgMastAgrDur

        /// <summary>
        /// Accepts a non-negative integer and rejects values above 99, e.g. 100 triggers the error
        /// while 0 and 99 pass; a null value compares false against 99 and raises nothing.
        /// </summary>
        protected void tgMastAgrDur(ref uint? i)
        {
          Xsd.CreateSimple(ref i);
          Xsd.TestedType(ref i, tgNonNegativeInteger, delegate(uint? i1)
                                                     {
                                                         if (i1 > 99)
                                                             Xsd.Error("tgMastAgrDur", true, "Wert ungültig {0} [0-99]!", i1);
                                                     });
        }

        #endregion

        #region tgMastAgrInfo

        /// <summary>
        /// The order of the Element calls below is the order in which children are handled, so
        /// moving one changes what is read or written.
        /// </summary>
        protected void tgMastAgrInfo(ref MastAgrInfo mi)
        {
          Xsd.Create(ref mi);
          Xsd.ComplexType_Begin();
            // Version 3.1 input carries BidUpDown as a yes/no value, while the model stores only
            // Yes or null.
            if (IsReading31)
            {
                bool? bidUpDown = null;
                // Only an explicit true becomes Yes.Yes; a false value is stored as null, the same
                // as an absent element.
                if (Xsd.Element(GAEBTag.BidUpDown, tgYesNo, ref bidUpDown, false))
                    mi.bidupdown = bidUpDown == true ? Yes.Yes : null;
            }
            else
                Xsd.Element(GAEBTag.BidUpDown, tgYes, ref mi.bidupdown, false);
            // The label uses legacy plain text when reading 3.1 and multi-language text otherwise.
            Xsd.Element(GAEBTag.MastAgrLbl, IsReading31 ? tgLegacyPlainText : tgMLText, ref mi.mastagrlbl, false);
            Xsd.Element(GAEBTag.MastAgrNo, tgNormalizedString60, ref mi.mastagrno, false);
            Xsd.Element(GAEBTag.Descrip, tgFText, ref mi.descrip, false);
            Xsd.Element(GAEBTag.MastAgrBeg, tgDate, ref mi.mastagrbeg, false);
            // Duration and end date are alternatives: at most one of MastAgrDur or MastAgrEnd is
            // processed at this point.
            Xsd.DoChoice(
              Xsd.InitChoice(false).
                Option(GAEBTag.MastAgrDur, tgMastAgrDur, ref mi.mastagrdur).
                Option(GAEBTag.MastAgrEnd, tgDate, ref mi.mastagrend)
            );
            Xsd.Element(GAEBTag.MastAgrDate, tgDate, ref mi.mastagrdate, false);
            Xsd.Element(GAEBTag.MastAgrVers, tgNormalizedString20, ref mi.mastagrvers, false);
            Xsd.Element(GAEBTag.TotContrVal, tgDecimal_13_2, ref mi.totcontrval, false);
            Xsd.Element(GAEBTag.MinContrVal, tgDecimal_13_2, ref mi.mincontrval, false);
            Xsd.Element(GAEBTag.MinContrAwd, tgDecimal_5_2, ref mi.mincontrawd, false);
            Xsd.Element(GAEBTag.MaxContrVal, tgDecimal_13_2, ref mi.maxcontrval, false);
            Xsd.Element(GAEBTag.ContrValCode, tgContrValCode, ref mi.contrvalcode, false);
            Xsd.Element(GAEBTag.AwardAgencyAdr, tgAddress, ref mi.awardagencyadr, false);
            Xsd.Element(GAEBTag.CostResponsible, tgMLText, ref mi.costresponsible, false);
          Xsd.ComplexType_End();
        }

        #endregion

        #region tgContrValCode

        protected void tgContrValCode(ref ContrValCode cvc)
        {
          Xsd.Create(ref cvc);
          Xsd.ComplexType_Begin();
            Xsd.Element(GAEBTag.Percent, tgDecimal_9_6, ref cvc.percent, true);
            // The number is handled directly through tgPositiveInteger rather than through a
            // tagged Element call.
            tgPositiveInteger(ref cvc.number);
            // Rejects zero and anything above 99999, so 1 and 99999 pass while 100000 is reported.
            if (cvc.number <= 0U || cvc.number > 99999U)
                Xsd.Error("ContrValCode.Number", true, " Wert ungültig {0} [0-99999]!", cvc.number);
          Xsd.ComplexType_End();
        }

        #endregion

        #endregion

        #region tgAddText

        /// <summary>
        /// The outline text is optional and the detailed formatted text is passed true, unlike the
        /// outline.
        /// </summary>
        protected void tgAddText(ref AddText a)
        {
            Xsd.Create(ref a);
            Xsd.ComplexType_Begin();
            Xsd.Element(GAEBTag.OutlineAddText, tgMLText, ref a.outline, false);
            Xsd.Element(GAEBTag.DetailAddText, tgFText, ref a.detail, true);
            Xsd.ComplexType_End();
        }

        #endregion

        #region tgOWN Own / AwardAgency / Planner

        /// <summary>
        /// Picks the content model by data phase: the three D86 variants share one layout, D87 has
        /// its own, and every other phase uses the library layout.
        /// </summary>
        protected void tgOWN(ref OWN own)
        {
            Xsd.Create(ref own);
            Xsd.ComplexType_Begin();
            switch (SchemaDataPhase)
            {
                case DP.D86:
                case DP.D86ZR:
                case DP.D86ZE:
                    tgOWN_86(ref own);
                    break;
                case DP.D87:
                    tgOWN_87(ref own);
                    break;
                default:
                    tgOWN_Lib(ref own);
                    break;
            }

            Xsd.ComplexType_End();
        }

        #endregion

        #region tgAddress

        /// <summary>
        /// Street and City take !Is31 as the last argument, so their handling differs between 3.1
        /// and later versions, while Name1 and PCode are always passed true.
        /// </summary>
        protected void tgAddress(ref Address a)
        {
            Xsd.Create(ref a);
            Xsd.ComplexType_Begin();
            Xsd.Element(GAEBTag.Name1, tgNormalizedString40, ref a.name1, true);
            Xsd.Element(GAEBTag.Name2, tgNormalizedString40, ref a.name2, false);
            Xsd.Element(GAEBTag.Name3, tgNormalizedString40, ref a.name3, false);
            Xsd.Element(GAEBTag.Name4, tgNormalizedString40, ref a.name4, false);
            Xsd.Element(GAEBTag.Street, tgNormalizedString40, ref a.street, !Is31);
            Xsd.Element(GAEBTag.PCode, tgNormalizedString20, ref a.pcode, true);
            Xsd.Element(GAEBTag.City, tgNormalizedString40, ref a.city, !Is31);
            Xsd.Element(GAEBTag.Country, tgNormalizedString40, ref a.country, false);
            // Either a single ILN or a list of catalogue assignments may follow the country, not
            // both.
            Xsd.DoChoice(
                Xsd.InitChoice(false).
                  Option(GAEBTag.ILN, tgNormalizedString20, ref a.iln).
                  OptionList(GAEBTag.CtlgAssign, tgCtlgAssign, ref a.listCtlgassign)
            );
            Xsd.Element(GAEBTag.Contact, tgNormalizedString40, ref a.contact, false);
            Xsd.Element(GAEBTag.Phone, tgNormalizedString20, ref a.phone, false);
            Xsd.Element(GAEBTag.Fax, tgNormalizedString20, ref a.fax, false);
            Xsd.Element(GAEBTag.Email, tgNormalizedString256, ref a.email, false);
            Xsd.Element(GAEBTag.VATID, tgNormalizedString80, ref a.vatid, false);
            // Any number of bank connections may follow, each handled by tgBank.
            Xsd.ElementListe(GAEBTag.Bank, tgBank, ref a.listBank, false);
            Xsd.ComplexType_End();
        }

        #endregion

        #region tgBank

        protected void tgBank(ref Bank b)
        {
            Xsd.Create(ref b);
            // When writing 3.1, a bank connection lacking the bank label, branch number or account
            // number is dropped with a message, because IBAN and BIC alone do not fill the
            // required 3.1 fields.
            if (Is31 && !Xsd.IsReader() && (b.lblbank == null || b.brno == null || b.acctno == null))
            {
                // Unlike the other checks in this file, this error passes false as its second
                // argument.
                Xsd.Error("Bank", false, "Bankverbindung wird nicht ausgegeben: Für GAEB 3.1 fehlen Bankbezeichnung, Bankleitzahl oder Kontonummer; IBAN/BIC allein reichen nicht aus.");
                // Returns before ComplexType_Begin, so no part of this bank element is produced;
                // reading is never affected because the check requires !IsReader.
                return;
            }
            Xsd.ComplexType_Begin();
            Xsd.Element(GAEBTag.LblBank, tgNormalizedString80, ref b.lblbank, true);
            Xsd.Element(GAEBTag.BRNo, tgNormalizedString30, ref b.brno, true);
            Xsd.Element(GAEBTag.AcctNo, tgNormalizedString20, ref b.acctno, true);
            Xsd.Element(GAEBTag.BIC, tgNormalizedString12, ref b.bic, false);
            Xsd.Element(GAEBTag.IBAN, tgIBAN, ref b.iban, false);
            Xsd.ComplexType_End();
        }

        /// <summary>
        /// After normalization, a value longer than 34 characters or containing anything other than
        /// ASCII letters and digits is reported; for example, a value that still contains a hyphen
        /// or a space fails, and an empty string passes the pattern.
        /// </summary>
        protected void tgIBAN(ref string s)
        {
            tgNormalizedString(ref s);
            if (s.Length > 34 || !Regex.IsMatch(s, "^[a-zA-Z0-9]*$"))
                Xsd.Error("tgIBAN", true, "Wert ungültig {0}!", s);
        }

        #endregion

        #region tgContry

        protected void tgCntryType(ref CntryType? ct)
        {
            Xsd.CreateSimple(ref ct);
            Xsd.Enum(ref ct,
                     ReaderWriter.EnumOption(GAEBTag.EEA, CntryType.EEA),
                     ReaderWriter.EnumOption(GAEBTag.Other, CntryType.Other));
        }

        /// <summary>
        /// Normalizes the string and reports any value longer than three characters, e.g. "ABCD"
        /// fails while "AB" passes.
        /// </summary>
        protected void tgCntryName(ref string s)
        {
          Xsd.CreateSimple(ref s);
          tgNormalizedString(ref s);
          if (s.Length > 3)
            Xsd.Error("tgCntryName", true, "Wert ungültig {0}!", s);
        }

        #endregion

        #region tgCtlgAssign

        protected void tgCtlgAssign(ref CtlgAssign ca)
        {
            Xsd.Create(ref ca);
            Xsd.ComplexType_Begin();
            Xsd.Element(GAEBTag.CtlgID, tgNormalizedString100, ref ca.ctlgid, true);
            Xsd.Element(GAEBTag.CtlgCode, tgNormalizedString100, ref ca.ctlgcode, true);
            // Quantity is only handled for schema version E3_3 and later; older versions see only
            // the catalogue ID and code.
            if (schemaVersion >= GAEB.Schema.Version.E3_3)
            {
                Xsd.Element(GAEBTag.Quantity, tgCtlgAssignQuantity, ref ca.quantity, false);
            }

            Xsd.ComplexType_End();
        }

        #endregion

        #region tgRequester

        /// <summary>
        /// Address, ID number and name are all optional, followed by the list of additional texts
        /// that AddTextListe handles.
        /// </summary>
        protected void tgRequester(ref Requester r)
        {
            Xsd.Create(ref r);
            Xsd.ComplexType_Begin();
            Xsd.Element(GAEBTag.Address, tgAddress, ref r.address, false);
            Xsd.Element(GAEBTag.RequestIDNo, tgNormalizedString20, ref r.requestidno, false);
            Xsd.Element(GAEBTag.RequestName, tgNormalizedString60, ref r.requestname, false);
            AddTextListe(ref r.listAddtext);
            Xsd.ComplexType_End();
        }

        #endregion

        #region tgCTR

        protected void tgCTR(ref CTR c)
        {
            Xsd.Create(ref c);
            Xsd.ComplexType_Begin();
            // Version 3.1 forces DP.Unknown, so 3.1 always falls through to the library layout
            // whatever the data phase is.
            switch (Is31 ? DP.Unknown : SchemaDataPhase)
            {
                // D84 and D84Z have a contractor layout of their own here, which tgOWN and
                // tgCnstSite do not distinguish.
                case DP.D84:
                case DP.D84Z:
                    tgCTR_84(ref c);
                    break;
                case DP.D86:
                case DP.D86ZR:
                case DP.D86ZE:
                    tgCTR_86(ref c);
                    break;
                case DP.D87:
                    tgCTR_87(ref c);
                    break;
                default:
                    tgCTR_Lib(ref c);
                    break;
            }

            Xsd.ComplexType_End();
        }

        #endregion

        #region tgInsAs

        /// <summary>
        /// All three parts (name, date and number) are passed true.
        /// </summary>
        protected void tgInsAs(ref InsAs ins)
        {
            Xsd.Create(ref ins);
            Xsd.ComplexType_Begin();
            Xsd.Element(GAEBTag.InsAsName, tgNormalizedString60, ref ins.insasname, true);
            Xsd.Element(GAEBTag.InsAsDate, tgDate, ref ins.insasdate, true);
            Xsd.Element(GAEBTag.InsAsNo, tgNormalizedString20, ref ins.insasno, true);
            Xsd.ComplexType_End();
        }

        #endregion

        #region tgCnstSite

        /// <summary>
        /// Dispatches by data phase like tgOWN: D86 variants, D87, and the library layout for every
        /// other phase.
        /// </summary>
        protected void tgCnstSite(ref CnstSite site)
        {
            Xsd.Create(ref site);
            Xsd.ComplexType_Begin();
            switch (SchemaDataPhase)
            {
                case DP.D86:
                case DP.D86ZR:
                case DP.D86ZE:
                    tgCnstSite_86(ref site);
                    break;
                case DP.D87:
                    tgCnstSite_87(ref site);
                    break;
                default:
                    tgCnstSite_Lib(ref site);
                    break;
            }

            Xsd.ComplexType_End();
        }

        #endregion

        #region tgNotifSite

        /// <summary>
        /// Same shape as tgRequester: optional address, ID number and name, then the additional
        /// texts.
        /// </summary>
        protected void tgNotifSite(ref NotifSite site)
        {
            Xsd.Create(ref site);
            Xsd.ComplexType_Begin();
            Xsd.Element(GAEBTag.Address, tgAddress, ref site.address, false);
            Xsd.Element(GAEBTag.NotifSiteIDNo, tgNormalizedString20, ref site.notifsiteidno, false);
            Xsd.Element(GAEBTag.NotifSiteName, tgNormalizedString60, ref site.notifsitename, false);
            AddTextListe(ref site.listAddtext);
            Xsd.ComplexType_End();
        }

        #endregion

        #region tgTotals

        /// <summary>
        /// Total is passed true, followed by an optional choice among a discount percentage, a
        /// discount amount and a lump-sum total.
        /// </summary>
        protected void tgTotals(ref Totals t)
        {
            Xsd.Create(ref t);
            Xsd.ComplexType_Begin();
            Xsd.Element(GAEBTag.Total, tgDecimal_13_2, ref t.total, true);
            // DoChoice returns which option was taken, and the switch uses that value to decide
            // whether a total after discount follows.
            switch (Xsd.DoChoice(
                Xsd.InitChoice(false).
                  Option(GAEBTag.DiscountPcnt, tgDecimal_9_6, ref t.discountpcnt).
                  Option(GAEBTag.DiscountAmt, tgDecimal_13_2, ref t.discountamt).
                  Option(GAEBTag.TotalLSUM, tgDecimal_13_2, ref t.totallsum)
              ))
            {
                // For choice results 1 and 2, TotAfterDisc is handled as required; any other
                // result skips it and continues with VAT.
                case 1:
                case 2:
                    Xsd.Element(GAEBTag.TotAfterDisc, tgDecimal_13_2, ref t.totafterdisc, true);
                    break;
            }

            Xsd.Element(GAEBTag.VAT, tgDecimal_5_2, ref t.vat, false);
            Xsd.Element(GAEBTag.TotalNet, tgDecimal_13_2, ref t.totalnet, false);
            Xsd.Element(GAEBTag.TotalNetUpComp, tgTotalNetUpComp, ref t.totalnetupcomp, false);
            // VAT parts form a list between the net totals and the VAT amount, so their position
            // in the sequence is fixed here.
            Xsd.ElementListe(GAEBTag.VATPart, tgVATPart, ref t.listVatpart, false);
            Xsd.Element(GAEBTag.VATAmount, tgDecimal_13_2, ref t.vatamount, false);
            Xsd.Element(GAEBTag.TotalGross, tgDecimal_13_2, ref t.totalgross, false);
            Xsd.ComplexType_End();
        }

        #endregion
    }
}
