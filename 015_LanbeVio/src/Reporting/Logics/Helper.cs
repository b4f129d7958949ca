/*
 * Builds the heading and keyword texts that position reports print: group headings for Hg and Og
 * entries, position short texts with their gap filled in, and position long texts converted to
 * DevExpress RTF. When a translation object and a non-empty language are given, the translated
 * text wins over the stored designation. When a second print language is active, the merged
 * methods build one text per language and join them with GetMergedText. A summarised-group entry
 * gets a fixed resource heading instead of any stored or translated name.
 */
using System;
using System.Collections.Generic;

using LanbeVio.AvaText;
using LanbeVio.AvaText.DevX;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.Properties;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using DevExpress.Pdf;
using DevExpress.XtraRichEdit;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.Logics;



/// <summary>
/// Summary description for Helper.
/// </summary>
public static class Helper
{
    /// <summary>
    /// Picks the heading for one Og in one language by first match: the summarised resource
    /// heading, then the translation, then the stored Bezeichnung.
    /// </summary>
    private static string GetGroupStichwort(
        Obergruppe og, DruckParamsPosition dp, AvaResource resource, ProjectPositionTranslation trans, string lang)
    {
        if (dp.PrintModeOg == PrintContentOGs.OgZusammengefasst)
        {
            // The resource variant depends on the language asked for: lang equal to the first
            // print language gives First, any other value gives Second.
            return resource.GetString("Heading_Og_Zusammengefasst",
                dp.FirstPrintLanguage == lang ? PrintResourceLanguage.First : PrintResourceLanguage.Second);
        }

        if (trans != null && !string.IsNullOrEmpty(lang))
        {
            // The translation is looked up by an index built from the Og's parent Hg, the Og
            // itself and its Leistungsbuch, with both remaining parts left empty.
            return trans.GetGroupTranslation(new PositionsIndexClass(og.HauptgruppeParent, og, og.Leistungsbuch, "", ""), lang);
        }

        return og.Bezeichnung;
    }


    public static string GetGroupStichwort(
        Position pos, DruckParams dp, AvaResource resource, ProjectPositionTranslation trans, string lang)
    {
        // Only types whose enum value is at most Og get a heading; null and every later type give
        // "".
        if (pos == null || pos.Typ > PosTyp.Og)
        {
            return "";
        }

        // A summarised Og is recognised only by its Stichwort being exactly the formatted
        // StructureUnited text with the Og plural inserted.
        if (pos.Typ == PosTyp.Og && pos.Stichwort == string.Format(Properties.Resources.StructureUnited, VersionSpecific.OgPlural))
        {
            return resource.GetString("Heading_Og_Zusammengefasst",
                dp.FirstPrintLanguage == lang ? PrintResourceLanguage.First : PrintResourceLanguage.Second);
        }

        if (trans != null && !string.IsNullOrEmpty(lang))
        {
            return trans.GetGroupTranslation(pos, lang);
        }

        // Hg entries use the Hauptgruppe name; every other type that passed the first check falls
        // through to the Obergruppe name.
        if (pos.Typ == PosTyp.Hg)
        {
            return pos.Hauptgruppe.Bezeichnung;
        }

        return pos.Obergruppe.Bezeichnung;
    }


    public static string GetMergedGroupStichwort(
        Obergruppe og, DruckParamsPosition dp, AvaResource resource, ProjectPositionTranslation trans)
    {
        if (og == null)
        {
            return "";
        }

        // The first-language text is always built and is the whole result when no second language
        // is printed.
        string stichwortL1 = GetGroupStichwort(og, dp, resource, trans, dp.FirstPrintLanguage);
        if (dp.PrintSecondLanguage)
        {
            string stichwortL2 = GetGroupStichwort(og, dp, resource, trans, dp.SecondPrintLanguage);

            return GetMergedText(stichwortL1, stichwortL2);
        }

        return stichwortL1;
    }


    public static string GetMergedStichwort(PositionData pd, DruckParams dp, AvaResource resource)
    {
        // A row with neither PosIndex nor Kostengruppe is the grand-total row, so it gets the
        // resource heading, in both languages when a second one is printed.
        if (string.IsNullOrEmpty(pd.PosIndex) && string.IsNullOrEmpty(pd.Kostengruppe))
        {   // Gesamtsumme
            return resource.GetString("Heading_Gesamtsumme",
                dp.PrintSecondLanguage ? PrintResourceLanguage.Both : PrintResourceLanguage.First);
        }

        string stichwortL1 = pd.Stichwort;
        if (dp.PrintSecondLanguage)
        {
            string stichwortL2 = pd.StichwortScdLang;
            return GetMergedText(stichwortL1, stichwortL2);
        }

        return stichwortL1;
    }


    public static string GetPosStichwort(Position pos, Positionstext pt, ProjectPositionTranslation trans, string lang)
    {
        // A null position reads the short text stored under content id 0.
        string stichwort = pt.GetKurztext(pos?.ContentId ?? 0, lang);

        // Every '*' in the short text is replaced with the same gap text, e.g. "Wand * cm" with
        // gap "24" becomes "Wand 24 cm"; an empty gap leaves the asterisks in place.
        if (stichwort.Contains('*'))
        {   // replace Stichwortluecke in Stichwort if any
            string stichwortluecke = pos?.Stichwortluecke ?? "";
            if (trans != null && !string.IsNullOrEmpty(lang))
            {
                // With a translation and a language, the translated gap replaces the stored one,
                // even if the translation comes back empty.
                stichwortluecke = trans.GetKurztextLueckeTranslation(pos, lang);
            }

            if (!string.IsNullOrEmpty(stichwortluecke))
            {
                stichwort = stichwort.Replace("*", stichwortluecke);
            }
        }

        return stichwort;
    }


    public static LargeString GetPosLangtext(Position pos, Positionstext pt, RichEditDocumentServer reds, ParseParamsDevX pp,
        ProjectPositionTranslation trans, string lang)
    {
        // The gap texts in pp.ListLuecken are overwritten in place, so the caller's parse
        // parameters carry the translated gaps afterwards; gap i takes the translation for type
        // number i.
        if (pp.ListLuecken != null)
        {
            List<string> listLueckenTypes = pp.ListLuecken.GetLueckenTypNumber();
            if (trans != null && !string.IsNullOrEmpty(lang))
            {
                for (int i = 0; i < pp.ListLuecken.Count; i++)
                {
                    pp.ListLuecken[i].Text = trans.GetLueckeTranslation(pos, lang, listLueckenTypes[i]);
                }
            }
        }

        // pos must not be null here, since its ContentId is read directly.
        return Global.InternalToDevXRtf(reds, pt.GetLangtext(pos.ContentId, lang), pp);
    }


    #region Helper
    /// <summary>
    /// Joins two language texts without repeating one: ("Wand", "Wall") gives "Wand / Wall",
    /// ("Wand", "Wand") gives "Wand", and ("", "Wall") gives "Wall".
    /// </summary>
    public static string GetMergedText(string stichwortL1, string stichwortL2)
    {
        if (stichwortL1 != stichwortL2)
        {   // two different texts - prevent duplicate translations
            if (string.IsNullOrEmpty(stichwortL1))
            {
                return stichwortL2;
            }

            if (string.IsNullOrEmpty(stichwortL2))
            {
                return stichwortL1;
            }

            return $"{stichwortL1} / {stichwortL2}";
        }

        return stichwortL1;
    }
    #endregion
}
