/*
 * Maps GAEB 2000 descriptions, STLB-Bau data, performance descriptions and bill-of-quantities
 * categories onto model objects through the shared ReaderWriter rw. Each handler first obtains its
 * target object with rw.Create or rw.CreateSimple. It then hands rw a declarative list of
 * elements, structure fields or enum options, each pairing a key with another handler and a
 * reference into that object, so the handlers call one another as the elements nest. Numeric
 * handlers add range checks after doNonNegativeInteger and report violations through rw.Error.
 * doLVBereich recurses for nested categories, raising levelLVBereich on entry and lowering it on
 * exit.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System;
using LanbeVio.FileOperations.Dtr.Gaeb.Utils;



namespace LanbeVio.FileOperations.Dtr.Gaeb.V2000
{
    public partial class File : IDisposable
    {
        /// <summary>
        /// Handles one description: at most one of STLB-Bau, StLNo or TLK number, then the complete
        /// text, then an optional ExtDat list, all written into the object that rw.Create returns
        /// for d_.
        /// </summary>
        protected void doTextorganisation(ObjectPointer.Ref<Description> d_)
        {
            Description d = rw.Create(d_);
            rw.DoInhalt(
                ReaderWriter.Choice(false
                , ReaderWriter.Objekt<STLBBau>(kSTLBBau, doSTLBBau, ObjectPointer.Ref.Of (() => d.stlbbau), true)
                , ReaderWriter.Element<StLNo>(kStLNr, doStLNr, ObjectPointer.Ref.Of (() => d.stlno), true)
                , ReaderWriter.Element<string>(kTLKNr, doString40, ObjectPointer.Ref.Of (() => d.wicno), true)
                ),
                LangtextSO (ObjectPointer.Ref.Of (() => d.completetext)),
                ReaderWriter.ElementListe<ExtDat> (File.kExtDat, doExtDat, ObjectPointer.Ref.Of (() => d.listExtdat), false)
            );
            return; // Damit es im Debugger klar ist, dass hier Ende ist!
        }

        /// <summary>
        /// An STLB-Bau entry is one catalog element followed by a list of identifier structures.
        /// </summary>
        protected void doSTLBBau(ObjectPointer.Ref<STLBBau> s_)
        {
            STLBBau s = rw.Create (s_);
            rw.DoInhalt(ReaderWriter.Element<STLBBauCtlg>(kSTLBBauKat, doSTLBBauKat, ObjectPointer.Ref.Of (() => s.stlbbauctlg), true),
                ReaderWriter.ElementListe(kSTLBBauIdent, doSTLBBauIdent, ObjectPointer.Ref.Of (() => s.listStlbbauid), true));
        }

        /// <summary>
        /// The catalog is a structure of consecutive fields rather than named elements, so the
        /// order of the StrukturFeld entries is the field order.
        /// </summary>
        protected void doSTLBBauKat(ObjectPointer.Ref<STLBBauCtlg> s_)
        {
            STLBBauCtlg s = rw.Create(s_);
            // doVersMon and doVersJahr both target s.versdate, so the month field and the year
            // field fill the same YearMonth value.
            rw.DoStruktur(ReaderWriter.StrukturFeld<string>(doString10, ObjectPointer.Ref.Of (() => s.ctlgname), true),
                ReaderWriter.StrukturFeld<YearMonth>(doVersMon, ObjectPointer.Ref.Of (() => s.versdate), false),
                ReaderWriter.StrukturFeld<YearMonth>(doVersJahr, ObjectPointer.Ref.Of (() => s.versdate), false),
                ReaderWriter.StrukturFeld<string>(doString3, ObjectPointer.Ref.Of (() => s.wctg), false),
                ReaderWriter.StrukturFeld<int?>(doInteger, ObjectPointer.Ref.Of (() => s.group), true),
                ReaderWriter.StrukturFeld<string>(doString20, ObjectPointer.Ref.Of (() => s.costgrp), false));
        }

        /// <summary>
        /// An identifier is three integer fields in fixed order.
        /// </summary>
        protected void doSTLBBauIdent(ObjectPointer.Ref<STLBBauID> s_)
        {
            STLBBauID s = rw.Create(s_);
            rw.DoStruktur(ReaderWriter.StrukturFeld<int?>(doInteger, ObjectPointer.Ref.Of (() => s.artchrident), true),
                ReaderWriter.StrukturFeld<int?>(doInteger, ObjectPointer.Ref.Of (() => s.artchidx), true),
                ReaderWriter.StrukturFeld<int?>(doInteger, ObjectPointer.Ref.Of (() => s.chvident), true)
                );
        }

        protected void doStLNr(ObjectPointer.Ref<StLNo> s_)
        {
            StLNo s = rw.Create(s_);
            // The number is handled as a string limited to 17 characters before it is validated.
            rw.StringType(ObjectPointer.Ref.Of (() => s.no), 17
                );
            // A value rejected by Util.TestStlNr is reported with the number in the message; this
            // method itself does not stop or clear s.no.
            if(Util.TestStlNr(s.no) == false)
            {
                rw.Error(ErrorType.Error, "StlNo Ungültig {0}!", s.no);
            }
        }

        protected void doAusfBeschr(ObjectPointer.Ref<PerfDescr> pd_) // GAEB DA XML 3.1 §3.3.1.7
        {
            PerfDescr pd = rw.Create(pd_);
            rw.DoInhalt(ReaderWriter.Element<uint?>(kAusfNr, doAusfNr, ObjectPointer.Ref.Of (() => pd.perfno), true),             // AusfNr
                ReaderWriter.Element<string> (kAusfBez, this.doString40, ObjectPointer.Ref.Of (() => pd.perflbl), true),    //AusfBez
                ReaderWriter.ObjektListe<Description> (File.kBeschreibung, doTextorganisation, ObjectPointer.Ref.Of (() => pd.listDescription), true));              // Beschreibung
        }

        /// <summary>
        /// Checks a performance number against 0 to 9999 once doNonNegativeInteger has processed
        /// it; 10000 is reported, and a null value passes because a null uint? compared with 9999
        /// is false.
        /// </summary>
        protected void doAusfNr(ObjectPointer.Ref<uint?> n)
        {
            rw.CreateSimple(n);
            doNonNegativeInteger(n);
            if (n.Value > 9999) rw.Error(ErrorType.Error, "Ungültig {0} [0-9999]!", n.Value);
        }

        /// <summary>
        /// Handles one category; nested categories reach this method again through the ChoiceList
        /// entry, so levelLVBereich gives the current nesting depth, for example 2 inside a
        /// category within a category.
        /// </summary>
        protected void doLVBereich(ObjectPointer.Ref<BoQCtgy> b_) // §3.3.1.8
        {
            levelLVBereich++;
            BoQCtgy b = rw.Create(b_);
            // boqbody is created up front so that the ChoiceList below can put its items into
            // b.boqbody.listObj.
            rw.Create(ObjectPointer.Ref.Of (() => b.boqbody));
            rw.DoInhalt(ReaderWriter.Element<string>(File.kOZ, doOZ, ObjectPointer.Ref.Of (() => b.rnopart), true),                          // OZ
                ReaderWriter.Choice(true,
                    ReaderWriter.Element<MLText>("Bez", doText, ObjectPointer.Ref.Of (() => b.lbltx), true),
                    ReaderWriter.Element<MLText>("Bez", doText, ObjectPointer.Ref.Of (() => b.lbltx), true)),
                ReaderWriter.ElementListe<CPVCode>(kCPVSchl, doCPVSchl, ObjectPointer.Ref.Of (() => b.listCPVcode), false),               // Liste CPV-Codes
                ReaderWriter.Bedingt(ReaderWriter.Element<uint?>(File.kZZVGruppeNr, doZZGruppeNr, ObjectPointer.Ref.Of (() => b.alnbgroupno), false),
                ReaderWriter.Element<uint?>(File.kZZVLfdNr, doZZLfdNr, ObjectPointer.Ref.Of (() => b.alnbserno), true),             // Erlaeuterungsverzeichnis oder Ergzeugnisverzeichnis Gruppen-Nummer
                ReaderWriter.Element<Accepted?>(kBeauftragt, doBeauftragt, ObjectPointer.Ref.Of (() => b.accepted), true)
                ), // Erlaeuterungsverzeichnis oder Ergzeugnisverzeichnis lfd. Nummer
                ReaderWriter.Element<bool?>(kEntf, doJANEIN, ObjectPointer.Ref.Of (() => b.notapplboq), false),                    // Nicht relevanter Leistungsbereich

                ReaderWriter.ObjektListe<CtlgAssign>(File.kKatZuord, doKatZuord, ObjectPointer.Ref.Of (() => b.listCtlgassign), false),       // KatZuord
                ReaderWriter.ChoiceList(true, ObjectPointer.Ref.Of (() => b.boqbody.listObj),
                    ReaderWriter.ListOptionObjekt<Remark>(File.kHinweis, doHinweis),
                    ReaderWriter.ListOptionObjekt<PerfDescr>(File.kAusfBeschr, doAusfBeschr),
                    ReaderWriter.ListOptionObjekt<BoQCtgy>(File.kLVBereich, doLVBereich),  // Der kann auch mal mehrmals auftreten!
                    ReaderWriter.ListOptionObjekt<Item>(File.kPosition, doPosition),
                    ReaderWriter.ListOptionObjekt<MarkupItem>(File.kZuschlPosition, doZuschlPosition)),
                SummenGruppe(ObjectPointer.Ref.Of (() => b.totals))
            );
            // Restores the depth for the enclosing category after all of this category's content
            // has been handled.
            levelLVBereich--;
        }

        /// <summary>
        /// Group number range is 0 to 999, checked the same way as doAusfNr.
        /// </summary>
        protected void doZZGruppeNr(ObjectPointer.Ref<uint?> i)
        {
            rw.CreateSimple(i);
            doNonNegativeInteger(i);
            if (i.Value > 999) rw.Error(ErrorType.Error, "Ungültig {0} [0-999]!", i.Value);
        }

        /// <summary>
        /// Serial number range is a single digit, 0 to 9; for example 10 is reported.
        /// </summary>
        protected void doZZLfdNr(ObjectPointer.Ref<uint?> i)
        {
            rw.CreateSimple(i);
            doNonNegativeInteger(i);
            if (i.Value > 9) rw.Error(ErrorType.Error, "Ungültig {0} [0-9]!", i.Value);
        }

        /// <summary>
        /// Maps the codes B and Z to Accepted.AltAccept and Accepted.BasReject.
        /// </summary>
        protected void doBeauftragt(ObjectPointer.Ref<Accepted?> a)
        {
            rw.CreateSimple(a);
            rw.Enum(a,
                ReaderWriter.EnumOption("B", Accepted.AltAccept), // Bestaetigung fuer Nachtragsposition
                ReaderWriter.EnumOption("Z", Accepted.BasReject)); // Zurueckziehung durch den AN
        }
    }
}
