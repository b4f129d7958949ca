/*
 * Maps one item of a GAEB V2000 file onto a Def.Item and its small value types, as part of the
 * partial File class. doPosition gets the item through rw.Create. It then passes rw.DoInhalt an
 * ordered tree of descriptors built with ReaderWriter.Element, Bedingt, Choice, Objekt,
 * ObjektListe and ElementListe. Each descriptor pairs a key constant with a handler and a field
 * accessor wrapped by Of. The handlers in this part turn single-character codes into enum values
 * through rw.Enum, and doMengensplit covers one entry of the item's split list. Every method works
 * on the shared rw member, so all of them run against whatever state rw holds at that moment.
 */
using System.IO;
using System.Diagnostics.CodeAnalysis;
using LanbeVio.Logics.Parser;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.V2000;
using LanbeVio.FileOperations.Dtr.Gaeb.V2000.ObjectPointer;
using static LanbeVio.FileOperations.Dtr.Gaeb.V2000.ObjectPointer.Ref;

namespace LanbeVio.FileOperations.Dtr.Gaeb.V2000
{
    public partial class File
    {
        /// <summary>
        /// Takes a Ref to the item, not the item itself, and leaves it to rw.Create to produce the
        /// object that every accessor below points into.
        /// </summary>
        protected void doPosition(Ref<Def.Item> it_)
        {
            // The lambdas passed to Of capture this local, so it has to be assigned before the
            // descriptor tree is built, and each field reference resolves against it.
            var it = rw.Create(it_);

            // The descriptors reach DoInhalt in the order they are listed, and grouped ones sit
            // inside Bedingt or Choice. Every Choice here has false as its first argument, while
            // doMengensplit passes true. it.qty is bound in both branches of the quantity Choice:
            // once next to kFrMenge and once next to the kMengensplit list, so either branch
            // reaches the same field. Unit-price fields use doDecimal_14_3, while the range and
            // wage fields from kEPVon onward use doDecimal_14_2. Several flag keys share doJANEIN,
            // and kFrMenge and kLeitBeschr share doJA.
            rw.DoInhalt(
                ReaderWriter.Element(kOZ                  , doOZ           , Of(() => it.rnopart       ), true)   // ItemNoRegular: Alphanumeric
            ,   ReaderWriter.Bedingt(
                    ReaderWriter.Element(kZZGruppeNr      , doZZGruppeNr   , Of(() => it.alngroupno    ))   // "AlternativeGroupNumber": <xs:integer> <xs:minInclusive value="1"/> <xs:maxInclusive value="99999"/>
                ,   ReaderWriter.Element(kZZLfdNr         , doZZLfdNr      , Of(() => it.alnserno      ), true)   // "AlternativeItemSequenceNumber": <xs:integer> <xs:minInclusive value="1"/> <xs:maxInclusive value="99999"/> 
                ,   ReaderWriter.Element(kBeauftragt      , doBeauftragt   , Of(() => it.accepted      ))   // AcceptedOrderedApproved
                )
            ,   ReaderWriter.Element(kBedarf              , doBedarf       , Of(() => it.provis        ))   // ForecastTender
            ,   ReaderWriter.Element(kBedarfAuftr         , doJANEIN       , Of(() => it.provisaccept  ))   // ForecastApproved
            ,   ReaderWriter.Element(kEntf                , doJANEIN       , Of(() => it.notappl       ))   // ExcludeFromTotal
            ,   ReaderWriter.Element(kStPos               , doJANEIN       , Of(() => it.hourit        ))   // TimeMaterial
            ,   ReaderWriter.Element(kSPos                , doJANEIN       , Of(() => it.keyit         ))   // Subcontract
            ,   ReaderWriter.Element(kEPAufgl             , doJANEIN       , Of(() => it.upbkdn        ))   // NotUsed
            ,   ReaderWriter.Element(kBezuschl            , doJANEIN       , Of(() => it.markupit      ))     // MarkupItem
            ,   ReaderWriter.Bedingt(
                    ReaderWriter.Element(kNachtrNr        , doNachtrNr     , Of(() => it.cono))
                ,   ReaderWriter.Element(kNachtrStatus    , doNachtrStatus , Of(() => it.costatus), true))
            ,   ReaderWriter.Element(kBezugBeschr         , doBezugBeschr  , Of(() => it.refdescr))   // "OriginalRefFlag" 
            ,   ReaderWriter.Choice(false  // "RefOptionalQtyRep": 
                ,   ReaderWriter.Element(kBezugOZ                          , doBezugOZ       , Of(() => it.refrno  ), true)
                ,   ReaderWriter.Element(kBezugAusfNr                      , doBezugAusf     , Of(() => it.refperfno  ), true)
                )
            ,   ReaderWriter.Choice(false // "QtyTBDOptionalQty": <xs:choice> <xs:element name="QtyTBD" minOccurs="0"/> <xs:element name="Qty" minOccurs="0"/> 
                ,   ReaderWriter.Bedingt(
                        ReaderWriter.Element(kFrMenge         , doJA           , Of(() => it.qtytbd), true)   // "QtyTBD"
                        ,   ReaderWriter.Element(kMenge       , doDecimal_12_3 , Of(() => it.qty))      // "Qty"
                            )                         
                ,   ReaderWriter.Bedingt(
                        ReaderWriter.Element(kMenge           , doDecimal_12_3, Of(() => it.qty), true)      // "Qty"
                        ,   ReaderWriter.ElementListe(kMengensplit, doMengensplit, Of(() => it.qtysplit)))                         
                )
            ,   ReaderWriter.Choice( false // "PredictedBilledQty"
                ,   ReaderWriter.Element(kVaMenge           , doDecimal_12_3, Of(() => it.predqty), true)  
                ,   ReaderWriter.Element(kReMenge           , doDecimal_12_3, Of(() => it.billqty), true)  
                                )
            ,   ReaderWriter.Element(kME              , doString4 , Of(() => it.qu ))   // MeUnit 
            ,   ReaderWriter.ObjektListe(kKatZuord    , doKatZuord, Of(() => it.listCtlgassign))   // CtlgAssignment
            ,   ReaderWriter.Bedingt(
                    ReaderWriter.Element(kEP               , doDecimal_14_3,Of(() => it.up))   // DecimalUnsigned
                ,   ReaderWriter.Element(kEP110            , doDecimal_14_3,Of(() => it.up110))
                ,   ReaderWriter.Element(kEPAnteil1        , doDecimal_14_3, Of(() => it.upcomp1))
                ,   ReaderWriter.Element(kEPAnteil2        , doDecimal_14_3, Of(() => it.upcomp2))
                ,   ReaderWriter.Element(kEPAnteil3        , doDecimal_14_3, Of(() => it.upcomp3))
                ,   ReaderWriter.Element(kEPAnteil4        , doDecimal_14_3, Of(() => it.upcomp4))
                ,   ReaderWriter.Element(kEPAnteil5        , doDecimal_14_3, Of(() => it.upcomp5))
                ,   ReaderWriter.Element(kEPAnteil6        , doDecimal_14_3, Of(() => it.upcomp6))
                ,   ReaderWriter.Element(kNachlassProz     , doDecimal_5_2 , Of(() => it.discountpcnt))   // DecimalUmsigned
                )
            ,   ReaderWriter.Element(kEPVon         , doDecimal_14_2, Of(() => it.upfrom))
            ,   ReaderWriter.Element(kEPMittel      , doDecimal_14_2, Of(() => it.upavg))
            ,   ReaderWriter.Element(kEPBis         , doDecimal_14_2, Of(() => it.upto))
            ,   ReaderWriter.Element(kEPLohnVon     , doDecimal_14_2, Of(() => it.upwgfrom))
            ,   ReaderWriter.Element(kEPLohnMittel      , doDecimal_14_2, Of(() => it.upwgavg))
            ,   ReaderWriter.Element(kEPLohnBis         , doDecimal_14_2, Of(() => it.upwgto))
            ,   ReaderWriter.Element(kGB      , doDecimal_14_2, Of(() => it.it))   
            ,   ReaderWriter.Element(kPreisInfo, doPreisInfo, Of(() => it.priceinfo))   // PriceIdentificationPrice
            ,   ReaderWriter.Element(kZeit    , doDecimal_14_2, Of(() => it.timequ))   // DecimalUnsigned
            ,   ReaderWriter.Objekt(kBeschreibung, doTextorganisation, Of(() => it.description ))
            ,   ReaderWriter.Bedingt(
                    ReaderWriter.Element(kLeitBeschr          // CompleteTextsChosen
                        , doJA, Of(() => it.sumdescr))
                ,   ReaderWriter.ObjektListe(kUnterBeschr     // CompleteTextsSupplementary
                        , doUnterBeschr, Of(() => it.listSubdescr), true)
                    )
            ,   ReaderWriter.Objekt(kProdukt, doProduktinformation, Of(() => it.product))
            );
        }

        /// <summary>
        /// Handler for kBedarf, filling it.provis. The code E maps to Provis.WithoutTotal and M
        /// maps to Provis.WithTotal.
        /// </summary>
        protected void doBedarf(Ref<Provis?> p)
        {
            // Prepares the Ref before rw.Enum works on it. Unlike doPosition, nothing returned is
            // kept, because the enum value is reached through the Ref itself.
            rw.CreateSimple(p);

            // Each EnumOption pairs one exact code string with one enum member, so this list has
            // exactly two accepted codes.
            rw.Enum(p
                ,   ReaderWriter.EnumOption("E", Provis.WithoutTotal)
                ,   ReaderWriter.EnumOption("M", Provis.WithTotal)
                );
        }

        /// <summary>
        /// Handler for kBezugBeschr, filling it.refdescr. It follows the same
        /// CreateSimple-then-Enum pattern as doBedarf.
        /// </summary>
        protected void doBezugBeschr(Ref<RefDescr?> r)
        {
            rw.CreateSimple(r);

            // B selects RefDescr.Ref and W selects RefDescr.Rep. Any other code matches neither
            // option listed here.
            rw.Enum(r
                ,   ReaderWriter.EnumOption("B", RefDescr.Ref)    // bezieht sich auf Bezugsposition
                ,   ReaderWriter.EnumOption("W", RefDescr.Rep)    // ersetzt die Bezugsposition
                );
        }

        /// <summary>
        /// Handler for kPreisInfo, filling it.priceinfo. Like the other enum handlers, it prepares
        /// the nullable Ref with CreateSimple before mapping codes.
        /// </summary>
        protected void doPreisInfo(Ref<Def.PriceInfo?> p)
        {
            rw.CreateSimple(p);

            // The digit strings 1 to 4 map in order to PriceInfo.scope, to, approx and lump. The
            // codes are compared as strings, not parsed as numbers.
            rw.Enum(p
                ,   ReaderWriter.EnumOption("1", PriceInfo.scope)  // PriceGlb
                ,   ReaderWriter.EnumOption("2", PriceInfo.to)  // PriceTo
                ,   ReaderWriter.EnumOption("3", PriceInfo.approx)  // PriceAppr
                ,   ReaderWriter.EnumOption("4", PriceInfo.lump)    // PriceLump
                );
        }

        /// <summary>
        /// Handler that doPosition passes to ElementListe for the item's qtysplit list, with one
        /// call per split entry.
        /// </summary>
        protected void doMengensplit(Ref<QtySplit> qs_)
        {
            // Each split entry gets its own QtySplit from rw.Create, and the two accessors below
            // capture it.
            var qs = rw.Create(qs_);

            // A single Choice with first argument true, unlike the false choices in doPosition. It
            // offers two alternatives. One is a percentage under kMengeProz, handled by
            // doDecimal_5_2 like the discount percentage. The other is an amount under kMenge,
            // handled by doDecimal_12_3, the same key and handler the item's own quantity uses.
            rw.DoInhalt(ReaderWriter.Choice(true      // "SplitQtyOptions"
                        ,   ReaderWriter.Element(kMengeProz           ,doDecimal_5_2    , Of(() => qs.qtypcnt), true)
                        ,   ReaderWriter.Element(kMenge               ,doDecimal_12_3   , Of(() => qs.qty), true)));
        }
    }
}
