/*
 * Award-criterion entry for one bidder: CategoryValue is the bidder's value as text and ScoreValue
 * holds the points. GetPoints takes the bidder's value, or the net offer price after the end
 * discount for price criteria, and gets the best value tv from GetBestValue and the worst value wv
 * from GetWorstValue, drawn from eligible active bidders. It turns these into a factor according
 * to the criterion's ScoreCalc mode, multiplies by MaxPoints, raises the result to MinPoints and
 * writes it back into ScoreValue. GetWeightedPoints scales those points to the criterion's
 * weighting.
 */
using LanbeVio.Config.Output;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;

public class KriteriumPunkteZuschlag : KriteriumPunkte
{
    #region Fields

    /// <summary>
    /// The bidder's raw value as text. GetPoints parses it and, for price criteria, overwrites it
    /// with the formatted price.
    /// </summary>
    public string CategoryValue;
    /// <summary>
    /// Manual points input, and also the last result GetPoints stored.
    /// </summary>
    public decimal ScoreValue;

    #endregion

    #region constructor

    public KriteriumPunkteZuschlag()
    {
    }

    public KriteriumPunkteZuschlag(ZuschlagsKriterium k) : base(k)
    {
    }

    public KriteriumPunkteZuschlag(KriteriumPunkteZuschlag p) : base(p)
    {
        CategoryValue = p.CategoryValue;
        ScoreValue = p.ScoreValue;
    }

    #endregion

    #region methods

    public override bool IsEmpty()
    {
        return ScoreValue == 0 && string.IsNullOrEmpty(Kommentar) && Kriterium == null;
    }

    /// <summary>
    /// Gives the value to display: "" when the criterion is not an award criterion, "-" when the
    /// bidder has no calculated bill of quantities, the total price with 2 decimals for price
    /// criteria, and otherwise CategoryValue.
    /// </summary>
    public string GetValue(CalculatedSpiegel cs, BieterSpiegel bs, Variantengruppe vg)
    {
        if (Kriterium is not ZuschlagsKriterium zk)
            return "";
        if (zk.PointSource.Type == PunkteSource.PunkteSourceType.Preis)
        {
            if (!cs.CalculatedLvs.TryGetValue(bs.BieterNumber, out CalculatedLeistungsverzeichnisProjekt calcBieter))
                return "-";

            string price = calcBieter.GetCalculatedZusammenstellung(vg).AngebotspreisNettoAfterEndDiscount.GetGesamtpreisString(
                Globals.NfpPreise,
                decimal.One,
                2);
            return price;
        }

        return CategoryValue;
    }

    public decimal GetPoints(CalculatedSpiegel cs, BieterSpiegel bs, ICalcGroup vg, NumberFormatParams nfp)
    {
        decimal retVal = new decimal();
        if (Kriterium is not ZuschlagsKriterium zk)
            return retVal;

        // A bidder who fails suitability or has no calculation scores 0, and the MinPoints floor
        // is skipped.
        if (!bs.MeetsEignung() || !cs.CalculatedLvs.TryGetValue(bs.BieterNumber, out CalculatedLeistungsverzeichnisProjekt calcBieter))
            return 0;

        decimal value = ConvertUtils.StringToDecimalInternal(CategoryValue);
        // tv and wv come from the bidders' entered values or the target value. For price criteria
        // they may be replaced just below.
        decimal tv = GetBestValue(cs, vg);
        decimal wv = GetWorstValue(cs, vg);

        if (zk.PointSource.Type == PunkteSource.PunkteSourceType.Preis)
        {
            value = calcBieter.GetCalculatedZusammenstellung(vg).AngebotspreisNettoAfterEndDiscount.GetGesamtpreis(
                decimal.One,
                false);

            // Where a best or worst eligible bidder exists, that bidder's price replaces tv or wv.
            // Otherwise the value from GetBestValue or GetWorstValue stays.
            BieterSpiegel? bestBidder = cs.GetCalculatedSpiegelVariante(vg).BestBieterWithEignung;
            if (bestBidder != null)
            {
                tv = cs.CalculatedLvs[bestBidder.BieterNumber].GetCalculatedZusammenstellung(vg).
                    AngebotspreisNettoAfterEndDiscount.GetGesamtpreis(decimal.One, false);
            }

            BieterSpiegel? worstBidder = cs.GetCalculatedSpiegelVariante(vg).WorstBieterWithEignung;
            if (worstBidder != null)
            {
                wv = cs.CalculatedLvs[worstBidder.BieterNumber].GetCalculatedZusammenstellung(vg).
                    AngebotspreisNettoAfterEndDiscount.GetGesamtpreis(decimal.One, false);
            }

            // A side effect: for price criteria, CategoryValue now holds the bidder's price with 2
            // decimals.
            CategoryValue = ConvertUtils.DecimalToString(value, nfp, 2);
        }

        // Manual mode keeps ScoreValue as entered, and it is still raised to MinPoints below.
        if (zk.ScoreCalc == PunkteBerechnung.Manuell)
        {
            retVal = ScoreValue;
        }
        else if (zk.ScoreCalc == PunkteBerechnung.SkalierungBestwert)
        {
            // Linear scaling against the best value. Example with tv 100 in Highest mode: value 80
            // gives a factor of 0.8 and so 0.8 × MaxPoints.
            decimal calcFactor;
            if (tv == 0)
            {
                // With a best value of zero, only a zero value earns the full factor; every other
                // value gets 0.
                calcFactor = value == 0 ? 1 : 0;
            }
            else
            {
                // A value above the best value, except in HigherEqual mode, loses as much as it
                // overshoots. Example: tv 100 and value 120 give 2 − 1.2 = 0.8; value 250 gives
                // −0.5, which is clipped to 0 below.
                if (value > tv && zk.PointSource.TvMode != PunkteSource.TargetValueMode.HigherEqualTargetValue)
                {
                    calcFactor = 2 - (value / tv);
                }
                else if (value < tv && zk.PointSource.TvMode == PunkteSource.TargetValueMode.LowerEqualTargetValue)
                {
                    // In LowerEqual mode, any value under the target counts as fully met.
                    calcFactor = 1;
                }
                else
                {
                    // Example in HigherEqual mode with target 100: value 50 gives 0.5, while value
                    // 150 gives 1.5, which is capped to 1 below.
                    calcFactor = value / tv;
                }

                if (calcFactor < 0)
                {
                    calcFactor = 0;
                }
            }

            // In Equal mode a factor above 1 is computed again as 2 − value/tv and clipped at 0.
            // Every other mode caps the factor at 1.
            if (zk.PointSource.TvMode == PunkteSource.TargetValueMode.EqualTargetValue)
            {
                if (calcFactor > 1)
                {
                    calcFactor = 2 - (value / tv);
                }

                if (calcFactor < 0)
                {
                    calcFactor = 0;
                }
            }
            else
            {
                if (calcFactor > 1)
                {
                    calcFactor = 1;
                }
            }

            retVal = zk.MaxPoints * calcFactor;
        }
        else if (zk.ScoreCalc == PunkteBerechnung.SkalierungMinMax)
        {
            // Places the value between the worst value (factor 0) and the best value (factor 1).
            // Example in Lowest mode with tv 80 and wv 120: value 100 gives (120 − 100)/(120 − 80)
            // = 0.5. Values beyond wv go negative and are clipped to 0.
            decimal calcFactor;
            if (tv == 0)
            {
                calcFactor = value == 0 ? 1 : 0;
            }
            else if (wv == tv)
            {
                // When best and worst coincide, the division would be by zero, so the factor is
                // all or nothing.
                calcFactor = value == tv ? 1 : 0;
            }
            else
            {
                calcFactor = (wv - value) / (wv - tv);
                if (calcFactor < 0)
                {
                    calcFactor = 0;
                }
            }

            // A value better than tv gives a factor above 1. In Equal mode the overshoot is
            // mirrored back down: 1.25 becomes 1 − |1 − 1.25| = 0.75. Other modes cap the factor
            // at 1.
            if (zk.PointSource.TvMode == PunkteSource.TargetValueMode.EqualTargetValue)
            {
                if (calcFactor > 1)
                {
                    calcFactor = 1 - Math.Abs(1 - ((wv - value) / (wv - tv)));
                }
            }
            else
            {
                if (calcFactor > 1)
                {
                    calcFactor = 1;
                }
            }

            retVal = zk.MaxPoints * calcFactor;
        }
        else if (zk.ScoreCalc == PunkteBerechnung.VerhaeltnisBestwert)
        {
            decimal calcFactor;
            // Ratio of the smaller to the larger of value and tv. With tv 80, both 100 and 64 give
            // 0.8. A zero value gets 1 only when tv is also 0.
            if (value == 0)
            {
                calcFactor = tv == 0 ? 1 : 0;
            }
            else if (tv == 0)
            {
                // A zero best value with a nonzero bid gives the ratio 0, as in the scaling modes.
                calcFactor = 0;
            }
            else
            {
                if (value > tv)
                {
                    calcFactor = (tv / value);
                }
                else
                {
                    calcFactor = value / tv;
                }
            }

            retVal = zk.MaxPoints * calcFactor;
        }
        else if (zk.ScoreCalc == PunkteBerechnung.Punktemalus)
        {
            //Punktemalus pro Prozent Abweichung von Bestwert

            if (tv == 0)
            {
                //Bestwert is 0 so all other bidders score 0
                retVal = value == 0 ? 1 : 0;
                // Scales the 1-or-0 factor to MaxPoints.
                retVal *= zk.MaxPoints;
            }
            else if (value == 0 && tv > 0 && zk.PointSource.Type == PunkteSource.PunkteSourceType.Custom &&
                     zk.PointSource.TvMode != PunkteSource.TargetValueMode.LowerEqualTargetValue)
            {
                // Only special case with value 0
                // bidder has defined none
                retVal = zk.MinPoints;
            }
            else
            {
                // Relative deviation from the best value. Example: tv 100 and value 110 give 0.1.
                decimal injuryFactor = Math.Abs((value / tv) - 1);
                // For custom sources, meeting the target bound costs nothing. A value below tv is
                // measured as tv/value − 1, so value 80 against tv 100 gives 0.25 rather than 0.2.
                if (zk.PointSource.Type == PunkteSource.PunkteSourceType.Custom)
                {
                    if (zk.PointSource.TvMode == PunkteSource.TargetValueMode.HigherEqualTargetValue &&
                        value >= tv)
                    {
                        injuryFactor = 0;
                    }
                    else if (zk.PointSource.TvMode == PunkteSource.TargetValueMode.LowerEqualTargetValue &&
                             value <= tv)
                    {
                        injuryFactor = 0;
                    }
                    else if (value > tv)
                    {
                        // Larger value than minimum
                        injuryFactor = Math.Abs((value / tv) - 1);
                    }
                    else
                    {
                        // smaller value and minimum is less or equal than
                        injuryFactor = Math.Abs((tv / value) - 1);
                    }
                }

                // Malus is points per percent of deviation. Example: deviation 0.1 with Malus 2
                // deducts 0.1 × 100 × 2 = 20, so MaxPoints 100 gives 80.
                decimal injury = injuryFactor * 100 * zk.Malus;
                retVal = zk.MaxPoints - injury;
            }
        }
        else
        {
            // Manual
            retVal = ScoreValue;
        }

        // Every mode, Manuell included, is raised to MinPoints here. This also catches negative
        // results from a large malus.
        if (retVal < zk.MinPoints)
        {
            retVal = zk.MinPoints;
        }

        // Stores the result, so a later call in manual mode starts from the last computed points.
        ScoreValue = retVal;
        return retVal;
    }

    /// <summary>
    /// Returns 0 for a non-award criterion and for the four modes listed, which do not use a worst
    /// value. For price criteria it returns the worst eligible bidder's price, or 0 if there is
    /// none.
    /// </summary>
    private decimal GetWorstValue(CalculatedSpiegel cs, ICalcGroup vg)
    {
        decimal? wv = null;
        if (Kriterium is not ZuschlagsKriterium zk ||
            zk.ScoreCalc == PunkteBerechnung.Manuell ||
            zk.ScoreCalc == PunkteBerechnung.Punktemalus ||
            zk.ScoreCalc == PunkteBerechnung.SkalierungBestwert ||
            zk.ScoreCalc == PunkteBerechnung.VerhaeltnisBestwert)
            return 0;
        if (zk.PointSource.Type == PunkteSource.PunkteSourceType.Preis)
        {
            if (cs.GetCalculatedSpiegelVariante(vg).WorstBieterWithEignung != null)
            {
                return cs.CalculatedLvs[cs.GetCalculatedSpiegelVariante(vg).WorstBieterWithEignung.BieterNumber].
                       GetCalculatedZusammenstellung(vg).AngebotspreisNettoAfterEndDiscount.
                       GetGesamtpreis(decimal.One, false);
            }

            return 0;
        }

        // Scans the values of eligible active bidders. Highest mode, and HigherEqual for values
        // under the target, keep the smallest value. Lowest mode, and LowerEqual for values over
        // the target, keep the largest. Equal mode keeps the value farthest from the target.
        // Example in Highest mode: values 5, 8 and 3 give 3.
        foreach (BieterSpiegel bs in cs.GetListOfActiveBieter())
        {
            if (bs.Zuschlagskriterien.Contains(zk.Index) && bs.MeetsEignung())
            {
                KriteriumPunkteZuschlag ps = bs.Zuschlagskriterien[zk.Index] as KriteriumPunkteZuschlag;
                if (ps != null)
                {
                    decimal value = ConvertUtils.StringToDecimalInternal(ps.CategoryValue);
                    if (zk.PointSource.TvMode == PunkteSource.TargetValueMode.Highest ||
                        (zk.PointSource.TvMode == PunkteSource.TargetValueMode.HigherEqualTargetValue &&
                         zk.PointSource.TargetValue > value))
                    {
                        if (!wv.HasValue || wv > value)
                        {
                            wv = value;
                        }
                    }

                    if (zk.PointSource.TvMode == PunkteSource.TargetValueMode.Lowest ||
                        (zk.PointSource.TvMode == PunkteSource.TargetValueMode.LowerEqualTargetValue &&
                         zk.PointSource.TargetValue < value))
                    {
                        if (!wv.HasValue || wv < value)
                        {
                            wv = value;
                        }
                    }

                    if (zk.PointSource.TvMode == PunkteSource.TargetValueMode.EqualTargetValue)
                    {
                        if (!wv.HasValue || Math.Abs(wv.Value - zk.PointSource.TargetValue) < Math.Abs(value - zk.PointSource.TargetValue))
                        {
                            wv = value;
                        }
                    }
                }
            }
        }

        // Returns 0 when no bidder qualified.
        return wv.GetValueOrDefault();
    }

    /// <summary>
    /// Returns 100 for a non-award criterion and for manual mode. The three target modes return
    /// TargetValue directly, before any price lookup.
    /// </summary>
    private decimal GetBestValue(CalculatedSpiegel cs, ICalcGroup vg)
    {
        decimal? tv = null;

        if (Kriterium is not ZuschlagsKriterium zk || zk.ScoreCalc == PunkteBerechnung.Manuell)
            return 100;

        if (zk.PointSource.TvMode == PunkteSource.TargetValueMode.EqualTargetValue || zk.PointSource.TvMode == PunkteSource.TargetValueMode.HigherEqualTargetValue || zk.PointSource.TvMode == PunkteSource.TargetValueMode.LowerEqualTargetValue)
        {
            return zk.PointSource.TargetValue;
        }

        // For price criteria this uses the BestBieter number of the variant group. If that bidder
        // has no calculation, the code falls through to scanning the entered values.
        if (zk.PointSource.Type == PunkteSource.PunkteSourceType.Preis)
        {
            int bestBidder = cs.GetCalculatedSpiegelVariante(vg).BestBieter;

            if (cs.CalculatedLvs.TryGetValue(bestBidder, out var calc))
            {
                decimal price = calc.GetCalculatedZusammenstellung(vg, false)
                    .AngebotspreisNettoAfterEndDiscount.GetGesamtpreis(decimal.One, false);
                return price;
            }
        }
        
        // Highest mode keeps the largest entered value and Lowest mode the smallest. Any other
        // mode leaves tv unset, and the method then returns 0.
        foreach (BieterSpiegel bs in cs.GetListOfActiveBieter())
        {
            if (bs.Zuschlagskriterien.Contains(zk.Index) && bs.MeetsEignung())
            {
                KriteriumPunkteZuschlag ps = bs.Zuschlagskriterien[zk.Index] as KriteriumPunkteZuschlag;
                if (ps != null)
                {
                    decimal value = ConvertUtils.StringToDecimalInternal(ps.CategoryValue);
                    if (zk.PointSource.TvMode == PunkteSource.TargetValueMode.Highest)
                    {
                        if (!tv.HasValue || tv < value)
                        {
                            tv = value;
                        }
                    }

                    if (zk.PointSource.TvMode == PunkteSource.TargetValueMode.Lowest)
                    {
                        if (!tv.HasValue || tv > value)
                        {
                            tv = value;
                        }
                    }
                }
            }
        }

        return tv.GetValueOrDefault();
    }

    /// <summary>
    /// Returns 0 for a non-award criterion and when MaxPoints ≤ 0, which also prevents a division
    /// by zero. It calls GetPoints, so it has the same side effects on ScoreValue and
    /// CategoryValue.
    /// </summary>
    public decimal GetWeightedPoints(CalculatedSpiegel cs, BieterSpiegel bs, ICalcGroup vg, NumberFormatParams nfp)
    {
        decimal retVal = new decimal();
        if (Kriterium is not ZuschlagsKriterium zk)
            return retVal;

        if (zk.MaxPoints <= 0)
            return retVal;

        // Example: 40 points with MaxPoints 50 and Weighting 30 give 40 × 30 / 50 = 24.
        retVal = GetPoints(cs, bs, vg, nfp) * zk.Weighting / zk.MaxPoints;
        return retVal;
    }


    #endregion
}
