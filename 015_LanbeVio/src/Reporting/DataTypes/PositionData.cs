/*
 * Builds one printable row of a position report: numbering, group headings, keyword, quantity,
 * unit, markers, and RTF long text and comments in one or two print languages. Each constructor
 * takes a different input bundle and sets the print parameters first, because SetTextIndexPart,
 * SetPosIndexPart, SetStichwort and SetLangtextAndKommentar all read _dp. The LV constructor calls
 * them in order: text-index numbering first, then structure numbering, which overwrites the
 * printed number. After that come the keyword, quantity and markers, and finally long text under a
 * gap parse mode that it writes into the shared parse parameters. Rows for a grand total or a cost
 * group are built without print parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.AvaText;
using LanbeVio.AvaText.DevX;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using LanbeVio.Reporting.Logics;
using Helper = LanbeVio.Reporting.Logics.Helper;
using DevExpress.XtraRichEdit;

namespace LanbeVio.Reporting.DataTypes;

/// <summary>
/// One report row. Most values are ready-to-print strings, while MengeValue keeps the raw decimal
/// behind the formatted Menge.
/// </summary>
[Serializable]
public class PositionData
{
    #region Constructors

    public PositionData()
    {
    }

    /// <summary>
    /// Copies the listed values from pd. The list-valued members MultiData, MultiDataOriginal and
    /// Pms are assigned by reference, so both rows share the same lists.
    /// </summary>
    public PositionData(PositionData pd)
    {
        Resource = pd.Resource;
        Typ = pd.Typ;

        LbNumber = pd.LbNumber;
        LbBezeichnung = pd.LbBezeichnung;

        PrintPosNumber = pd.PrintPosNumber;
        PrintPosNumberZusammenstellung = pd.PrintPosNumberZusammenstellung;

        // The readonly print parameters can only be set in a constructor, so the copy takes them
        // over here.
        _dp = pd._dp;
        _dpLv = pd._dpLv;

        Id = pd.Id;
        ParentId = pd.ParentId;
        Level = pd.Level;
        PosIndex = pd.PosIndex;
        TextIndex = pd.TextIndex;
        LfdNr = pd.LfdNr;
        IsOptional = pd.IsOptional;
        Hg = pd.Hg;
        HgWithText = pd.HgWithText;
        Og = pd.Og;
        OgWithText = pd.OgWithText;
        Lg = pd.Lg;
        DotBetweenLgAndUlg = pd.DotBetweenLgAndUlg;
        Ulg = pd.Ulg;
        PosNumber = pd.PosNumber;
        PosSign = pd.PosSign;
        MehrfachKz = pd.MehrfachKz;
        Pv = pd.Pv;
        Zz = pd.Zz;
        Leistungsteil = pd.Leistungsteil;
        Stichwort = pd.Stichwort;
        Kostengruppe = pd.Kostengruppe;

        MultiData = pd.MultiData;

        MultiDataOriginal = pd.MultiDataOriginal;
        KommentarPre = pd.KommentarPre;
        KommentarPost = pd.KommentarPost;
        Langtext = pd.Langtext;
        Menge = pd.Menge;
        MengeValue = pd.MengeValue;

        Einheit = pd.Einheit;

        HasEinheit = pd.HasEinheit;

        StichwortScdLang = pd.StichwortScdLang;
        KommentarPreScdLang = pd.KommentarPreScdLang;
        KommentarPostScdLang = pd.KommentarPostScdLang;
        LangtextScdLang = pd.LangtextScdLang;

        IsVorbemerkung = pd.IsVorbemerkung;
        IsWesentlich = pd.IsWesentlich;
        IsParentNotExisting = pd.IsParentNotExisting;
        Pms = pd.Pms;
    }

    /// <summary>
    /// Builds the grand-total row. Id -1 and Level 0 mark it as a top-level row, and its keyword is
    /// the resource string "Heading_Gesamtsumme" in the first print language. _dp stays null.
    /// </summary>
    public PositionData(AvaResource resource)
    {
        Resource = resource;
        PosIndex = string.Empty;
        Id = -1;
        Level = 0;
        Stichwort = resource.GetString("Heading_Gesamtsumme", PrintEnums.PrintResourceLanguage.First);
    }

    public PositionData(PosDataInit dib)
    {
        Resource = dib.Resource;
        _dp = dib.Dp as DruckParamsPosition;
    }

    /// <summary>
    /// _dp must be set before SetTextIndexPart, because that method reads the number format and
    /// signs from it.
    /// </summary>
    public PositionData(PosDataInitPt pdi)
    {
        Resource = pdi.Resource;
        _dp = pdi.Dp as DruckParamsPosition;
        SetTextIndexPart(pdi.Pt, null);
        // The unit is taken from the text's unit entry at index 0. Einheit and HasEinheit are
        // computed from the same value, so they agree.
        Einheit = EinheitClass.ToString(pdi.Pt.GetEinheit(0, ""), Resource?.TpCollection);
        HasEinheit = EinheitClass.IsSet(pdi.Pt.GetEinheit(0, ""));
        // pos is null here, so SetStichwort and SetLangtextAndKommentar build a PtPosition from
        // content object 0 of the text.
        SetStichwort(null, pdi.Pt, null);
        SetLangtextAndKommentar(null, pdi.Pt, null, pdi.Reds, pdi.Pp, null);
    }

    /// <summary>
    /// Builds a row for a position of a bill of quantities. Lp, the project position, is optional.
    /// Most quantity and marker logic depends on whether it is present.
    /// </summary>
    public PositionData(PosDataInitPositionsLv pdLvi, PositionCollection posCol)
    {
        {
            _dp = pdLvi.Dp as DruckParamsPosition;
            _dpLv = pdLvi.Dp as DruckParamsPositionLv;
            Resource = pdLvi.Resource;
            // The text-index numbering sets PrintPosNumber from the text index alone. The
            // SetPosIndexPart call that follows replaces it with the numbering that includes the
            // groups.
            SetTextIndexPart(pdLvi.Pos, pdLvi.VbList);
            if (_dp != null)
            {
                SetPosIndexPart(pdLvi.Pos, posCol, pdLvi.Resource, pdLvi.Project.Translations);
            }

            var pos = pdLvi.Pos;
            SetPosIndexPart(pos, posCol, pdLvi.Resource, pdLvi.Project.Translations);
            if (pdLvi.Lp != null)
            {
                IsWesentlich = pdLvi.Lp.IsWesentlichePosition;
                WgrString = pdLvi.Lp.GetWgr();
            }

            FormFeed = pos.Seitenvorschub;
            // pt can be null. Later steps that need the text check for this before using it.
            var pt = pdLvi.Dc.Ptm.GetPositionstext(pdLvi.Project, pos, pdLvi.Ae);
            SetStichwort(pos, pt, pdLvi.Project.Translations);
            Menge = "";
            // A quantity is computed only when print parameters exist and the position has a unit.
            // Otherwise only IsOptional is decided, in the else branch.
            if (_dp != null && EinheitClass.IsSet(pos.Einheit))
            {
                bool eventual;
                if (pdLvi.Lp != null)
                {
                    // A PrintModeOg other than 0 counts as upper groups being printed united.
                    MengeValue = GetMengeValue(pdLvi.Lp, pdLvi.Msp, _dp.PrintModeOg != 0, out eventual);
                    // When variant groups are printed, an alternative position is not shown as
                    // eventual, even though GetMengeValue reported it as eventual.
                    if (_dpLv is { PrintVariantengruppe: true } && pdLvi.Lp.Art == PosArt.Wahlposition)
                    {
                        eventual = false;
                    }
                    else if (pdLvi.Project.Positions.Contains(pos) && pdLvi.Msp.CalcGroups == null && _dp.PrintOgUnited)
                    {
                        //  OG-zusammengefasst werden nun die OG's, die nur aus Wahlpositionen bestehen, entsprechend als Wahlpositionen markiert, 
                        //      um sie im LV nur dort einmalig darstellen zu koennen; zugleich sind damit auch nachfolgende nicht mehr gesondert enthalten
                        if (pdLvi.Project.Positions.Where(lp => lp.Hauptgruppe == pos.Hauptgruppe && lp.TextIndex == pos.TextIndex && lp.Mehrfachkennzahl == pos.Mehrfachkennzahl).All(x => x.Art == PosArt.Wahlposition))
                        {
                            // This writes to the shared project position Lp. Its new Art is what
                            // the Pv marker logic below reads.
                            pdLvi.Lp.Art = PosArt.Wahlposition;
                        }
                        else
                        {
                            // Otherwise Lp becomes eventual or normal according to the eventual
                            // flag from GetMengeValue.
                            pdLvi.Lp.Art = eventual ? PosArt.Eventualposition : PosArt.Normalposition;
                        }
                    }
                }
                else
                {
                    MengeValue = GetMengeValue(pos, pdLvi.Msp);
                    eventual = pos.IsOptional();
                }

                IsOptional = eventual;
                // MengeValue is formatted with the quantity number format of the print parameters.
                Menge = ConvertUtils.DecimalToString(MengeValue, pdLvi.Dp.NfpMengen);
                if (pdLvi.Lp != null)
                {
                    Kostengruppe = pdLvi.Lp.Kostengruppe;
                }

                // Quantity breakdown by evaluation code. Pms starts empty and stays empty when no
                // measurement sheet or no entry for this PosIndex exists.
                if (_dp.PrintAkzMengen)
                {
                    var mb = pdLvi.Project.GetMb(pdLvi.Msp.CalcGroups);
                    Pms = [];
                    if (mb != null)
                    {
                        var bm = pdLvi.MbPos != null && pdLvi.MbPos.TryGetValue(pos.PosIndex, out var value) ? value : null;
                        if (bm != null)
                        {
                            foreach (var kv in bm.GetAkzSums())
                            {
                                if (kv.Value != decimal.Zero)
                                {
                                    // A code missing from the project's collection is labelled
                                    // through a new, default AuswertungsKennZeichen, so the sum is
                                    // still listed.
                                    var akz = pdLvi.Project.AkzCol.Contains(kv.Key) ? pdLvi.Project.AkzCol[kv.Key] : new AuswertungsKennZeichen();
                                    Pms.Add(new PrintMenge(pos, pdLvi.Msp, PrintMenge.GetAkzBezeichnung(akz, Resource, _dp), kv.Value));
                                }
                            }

                            // The part of the quantity not covered by measurement is listed as
                            // manual input. Example: MengeValue 12 and BmGesamt 10 give an extra
                            // line of 2. If they are equal, no line is added.
                            var manualDiff = MengeValue - bm.BmGesamt;
                            if (manualDiff != decimal.Zero)
                            {
                                Pms.Add(new PrintMenge(pos, pdLvi.Msp, "Manuelle Eingabe", manualDiff));
                            }
                        }
                    }
                }
                else if (pdLvi.Lp != null && pdLvi.Lp.GetOgUnitedPrintMengen(pdLvi.Msp.CalcGroups).Count > 0 && _dp.PrintModeOg == PrintEnums.PrintContentOGs.OgZusammengefasstWithEinzelmengen)
                {
                    // In the united mode with single quantities, the per-upper-group quantities of
                    // Lp become the breakdown. Each entry is relabelled with its upper-group
                    // heading.
                    Pms = pdLvi.Lp.GetOgUnitedPrintMengen(pdLvi.Msp.CalcGroups);
                    foreach (var pm in Pms)
                    {
                        pm.Bezeichnung = PrintMenge.GetOgBezeichnung(pm.Reference as Obergruppe, Resource, pdLvi.Project.Translations, _dp);
                    }
                }
            }
            else
            {
                // Without a unit, a project position counts as optional when it lies outside the
                // selected calculation group.
                IsOptional = pdLvi.Project.Positions.Contains(pos) && !pos.IsPosInCalcGroup(pdLvi.Msp);
            }

            // Pv holds the printed marker. Eventual gets its sign, alternative gets its sign
            // followed by the variant, and any other position with a variant gets the variant
            // after one space.
            Pv = "";
            if (pdLvi.Lp != null)
            {
                if (pdLvi.Lp.Art == PosArt.Eventualposition)
                {
                    Pv = Resource.GetString("Sign_Eventualposition", PrintEnums.PrintResourceLanguage.First);
                }
                else if (pdLvi.Lp.Art == PosArt.Wahlposition)
                {
                    Pv = Resource.GetString("Sign_Wahlposition", PrintEnums.PrintResourceLanguage.First) + pdLvi.Lp.Variante;
                }
                else if (!string.IsNullOrEmpty(pdLvi.Lp.Variante))
                {
                    Pv = $" {pdLvi.Lp.Variante}";
                }

                Zz = pdLvi.Lp.Zuordnungszeichen;
            }

            Einheit = EinheitClass.ToString(pos.Einheit, Resource?.TpCollection);
            HasEinheit = EinheitClass.IsSet(pos.Einheit);
            // Groups up to lower group level, by enum order, and indexes with a lower group or
            // group of "00" are treated as preliminary remarks.
            IsVorbemerkung = Typ <= PosTyp.Ulg || Ulg == "00" || Lg == "00";
            // Long text and comments are built only for positions that are not main or upper
            // groups, under LV print parameters that are not protocol parameters.
            if (pos.Typ != PosTyp.Hg && pos.Typ != PosTyp.Og && _dpLv != null && pdLvi.Dp is not DruckParamsPositionLvProtokoll)
            {
                // The comment format is set before the note is converted, so the note uses it.
                pdLvi.Pp.SetPrintFormatObject(_dpLv.FKommentar);

                if (pdLvi.Lp != null && !string.IsNullOrEmpty(pdLvi.Lp.Notiz))
                {
                    Notiz = Global.InternalToDevXRtf(pdLvi.Reds, pdLvi.Lp.Notiz, pdLvi.Pp);
                }

                // The gap parse mode is chosen in priority order. Master data gets placeholders.
                // Full long text, or OnlyZPos for an additional position (&& binds before ||),
                // gets full text. Positions with gaps get only the gaps when gap texts are
                // printed. Any other case gets none.
                pdLvi.Pp.Lpm = LueckenParseMode.None;
                if (pdLvi.Dp is DruckParamsPositionStammdaten)
                {
                    pdLvi.Pp.Lpm = LueckenParseMode.PlaceHolder;
                }
                else if (_dpLv.PrintModeLangtext == PrintEnums.PrintContentLangtext.FullLangtext || 
                         _dpLv.PrintModeLangtext == PrintEnums.PrintContentLangtext.OnlyZPos && pos.IsZusatzposition)
                {
                    pdLvi.Pp.Lpm = LueckenParseMode.Text;
                }
                else if (pdLvi.Lp is { Positionsluecken.Count: > 0 } && _dpLv.PrintLueckentexte)
                {
                    pdLvi.Pp.Lpm = LueckenParseMode.OnlyLueckenAll;
                }

                // With mode None or no text, the row gets no long text and no comments.
                if (pdLvi.Pp.Lpm != LueckenParseMode.None && pt != null)
                {
                    pdLvi.Pp.RefItem = new IRefItem(pos);
                    SetLangtextAndKommentar(pos, pt, pdLvi.GetPositionsluecken(pos, pdLvi.OgUnitedMap), pdLvi.Reds, pdLvi.Pp, pdLvi.Project.Translations);
                }
            }
            else if (pdLvi.Dp is DruckParamsPositionLvProtokoll dpLvP)
            {
                // The protocol prints only gaps: all gaps, or only those of the tenderer or only
                // those of the bidder, as selected.
                if (dpLvP.PrintAusschreiberluecken && dpLvP.PrintBieterluecken)
                {
                    pdLvi.Pp.Lpm = LueckenParseMode.OnlyLueckenAll;
                }
                else if (dpLvP.PrintAusschreiberluecken)
                {
                    pdLvi.Pp.Lpm = LueckenParseMode.OnlyLueckenAusschreiberluecken;
                }
                else if (dpLvP.PrintBieterluecken)
                {
                    pdLvi.Pp.Lpm = LueckenParseMode.OnlyLueckenBieterluecken;
                }
                else
                {
                    // With neither gap kind selected, the constructor ends here without long text.
                    // Quantity, unit and markers are already set by this point.
                    return;
                }

                pdLvi.Pp.RefItem = new IRefItem(pos);
                pdLvi.Pp.ListLuecken = pdLvi.GetPositionsluecken(pos, pdLvi.OgUnitedMap);
                if (pdLvi.Lp != null)
                {
                    // The keyword gap is printed only when enabled and the content has a
                    // short-text gap. An empty entry prints as "-". In every other case it is the
                    // empty string.
                    pdLvi.Pp.StwLuecke = dpLvP.PrintStichwortluecken && (pt?.GetContentObject(pos.ContentId).KurztextlueckeExists ?? false) ?
                        string.IsNullOrEmpty(pdLvi.Lp.Stichwortluecke) ? "-" : pdLvi.Lp.Stichwortluecke : "";
                }

                pdLvi.Pp.SetPrintFormatObject(dpLvP.FLueckentext);
                if (pt != null)
                {
                    // In the protocol, the long text is converted directly, without comments and
                    // without a second language.
                    Langtext = Global.InternalToDevXRtf(pdLvi.Reds, pt.GetLangtext(pos.ContentId), pdLvi.Pp);
                }
            }
        }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Fills the numbering tied to the project structure: full printed number, summary number, and
    /// the main and upper group with their headings.
    /// </summary>
    /// <summary>The position number parts, group keywords without a translation.</summary>
    public void SetPosIndexPart(Position pi, PositionCollection positions, AvaResource resource) =>
        SetPosIndexPart(pi, positions, resource, null);

    /// <summary>
    /// Fills the numbering that comes from the project structure. PrintPosNumber includes the upper
    /// group only when upper groups are printed separately and in the number. The summary number
    /// always includes the main group, and includes the upper group whenever the groups are printed
    /// separately.
    /// </summary>
    public void SetPosIndexPart(Position pi, PositionCollection positions, AvaResource resource,
        ProjectPositionTranslation trans)
    {
        PosIndex = pi.PosIndex;
        PrintPosNumber = PrintPositionNumberFormatter.FormatWithGroups(pi, pi.Hauptgruppe?.Nummer, pi.Obergruppe?.Nummer, this._dp.PrintHgInNumber, this._dp.PrintOgInNumber && this._dp.PrintModeOg == PrintEnums.PrintContentOGs.OgGetrennt, this._dp.PosNumberFormat);
        PrintPosNumberZusammenstellung = PrintPositionNumberFormatter.FormatWithGroups(pi, pi.Hauptgruppe?.Nummer, pi.Obergruppe?.Nummer, true, this._dp.PrintModeOg == PrintEnums.PrintContentOGs.OgGetrennt, this._dp.PosNumberFormat);
        Hg = "";
        if (pi.Hauptgruppe != null)
        {
            // The main-group number gets its separator only when something follows it: the upper
            // group, or any level or position part below it.
            var hasTail = this._dp.PrintOgInNumber && this._dp.PrintModeOg == 0 && pi.Obergruppe != null || !string.IsNullOrEmpty(pi.Leistungsgruppe) || !string.IsNullOrEmpty(pi.Unterleistungsgruppe) || !string.IsNullOrEmpty(pi.UUnterleistungsgruppe) || !string.IsNullOrEmpty(pi.UuUnterleistungsgruppe) || !string.IsNullOrEmpty(pi.UuuUnterleistungsgruppe) || !string.IsNullOrEmpty(pi.Grundpositionsnummer) || !string.IsNullOrEmpty(pi.Folgepositionsnummer);
            Hg = PrintPositionNumberFormatter.AppendSeparator(pi.Hauptgruppe.Nummer, this._dp.PosNumberFormat.AfterHg, hasTail);
            // The heading comes from the group itself when pi is a main group. Otherwise it comes
            // from its main-group position in the collection.
            var hp = pi.Typ == PosTyp.Hg ? pi : pi.GetBasePositionFromCollection(PosTyp.Hg, positions);
            var hg1 = Helper.GetGroupStichwort(hp, this._dp, Resource, trans, this._dp.FirstPrintLanguage);
            var hg2 = Helper.GetGroupStichwort(hp, this._dp, Resource, trans, this._dp.SecondPrintLanguage);
            // The heading combines "label number: keyword" in the first and the second language
            // into one text.
            HgWithText = Helper.GetMergedText($"{Resource.GetString("PosNr_HG", PrintEnums.PrintResourceLanguage.First)} {pi.Hauptgruppe.Nummer}: {hg1}",
                $"{Resource.GetString("PosNr_HG", PrintEnums.PrintResourceLanguage.Second)} {pi.Hauptgruppe.Nummer}: {hg2}");
        }
        Og = "";
        if (pi.Obergruppe != null)
        {
            var hasTail = !string.IsNullOrEmpty(pi.Leistungsgruppe) || !string.IsNullOrEmpty(pi.Unterleistungsgruppe) || !string.IsNullOrEmpty(pi.UUnterleistungsgruppe) || !string.IsNullOrEmpty(pi.UuUnterleistungsgruppe) || !string.IsNullOrEmpty(pi.UuuUnterleistungsgruppe) || !string.IsNullOrEmpty(pi.Grundpositionsnummer) || !string.IsNullOrEmpty(pi.Folgepositionsnummer);
            Og = PrintPositionNumberFormatter.AppendSeparator(pi.Obergruppe.Nummer, _dp.PosNumberFormat.AfterOg, hasTail);
            // In both united modes, the upper-group heading is a fixed resource text rather than
            // the group keyword. It is taken in the second language when a second language is
            // printed.
            if (_dp.PrintModeOg == PrintEnums.PrintContentOGs.OgZusammengefasst)
            {
                OgWithText = resource.GetString("Heading_Og_Zusammengefasst", _dp.PrintSecondLanguage ? PrintEnums.PrintResourceLanguage.Second : PrintEnums.PrintResourceLanguage.First);
            }
            else if (_dp.PrintModeOg == PrintEnums.PrintContentOGs.OgZusammengefasstWithEinzelmengen)
            {
                OgWithText = resource.GetString("Heading_Og_Zusammengefasst_With_Einzelmengen", _dp.PrintSecondLanguage ? PrintEnums.PrintResourceLanguage.Second : PrintEnums.PrintResourceLanguage.First);
            }
            else
            {
                var op = pi.Typ == PosTyp.Og ? pi : pi.GetBasePositionFromCollection(PosTyp.Og, positions);
                var og1 = Helper.GetGroupStichwort(op, _dp, Resource, trans, _dp.FirstPrintLanguage);
                var og2 = Helper.GetGroupStichwort(op, _dp, Resource, trans, _dp.SecondPrintLanguage);
                OgWithText = Helper.GetMergedText($"{Resource.GetString("PosNr_OG", PrintEnums.PrintResourceLanguage.First)} {pi.Obergruppe.Nummer}: {og1}",
                    $"{Resource.GetString("PosNr_OG", PrintEnums.PrintResourceLanguage.Second)} {pi.Obergruppe.Nummer}: {og2}");
            }
        }

        MehrfachKz = pi.Mehrfachkennzahl;
        Leistungsteil = pi.Leistungsteil;
    }

    /// <summary>   Sets text index part. </summary>
    /// <param name="ti">       The text index. </param>
    /// <param name="vbList">   (optional) List of vb's. </param>
    public void SetTextIndexPart(TextIndexClass ti, List<string> vbList)
    {
        // Needs _dp. Typ and the group strings set here are used later by IsVorbemerkung and
        // StichwortTableOfContent.
        TextIndex = ti.TextIndex;
        Typ = ti.Typ;
        Lg = ti.Leistungsgruppe;
        Ulg = ti.Unterleistungsgruppe;
        var hasTail = !string.IsNullOrEmpty(ti.UUnterleistungsgruppe) || !string.IsNullOrEmpty(ti.UuUnterleistungsgruppe) ||
             !string.IsNullOrEmpty(ti.UuuUnterleistungsgruppe) || !string.IsNullOrEmpty(ti.Grundpositionsnummer) || !string.IsNullOrEmpty(ti.Folgepositionsnummer);
        // The separator after the group appears only when a group exists and a lower group or a
        // position part follows. Example: group "03" with no lower group and no tail gives "".
        DotBetweenLgAndUlg = !string.IsNullOrEmpty(Lg) && (!string.IsNullOrEmpty(Ulg) || hasTail) ? _dp.PosNumberFormat.AfterLg : "";
        if (!string.IsNullOrEmpty(Ulg))
        {
            // Ulg now holds the lower group with its separator, when one is needed.
            Ulg = PrintPositionNumberFormatter.AppendSeparator(Ulg, _dp.PosNumberFormat.AfterUlg, hasTail);
        }
        PosNumber = PrintPositionNumberFormatter.FormatPositionTail(ti, _dp.PosNumberFormat);
        // Order decides the sign. The additional-position sign comes first, then the remark sign
        // when a remark list is given, and "+" for supplements overrides both.
        PosSign = ti.IsZusatzposition ? _dp.ZusatzpositionsKennzeichen : "";
        if (vbList != null && !ti.IsZusatzposition && !string.IsNullOrEmpty(_dp.Vorbemerkungskennzeichen))
        {
            // For a position that is not additional, and with a non-empty remark sign, the sign is
            // the remark sign only if printing is enabled and the index is in vbList. Otherwise it
            // is cleared.
            PosSign = _dp.PrintVorbemerkungskennzeichen && vbList.Contains(ti.Index) ? _dp.Vorbemerkungskennzeichen : "";
        }
        if (ti.Herkunft == PosHerkunft.Ergaenzung)
        {
            PosSign = "+";
        }
        PrintPosNumber = PrintPositionNumberFormatter.FormatTextIndex(ti, _dp.PosNumberFormat);
        PrintPosNumberZusammenstellung = PrintPosNumber;
        LbNumber = LbBezeichnung = "";
        if (ti.Leistungsbuch != null)
        {
            LbNumber = ti.Leistungsbuch.Nummer;
            LbBezeichnung = ti.Leistungsbuch.Kenndaten.Bezeichnung;
        }
    }

    /// <summary>
    /// eventual is decided as follows. In united mode, it is true when all united quantities are
    /// optional, which includes the case of none. With calculation groups, it is true when the
    /// position is disabled in the group. Otherwise it is true for any kind other than normal.
    /// </summary>
    public static decimal GetMengeValue(LeistungsPosition lp, MengenSelectParams msp, bool ogUnited, out bool eventual)
    {
        eventual = ogUnited ? lp.GetOgUnitedPrintMengen(msp.CalcGroups).All(x => x.IsOptional) : msp.CalcGroups != null ? !lp.GetEnabled(msp.CalcGroup) : lp.Art != PosArt.Normalposition;
        if (eventual && ogUnited)
        {
            // An eventual, united position sums its quantity with MType.Disabled. Every other case
            // uses the plain sum.
            return lp.Menge.GetSum(lp.Einheit, msp.Mro, msp.CalcGroups, msp.PriceGroup, msp.CalcFilter, MType.Disabled);
        }
        return GetMengeValue(lp, msp);
    }

    public static decimal GetMengeValue(Position pos, MengenSelectParams msp)
    {
        return pos.GetSum(msp);
    }

    /// <summary>
    /// Builds a cost-group row with only the group number and label. Resource and print parameters
    /// stay null.
    /// </summary>
    public PositionData(Kostengruppe kg)
    {
        PosIndex = "";
        TextIndex = "";
        Kostengruppe = kg.Nummer;
        Stichwort = kg.Bezeichnung;
    }

    /// <summary>
    /// The table-of-contents entry labels the row by its highest level present. Main group comes
    /// first, then upper group, then group, then lower group. Example: Hg "01" with no Og and no Lg
    /// gives the main-group label, then "01: " and the keyword.
    /// </summary>
    public virtual string StichwortTableOfContent
    {
        get
        {
            if (!string.IsNullOrEmpty(Hg) && string.IsNullOrEmpty(Og) && string.IsNullOrEmpty(Lg))
            {
                return $"{Resource.GetString("PosNr_HG", PrintEnums.PrintResourceLanguage.First)} {Hg}: {Stichwort}";
            }
            if (!string.IsNullOrEmpty(Og) && string.IsNullOrEmpty(Lg))
            {
                // In united upper-group modes, the keyword is already the fixed united heading, so
                // no label is added.
                if (_dp != null && _dp.PrintModeOg != 0)
                {
                    return Stichwort;
                }
                return $"{Resource.GetString("PosNr_OG", PrintEnums.PrintResourceLanguage.First)} {Og}: {Stichwort}";
            }
            if (!string.IsNullOrEmpty(Lg) && string.IsNullOrEmpty(Ulg))
            {
                return $"{Resource.GetString("PosNr_LG", PrintEnums.PrintResourceLanguage.First)} {Lg}: {Stichwort}";
            }
            if (string.IsNullOrEmpty(Ulg))
            {
                // A row with none of these levels gets no entry.
                return "";
            }
            return $"{Resource.GetString("PosNr_ULG", PrintEnums.PrintResourceLanguage.First)} {Ulg}: {Stichwort}";
        }
    }

    #endregion

    #region Private Methods

    /// <summary>The keyword without a translation.</summary>
    public void SetStichwort(Position pos, Positionstext pt) => SetStichwort(pos, pt, null);

    /// <summary>
    /// Main and upper groups get group keywords and return early. Other positions take the
    /// translated keyword from the text, or pos.Stichwort when there is no text.
    /// </summary>
    public void SetStichwort(Position pos, Positionstext pt, ProjectPositionTranslation trans)
    {
        if (pos != null && (pos.Typ == PosTyp.Hg || pos.Typ == PosTyp.Og))
        {
            Stichwort = Helper.GetGroupStichwort(pos, _dp, Resource, trans, _dp.FirstPrintLanguage);
            if (_dp.PrintSecondLanguage)
            {
                StichwortScdLang = Helper.GetGroupStichwort(pos, _dp, Resource, trans, _dp.SecondPrintLanguage);
            }
            return;
        }
        // Without a position, pt must be given, because content object 0 of the text stands in for
        // it.
        pos ??= new PtPosition(pt.GetContentObject(0));
        Stichwort = pt != null ? Helper.GetPosStichwort(pos, pt, trans, _dp.FirstPrintLanguage) : pos.Stichwort;
        if (_dp.PrintSecondLanguage)
        {
            StichwortScdLang = pt != null ? Helper.GetPosStichwort(pos, pt, trans, _dp.SecondPrintLanguage) : pos.Stichwort;
        }
    }

    public void SetLangtextAndKommentar(Position pos, Positionstext pt, PositionslueckenList plList, RichEditDocumentServer reds, ParseParamsDevX pp, ProjectPositionTranslation trans)
    {
        // Without a text, the row keeps its earlier long text and comment values.
        if (pt == null)
        {
            return;
        }
        pos ??= new PtPosition(pt.GetContentObject(0));
        // Comments are converted under the comment format, and the long text afterwards under the
        // long-text format. The same pp object carries both, so this order matters.
        pp.SetPrintFormatObject(_dp.FKommentar);
        KommentarPre = Global.InternalToDevXRtf(reds, pt.GetKommentar(Kommentar.Mode.Pre, pos.ContentId, _dp.FirstPrintLanguage), pp);
        KommentarPost = Global.InternalToDevXRtf(reds, pt.GetKommentar(Kommentar.Mode.Post, pos.ContentId, _dp.FirstPrintLanguage), pp);
        if (_dp.PrintSecondLanguage)
        {
            KommentarPreScdLang = Global.InternalToDevXRtf(reds, pt.GetKommentar(Kommentar.Mode.Pre, pos.ContentId, _dp.SecondPrintLanguage), pp);

            KommentarPostScdLang = Global.InternalToDevXRtf(reds, pt.GetKommentar(Kommentar.Mode.Post, pos.ContentId, _dp.SecondPrintLanguage), pp);
        }
        pp.SetPrintFormatObject(_dp.FLangtext);
        // Each language gets its own copy of the gap list, so the second pass does not use the
        // list the first pass received.
        pp.ListLuecken = plList != null ? [.. plList] : null;
        Langtext = Helper.GetPosLangtext(pos, pt, reds, pp, trans, _dp.FirstPrintLanguage);
        if (_dp.PrintSecondLanguage)
        {
            pp.ListLuecken = plList != null ? [.. plList] : null;
            LangtextScdLang = Helper.GetPosLangtext(pos, pt, reds, pp, trans, _dp.SecondPrintLanguage);
        }
    }

    #endregion

    #region Properties

    public AvaResource Resource;

    public PosTyp Typ { get; set; }

    public int Id { get; set; }

    public int ParentId { get; set; }

    public int Level { get; set; }

    public string PosIndex { get; set; }

    public string TextIndex { get; set; }

    /// <summary>   Gets or sets the laufende Nummer. </summary>
    /// <value> The number. </value>
    public string LfdNr { get; set; }

    /// <summary>
    /// Raw quantity. Menge is its formatted string and is empty when no quantity applies.
    /// </summary>
    public decimal MengeValue;

    public bool IsOptional { get; set; }

    public string Hg { get; set; }

    public string HgWithText { get; set; }

    public string Og { get; set; }

    public string OgWithText { get; set; }

    public string Lg { get; set; }

    public string DotBetweenLgAndUlg { get; set; }

    public string Ulg { get; set; }

    public string WgrString;

    public string PosNumber { get; set; }

    public string PosSign { get; set; }

    public string MehrfachKz { get; set; }

    public string Pv { get; set; }

    public string Zz { get; set; }

    public string Leistungsteil { get; set; }

    public string Stichwort { get; set; }

    /// <summary>
    /// Taken from the position's page-break flag.
    /// </summary>
    public bool FormFeed;

    public string Kostengruppe { get; set; }

    public List<MultiColumnData> MultiData { get; set; }

    public List<MultiColumnData> MultiDataOriginal { get; set; }

    public string KommentarPre { get; set; }

    public string KommentarPost { get; set; }

    public string Langtext { get; set; }

    public string Notiz { get; set; }

    public string Menge { get; set; }

    public string Einheit { get; set; }

    public bool HasEinheit { get; set; }

    public string StichwortScdLang { get; set; }

    public string KommentarPreScdLang { get; set; }

    public string KommentarPostScdLang { get; set; }

    public string LangtextScdLang { get; set; }

    public bool IsVorbemerkung { get; set; }

    public bool IsWesentlich { get; set; }

    public bool IsParentNotExisting;

    public string LbNumber;

    public string LbBezeichnung;

    public string PrintPosNumber;

    public string PrintPosNumberZusammenstellung;

    /// <summary>
    /// Quantity breakdown lines. Null unless the LV constructor filled it.
    /// </summary>
    public List<PrintMenge> Pms;
    /// <summary>
    /// Set only by constructors. It stays null for the default, grand-total and cost-group rows.
    /// </summary>
    private readonly DruckParamsPosition _dp;

    /// <summary>The print parameters, for the report data of the modules.</summary>
    protected DruckParamsPosition Dp => _dp;
    /// <summary>
    /// Non-null only when the print parameters are the LV kind. It enables variant groups, notes
    /// and the long-text modes.
    /// </summary>
    private readonly DruckParamsPositionLv _dpLv;

    #endregion
}
