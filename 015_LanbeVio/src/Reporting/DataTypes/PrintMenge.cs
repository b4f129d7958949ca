/*
 * Describes one share of a position's quantity as printed in upper-group breakdowns: its label,
 * amount, optional flag and a combined marks string (`PosKz`). The static helpers build the labels
 * for upper groups and AKZ assignments, optionally prefixed with a localized label and number.
 */
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.Reporting.Logics;
using System;

namespace LanbeVio.Reporting.DataTypes;

[Serializable]
public class PrintMenge
{
    public string Bezeichnung;
    public object? Reference;
    public decimal Menge;
    public string? PosKz;
    public bool IsOptional;
    public string? Wgr;

    /// <summary>
    /// `Reference` points to the position's upper group. A position outside the selected
    /// calculation groups is marked optional.
    /// </summary>
    public PrintMenge(Position pos, MengenSelectParams msp, string bezeichnung = "", decimal? value = null)
    {
        Reference = pos.Obergruppe;
        Bezeichnung = bezeichnung;
        IsOptional = !pos.IsPosInCalcGroup(msp.CalcGroups);
        // Without a value the amount is summed from the selection. A given value is instead
        // rounded for the position's unit using `msp.Mro`.
        if (value == null)
            Menge = pos.GetSum(msp);
        else
            Menge = MengeClass.RoundMenge(value.Value, pos.Einheit, msp.Mro);
        // For work positions, the marks string is the kind's short display, then the variant for a
        // Wahlposition, then the assignment sign, then the W, G and R marks.
        if (pos is LeistungsPosition lp)
        {
            PosKz = lp.Art.ShortDisplay;
            if (lp.Art == PosArt.Wahlposition)
                PosKz += lp.Variante;
            PosKz += lp.Zuordnungszeichen;
            Wgr = "";
            if (lp.IsWesentlichePosition)
            {
                Wgr += "W";
            }
        }
        else
        {
            // Other positions only get a kind mark when optional. Their `Wgr` starts null and only
            // gets text if the position is a guarantee or Regie position.
            if (IsOptional)
                PosKz = PosArt.Eventualposition.ShortDisplay;
        }
        if (pos.IsGarantiePosition)
        {
            // Appending to a null string yields just "G", because C# treats null as empty in
            // string concatenation.
            Wgr += "G";
        }
        if (pos.IsRegiePosition)
        {
            Wgr += "R";
        }
        PosKz += Wgr;
    }

    /// <summary>
    /// The localized upper-group label and number are added only when the print option is set and
    /// `og` is not null. The merged group keyword always follows.
    /// </summary>
    public static string GetOgBezeichnung(Obergruppe? og, AvaResource resource, ProjectPositionTranslation trans, Config.Output.DruckParamsPosition dp)
    {
        string ret = "";
        if (dp.PrintOgEinzelmengenOgNumber && og != null)
        {
            ret = resource.GetString("PosNr_OG", dp.PrintSecondLanguage ? Config.Datatypes.PrintEnums.PrintResourceLanguage.Second : Config.Datatypes.PrintEnums.PrintResourceLanguage.First) + " " +
                          og.Nummer + ": ";
        }
        ret += Helper.GetMergedGroupStichwort(og, dp, resource, trans);
        return ret;
    }

    public static string GetAkzBezeichnung(AuswertungsKennZeichen akz, AvaResource resource, Config.Output.DruckParamsPosition dp)
    {
        string ret = "";
        // The AKZ prefix is added only when the option is set and the AKZ has a name. If nothing
        // results, a fixed German fallback text is returned.
        if (dp.PrintOgEinzelmengenOgNumber && !string.IsNullOrEmpty(akz.Bezeichnung))
        {
            ret = resource.GetString("Sign_AKZ", dp.PrintSecondLanguage ? Config.Datatypes.PrintEnums.PrintResourceLanguage.Second : Config.Datatypes.PrintEnums.PrintResourceLanguage.First) + " " +
                          akz.Number + ": ";
        }
        ret += akz.Bezeichnung;
        if (string.IsNullOrEmpty(ret))
            ret = "Keine AKZ Zuordnung";
        return ret;
    }


}
