/*
 * Reads and writes the bill-of-quantities header and related blocks of a GAEB 2000 file through
 * the shared object rw. Each handler first calls rw.Create or rw.CreateSimple on its Ref, then
 * gives rw a list of elements, each pairing a key, a handler method and a Ref to a field. Handlers
 * nest: doLVInfo delegates to doCPVSchl, doKurzLang, doLVGlied and doAnzEPAnteile, and doLVGlied
 * in turn to doTyp and doLaenge. Validators report problems through rw.Error rather than returning
 * a result.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System;
using System.Text.RegularExpressions;
using LanbeVio.FileOperations.Dtr.Gaeb.V2000.ObjectPointer;

namespace LanbeVio.FileOperations.Dtr.Gaeb.V2000
{
    public partial class File : IDisposable
    {
        #region Gaeb Bausteine

        /// <summary>
        /// Baustein: Lesen/Schreiben Informationen zum Leistungsverzeichnis
        /// </summary>
        protected void doLVInfo(Ref<Def.BoQInfo> bi_)
        {
            // bi is the object rw.Create returns for bi_; every Ref.Of lambda below points at one
            // of its fields.
            var bi = rw.Create(bi_);
            // SetGliederung is called only after this call returns, so it gets bi.boqbkdn once the
            // kLVGlied entries have been processed. The Bedingt group ties the kAnzEPAnteile count
            // to six fixed label slots, lblupcomp[0] to lblupcomp[5], so lblupcomp needs at least
            // six entries when those lambdas are evaluated.
            rw.DoInhalt(
                ReaderWriter.Element(kName, doString8, Ref.Of(() => bi.name), true),
                ReaderWriter.Element("Bez", doString60, Ref.Of(() => bi.lblboq), true),
                ReaderWriter.ElementListe(kCPVSchl, doCPVSchl, Ref.Of(() => bi.listCPVcode), false),
                ReaderWriter.Element(kDatum, doDatum, Ref.Of(() => bi.date), false),
                ReaderWriter.Element(kKurzLang, doKurzLang, Ref.Of(() => bi.outlcompl), true),
                ReaderWriter.ObjektListe(kLVGlied, doLVGlied, Ref.Of(() => bi.boqbkdn), false),
                ReaderWriter.Bedingt(
                ReaderWriter.Element(kAnzEPAnteile, doAnzEPAnteile, Ref.Of(() => bi.noupcomps), false),
                    ReaderWriter.Element(kBezEPAnteil1, doLblUpComp, Ref.Of(() => bi.lblupcomp[0]), false),
                    ReaderWriter.Element(kBezEPAnteil2, doLblUpComp, Ref.Of(() => bi.lblupcomp[1]), false),
                    ReaderWriter.Element(kBezEPAnteil3, doLblUpComp, Ref.Of(() => bi.lblupcomp[2]), false),
                    ReaderWriter.Element(kBezEPAnteil4, doLblUpComp, Ref.Of(() => bi.lblupcomp[3]), false),
                    ReaderWriter.Element(kBezEPAnteil5, doLblUpComp, Ref.Of(() => bi.lblupcomp[4]), false),
                    ReaderWriter.Element(kBezEPAnteil6, doLblUpComp, Ref.Of(() => bi.lblupcomp[5]), false)),
                ReaderWriter.Element(kBezZeit, doString20, Ref.Of(() => bi.lbltime), false),
                ReaderWriter.ObjektListe(kKatZuord, doKatZuord, Ref.Of(() => bi.listCtlgassign), false),
                SummenGruppe(Ref.Of(() => bi.totals))
                );

            //=== Zum Schluss die Gliederung spiegeln!
            SetGliederung(bi.boqbkdn);
        }

        /// <summary>
        /// Baustein: Lesen/Schreiben CPV-Schlüssel
        /// </summary>
        protected void doCPVSchl(Ref<CPVCode> cc_)
        {
            // cc is the object rw.Create returns for cc_; the two fields below are its key and its
            // label.
            var cc = rw.Create(cc_);
            // Unlike the DoInhalt entries elsewhere, these StrukturFeld entries carry no element
            // key; doString12 handles cpvno and doString100 handles cpvtext.
            rw.DoStruktur(
                //--- Schlüssel
                ReaderWriter.StrukturFeld(doString12, Ref.Of(() => cc.cpvno), true),
                //--- Bezeichnung
                ReaderWriter.StrukturFeld(doString100, Ref.Of(() => cc.cpvtext), true));
        }

        /// <summary>
        /// Baustein: Lesen/Schreiben Kurz/Langversion
        /// </summary>
        protected void doKurzLang(Ref<OutlCompl?> o)
        {
            rw.CreateSimple(o);
            // Maps the codes "1", "2" and "3" to AllTxt, OutTxt and DetailTxt; for example a
            // stored "2" corresponds to OutlCompl.OutTxt.
            rw.Enum(o,
                ReaderWriter.EnumOption("1", OutlCompl.AllTxt),
                ReaderWriter.EnumOption("2", OutlCompl.OutTxt),
                ReaderWriter.EnumOption("3", OutlCompl.DetailTxt)
            );
        }

        /// <summary>
        /// Baustein: Lesen/Schreiben ANTEIL_EPLSTEINHEIT
        /// </summary>
        protected void doAnzEPAnteile(Ref<uint?> n)
        {
            rw.CreateSimple(n);
            doNonNegativeInteger(n);
            // Accepts 0 or any value from 2 to 6: 0 and 4 pass, while 1 or 7 lead to rw.Error with
            // the value in the message. Runs after doNonNegativeInteger, so it checks the value
            // that call leaves in n.
            if ((n.Value != 0) && !(n.Value >= 2 && n.Value <= 6))
                rw.Error(ErrorType.Error, "Ungültig {0}!", n.Value);
        }

        /// <summary>
        /// Baustein: GAEB - Bezeichnung der Einheitspreisanteile
        /// </summary>
        protected void doLblUpComp(Ref<LblUPComp> l_)
        {
            var l = rw.Create(l_);
            // Only the name field of the label object is handled, through doString20.
            doString20(Ref.Of(() => l.name));
        }

        /// <summary>
        /// Baustein: Lesen/Schreiben LVGlied
        /// </summary>
        protected void doLVGlied(Ref<BoQBkdn> b_)
        {
            var b = rw.Create(b_);
            // Each breakdown entry carries kTyp, a "Bez" label and kLaenge; doLVInfo passes this
            // handler to ObjektListe for bi.boqbkdn.
            rw.DoInhalt(
                ReaderWriter.Element(kTyp, doTyp, Ref.Of(() => b.type), true),
                ReaderWriter.Element("Bez", doString40, Ref.Of(() => b.lblboqbkdn), false),
                ReaderWriter.Element(kLaenge, doLaenge, Ref.Of(() => b.length), true));
        }

        /// <summary>
        /// Baustein: Lesen/Schreiben Typ im LVGlied
        /// </summary>
        protected void doTyp(Ref<BoQBkdnType?> b)
        {
            rw.CreateSimple(b);
            // "Los", "LVStufe", kPosition and "Index" map to Lot, BoQLevel, Item and Index.
            rw.Enum(b,
                ReaderWriter.EnumOption("Los", BoQBkdnType.Lot),
                ReaderWriter.EnumOption("LVStufe", BoQBkdnType.BoQLevel),
                ReaderWriter.EnumOption(kPosition, BoQBkdnType.Item),
                ReaderWriter.EnumOption("Index", BoQBkdnType.Index));
        }

        /// <summary>
        /// Baustein: Lesen/Schreiben Länge im LVGlied
        /// </summary>
        protected void doLaenge(Ref<uint?> i)
        {
            rw.CreateSimple(i);
            doPositiveInteger(i);
            // Only the upper bound is tested here, after doPositiveInteger: 14 passes, 15 reports
            // an error naming the range 1-14.
            if (i.Value > 14)
                rw.Error(ErrorType.Error, "Ungültig {0} [1-14]!", i.Value);
        }

        /// <summary>
        /// BAustein Lesen/Schreiben Los-Gruppe
        /// </summary>
        protected void doLosGr(Ref<LotGrp> lg_)
        {
            var lg = rw.Create(lg_);
            // A lot group holds its number, a list of referenced lot numbers handled by doBezugOZ,
            // and its own totals built by SummenGruppe, as doLVInfo does for bi.totals.
            rw.DoInhalt(
                ReaderWriter.Element(kLosGrNr, doLosGrNr, Ref.Of(() => lg.lotgrno), true),
                ReaderWriter.ElementListe(kLosNr, doBezugOZ, Ref.Of(() => lg.listReflotno), true),
                SummenGruppe(Ref.Of(() => lg.totals))
            );
        }

        /// <summary>
        /// Basutein: Lesen/Schreiben Los-Nr
        /// </summary>
        protected void doLosGrNr(Ref<string> s)
        {
            rw.CreateSimple(s);
            rw.TestedType(s, doString4, (Ref<string> s1) =>
            {
                // The pattern allows zero to four digits and nothing else: "0042" and the empty
                // string pass, while "12345" or "12a" report an error with the range 0-9999 in the
                // message.
                if (!Regex.IsMatch(s1.Value, "^[0-9]{0,4}$")) rw.Error(ErrorType.Error, "Ungültig {0} [0-9999]!", s1.Value);
            });
        }

        /// <summary>
        /// Handles a wage-change block: a reference-wage label, a reduced price share, and a list
        /// of wage-change items, each with a choice list of references and a change rate.
        /// </summary>
        protected void doLohnAend(Ref<WgChange> w_)
        {
            var w = rw.Create(w_);
            // The lambdas below capture the variable wgi, not its initial null, so the refs to
            // wgi.listObject and wgi.wgchangerate follow whatever item wgi holds when they are
            // evaluated; BedingtListe receives Ref.Of(() => wgi) alongside w.listWgchange.
            WgChangeItem wgi = null!;
            // All four choice options share doBezugOZ and differ only in key and target type: kLV
            // to RefBoQ, kLosNr to RefBoQCtgy, kOZ to RefItem, kLosGrNr to RefLotGrp.
            rw.DoInhalt(
                ReaderWriter.Element(kBezBezugLohn, doString120, Ref.Of(() => w.lblrefwage), true),
                ReaderWriter.Element(kMindPrAnteil, doDecimal_5_2, Ref.Of(() => w.redpricecomp), false),
                ReaderWriter.BedingtListe(true, Ref.Of(() => w.listWgchange), Ref.Of(() => wgi),
                ReaderWriter.ChoiceList(true, Ref.Of(() => wgi.listObject),
                    ReaderWriter.ListOptionElement<RefBoQ>(kLV, doBezugOZ),
                    ReaderWriter.ListOptionElement<RefBoQCtgy>(kLosNr, doBezugOZ),
                    ReaderWriter.ListOptionElement<Def.RefItem>(kOZ, doBezugOZ),
                    ReaderWriter.ListOptionElement<RefLotGrp>(kLosGrNr, doBezugOZ)
                ),
                ReaderWriter.Element(kLohnAendSatz, doDecimal_6_4, Ref.Of(() => wgi.wgchangerate), false)));
        }

        /// <summary>
        /// Baustein: Lesen/Schreiben Hinweise - Liste
        /// </summary>
        protected void doHinweis(Ref<Remark> r_)
        {
            var r = rw.Create(r_);
            // A remark consists only of its description object, handled by doTextorganisation.
            rw.DoInhalt(
                //--- Text
                ReaderWriter.Objekt(kBeschreibung, doTextorganisation, Ref.Of(() => r.description), true));
        }

        /// <summary>
        /// Lesen/Schreiben Langtext
        /// </summary>
        private ReaderWriter.GSubObjekt<CompleteText> LangtextSO(Ref<CompleteText> ct)
        {
            // Every lambda re-reads ct.Value, so the elements follow the object ct holds at
            // evaluation time rather than one fixed at this call. The nested SubObjekt groups the
            // outline-text flag and outline text under ct.Value.outlinetext, after the two
            // detail-text flags and the detail text itself.
            return ReaderWriter.SubObjekt(false, ct,
                   ReaderWriter.Element(kLangtextTA, doJANEIN, Ref.Of(() => ct.Value.compltsa), false),
                   ReaderWriter.Element(kLangtextTB, doJANEIN, Ref.Of(() => ct.Value.compltsb), false),
                   ReaderWriter.Element(kLangtext, doLVText, Ref.Of(() => ct.Value.detailtxt), false),
                   ReaderWriter.SubObjekt(false, Ref.Of(() => ct.Value.outlinetext),
                       ReaderWriter.Element(kKurztextTA, doJANEIN, Ref.Of(() => ct.Value.outlinetext.outltsa), false),
                       ReaderWriter.Element(kKurztext, doLVText, Ref.Of(() => ct.Value.outlinetext.outltxt), false)
                   )
                );
        }

        #endregion
    }
}
