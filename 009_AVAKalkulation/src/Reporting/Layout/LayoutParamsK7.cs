/*
 * Derives the K7 print layout from the print parameters: fonts, which columns and sum rows to
 * print, row heights and column widths. Most columns that are switched off get width zero, and
 * their width is added to the text column. The sum column's width is what remains of 1000 after
 * the wage, other and price columns. SumRowCount counts the sum rows that are enabled.
 */
using System.Drawing;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.Layout;

namespace AVAKalkulation.Reporting.Layout;

public class LayoutParamsK7 : LayoutParams
{
    public PrintFormatObject FontInfoTitle;
    public PrintFormatObject FontInfoItalic;
    public PrintFormatObject FontInfoSmall;

    public PrintFormatObject FontInfoContent;

    public bool IsKostenkalkulation;
    public bool PrintColAnsatz;
    public bool PrintColPreis;
    public bool PrintColPreisanteil;
    public bool PrintColPreisEinheit;
    public bool PrintColZuschlag;
    public bool PrintRowZuschlag;
    public bool PrintRowSum;

    public int HeightHeaderRow;

    public int HeightContentRow;

    public int HeightSumRow;

    public int HeaderRowCount;

    public int SumRowCount;

    public int WidthColNr;
    public int WidthColTyp;

    public int WidthColRef;
    public int WidthColText;
    public int WidthColAnsatz;
    public int WidthColResult;
    public int WidthColLohn;
    public int WidthColSonstiges;
    public int WidthColPreis;
    public int WidthColPreisEh;
    public int WidthColZuschlag;
    public int WidthColSum;

    public bool IsEinheitsmengePrint;
    public bool PrintPosInfoTitle;
    public bool PrintPosInfoInSum;

    public bool PageBreakEveryPosition;

    public LayoutParamsK7(DruckParamsKalkulationK7 dp, AvaResource resource)
            : base(dp, resource)
    {
        FontInfoTitle = dp.FTitle;
        // Italic variant built from the standard font's face and color instead of being taken from
        // the parameters.
        FontInfoItalic = new PrintFormatObject("Standard kursiv",
            new Font(dp.FStandard.Font, FontStyle.Italic),
            dp.FStandard.Color, 10, 10, 6, 3, 2);
        FontInfoSmall = dp.FStandardSmall;
        FontInfoContent = dp.FContent;
        

        PrintColPreis = dp.PrintPreisCol;
        PrintColPreisanteil = dp.PrintPreisanteileCol;
        PrintColAnsatz = dp.PrintAnsatzCol;
        PrintColPreisEinheit = dp.PrintPreisEhCol;
        PrintColZuschlag = dp.PrintZuschlagCol;
        PrintRowZuschlag = dp.PrintSumZuschlag;
        PrintRowSum = dp.PrintPreisCol || dp.PrintPreisCol;
        IsKostenkalkulation = dp.PrintAsKostenkalkulation;

        HeightHeaderRow = PrintUtils.GetStringHeight(dp.FTitle.Font);
        HeightContentRow = PrintUtils.GetStringHeight(dp.FContent.Font) + 15;
        // Computed before SpacingY is added below, so the sum row is 1.5 times the unspaced
        // content height, truncated; a 35-unit content row gives 52.
        HeightSumRow = (int)(HeightContentRow * 1.5);
        HeaderRowCount = 6;

        HeightHeaderRow += SpacingY * 3;
        HeightContentRow += SpacingY;

        WidthColNr = 50;
        WidthColTyp = 50;

        WidthColRef = 90;
        WidthColText = 130;
        WidthColAnsatz = 130;
        WidthColPreisEh = 90;
        WidthColZuschlag = 90;
        WidthColResult = 90;
        WidthColLohn = 90;
        WidthColSonstiges = 90;
        WidthColPreis = 100;

        // Each hidden column below moves its width into the text column; for example, hiding the
        // Ansatz column widens WidthColText from 130 to 260.
        if (!dp.PrintAnsatzCol)
        {
            WidthColText += WidthColAnsatz;
            WidthColAnsatz = 0;
        }

        if (!dp.PrintPreisEhCol)
        {
            WidthColText += WidthColPreisEh;
            WidthColPreisEh = 0;
        }

        if (!dp.PrintZuschlagCol)
        {
            WidthColText += WidthColZuschlag;
            WidthColZuschlag = 0;
        }

        if (!dp.PrintPreisCol)
        {
            WidthColText += WidthColPreis;
            WidthColPreis = 0;
        }

        if (!dp.PrintPreisanteileCol)
        {
            WidthColAnsatz += WidthColLohn;
            WidthColText += WidthColSonstiges;
        }

        // Starts at zero and gains one for each enabled sum row, so it ranges from 0 to 3.
        if (PrintRowSum)
        {
            SumRowCount++;
        }

        if (IsKostenkalkulation)
        {
            SumRowCount++;
        }

        if (dp.PrintSumZuschlag)
        {
            SumRowCount++;
        }

        // With the price column printed this is 1000 − (90 + 90 + 100) = 720. With it hidden,
        // WidthColPreis is 0 and the result is 820.
        WidthColSum = 1000 - (WidthColLohn + WidthColSonstiges + WidthColPreis);

        IsEinheitsmengePrint = dp.PrintAsEinheitsmengenAusdruck;
        PrintPosInfoTitle = dp.PrintPositionNumberTitleLine;
        PrintPosInfoInSum = dp.PrintPositionNumberInSumLine;

        PageBreakEveryPosition = dp.PrintPageBreakEveryPosition;
    }
}
