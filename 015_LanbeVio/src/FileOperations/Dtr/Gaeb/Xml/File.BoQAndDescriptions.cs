/*
 * Maps bill-of-quantities data (BoQ, its info and body, breakdowns, VAT parts, remarks,
 * descriptions and standard-text references) between object fields and GAEB XML. One set of
 * methods serves both directions, and Xsd.IsReader is checked where reading and writing differ.
 * Most complex-type methods call Xsd.Create on their target, handle attributes, open
 * ComplexType_Begin, visit child elements in a fixed order and close with ComplexType_End. Where
 * layout depends on the data phase, the method switches on SchemaDataPhase to a phase-specific
 * variant, with a _Lib variant as fallback. Simple-type methods convert a value and then report
 * out-of-range results through Xsd.Error.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using static LanbeVio.FileOperations.Dtr.Gaeb.Xml.ReaderWriter;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.Utils;
using DP = LanbeVio.FileOperations.Dtr.Gaeb.Def.DP;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml;

internal partial class File : IDisposable
{
    /// <summary>
    /// The VAT percentage attribute is handled before the content bracket opens, as attributes are
    /// throughout this file. The net part and VAT amount elements follow in that order.
    /// </summary>
    protected void tgVATPart(ref VATPart vp)
    {
        Xsd.Create(ref vp);

        Xsd.Attrib(GAEBTag.VATPcnt, tgDecimal_5_2, ref vp.vatpcnt, false);

        Xsd.ComplexType_Begin();

        Xsd.Element(GAEBTag.TotalNetPart, tgDecimal_13_2, ref vp.totalnetpart);
        Xsd.Element(GAEBTag.VATAmount, tgDecimal_13_2, ref vp.vatamount);

        Xsd.ComplexType_End();
    }

    /// <summary>
    /// Visits the six UpComp elements in a fixed order, each passed with the final flag false, so
    /// each is handled independently of the others.
    /// </summary>
    protected void tgTotalNetUpComp(ref TotalNetUpComp t)
    {
        Xsd.Create(ref t);

        Xsd.ComplexType_Begin();

        Xsd.Element(GAEBTag.UpComp1, tgDecimal_13_2, ref t.upcomp1, false);
        Xsd.Element(GAEBTag.UpComp2, tgDecimal_13_2, ref t.upcomp2, false);
        Xsd.Element(GAEBTag.UpComp3, tgDecimal_13_2, ref t.upcomp3, false);
        Xsd.Element(GAEBTag.UpComp4, tgDecimal_13_2, ref t.upcomp4, false);
        Xsd.Element(GAEBTag.UpComp5, tgDecimal_13_2, ref t.upcomp5, false);
        Xsd.Element(GAEBTag.UpComp6, tgDecimal_13_2, ref t.upcomp6, false);

        Xsd.ComplexType_End();
    }

    /// <summary>
    /// Decides whether a body holds an item list. When reading, it peeks at the input for an
    /// Itemlist element through TestElement, passing a throwaway object. When writing, it inspects
    /// the objects already in the list.
    /// </summary>
    protected bool IstItemlist(List<object> listObj)
    {
        if (Xsd.IsReader())
        {
            object itemlist = null;
            return Xsd.TestElement(GAEBTag.Itemlist, ref itemlist);
        }
        else
        {
            // A null list yields false. An empty list also ends with false once the loop finds
            // nothing.
            if (listObj == null)
                return false;
            foreach (object o in listObj)
            {
                // The comparison is on the exact runtime type, so a subclass of Item, MarkupItem
                // or MastAgrItems does not make the list count as an item list.
                Type t = o.GetType();
                if (t == typeof(Item) ||
                    t == typeof(MarkupItem) ||
                    t == typeof(MastAgrItems))
                    return true;
            }
            return false;
        }
    }
    protected void tgBoQBody(ref BoQBody body)
    {
        Xsd.Create(ref body);

        Xsd.ComplexType_Begin();

        // The decision is taken once and reused below. When it is true, the whole list is passed
        // to a single Itemlist element.
        bool istItemlist = IstItemlist(body.listObj);
        if (istItemlist)
            Xsd.Element(GAEBTag.Itemlist, tgItemlist, ref body.listObj, false);

        // When writing, a list holding any item skips the choice entirely, so its Remark,
        // PerfDescr or BoQCtgy objects are not emitted here. When reading, the choice still runs
        // after a possible Itemlist, so both paths fill the same list. For example, writing a list
        // holding only a BoQCtgy gives false above and emits the category through this choice.
        if (istItemlist == false || Xsd.IsReader())
        {
            Xsd.ChoiceList(false, ref body.listObj,
            [
                ListOptionElement<Remark>(GAEBTag.Remark, tgRemark),
                ListOptionElement<PerfDescr>(GAEBTag.PerfDescr, tgPerfDescr),
                ListOptionElement<BoQCtgy>(GAEBTag.BoQCtgy, tgBoQCtgy),
            ]);
        }
        Xsd.ComplexType_End();
    }

    /// <summary>
    /// No Xsd.Create call here, because the caller passes the body's existing list. This method
    /// only brackets the content and lets the phase variant fill it.
    /// </summary>
    protected void tgItemlist(ref List<object> list)
    {
        Xsd.ComplexType_Begin();
        // Phases sharing a layout fall through to one case: D83 with D83Z, D84 with D84Z, and the
        // three D86 phases. Any phase not listed uses the _Lib variant.
        switch (SchemaDataPhase)
        {
            case DP.D80:
                tgItemlist_80(ref list);
                break;
            case DP.D81:
                tgItemlist_81(ref list);
                break;
            case DP.D82:
                tgItemlist_82(ref list);
                break;
            case DP.D83:
            case DP.D83Z:
                tgItemlist_83(ref list);
                break;
            case DP.D84:
            case DP.D84Z:
                tgItemlist_84(ref list);
                break;
            case DP.D85:
                tgItemlist_85(ref list);
                break;
            case DP.D86:
            case DP.D86ZR:
            case DP.D86ZE:
                tgItemlist_86(ref list);
                break;
            case DP.D87:
                tgItemlist_87(ref list);
                break;
            case DP.D89:
                tgItemlist_89(ref list);
                break;
            case DP.D89B:
                tgItemlist_89B(ref list);
                break;
            default:
                tgItemlist_Lib(ref list);
                break;
        };
        Xsd.ComplexType_End();
    }
    /// <summary>
    /// The ID attribute is passed true, unlike the optional flags used elsewhere. The info, body
    /// and lot-group list are then visited in that order.
    /// </summary>
    protected void tgBoQ(ref BoQ b)
    {
        Xsd.Create(ref b);

        Xsd.Attrib(GAEBTag.ID, xsID, ref b.id, true);

        Xsd.ComplexType_Begin();

        Xsd.Element(GAEBTag.BoQInfo, tgBoQInfo, ref b.boqinfo);
        Xsd.Element(GAEBTag.BoQBody, tgBoQBody, ref b.boqbody);
        Xsd.ElementListe(GAEBTag.LotGrp, tgLotGrp, ref b.listLotgrp, false);

        Xsd.ComplexType_End();
    }
    protected void tgBoQInfo(ref BoQInfo b)
    {
        Xsd.Create(ref b);

        Xsd.ComplexType_Begin();
        // Same phase mapping as tgItemlist, so a change to the phase list has to be made in each
        // of these switches.
        switch (SchemaDataPhase)
        {
            case DP.D80:
                tgBoQInfo_80(ref b);
                break;
            case DP.D81:
                tgBoQInfo_81(ref b);
                break;
            case DP.D82:
                tgBoQInfo_82(ref b);
                break;
            case DP.D83:
            case DP.D83Z:
                tgBoQInfo_83(ref b);
                break;
            case DP.D84:
            case DP.D84Z:
                tgBoQInfo_84(ref b);
                break;
            case DP.D85:
                tgBoQInfo_85(ref b);
                break;
            case DP.D86:
            case DP.D86ZR:
            case DP.D86ZE:
                tgBoQInfo_86(ref b);
                break;
            case DP.D87:
                tgBoQInfo_87(ref b);
                break;
            case DP.D89:
                tgBoQInfo_89(ref b);
                break;
            case DP.D89B:
                tgBoQInfo_89B(ref b);
                break;
            default:
                tgBoQInfo_Lib(ref b);
                break;
        }
        Xsd.ComplexType_End();

    }

    /// <summary>
    /// One breakdown level: a type, an optional label, the length, the numeric flag and an optional
    /// alignment, in that order.
    /// </summary>
    protected void tgBoQBkdn(ref BoQBkdn bkdn)
    {
        Xsd.Create(ref bkdn);

        Xsd.ComplexType_Begin();

        Xsd.Element(GAEBTag.Type, tgBoQBkdnType, ref bkdn.type);
        Xsd.Element(GAEBTag.LblBoQBkdn, tgNormalizedString40, ref bkdn.lblboqbkdn, false);
        Xsd.Element(GAEBTag.Length, tgBoQBkdnLength, ref bkdn.length);
        Xsd.Element(GAEBTag.Num, tgYesNo, ref bkdn.num);
        Xsd.Element(GAEBTag.Alignment, tgLeftRight, ref bkdn.alignment, false);

        Xsd.ComplexType_End();
    }

    /// <summary>
    /// tgPositiveInteger converts the value first, and then anything above 14 is reported. For
    /// example, 15 raises the error while 14 passes. A null value compares false under lifted
    /// comparison, so it raises nothing here.
    /// </summary>
    protected void tgBoQBkdnLength(ref uint? i)
    {
        Xsd.CreateSimple(ref i);
        tgPositiveInteger(ref i);
        if (i > 14)
            Xsd.Error("tgBoQBkdnLength", true, "Wert ungültig {0} [1-14]!", i);
    }
    protected void tgBoQBkdnType(ref BoQBkdnType? bt)
    {
        Xsd.CreateSimple(ref bt);
        // Maps the four breakdown tags to their enum values in both directions.
        Xsd.Enum(ref bt,
        [
            EnumOption(GAEBTag.Lot, BoQBkdnType.Lot),
            EnumOption(GAEBTag.BoQLevel, BoQBkdnType.BoQLevel),
            EnumOption(GAEBTag.Item, BoQBkdnType.Item),
            EnumOption(GAEBTag.Index, BoQBkdnType.Index),
        ]);
    }

    protected void tgCPVCode(ref CPVCode cc)
    {
        Xsd.Create(ref cc);

        Xsd.ComplexType_Begin();

        // Number and text are both passed without the optional flag.
        Xsd.Element(GAEBTag.CPVNo, tgNormalizedString12, ref cc.cpvno);
        Xsd.Element(GAEBTag.CPVText, tgNormalizedString100, ref cc.cpvtext);

        Xsd.ComplexType_End();
    }

    protected void tgCostType(ref CostType ct)
    {
        Xsd.Create(ref ct);

        // The Key attribute is passed true. Description, unit and markup are then passed false.
        Xsd.Attrib(GAEBTag.Key, tgNormalizedString, ref ct.key, true);

        Xsd.ComplexType_Begin();

        Xsd.Element(GAEBTag.CostDescription, tgpMLText, ref ct.costdescription, false);
        Xsd.Element(GAEBTag.CostTypeUnit, tgNormalizedString4, ref ct.costtypeunit, false);
        Xsd.Element(GAEBTag.Markup, tgDecimal_9_6, ref ct.markup, false);

        Xsd.ComplexType_End();
    }

    protected void tgRemark(ref Remark r)
    {
        Xsd.Create(ref r);

        Xsd.Attrib(GAEBTag.ID, xsID, ref r.id, true);

        Xsd.ComplexType_Begin();


        // Dispatches on the phase the same way as tgBoQInfo. The ID attribute has already been
        // handled above, outside the phase-specific content.
        switch (SchemaDataPhase)
        {
            case DP.D80:
                tgRemark_80(ref r);
                break;
            case DP.D81:
                tgRemark_81(ref r);
                break;
            case DP.D82:
                tgRemark_82(ref r);
                break;
            case DP.D83:
            case DP.D83Z:
                tgRemark_83(ref r);
                break;
            case DP.D84:
            case DP.D84Z:
                tgRemark_84(ref r);
                break;
            case DP.D85:
                tgRemark_85(ref r);
                break;
            case DP.D86:
            case DP.D86ZR:
            case DP.D86ZE:
                tgRemark_86(ref r);
                break;
            case DP.D87:
                tgRemark_87(ref r);
                break;
            case DP.D89:
                tgRemark_89(ref r);
                break;
            case DP.D89B:
                tgRemark_89B(ref r);
                break;
            default:
                tgRemark_Lib(ref r);
                break;
        }
        Xsd.ComplexType_End();
    }
    /// <summary>
    /// Emits only the inner content of a description. Create, the ID attribute and the content
    /// bracket are left to tgDescription and tgPerfDescription so both can share it. Phases D80 to
    /// D82 have no case here and therefore take the _Lib variant.
    /// </summary>
    protected void tgDescriptionHelper(ref Description desc)
    {
        switch (SchemaDataPhase)
        {
            case DP.D83:
            case DP.D83Z:
                tgDescription_83(ref desc);
                break;
            case DP.D84:
            case DP.D84Z:
                tgDescription_84(ref desc);
                break;
            case DP.D85:
                tgDescription_85(ref desc);
                break;
            case DP.D86:
            case DP.D86ZR:
            case DP.D86ZE:
                tgDescription_86(ref desc);
                break;
            case DP.D87:
                tgDescription_87(ref desc);
                break;
            case DP.D89:
                tgDescription_89(ref desc);
                break;
            case DP.D89B:
                tgDescription_89B(ref desc);
                break;
            default:
                tgDescription_Lib(ref desc);
                break;
        }

    }
    protected void tgDescription(ref Description desc)
    {
        Xsd.Create(ref desc);
        // The input phase decides here, not SchemaDataPhase. The GUID attribute is skipped only
        // for D89 input with a schema version below E3_3. For example, D89 with E3_3 or later, or
        // D86 with any version, includes it.
        if (inputDP != DP.D89 || schemaVersion >= GAEB.Schema.Version.E3_3)
        {
            Xsd.Attrib(GAEBTag.ID, tgGUID, ref desc.id, false);
        }

        Xsd.ComplexType_Begin();
        tgDescriptionHelper(ref desc);
        Xsd.ComplexType_End();
    }

    protected void tgPerfDescription(ref Description desc)
    {
        Xsd.Create(ref desc);
        if (inputDP != DP.D89 || schemaVersion >= GAEB.Schema.Version.E3_3)
        {
            Xsd.Attrib(GAEBTag.ID, tgGUID, ref desc.id, false);
        }
        Xsd.ComplexType_Begin();
        tgDescriptionHelper(ref desc);
        // Catalog assignments are handled only from schema E3_3 on, and they come after the shared
        // description content. For older versions the list is neither read nor written.
        if (schemaVersion >= GAEB.Schema.Version.E3_3)
            Xsd.ElementListe(GAEBTag.CtlgAssign, tgCtlgAssign, ref desc.listCtlgassign, false);
        Xsd.ComplexType_End();
    }

    protected void tgStLNoText(ref StLNo no)
    {
        // The text is converted as a normalized string first. It is then checked with
        // Util.TestStlNr, and a value that fails is reported with its content.
        tgNormalizedString(ref no.no);
        if (Util.TestStlNr(no.no) == false)
            Xsd.Error("tgStLNoText", true, "Wert ungültig {0}!", no.no);
    }
    /// <summary>
    /// Maps the three standard-text type tags to StLNo.Type values.
    /// </summary>
    private void StLNo_Type(ref StLNo.Type t)
    {
        Xsd.CreateSimple(ref t);
        Xsd.Enum(ref t,
        [
            EnumOption(GAEBTag.STLB_BauZ, StLNo.Type.STLB_BauZ),
            EnumOption(GAEBTag.StLB, StLNo.Type.StLB),
            EnumOption(GAEBTag.StLK, StLNo.Type.StLK),
        ]);
    }
    /// <summary>
    /// No ComplexType bracket here: the number is simple text content with one optional type
    /// attribute. The attribute is handled before tgStLNoText writes into or reads from no.no.
    /// </summary>
    protected void tgStLNo(ref StLNo no)
    {
        Xsd.Create(ref no);
        Xsd.Attrib(GAEBTag.Type, StLNo_Type, ref no.type, false);
        tgStLNoText(ref no);
    }

    protected void tgCompleteText(ref CompleteText ct)
    {
        Xsd.Create(ref ct);

        Xsd.ComplexType_Begin();

        // Only D84 and D84Z have their own complete-text layout. Every other phase uses the _Lib
        // variant.
        switch (SchemaDataPhase)
        {
            case DP.D84:
            case DP.D84Z:
                tgCompleteText_84(ref ct);
                break;
            default:
                tgCompleteText_Lib(ref ct);
                break;
        }
        Xsd.ComplexType_End();
    }
    protected void tgSTLBBau(ref STLBBau s)
    {
        Xsd.Create(ref s);

        Xsd.ComplexType_Begin();

        // The catalog element comes first, then a list of IDs that is passed false.
        Xsd.Element(GAEBTag.STLBBauCtlg, tgSTLBBauCtlg, ref s.stlbbauctlg);
        Xsd.ElementListe(GAEBTag.STLBBauID, tgSTLBBauID, ref s.listStlbbauid, false);

        Xsd.ComplexType_End();
    }
    protected void tgSTLBBauCtlg(ref STLBBauCtlg sc)
    {
        Xsd.Create(ref sc);

        Xsd.ComplexType_Begin();

        // CtlgName and Group are passed without the optional flag. Version date, category and cost
        // group are passed false.
        Xsd.Element(GAEBTag.CtlgName, tgNormalizedString10, ref sc.ctlgname);
        Xsd.Element(GAEBTag.VersDate, tgVersDate, ref sc.versdate, false);
        Xsd.Element(GAEBTag.WCtg, tgNormalizedString3, ref sc.wctg, false);
        Xsd.Element(GAEBTag.Group, tgInteger, ref sc.group);
        Xsd.Element(GAEBTag.CostGrp, tgNormalizedString20, ref sc.costgrp, false);

        Xsd.ComplexType_End();
    }
    protected void tgSTLBBauID(ref STLBBauID si)
    {
        Xsd.Create(ref si);

        Xsd.ComplexType_Begin();

        // ArtChrIdent is passed without the optional flag. The index, value identifier and
        // outline-text marker that follow are passed false.
        Xsd.Element(GAEBTag.ArtChrIdent, tgInteger, ref si.artchrident);
        Xsd.Element(GAEBTag.ArtChIdx, tgInteger, ref si.artchidx, false);
        Xsd.Element(GAEBTag.ChVIdent, tgInteger, ref si.chvident, false);
        Xsd.Element(GAEBTag.OutlTextPart, tgYes, ref si.outltextpart, false);

        Xsd.ComplexType_End();

    }
    protected void tgPerfDescr(ref PerfDescr pd)
    {
        Xsd.Create(ref pd);

        Xsd.Attrib(GAEBTag.ID, xsID, ref pd.id, true);

        Xsd.ComplexType_Begin();
        // Same phase mapping as tgRemark, applied after the ID attribute.
        switch (SchemaDataPhase)
        {
            case DP.D80:
                tgPerfDescr_80(ref pd);
                break;
            case DP.D81:
                tgPerfDescr_81(ref pd);
                break;
            case DP.D82:
                tgPerfDescr_82(ref pd);
                break;
            case DP.D83:
            case DP.D83Z:
                tgPerfDescr_83(ref pd);
                break;
            case DP.D84:
            case DP.D84Z:
                tgPerfDescr_84(ref pd);
                break;
            case DP.D85:
                tgPerfDescr_85(ref pd);
                break;
            case DP.D86:
            case DP.D86ZR:
            case DP.D86ZE:
                tgPerfDescr_86(ref pd);
                break;
            case DP.D87:
                tgPerfDescr_87(ref pd);
                break;
            case DP.D89:
                tgPerfDescr_89(ref pd);
                break;
            case DP.D89B:
                tgPerfDescr_89B(ref pd);
                break;
            default:
                tgPerfDescr_Lib(ref pd);
                break;
        }
        Xsd.ComplexType_End();

    }

    protected void tgALNGroupNo(ref uint? i)
    {
        Xsd.CreateSimple(ref i);
        tgNonNegativeInteger(ref i);
        // Non-negative value capped at 999, so 0 through 999 pass and 1000 is reported. A null
        // value skips the check because the lifted comparison is false.
        if (i > 999)
            Xsd.Error("ALNGroupNo", true, "Wert ungültig {0} [0-999]!", i);
    }
    protected void tgALNSerNo(ref uint? i)
    {
        Xsd.CreateSimple(ref i);
        tgNonNegativeInteger(ref i);
        // Limited to a single digit: 0 to 9 pass and 10 is reported. Null again passes unchecked.
        if (i > 9)
            Xsd.Error("ALNGroupNo", true, "Wert ungültig {0} [0-9]!", i);
    }

    protected void tgNotAppl(ref bool? b)
    {
        Xsd.CreateSimple(ref b);
        // The not-applicable flag is stored as a nullable bool through the yes/no conversion.
        tgYesNo(ref b);
    }

}
