/*
 * Sizes the block that prints a quantity, its unit, an optional prefix (AKZ or OG label) and the
 * Wgr marker text. The constructor measures these widths from PrintLayoutData and the number
 * format. InitPageWidth then adds them up into PageWidth. Both SetLengthPrefix overloads replace
 * the prefix width with one measured from actual lists and call InitPageWidth again, so any direct
 * width change must be followed by InitPageWidth to keep PageWidth in step.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.Logics;
using LanbeVio.Reporting.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using static LanbeVio.Logics.PrintUtils;

namespace LanbeVio.Reporting.Layout;

[Serializable]
public class LayoutParamsMengeEinheit : LayoutParams
{
    public PrintEnums.PrintContentOGs PrintModeOg;
    public bool PrintPrefix;
    public bool PrintAkz;

    /// <summary>
    /// Returns the stored width only while PrintPrefix is on; the stored value is kept even when it
    /// is off.
    /// </summary>
    public int LengthPrefix
    {
        get
        {
            if (PrintPrefix)
            {
                return _lengthDetailCaptions;
            }

            return 0;
        }

        set
        {
            _lengthDetailCaptions = value;
        }
    }

    public int LengthEinheit;
    public int LengthMenge;
    public int LengthWgr;
    private int _lengthDetailCaptions;
    public int SpacingMengeEinheit;

    public LayoutParamsMengeEinheit()
    {

    }

    /// <summary>
    /// Passes a null resource, so the translations come from dp.ResourceFile.
    /// </summary>
    public LayoutParamsMengeEinheit(PrintLayoutData pld, DruckParamsPosition dp, PrintFormatObject fMengeEinheit = null)
        : this(pld, dp, fMengeEinheit, null)
    {
    }

    public LayoutParamsMengeEinheit(PrintLayoutData pld, DruckParamsPosition dp, PrintFormatObject fMengeEinheit, AvaResource resource) : base(dp.FMengeEinheit)
    {
        PrintModeOg = dp.PrintModeOg;
        // A prefix is shown for AKZ quantities, or for OGs summarized with their individual
        // quantities.
        PrintPrefix = dp.PrintAkzMengen || (dp.PrintModeOg == PrintEnums.PrintContentOGs.OgZusammengefasstWithEinzelmengen);
        PrintAkz = dp.PrintAkzMengen;

        FontInfo = fMengeEinheit ?? dp.FMengeEinheit;
        SpacingMengeEinheit = 10;

        PrintTranslationCollection TpCollection = resource?.TpCollection ?? LocalizationManager.GetResourceFile(dp.ResourceFile).Content;

        // With quantities off, every width is 0 except the unit column for Stammdaten parameters,
        // and LengthWgr keeps its default of 0.
        if (!dp.PrintMenge)
        {
            LengthMenge = LengthEinheit = _lengthDetailCaptions = 0;
            if (dp is DruckParamsPositionStammdaten)
            {
                LengthEinheit = GetMaxLengthFromListOfString(EinheitClass.GetStringListOfEinheit(false, pld.CustomEinheitList, TpCollection), FontInfo.Font);
            }
        }
        else
        {
            LengthEinheit = GetMaxLengthFromListOfString(EinheitClass.GetStringListOfEinheit(false, pld.CustomEinheitList, TpCollection), FontInfo.Font);
            // Measured for at least 100, so a small maximum quantity still reserves the width of
            // 100 in the number format, plus the spacing.
            LengthMenge = PrintUtils.GetStringLength(ConvertUtils.DecimalToString(Math.Max(pld.MaxMenge, 100), dp.NfpMengen), FontInfo.Font) + SpacingMengeEinheit;
            LengthWgr = PrintUtils.GetStringLength(LeistungsPosition.GetWgrString(pld.WesentlichePositionExists, pld.GarantiePositionExists, pld.RegiepositionExists), FontInfo.Font);

            if (dp.PrintModeOg == PrintEnums.PrintContentOGs.OgZusammengefasstWithEinzelmengen || dp is DruckParamsPositionLvAuftrag)
            {
                // Only one label width is added, and Wahlposition comes first: the Eventual width
                // is added only when no Wahlposition exists.
                if (pld.WahlPositionExists)
                {
                    int widthAlternative =
                        PrintUtils.GetStringLength(PosArt.Wahlposition.ShortDisplay + "1WW", FontInfo.Font);
                    LengthWgr += widthAlternative;
                }
                else if (pld.EventualPositionExists)
                {
                    int widthEventual =
                        PrintUtils.GetStringLength(PosArt.Eventualposition.ShortDisplay, FontInfo.Font);
                    LengthWgr += widthEventual;
                }
            }
        }
        InitPageWidth();
    }

    public void InitPageWidth()
    {
        // SpacingMengeEinheit is already part of LengthMenge and is added here once more.
        PageWidth = LengthMenge + LengthEinheit + LengthPrefix + LengthWgr + SpacingMengeEinheit;
    }

    public void SetLengthPrefix(List<Obergruppe> ogList, List<AuswertungsKennZeichen> akzList, AvaResource resource, DruckParamsPosition dp)
    {
        LengthPrefix = 0;
        if (PrintAkz)
        {
            LengthPrefix = GetMaxLengthFromListOfString(akzList.Select(x => PrintMenge.GetAkzBezeichnung(x, resource, dp)).ToList(), FontInfo.Font);
        }

        // In OG mode this replaces the AKZ width instead of taking the larger of the two.
        if (PrintModeOg == PrintEnums.PrintContentOGs.OgZusammengefasstWithEinzelmengen)
        {
            LengthPrefix = GetMaxLengthFromListOfString(ogList.Select(og => PrintMenge.GetOgBezeichnung(og, resource, null, dp)).ToList(), FontInfo.Font);
        }

        InitPageWidth();
    }

    public void SetLengthPrefix(SortedDictionary<int, MengeEinheitData>.ValueCollection mengeEinheitValues)
    {
        // Collects the distinct OG names from every entry's CRLF-separated lines, dropping empty
        // lines, and measures the widest one.
        List<string> uniqueOges = new();
        foreach (MengeEinheitData data in mengeEinheitValues)
        {
            string[] ogs = data.OgBezeichnungen.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string og in ogs)
            {
                if (!uniqueOges.Contains(og))
                {
                    uniqueOges.Add(og);
                }
            }
        }
        LengthPrefix = GetMaxLengthFromListOfString(uniqueOges, FontInfo.Font);
        InitPageWidth();
    }
}
