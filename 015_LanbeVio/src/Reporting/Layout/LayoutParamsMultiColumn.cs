/*
 * Lays out ColCount columns of equal width with fixed gaps between them. The line height is the
 * tallest of the base font and any additional fonts. A copy constructor carries over the column
 * settings.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Logics;
using System;

namespace LanbeVio.Reporting.Layout;

[Serializable]
public class LayoutParamsMultiColumn : LayoutParams
{
    public int ColumnWidth;
    public int ColCount;
    public int SpacingBetweenColumns;

    public int HeightLine;
    public int HeightStandardLine => HeightLine;

    public LayoutParamsMultiColumn(int colCount, int colWidth, LayoutParams layout, PrintFormatObject pfo, params PrintFormatObject[] additionalFonts) : base(pfo)
    {
        ColCount = colCount;
        ColumnWidth = colWidth;
        SpacingBetweenColumns = 20;

        NfpMengen = layout.NfpMengen;
        NfpPreise = layout.NfpPreise;

        // Each gap is the spacing plus 1. Example: 3 columns of 100 give 300 + 21 × 2 = 342;
        // ColCount 0 makes the result negative, and it then falls back to 3.
        PageWidth = (ColumnWidth * ColCount) + ((SpacingBetweenColumns + 1) * (ColCount - 1));
        if (PageWidth < 0)
            PageWidth = 3;

        // Starts from the base line height and grows to fit the tallest additional font.
        HeightLine = base.HeightStandardLine;

        if (additionalFonts != null)
        {
            foreach (PrintFormatObject font in additionalFonts)
            {
                int height = PrintUtils.GetStringHeight(font.Font);
                if (height > HeightLine)
                    HeightLine = height;
            }
        }
    }

    public LayoutParamsMultiColumn(LayoutParamsMultiColumn lpm) : base(lpm)
    {
        ColumnWidth = lpm.ColumnWidth;
        ColCount = lpm.ColCount;
        SpacingBetweenColumns = lpm.SpacingBetweenColumns;
        HeightLine = lpm.HeightLine;
    }
}
