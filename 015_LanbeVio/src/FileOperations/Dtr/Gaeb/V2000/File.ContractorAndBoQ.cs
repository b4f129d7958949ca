/*
 * Describes contractor, insurance, construction-site, notification-site and bill-of-quantities
 * content for the shared rw reader/writer. Each do method first obtains its target object through
 * rw.Create, then passes rw.DoInhalt a sequence of descriptors, each pairing a key, a handler for
 * nested content and a reference to the field it fills, plus a flag. Handlers call one another to
 * reach deeper levels; doAN, for example, hands the insurance block to doBG. doLV resets
 * levelLVBereich before building the body, and SummenGruppe reads that level together with
 * ozhelper to decide whether VAT and gross totals join a totals group.
 */
using System;
using System.Collections.Generic;

namespace LanbeVio.FileOperations.Dtr.Gaeb.V2000;

public partial class File : IDisposable
{
    /// <summary>
    /// Maps the contractor block: address, several identifier strings, country data, enum-coded
    /// classifications, insurance and a list of additional texts, bound to the fields of one
    /// Def.CTR.
    /// </summary>
    protected void doAN(ObjectPointer.Ref<Def.CTR> ctr_)
    {
        // The lambdas below capture this local, so every descriptor binds to the object rw.Create
        // returns for ctr_.
        Def.CTR ctr = rw.Create(ctr_);
        rw.DoInhalt(
            ReaderWriter.Objekt(kAdresse, doAdresse, ObjectPointer.Ref.Of(() => ctr.address), true),
            ReaderWriter.Element(kDVNr, doString8, ObjectPointer.Ref.Of(() => ctr.dpno), false),
            ReaderWriter.Element(kVergNr, doString15, ObjectPointer.Ref.Of(() => ctr.awardno), false),
            ReaderWriter.Element(kKreditorNr, doString20, ObjectPointer.Ref.Of(() => ctr.acctspayno), false),
            ReaderWriter.Element(kBieterNr, doString8, ObjectPointer.Ref.Of(() => ctr.bidderno), false),
            ReaderWriter.Bedingt(ReaderWriter.Element(kArtStaat, doArtStaat, ObjectPointer.Ref.Of(() => ctr.cntrytype), false),
                ReaderWriter.Element(kNameStaat, doString3, ObjectPointer.Ref.Of(() => ctr.cntryname), false)),
            ReaderWriter.Element(kArtBranche, doArtBranche, ObjectPointer.Ref.Of(() => ctr.sectortype), false),
            ReaderWriter.Element(kArtBevBew, doArtBevBew, ObjectPointer.Ref.Of(() => ctr.prefbidtype), false),
            ReaderWriter.Element(kArtNU, doArtNU, ObjectPointer.Ref.Of(() => ctr.sctype), false),
            ReaderWriter.Objekt(kBG, doBG, ObjectPointer.Ref.Of(() => ctr.insas), false),
            ReaderWriter.ObjektListe(kZusText, doZusatzText, ObjectPointer.Ref.Of(() => ctr.listAddtext), false)
        );
    }

    /// <summary>
    /// Maps the German sector words to the five SectorType values through rw.Enum.
    /// </summary>
    protected void doArtBranche(ObjectPointer.Ref<Def.SectorType?> st)
    {
        // rw.CreateSimple runs on the nullable reference before rw.Enum resolves the code against
        // the listed options.
        rw.CreateSimple(st);
        rw.Enum(st,
            ReaderWriter.EnumOption("Handwerk", Def.SectorType.Crafts),
            ReaderWriter.EnumOption("Industrie", Def.SectorType.Industry),
            ReaderWriter.EnumOption("Handel", Def.SectorType.Dealer),
            ReaderWriter.EnumOption("Versorgungsunternehmen", Def.SectorType.UtilityComp),
            ReaderWriter.EnumOption("Sonstige", Def.SectorType.Other)
        );
    }

    /// <summary>
    /// Preference codes are the digit strings "1" to "6", each tied to one PrefBidType value.
    /// </summary>
    protected void doArtBevBew(ObjectPointer.Ref<Def.PrefBidType?> pt)
    {
        rw.CreateSimple(pt);
        rw.Enum(pt,
            ReaderWriter.EnumOption("1", Def.PrefBidType.DisplPers),
            ReaderWriter.EnumOption("2", Def.PrefBidType.Refugee),
            ReaderWriter.EnumOption("3", Def.PrefBidType.Persecutee),
            ReaderWriter.EnumOption("4", Def.PrefBidType.WrkShopForDis),
            ReaderWriter.EnumOption("5", Def.PrefBidType.WrkShopForBli),
            ReaderWriter.EnumOption("6", Def.PrefBidType.Other)
        );
    }

    /// <summary>
    /// Subcontracting type uses the three codes "1" to "3".
    /// </summary>
    protected void doArtNU(ObjectPointer.Ref<Def.SCType?> st)
    {
        rw.CreateSimple(st);
        rw.Enum(st,
            ReaderWriter.EnumOption("1", Def.SCType.InHouseWrk),
            ReaderWriter.EnumOption("2", Def.SCType.DespInHouseCap),
            ReaderWriter.EnumOption("3", Def.SCType.LackOfInHouseCap)
        );
    }

    /// <summary>
    /// Insurance block with name, date and number, handled by doString60, doDatum and doString20.
    /// </summary>
    protected void doBG(ObjectPointer.Ref<Def.InsAs> ins_)
    {
        Def.InsAs ins = rw.Create(ins_);
        rw.DoInhalt(
            ReaderWriter.Element(kBGBez, doString60, ObjectPointer.Ref.Of(() => ins.insasname), true),
            ReaderWriter.Element(kBGDatum, doDatum, ObjectPointer.Ref.Of(() => ins.insasdate), true),
            ReaderWriter.Element(kBGNr, doString20, ObjectPointer.Ref.Of(() => ins.insasno), true)
        );
    }

    /// <summary>
    /// Construction site: address, id number, name and optional additional texts, the same shape
    /// doBenachOrt uses for the notification site.
    /// </summary>
    protected void doAusfOrt(ObjectPointer.Ref<Def.CnstSite> cs_)
    {
        Def.CnstSite cs = rw.Create(cs_);
        rw.DoInhalt(
            ReaderWriter.Objekt(kAdresse, doAdresse, ObjectPointer.Ref.Of(() => cs.address), true),
            ReaderWriter.Element(kAusfOrtIdNr, doString20, ObjectPointer.Ref.Of(() => cs.cnstsiteidno), true),
            ReaderWriter.Element(kAusfOrtName, doString60, ObjectPointer.Ref.Of(() => cs.cnstsitename), true),
            ReaderWriter.ObjektListe(kZusText, doZusatzText, ObjectPointer.Ref.Of(() => cs.listAddtext), false)
        );
    }

    protected void doBenachOrt(ObjectPointer.Ref<Def.NotifSite> ns_)
    {
        Def.NotifSite ns = rw.Create(ns_);
        rw.DoInhalt(
            ReaderWriter.Objekt(kAdresse, doAdresse, ObjectPointer.Ref.Of(() => ns.address), true),
            ReaderWriter.Element(kBenachOrtIdNr, doString20, ObjectPointer.Ref.Of(() => ns.notifsiteidno), true),
            ReaderWriter.Element(kBenachOrtName, doString60, ObjectPointer.Ref.Of(() => ns.notifsitename), true),
            ReaderWriter.ObjektListe(kZusText, doZusatzText, ObjectPointer.Ref.Of(() => ns.listAddtext), false)
        );
    }

    /// <summary>
    /// Builds ozhelper for the f2000 format from the given breakdown list; SummenGruppe reads
    /// ozhelper.hatLose from it.
    /// </summary>
    private void SetGliederung(List<Def.BoQBkdn> boqbkdn)
    {
        ozhelper = new(Utils.OZHelper.FileFormat.f2000, boqbkdn);
    }

    protected void doLV(ObjectPointer.Ref<Def.BoQ> b_)
    {
        // Setting -1 here puts SummenGruppe into the case that adds the VAT and gross total
        // elements.
        levelLVBereich = -1;
        Def.BoQ b = rw.Create(b_);
        // Created explicitly so that the b.boqbody.listObj reference below has an object to reach.
        rw.Create(ObjectPointer.Ref.Of(() => b.boqbody));
        rw.DoInhalt(
            ReaderWriter.Objekt(kLVInfo, doLVInfo, ObjectPointer.Ref.Of(() => b.boqinfo), true),
            ReaderWriter.ChoiceList(true, ObjectPointer.Ref.Of(() => b.boqbody.listObj),
                ReaderWriter.ListOptionObjekt<Def.Remark>(kHinweis, doHinweis),
                ReaderWriter.ListOptionObjekt<Def.PerfDescr>(kAusfBeschr, doAusfBeschr),
                ReaderWriter.ListOptionObjekt<Def.BoQCtgy>(kLVBereich, doLVBereich),
                ReaderWriter.ListOptionObjekt<Def.Item>(kPosition, doPosition),
                ReaderWriter.ListOptionObjekt<Def.MarkupItem>(kZuschlPosition, doZuschlPosition)),
            ReaderWriter.ObjektListe(kLosGr, doLosGr, ObjectPointer.Ref.Of(() => b.listLotgrp), false)
        );
    }

    /// <summary>
    /// Builds the descriptor for a totals group; the VAT and gross elements are appended only at
    /// the levels tested below.
    /// </summary>
    private ReaderWriter.GSubObjekt<Def.Totals> SummenGruppe(ObjectPointer.Ref<Def.Totals> totals)
    {
        // The group starts with the total, followed by a choice of a percentage discount with
        // total after discount, an absolute discount with total after discount, or a lump-sum
        // total; kSummeNachNL appears in both discount branches.
        var summe = ReaderWriter.Bedingt(
        ReaderWriter.Element(kSumme, doDecimal_14_2, ObjectPointer.Ref.Of(() => totals.Value.total), false),
        ReaderWriter.Choice(false,
            ReaderWriter.Bedingt(
                ReaderWriter.Element(kNachlassProz, doDecimal_5_2, ObjectPointer.Ref.Of(() => totals.Value.discountpcnt), true),
                ReaderWriter.Element(kSummeNachNL, doDecimal_14_2, ObjectPointer.Ref.Of(() => totals.Value.totafterdisc), false)
            ),
            ReaderWriter.Bedingt(
                ReaderWriter.Element(kNachlassAbs, doDecimal_14_2, ObjectPointer.Ref.Of(() => totals.Value.discountamt), true),
                ReaderWriter.Element(kSummeNachNL, doDecimal_14_2, ObjectPointer.Ref.Of(() => totals.Value.totafterdisc), false)
            ),
            ReaderWriter.Element(kSummePsch, doDecimal_14_2, ObjectPointer.Ref.Of(() => totals.Value.totallsum), true)
    ));
        // && binds tighter than ||, so ozhelper is consulted only when the level is 0. Level -1
        // gives VAT and gross; level 0 gives them only if hatLose is true; level 0 without lots or
        // level 1 gives the bare total group.
        if (levelLVBereich == -1 || (levelLVBereich == 0) && ozhelper.hatLose)
            return ReaderWriter.SubObjekt(false, totals, summe,
                ReaderWriter.Element(kUSt, doDecimal_5_2, ObjectPointer.Ref.Of(() => totals.Value.vat), true),
                ReaderWriter.Element(kSummeBrutto, doDecimal_14_2, ObjectPointer.Ref.Of(() => totals.Value.totalgross), true));
        return ReaderWriter.SubObjekt(false, totals, summe);
    }
}
