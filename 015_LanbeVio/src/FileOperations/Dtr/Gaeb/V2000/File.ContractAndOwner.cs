/*
 * Maps contract-law, deadline, master-agreement, owner, address, catalog-assignment, bank and
 * requester data to keyed elements of the GAEB 2000 format. Each method first obtains its target
 * through rw.Create or rw.CreateSimple, then hands rw a list of descriptors that pair a key
 * constant, a handler method and a lambda reference to one field of the target. Nested objects use
 * other methods of this class as handlers: doRahmVertrInfo uses doRahmVertrDau and
 * doAuftrWertSchl, and doAG and doBedarfstraeger both use doAdresse, which in turn uses doKatZuord
 * and doBank. Traversal is left to rw; these methods add structure and two value-range checks.
 */
using LanbeVio.DataTypes.Error;
using System;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;

namespace LanbeVio.FileOperations.Dtr.Gaeb.V2000 {
    public partial class File : IDisposable {

        /// <summary>
        /// The nullable enum target is prepared with CreateSimple rather than Create, then rw.Enum
        /// pairs each text code with one ContrLaw value, so the code "2" corresponds to
        /// ContrLaw.OwnForThi.
        /// </summary>
        protected void doAuftrRecht(ObjectPointer.Ref<ContrLaw?> cl) {
            rw.CreateSimple(cl);
            rw.Enum(cl,
                ReaderWriter.EnumOption("1", ContrLaw.OwnForOwn),
                ReaderWriter.EnumOption("2", ContrLaw.OwnForThi),
                ReaderWriter.EnumOption("3", ContrLaw.ThiForThi)
            );
        }

        /// <summary>
        /// Same pattern as doAuftrRecht with letter codes: "S", "E" and "V" each pair with one
        /// Deadline value.
        /// </summary>
        protected void doTerminierung(ObjectPointer.Ref<Deadline?> d) {
            rw.CreateSimple(d);
            rw.Enum(d,
                ReaderWriter.EnumOption("S", Deadline.Imm),
                ReaderWriter.EnumOption("E", Deadline.Rush),
                ReaderWriter.EnumOption("V", Deadline.AsArr)
            );
        }

        protected void doRahmVertrInfo(ObjectPointer.Ref<MastAgrInfo> mi_) {
            // The lambdas below capture the local mi returned by Create, so every descriptor binds
            // to a field of this one instance rather than to mi_.
            MastAgrInfo mi = rw.Create(mi_);
            // Duration and end date share one Choice, so the agreement length is given either as a
            // count through doRahmVertrDau or as a date through doDatum; the amounts use the 14,2
            // decimal handler and the minimum surcharge the 5,2 handler.
            rw.DoInhalt(
                ReaderWriter.Element(kAufAbGebot, doJA, ObjectPointer.Ref.Of(() => mi.bidupdown)),
                ReaderWriter.Element(kRahmVertrBez, doString60, ObjectPointer.Ref.Of(() => mi.mastagrno)),
                ReaderWriter.Element(kRahmVertrBeg, doDatum, ObjectPointer.Ref.Of(() => mi.mastagrbeg)),
                ReaderWriter.Choice(false, 
                    ReaderWriter.Element(kRahmVertrDau, doRahmVertrDau, ObjectPointer.Ref.Of(() => mi.mastagrdur), true),
                    ReaderWriter.Element(kRahmVertrEnd, doDatum, ObjectPointer.Ref.Of(() => mi.mastagrend), true)
                ),
                ReaderWriter.Element(kRahmVertrDat, doDatum, ObjectPointer.Ref.Of(() => mi.mastagrdate)),
                ReaderWriter.Element(kRahmVertrVers, doString20, ObjectPointer.Ref.Of(() => mi.mastagrvers)),
                ReaderWriter.Element(kAuftrGesWert, doDecimal_14_2, ObjectPointer.Ref.Of(() => mi.totcontrval)),
                ReaderWriter.Element(kAuftrMinWert, doDecimal_14_2, ObjectPointer.Ref.Of(() => mi.mincontrval)),
                ReaderWriter.Element(kAuftrMinZuschl, doDecimal_5_2, ObjectPointer.Ref.Of(() => mi.mincontrawd)),
                ReaderWriter.Element(kAuftrMaxWert, doDecimal_14_2, ObjectPointer.Ref.Of(() => mi.maxcontrval)),
                ReaderWriter.Element(kAuftrWertSchl, doAuftrWertSchl, ObjectPointer.Ref.Of(() => mi.contrvalcode))
            );
        }

        protected void doRahmVertrDau(ObjectPointer.Ref<uint?> i) {
            rw.CreateSimple(i);
            // The value passes through doNonNegativeInteger first, and the callback then adds an
            // upper bound: 120 reports "Ungültig 120 [0-99]!", while 0 and 99 pass.
            rw.TestedType(i, doNonNegativeInteger, i1 => {
                if (i1.Value > 99) { rw.Error(LanbeVio.DataTypes.Error.ErrorType.Error, "Ungültig {0} [0-99]!", i1); }
            });
        }

        protected void doAuftrWertSchl(ObjectPointer.Ref<ContrValCode> cvc_) {
            ContrValCode cvc = rw.Create(cvc_);
            // Unlike the keyed DoInhalt lists, StrukturFeld entries are positional: the percentage
            // comes first and the number second, so swapping them changes which handler applies to
            // which field.
            rw.DoStruktur(
                ReaderWriter.StrukturFeld(doDecimal_5_2, ObjectPointer.Ref.Of(() => cvc.percent), true),
                ReaderWriter.StrukturFeld(doNonNegativeInteger, ObjectPointer.Ref.Of(() => cvc.number), true)
            );
            // Runs after DoStruktur on cvc.number, so numbers from 1 to 99999 pass and both 0 and
            // 100000 report an error.
            if (cvc.number <= 0 || cvc.number > 99999) {
                rw.Error(LanbeVio.DataTypes.Error.ErrorType.Error, "Ungültig {0} [0-99999]!", cvc.number);
            }
        }

        protected void doAG(ObjectPointer.Ref<OWN> own_) {
            OWN own = rw.Create(own_);
            // The address comes first as a nested object through doAdresse; the country name is
            // wrapped together with the country type in Bedingt, and the additional texts are a
            // list with doZusatzText applied to each entry.
            rw.DoInhalt(
                ReaderWriter.Objekt(kAdresse, doAdresse, ObjectPointer.Ref.Of(() => own.address), true),
                ReaderWriter.Element(kDVNr, doString8, ObjectPointer.Ref.Of(() => own.dpno)),
                ReaderWriter.Element(kVergNr, doString15, ObjectPointer.Ref.Of(() => own.awardno)),
                ReaderWriter.Element(kDebitorNr, doString20, ObjectPointer.Ref.Of(() => own.acctrecno)),
                ReaderWriter.Bedingt(ReaderWriter.Element(kArtStaat, doArtStaat, ObjectPointer.Ref.Of(() => own.cntrytype)),
                    ReaderWriter.Element(kNameStaat, doString3, ObjectPointer.Ref.Of(() => own.cntryname))
                ),
                ReaderWriter.ObjektListe(kZusText, doZusatzText, ObjectPointer.Ref.Of(() => own.listAddtext))
            );
        }

        protected void doArtStaat(ObjectPointer.Ref<CntryType?> ct) {
            rw.CreateSimple(ct);
            // Only two codes are mapped: "EWR" to CntryType.EEA and "anderer" to CntryType.Other.
            rw.Enum(ct,
                ReaderWriter.EnumOption("EWR", CntryType.EEA),
                ReaderWriter.EnumOption("anderer", CntryType.Other)
            );
        }

        protected void doAdresse(ObjectPointer.Ref<Address> a_) {
            Address a = rw.Create(a_);
            // The four name lines, street, city and country each use the 40-character string
            // handler; a single ILN string and a list of catalog assignments are alternatives
            // within one Choice.
            rw.DoInhalt(
                ReaderWriter.Element(kName1, doString40, ObjectPointer.Ref.Of(() => a.name1), true),
                ReaderWriter.Element(kName2, doString40, ObjectPointer.Ref.Of(() => a.name2)),
                ReaderWriter.Element(kName3, doString40, ObjectPointer.Ref.Of(() => a.name3)),
                ReaderWriter.Element(kName4, doString40, ObjectPointer.Ref.Of(() => a.name4)),
                ReaderWriter.Element(kStrasse, doString40, ObjectPointer.Ref.Of(() => a.street)),
                ReaderWriter.Element(kPLZ, doString20, ObjectPointer.Ref.Of(() => a.pcode), true),
                ReaderWriter.Element(kOrt, doString40, ObjectPointer.Ref.Of(() => a.city)),
                ReaderWriter.Element(kLandBez, doString40, ObjectPointer.Ref.Of(() => a.country)),
                ReaderWriter.Choice(false,
                    ReaderWriter.Element(kILN, doString20, ObjectPointer.Ref.Of(() => a.iln), true),
                    ReaderWriter.ObjektListe(kKatZuord, doKatZuord, ObjectPointer.Ref.Of(() => a.listCtlgassign), true)
                ),
                ReaderWriter.Element(kAnsprPartner, doString40, ObjectPointer.Ref.Of(() => a.contact)),
                ReaderWriter.Element(kTelefon, doString20, ObjectPointer.Ref.Of(() => a.phone)),
                ReaderWriter.Element(kFax, doString20, ObjectPointer.Ref.Of(() => a.fax)),
                ReaderWriter.Element(kEmail, doString256, ObjectPointer.Ref.Of(() => a.email)),
                ReaderWriter.Element(kUStIdent, doString80, ObjectPointer.Ref.Of(() => a.vatid)),
                ReaderWriter.ObjektListe(kBank, doBank, ObjectPointer.Ref.Of(() => a.listBank))
            );
        }

        protected void doKatZuord(ObjectPointer.Ref<CtlgAssign> ca_) {
            CtlgAssign ca = rw.Create(ca_);
            // All four catalog fields carry the true flag, each with its own string length handler
            // (8, 60 and 100 characters) besides doExtDat.
            rw.DoInhalt(
                ReaderWriter.Element(kExtDat, doExtDat, ObjectPointer.Ref.Of(() => ca.extdat), true),
                ReaderWriter.Element(kKatNam, doString8, ObjectPointer.Ref.Of(() => ca.ctlgid), true),
        ReaderWriter.Element(kKatBez, doString60, ObjectPointer.Ref.Of(() => ca.ctlgname), true),
                ReaderWriter.Element(kKatSchl, doString100, ObjectPointer.Ref.Of(() => ca.ctlgcode), true)
            );
        }

        protected void doBank(ObjectPointer.Ref<Bank> b_) {
            Bank b = rw.Create(b_);
            // The bank label key is given as the literal "Bez" rather than as a k constant like
            // the other two keys.
            rw.DoInhalt(
                ReaderWriter.Element("Bez", doString80, ObjectPointer.Ref.Of(() => b.lblbank), true),
                ReaderWriter.Element(kBLZ, doString30, ObjectPointer.Ref.Of(() => b.brno), true),
                ReaderWriter.Element(kKontoNr, doString20, ObjectPointer.Ref.Of(() => b.acctno), true)
            );
        }

        protected void doBedarfstraeger(ObjectPointer.Ref<Requester> r_) {
            Requester r = rw.Create(r_);
            // Reuses doAdresse exactly as doAG does, so any change to the address layout affects
            // both owner and requester records.
            rw.DoInhalt(
                ReaderWriter.Objekt(kAdresse, doAdresse, ObjectPointer.Ref.Of(() => r.address)),
                ReaderWriter.Element(kBedarfTrIdNr, doString20, ObjectPointer.Ref.Of(() => r.requestidno)),
                ReaderWriter.Element(kBedarfTrName, doString60, ObjectPointer.Ref.Of(() => r.requestname)),
                ReaderWriter.ObjektListe(kZusText, doZusatzText, ObjectPointer.Ref.Of(() => r.listAddtext))
            );
        }
    }
}
