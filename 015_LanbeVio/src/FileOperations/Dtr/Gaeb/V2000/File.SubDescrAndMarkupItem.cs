/*
 * Each method gets its target object from the shared rw, through rw.Create for objects and
 * rw.CreateSimple for single values, and then passes rw.DoInhalt (element content) or
 * rw.DoStruktur (the fields of one structured value) a list of descriptors. Each descriptor ties
 * an element key to a handler and to a reference to the field it fills. Handlers nest: a
 * subdescription passes its text to doTextorganisation, a markup item passes its type and partial
 * quantities to doZuschlArt and doZuschlTMenge, and product information passes its articles to
 * doArtikel.
 */
using LanbeVio.DataTypes;
using Error = LanbeVio.DataTypes.Error;

namespace LanbeVio.FileOperations.Dtr.Gaeb.V2000;

public partial class File : IDisposable
{
    /// <summary>
    /// Reads or writes one subdescription. The entries in DoInhalt follow the element order of the
    /// format, so reordering them changes what is written and what is accepted on read.
    /// </summary>
    protected void doUnterBeschr(ObjectPointer.Ref<Def.SubDescr> sd_)
    {
        // The descriptor references below reach their fields through sd, so sd has to be obtained
        // from rw.Create before the list is built.
        var sd = rw.Create(sd_);

        // Both choice options, kMeAng and kFrMenge, go through doJA into the same sd.qtyspec
        // field, so the field alone does not record which of the two elements was present. The
        // Bedingt group keeps that choice together with the quantity (12.3 decimal) and the unit
        // (up to 4 characters).
        rw.DoInhalt([
              ReaderWriter.Element(kUbNr, doUbNr, ObjectPointer.Ref.Of(()=>sd.subdno), true)
            , ReaderWriter.Objekt(kBeschreibung, doTextorganisation, ObjectPointer.Ref.Of(()=>sd.description), true)
            , ReaderWriter.Bedingt(
                  ReaderWriter.Choice(false
                      , ReaderWriter.Element(kMeAng, doJA, ObjectPointer.Ref.Of(()=>sd.qtyspec), true)
                      , ReaderWriter.Element(kFrMenge, doJA, ObjectPointer.Ref.Of(()=>sd.qtyspec), true)
                   )
                  , ReaderWriter.Element(kMenge, doDecimal_12_3, ObjectPointer.Ref.Of(()=>sd.qty), true)
                  , ReaderWriter.Element(kME, doString4, ObjectPointer.Ref.Of(()=>sd.qu), true)
            )
            , ReaderWriter.Element(kEPAng, doJANEIN, ObjectPointer.Ref.Of(()=>sd.upspec), false)
            , ReaderWriter.Element(kEPAufgl, doJANEIN, ObjectPointer.Ref.Of(()=>sd.upbkdn), false)
            , ReaderWriter.Element(kEPAnteil1, doDecimal_14_2, ObjectPointer.Ref.Of(()=>sd.upcomp1), false)
            , ReaderWriter.Element(kEPAnteil2, doDecimal_14_2, ObjectPointer.Ref.Of(()=>sd.upcomp2), false)
            , ReaderWriter.Element(kEPAnteil3, doDecimal_14_2, ObjectPointer.Ref.Of(()=>sd.upcomp3), false)
            , ReaderWriter.Element(kEPAnteil4, doDecimal_14_2, ObjectPointer.Ref.Of(()=>sd.upcomp4), false)
            , ReaderWriter.Element(kEPAnteil5, doDecimal_14_2, ObjectPointer.Ref.Of(()=>sd.upcomp5), false)
            , ReaderWriter.Element(kEPAnteil6, doDecimal_14_2, ObjectPointer.Ref.Of(()=>sd.upcomp6), false)
        ]);
    }

    /// <summary>
    /// Subdescription number. After the positive-integer check it must lie in 1..99; 100 or more is
    /// reported as an error, but the value is kept.
    /// </summary>
    protected void doUbNr(ObjectPointer.Ref<uint?> i)
    {
        rw.CreateSimple(i);
        // doPositiveInteger checks the lower end, and the test below adds only the upper bound.
        doPositiveInteger(i);
        // If i.Value holds no number, this lifted nullable comparison is false, so nothing is
        // reported.
        if (i.Value > (uint)99)
        {
            rw.Error(Error.ErrorType.Error, "Ungültig {0} [1-99]!", i.Value);
        }
    }

    protected void doProduktinformation(ObjectPointer.Ref<Def.Product> p_)
    {
        var p = rw.Create(p_);

        // doZusatzText is shared with doArtikel, so product-level and article-level additional
        // texts are handled the same way.
        rw.DoInhalt([
              ReaderWriter.Objekt(kAdresse, doAdresse, ObjectPointer.Ref.Of(()=>p.address), false)
            , ReaderWriter.ObjektListe(kZusText, doZusatzText, ObjectPointer.Ref.Of(()=>p.listAddtext), false)
            , ReaderWriter.ObjektListe(kArtikel, doArtikel, ObjectPointer.Ref.Of(()=>p.listArticle), true)
        ]);
    }

    protected void doArtikel(ObjectPointer.Ref<Def.Article> a_)
    {
        var a = rw.Create(a_);

        // Brand and article number are limited to 60 and 15 characters by their string handlers,
        // while the short text goes through doText like other multi-line texts.
        rw.DoInhalt([
               ReaderWriter.Element(kMarke, doString60, ObjectPointer.Ref.Of(() => a.brand), false)
             , ReaderWriter.Element(kArtNr, doString15, ObjectPointer.Ref.Of(()=>a.artno), false)
             , ReaderWriter.Element(kArtKurztext, doText, ObjectPointer.Ref.Of(()=>a.artoutline), true)
             , ReaderWriter.ObjektListe(kZusText, doZusatzText, ObjectPointer.Ref.Of(()=>a.listAddtext), false)
        ]);
    }

    /// <summary>
    /// Markup item. It carries the same flags as a normal item, plus the markup type, the partial
    /// quantities it applies to and the markup amounts.
    /// </summary>
    protected void doZuschlPosition(ObjectPointer.Ref<Def.MarkupItem> it_)
    {
        var it = rw.Create(it_);
        // The first Bedingt is the same group-number, serial-number and acceptance trio as in
        // doLVBereich, with the ranges 0..999 and 0..9 enforced by doZZGruppeNr and doZZLfdNr. The
        // second ties the supplement number to its status. The Choice refers to either an item
        // number or a performance number. Total amounts use 14.2 decimals, and the markup and
        // discount percentages use 5.2.
        rw.DoInhalt([
              ReaderWriter.Element(kOZ, doOZ, ObjectPointer.Ref.Of(()=>it.rnopart), true)
            , ReaderWriter.Bedingt(
                  ReaderWriter.Element(kZZGruppeNr, doZZGruppeNr, ObjectPointer.Ref.Of(()=>it.alngroupno), false)
                , ReaderWriter.Element(kZZLfdNr, doZZLfdNr, ObjectPointer.Ref.Of(()=>it.alnserno), true)
                , ReaderWriter.Element(kBeauftragt, doBeauftragt, ObjectPointer.Ref.Of(()=>it.accepted), true)
            )
            , ReaderWriter.Element(kBedarf, doBedarf, ObjectPointer.Ref.Of(()=>it.provis), false)
            , ReaderWriter.Element(kBedarfAuftr, doJANEIN, ObjectPointer.Ref.Of(()=>it.provisaccept), false)
            , ReaderWriter.Element(kEntf, doJANEIN, ObjectPointer.Ref.Of(()=>it.notappl), false)
            , ReaderWriter.Element(kStPos, doJANEIN, ObjectPointer.Ref.Of(()=>it.hourit), false)
            , ReaderWriter.Element(kSPos, doJANEIN, ObjectPointer.Ref.Of(()=>it.keyit), false)
            , ReaderWriter.Bedingt(
                  ReaderWriter.Element(kNachtrNr, doNachtrNr, ObjectPointer.Ref.Of(()=>it.cono), false)
                , ReaderWriter.Element(kNachtrStatus, doNachtrStatus, ObjectPointer.Ref.Of(()=>it.costatus), true)
            )
            , ReaderWriter.Element(kBezugBeschr, doBezugBeschr, ObjectPointer.Ref.Of(()=>it.refdescr), false)
            , ReaderWriter.Choice(false
                 , ReaderWriter.Element(kBezugOZ, doBezugOZ, ObjectPointer.Ref.Of(()=>it.refrno), true)
                 , ReaderWriter.Element(kBezugAusfNr, doBezugAusf, ObjectPointer.Ref.Of(()=>it.refperfno), true)
            )
            , ReaderWriter.Element(kZuschlArt, doZuschlArt, ObjectPointer.Ref.Of(()=>it.markuptype), true)
            , ReaderWriter.ElementListe(kZuschlTMenge, doZuschlTMenge, ObjectPointer.Ref.Of(()=>it.listMarkupsubqty), false)
            , ReaderWriter.Element(kGBZuschl, doDecimal_14_2, ObjectPointer.Ref.Of(()=>it.itmarkup), false)
            , ReaderWriter.Element(kZuschlag, doDecimal_5_2, ObjectPointer.Ref.Of(()=>it.markup), false)
            , ReaderWriter.Element(kNachlassProz, doDecimal_5_2, ObjectPointer.Ref.Of(()=>it.discountpcnt), false)
            , ReaderWriter.Element(kGB, doDecimal_14_2, ObjectPointer.Ref.Of(()=>it.it), false)

            , ReaderWriter.Objekt(kBeschreibung, doTextorganisation, ObjectPointer.Ref.Of(()=>it.description), false)
            , ReaderWriter.ObjektListe(kKatZuord, doKatZuord, ObjectPointer.Ref.Of(()=> it.listCtlgassign), false)
        ]);
    }

    /// <summary>
    /// Maps the single-letter codes Z, A and P to MarkupType. Any other code is left to rw.Enum to
    /// handle.
    /// </summary>
    protected void doZuschlArt(ObjectPointer.Ref<Def.MarkupType?> mt)
    {
        rw.CreateSimple(mt);
        // The three letters are the only mapped codes, so a code such as "X" has no MarkupType
        // option of its own here.
        rw.Enum(mt
            , ReaderWriter.EnumOption("Z", Def.MarkupType.IdentAsMark)
            , ReaderWriter.EnumOption("A", Def.MarkupType.AllInCat)
            , ReaderWriter.EnumOption("P", Def.MarkupType.ListInSubQty)
        );
    }

    /// <summary>
    /// A partial quantity is one structured value. The referenced item comes first and is required,
    /// then an optional decimal quantity with 3 places.
    /// </summary>
    protected void doZuschlTMenge(ObjectPointer.Ref<Def.MarkupSubQty> m_)
    {
        var m = rw.Create(m_);
        // doBezugOZ is the same handler doZuschlPosition uses for refrno, so a partial quantity
        // names its item in the same form as a markup item's item reference. DoStruktur reads or
        // writes the fields in the listed order, item first, then quantity.
        rw.DoStruktur(
              ReaderWriter.StrukturFeld(doBezugOZ, ObjectPointer.Ref.Of(()=>m.refitem), true)
            , ReaderWriter.StrukturFeld(doDecimal_12_3, ObjectPointer.Ref.Of(()=>m.subqty), false)
        );
    }

    /// <summary>
    /// Empty placeholders for sections this reader/writer does not process.
    /// </summary>
    protected static void doBauVertragInfo()
    {

    }

    /// <summary>
    /// Like doBauVertragInfo, it takes no reference and has an empty body, so calling it touches
    /// neither rw nor any object.
    /// </summary>
    protected static void doAufmass()
    {

    }

    protected static void doInvoice()
    {

    }

    protected static void doLVKatalog()
    {

    }
}
