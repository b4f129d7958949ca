/*
 * Handles the 83 Award and AwardInfo elements by calling Xsd helpers in the fixed order of their
 * children. Each call pairs a tg handler with a ref to the target field. Some elements are gated
 * by the result of a preceding one. The trailing CtlgAssign list in AwardInfo also depends on the
 * schemaVersion field.
 */
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System;
using System.IO;
using TestSchutzNet;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml;

internal partial class File
{
    protected void tgAward_83(ref Def.Award award)
    {
        Xsd.Element<DP>(GAEBTag.DP, tgDP, ref award.dp, true);
        Xsd.Element<AwardInfo>(GAEBTag.AwardInfo, tgAwardInfo, ref award.awardinfo);
        Xsd.Element<OWN>(GAEBTag.OWN, tgOWN, ref award.own);
        Xsd.ElementListe<Requester>(GAEBTag.Requester, tgRequester, ref award.listRequester);
        // Sites go through VerbundListe rather than ElementListe, with the CnstSite tag and a
        // false first flag. Free texts follow through AddTextListe, before the BoQ.
        Xsd.VerbundListe<Site>(false, ref award.listSite, tgSite, GAEBTag.CnstSite);
        AddTextListe(ref award.listAddtext);
        Xsd.Element<BoQ>(GAEBTag.BoQ, tgBoQ, ref award.boq);
        Xsd.Element<WgChange>(GAEBTag.WgChange, tgWgChange, ref award.wgchange);
    }

    protected void tgAwardInfo_83(ref Def.AwardInfo ai)
    {
        Xsd.Element<System.Guid?>(GAEBTag.BoQID, tgGUID, ref ai.ptboqid);
        Xsd.Element<Def.Cat?>(GAEBTag.Cat, tgCat, ref ai.cat);
        Xsd.Element<Def.SpecialType?>(GAEBTag.SpecialType, tgSpecialType, ref ai.specialtype);
        // CurLbl is handled only when the Cur call returns true.
        if (Xsd.Element<string?>(GAEBTag.Cur, tgCur, ref ai.cur))
            Xsd.Element<string>(GAEBTag.CurLbl, tgCurLbl, ref ai.curlbl);
        Xsd.Element<Def.Date>(GAEBTag.BidDate, tgDate, ref ai.biddate);

        // OpenTime is handled only after an OpenDate call that returns true.
        if (Xsd.Element<Def.Date>(GAEBTag.OpenDate, tgDate, ref ai.opendate))
            Xsd.Element<Def.Time>(GAEBTag.OpenTime, tgTime, ref ai.opentime);

        Xsd.Element<Def.Date>(GAEBTag.EvalEnd, tgDate, ref ai.evalend);
        Xsd.Element<string?>(GAEBTag.SubmLoc, tgNormalizedString60, ref ai.submloc);
        Xsd.Element<Def.Date>(GAEBTag.CnstStart, tgDate, ref ai.cnststart);
        Xsd.Element<Def.Date>(GAEBTag.CnstEnd, tgDate, ref ai.cnstend);
        Xsd.Element<string?>(GAEBTag.ContrNo, tgNormalizedString20, ref ai.contrno);
        Xsd.Element<Def.Date>(GAEBTag.ContrDate, tgDate, ref ai.contrdate);
        Xsd.Element<string?>(GAEBTag.AcceptType, tgNormalizedString60, ref ai.accepttype);
        Xsd.Element<Def.Date>(GAEBTag.AcceptDate, tgDate, ref ai.acceptdate);
        Xsd.Element<uint?>(GAEBTag.WarrDur, tgWarrDur, ref ai.warrdur);
        Xsd.Element<WarrUnit?>(GAEBTag.WarrUnit, tgWarrUnit, ref ai.warrunit);
        Xsd.Element<Def.Date>(GAEBTag.WarrEnd, tgDate, ref ai.warrend);
        Xsd.Element<decimal?>(GAEBTag.PerformPcnt, tgDecimal_9_6, ref ai.performpcnt);
        Xsd.Element<decimal?>(GAEBTag.WarrantPcnt, tgDecimal_9_6, ref ai.warrantpcnt);
        Xsd.ElementListe<COInfo>(GAEBTag.COInfo, tgCOInfo, ref ai.listCoinfo);
        Xsd.Element<MaintInfo>(GAEBTag.MaintInfo, tgMaintInfo, ref ai.maintinfo);
        Xsd.Element<MastAgrInfo>(GAEBTag.MastAgrInfo, tgMastAgrInfo, ref ai.mastagrinfo);
        // The CtlgAssign list is handled only for schema E3_3 or later. For older versions the
        // step is skipped and listCtlgassign is left untouched.
        if (schemaVersion >= Def.GAEB.Schema.Version.E3_3)
            Xsd.ElementListe<CtlgAssign>(GAEBTag.CtlgAssign, tgCtlgAssign, ref ai.listCtlgassign);
    }
}
