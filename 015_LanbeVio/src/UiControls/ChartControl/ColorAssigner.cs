/*
 * Assigns chart colours to bieters for one Variantengruppe. It takes the BestBieter's
 * AngebotspreisBruttoAfterSkonto total as a reference and then handles each real bieter in one of
 * two ways. With weighted colouring, it sets a green-to-red ranking colour based on how far the
 * bieter's price lies above that reference. Otherwise, it clears the ranking colour and gives
 * bieters without a colour the first unused palette entry. Virtual bieters always get an empty
 * ranking colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Config.Output;
using LanbeVio.Logics.Calculations;

namespace LanbeVio.UiControls.ChartControl;

public static class ColorAssigner
{
    /// <summary>
    /// Palette order decides assignment: the next colour handed out is the first one no bieter
    /// holds yet.
    /// </summary>
    private static readonly List<Color> AvailableDefaultColors =
    [
        Color.CornflowerBlue,
        Color.BurlyWood,
        Color.SandyBrown,
        Color.DodgerBlue,
        Color.LightGray,
        Color.DarkBlue,
        Color.BlanchedAlmond,
        Color.LightSeaGreen,
        Color.RosyBrown,
        Color.DeepSkyBlue,
        Color.SaddleBrown,
        Color.DarkSlateBlue,
        Color.MistyRose,
        Color.DarkOrange,
        Color.DarkGreen
    ];

    public static void SetChartColorsToBieters(List<BieterSpiegel> bieterList, DruckParamsPositionSpiegel dp, CalculatedSpiegel cs, Variantengruppe vg)
    {
        CalculatedSpiegelVariante csv = cs.GetCalculatedSpiegelVariante(vg, dp.CalculatePosWise);
        // Reference price for the ratio, fetched once for all bieters.
        decimal bestPrice = csv.Zusammenstellung[csv.BestBieter].AngebotspreisBruttoAfterSkonto.GetGesamtpreis(1, false);

        foreach (BieterSpiegel bs in bieterList)
        {
            if (bs.IsVirtualBieter)
            {
                bs.ColorRanking = Color.Empty;
                continue;
            }

            if (dp.GraphPrintWeightedColoring)
            {
                bs.ColorRanking = SetColorFromRanking(dp, csv, bs, bestPrice);
            }
            else
            {
                bs.ColorRanking = Color.Empty;
                if (bs.Color == Color.Empty)
                {
                    // Only bieters without a colour get one, so existing colours stay. Each pick
                    // sees the earlier picks in the same list, so no two bieters receive the same
                    // palette colour.
                    bs.Color = GetNextFreeColor(bieterList);
                }
            }
        }
    }

    public static Color GetNextFreeColor(List<BieterSpiegel> bieterList)
    {
        //Assign next free color
        Color result = AvailableDefaultColors.FirstOrDefault(c => bieterList.All(bs => bs.Color != c));
        // When all 15 palette colours are taken, FirstOrDefault yields default Color, which equals
        // Color.Empty, so black is returned.
        return result == Color.Empty ? Color.Black : result;
    }

    private static Color SetColorFromRanking(DruckParamsPositionSpiegel dp, CalculatedSpiegelVariante csv, BieterSpiegel bs, decimal bestPrice)
    {
        // A negative best price is shifted up by its magnitude, and that amount is added to this
        // bieter's price; the best bieter then lands at 0, which returns black.
        decimal construct = 0;
        if (bestPrice < 0)
        {
            construct = Math.Abs(bestPrice);
        }

        decimal bieterPrice = csv.Zusammenstellung[bs.BieterNumber].AngebotspreisBruttoAfterSkonto
                                 .GetGesamtpreis(1, false) + construct;

        if (bieterPrice == 0)
        {
            return Color.Black;
        }
        else if (bestPrice <= 0 && bieterPrice > 0)
        {
            return Color.Red;
        }

        decimal ratio = 0;
        if (bieterPrice > 0)
        {
            ratio = bieterPrice / Math.Abs(bestPrice) - 1;
        }

        int rRgb = 255;
        int gRgb = 255;

        // Worked through with yellow 0.2 and red 0.5: a ratio of 0.1 gives (127,255,0), 0.35 gives
        // (255,127,0), anything above 0.5 gives pure red, and the best bieter at ratio 0 is pure
        // green.
        if (ratio <= dp.WeightedColoringYellow && dp.WeightedColoringYellow != 0)
        {
            rRgb = (int)(255 * ratio / dp.WeightedColoringYellow);
        }

        if (ratio > dp.WeightedColoringYellow && ratio <= dp.WeightedColoringRed)
        {
            gRgb = (int)(255 * (dp.WeightedColoringRed - ratio) / (dp.WeightedColoringRed - dp.WeightedColoringYellow));
        }

        if (ratio > dp.WeightedColoringRed)
        {
            gRgb = 0;
        }

        return Color.FromArgb(rRgb, gRgb, 0);
    }
}
