/*
 * Holds the calculation context for one project and evaluation period, and works out what earlier
 * invoices contribute to a new invoice. The constructor copies the project's rule collections and
 * active period groups from the billing data. It also seeds each per-invoice dictionary with a
 * default entry under the empty key, which the lookup methods fall back to.
 * GetPreviousRechnungsbetraege picks one of several paths from the settings and the invoice kind:
 * cost-bearer data, an all-mode partial final invoice, a selected partial final invoice that
 * recalculates each earlier period to share out its paid amount, a final invoice, or a progress
 * invoice that subtracts amounts already assigned to partial final invoices. The private helpers
 * apply surcharges and deductions, rescale amounts while putting rounding remainders on one entry,
 * and decide when a period's measurement lines are fully covered so a closing rounding difference
 * can be added.
 */
#region USINGS

using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;

#endregion

namespace AVAAbrechnung.Logics.Calculation;

/// <summary>
/// Every lookup keyed by Rechnung.Index falls back to the entry stored under the empty key when the
/// invoice is null or has no entry of its own.
/// </summary>
public class CalcDataRechnung : CalcData
{
    /// <summary>
    /// Project billing data, kept for the recalculations in the partial-final-invoice path and for
    /// the measurement-line checks.
    /// </summary>
    private readonly AbreProjectData _abreData;
    /// <summary>
    /// Measurement snapshot used when IgnoreUpdatedMengen is set; when it is null, the
    /// selected-partial-final-invoice path creates a new OriginalMeasurementPreparation for that
    /// call.
    /// </summary>
    internal OriginalMeasurementPreparation? OriginalMeasurements;

    //calculation rules
    public UmrechnungsprozenteCollection Umrechnungsprozente;
    public LeistungsZeitraumCollection Leistungszeitraeume;
    public PreisperiodeCollection Preisperioden;
    public LeistungsteilCollection Leistungsteile;
    /// <summary>
    /// Period groups returned by AzCol for the current period; most loops stop before the final
    /// entry, so only the groups ahead of it supply earlier amounts.
    /// </summary>
    public List<ICalcGroup> ActiveAzGroups;

    public KostentraegerCollection KostentraegerList;
    /// <summary>
    /// The dictionaries from here on are keyed by invoice Index, and each starts with a default
    /// under the empty key.
    /// </summary>
    public SortedDictionary<string, RuecklassCalculation> RuecklassCalc;
    public SortedDictionary<string, decimal> RuecklassPercentage;
    public SortedDictionary<string, decimal> Haftbrief;
    public SortedDictionary<string, List<AufschlaegeAbschlaege>> DeductionSurchargeNetto;
    public SortedDictionary<string, List<AufschlaegeAbschlaege>> DeductionSurchargeBrutto;

    public CalcDataRechnung(AbreProjectData abreData, ICalcGroup currentAz, SettingsCalculationRechnung cr) : this(abreData, currentAz, cr, null) { }

    internal CalcDataRechnung(AbreProjectData abreData, ICalcGroup currentAz, SettingsCalculationRechnung cr, PreisperiodeCollection? preisperioden)
    {
        _abreData = abreData;
        // With project-defined indices the conversion percentages start empty instead of taking
        // the project's collection, and the price periods built below use that same choice.
        Umrechnungsprozente = cr.UrCl == UmrechnungsprozentCalcMode.ProjectDefinedIndices ? new UmrechnungsprozenteCollection() : abreData.Umrechnungsprozente;
        Leistungszeitraeume = abreData.LzCol;
        Leistungsteile = abreData.Leistungsteile;
        // A price-period collection passed to the internal constructor is reused as is; otherwise
        // one is built from the conversion percentages, the used service periods and the price
        // base date.
        Preisperioden = preisperioden ?? new PreisperiodeCollection(Umrechnungsprozente, abreData.GetUsedLzList(), abreData.Kenndaten.PreisbasisDate);
        ActiveAzGroups = abreData.AzCol.GetActiveCalcGroups(currentAz);

        KostentraegerList = abreData.KostentraegerCol;
        // The empty-key defaults have to exist because the getters index [""] directly, and a
        // SortedDictionary indexer throws KeyNotFoundException for a missing key.
        RuecklassCalc = new SortedDictionary<string, RuecklassCalculation> { { "", RuecklassCalculation.None } };
        RuecklassPercentage = new SortedDictionary<string, decimal> { { "", 0m } };
        Haftbrief = new SortedDictionary<string, decimal> { { "", 0m } };
        DeductionSurchargeNetto = new SortedDictionary<string, List<AufschlaegeAbschlaege>> { { "", [] } };
        DeductionSurchargeBrutto = new SortedDictionary<string, List<AufschlaegeAbschlaege>> { { "", [] } };
    }

    /// <summary>
    /// Returns the retention percentage stored for the invoice's Index, or the empty-key default
    /// for a null or unknown invoice; with only the constructor defaults this is 0.
    /// </summary>
    public decimal GetRuecklassPercentage(Rechnung? cg)
    {
        return cg == null || !RuecklassPercentage.TryGetValue(cg.Index, out decimal value) ? RuecklassPercentage[""] : value;
    }

    /// <summary>
    /// Resolves the guarantee amount in a set order. An invoice without a parent period gets the
    /// default. A configured cost bearer with user data for the parent period's progress invoice
    /// supplies its Sicherstellung. Otherwise the value stored under the invoice Index is used, or
    /// the default.
    /// </summary>
    public decimal GetHaftbrief(Rechnung r, SettingsCalculationRechnung co)
    {
        if (r is null || r.Parent is null)
        {
            return Haftbrief[""];
        }

        // The cost-bearer value applies only when the bearer name is set, the bearer is in the
        // collection, and it has an entry for the parent's progress invoice Index; if any step
        // fails, the dictionary lookup is used instead.
        if (!string.IsNullOrEmpty(co.CalculateKtRechnung) && KostentraegerList.Contains(co.CalculateKtRechnung)
                                                          && KostentraegerList[co.CalculateKtRechnung].UserData.Contains(r.Parent.Abschlagsrechnung.Index))
        {
            return KostentraegerList[co.CalculateKtRechnung].UserData[r.Parent.Abschlagsrechnung.Index].Sicherstellung;
        }

        return !Haftbrief.TryGetValue(r.Index, out decimal value) ? Haftbrief[""] : value;
    }

    /// <summary>
    /// Builds the amounts of earlier invoices to set against r, keyed by invoice title, or by
    /// period Index where the plain paths find no title. In the plain paths, Netto is the gross
    /// amount times BruttoToNettoFactor, rounded to two places away from zero.
    /// </summary>
    public Dictionary<string, Rechnungsbetrag> GetPreviousRechnungsbetraege(Rechnung r, SettingsCalculationRechnung co)
    {
        Dictionary<string, Rechnungsbetrag> retval = [];

        // With a cost bearer configured, earlier amounts come from the bearer's user data where it
        // has an entry for the period's progress invoice, and otherwise from the progress invoice
        // itself.
        if (!string.IsNullOrEmpty(co.CalculateKtRechnung))
        {
            // The loop ends one short of the list, so the final active group never contributes.
            for (int i = 0; i < ActiveAzGroups.Count - 1; i++)
            {
                if (ActiveAzGroups[i] is not AuswertungsZeitraum az || az.Abschlagsrechnung is null)
                {
                    continue;
                }

                // Any non-empty restriction skips every period here, so this branch then returns
                // an empty dictionary.
                if (co.Rr is not null && co.Rr?.IsEmpty() == false)
                {
                    continue;
                }


                if (KostentraegerList.Contains(co.CalculateKtRechnung) && KostentraegerList[co.CalculateKtRechnung].UserData.Contains(az.Abschlagsrechnung.Index))
                {
                    KostentraegerRechnungUserData data = KostentraegerList[co.CalculateKtRechnung].UserData[az.Abschlagsrechnung.Index];
                    // Cost-bearer entries take the bearer's paid sum as gross, derive net with the
                    // progress invoice's factor and carry no Skonto; for example, 1190.00 at
                    // factor 0.84 gives 999.60 net.
                    retval.Add(data.Parent.Title,
                               new Rechnungsbetrag { Brutto = data.AngewiesenSum, Netto = Math.Round(data.AngewiesenSum * az.Abschlagsrechnung.BruttoToNettoFactor, 2, MidpointRounding.AwayFromZero) });
                }
                else
                {
                    // The paid amount narrowed by AllowedAkz comes first, then the invoiced
                    // amount, then 0; the same fallback chain is evaluated again for Netto.
                    retval[az.Abschlagsrechnung?.Title ?? az.Index] = new Rechnungsbetrag
                                                                       {
                                                                           Brutto = az.Abschlagsrechnung?.AngewiesenBetr?.GetValue(co.Rr?.AllowedAkz) ?? az.Abschlagsrechnung?.Rechnungsbetrag ?? 0,
                                                                           Netto = Math.Round((az.Abschlagsrechnung?.AngewiesenBetr?.GetValue(co.Rr?.AllowedAkz) ?? az.Abschlagsrechnung?.Rechnungsbetrag ?? 0) * (az.Abschlagsrechnung?.BruttoToNettoFactor ?? 1),
                                                                                              2, MidpointRounding.AwayFromZero),
                                                                           Skonto = az.Abschlagsrechnung?.Skontobetrag ?? 0
                                                                       };
                }
            }
        }
        else if (r is Teilschlussrechnung { Temporary: false, AllesModus: true } tsr)
        {
            // An all-mode partial final invoice that is not temporary takes over every progress
            // invoice since the last period that already carried a partial final invoice, and its
            // assigned amounts are rebuilt from scratch.
            tsr.ZugeordneteBetraege.Clear();

            // The loop starts right after the last earlier period with a partial final invoice, or
            // at 0 when no such period exists.
            for (int i = GetStartIndexForTsrAlles(ActiveAzGroups, r.Parent); i < ActiveAzGroups.Count - 1; i++)
            {
                if (ActiveAzGroups[i] is not AuswertungsZeitraum az || az.Abschlagsrechnung is null)
                {
                    continue;
                }

                decimal angBetr = az.Abschlagsrechnung?.AngewiesenBetr?.GetValue(co.Rr?.AllowedAkz) ?? az.Abschlagsrechnung?.Rechnungsbetrag ?? 0;

                Rechnungsbetrag betrag = new()
                                         {
                                             Brutto = angBetr,
                                             Netto = Math.Round(angBetr * az.Abschlagsrechnung!.BruttoToNettoFactor, 2, MidpointRounding.AwayFromZero),
                                             Skonto = az.Abschlagsrechnung!.Skontobetrag
                                         };

                retval[az.Abschlagsrechnung!.Title] = betrag;
                // Copies are stored here, so the scaling in ApplyFactors below does not reach
                // them; this is why the assigned amounts are cleared and refilled after that call.
                tsr.ZugeordneteBetraege[az.Abschlagsrechnung.Title] = new Rechnungsbetrag(betrag);
            }

            decimal sumBr = retval.Values.Sum(x => x.Brutto);
            decimal sumNe = retval.Values.Sum(x => x.Netto);

            // Surcharges and deductions are applied to the summed gross and net separately and
            // turned into a factor that scales each entry; a zero sum keeps factor 1. For example,
            // a sum of 1000.00 with a relative -5 entry gives 950.00 and factor 0.95.
            decimal aufschlBr = ApplyAufAb(sumBr, tsr.AufschlaegeAbschlaegeCol?.GetBruttoList());
            decimal aufschlNe = ApplyAufAb(sumNe, tsr.AufschlaegeAbschlaegeCol?.GetNettoList());

            decimal factorBr = sumBr == 0 ? 1 : aufschlBr / sumBr;
            decimal factorNe = sumNe == 0 ? 1 : aufschlNe / sumNe;

            // Scales every entry and puts the rounding remainder on the last one, so the entries
            // add up exactly to the surcharged totals.
            ApplyFactors(retval, factorBr, factorNe, aufschlBr, aufschlNe);
            tsr.ZugeordneteBetraege.Clear();

            foreach (KeyValuePair<string, Rechnungsbetrag> item in retval)
            {
                tsr.ZugeordneteBetraege[item.Key] = new Rechnungsbetrag(item.Value);
            }
        }
        else if (r is Teilschlussrechnung selected && !selected.Temporary)
        {
            // A non-temporary partial final invoice that is not in all-mode shares out each
            // earlier period's paid amount by the portion of that period's invoice that falls
            // within this partial final invoice.
            Dictionary<string, Rechnungsbetrag> calculatedAmounts = [];
            // When updated quantities are ignored, one measurement snapshot (the field, or a new
            // one) is shared by all recalculations in the loop; otherwise null is passed.
            OriginalMeasurementPreparation? originalMeasurements = co.IgnoreUpdatedMengen ? OriginalMeasurements ?? new OriginalMeasurementPreparation() : null;
            for (int i = 0; i < ActiveAzGroups.Count - 1; i++)
            {
                if (ActiveAzGroups[i] is not AuswertungsZeitraum az || az.Abschlagsrechnung is null)
                {
                    continue;
                }

                // First calculation: the period's invoice limited to the selected partial final
                // invoice and to the settings' restriction.
                Teilschlussrechnung tsrAmount = new(az.Abschlagsrechnung, selected);
                CalculatedRechnung calcSelected = new();
                // Each calculation gets its own settings object from CreateAllocationSettings
                // rather than the caller's object.
                SettingsCalculationRechnung selectedSettings = CreateAllocationSettings(co);
                calcSelected.CalculateRechnungSingleAz(_abreData, az, tsrAmount, _abreData.Positions, ProjectPreise, Discounts, selectedSettings, co.Rr, originalMeasurements);

                // Second calculation: the same invoice as a whole progress invoice with no
                // restriction, which gives the denominator for the share.
                Abschlagsrechnung wholeRechnung = new(tsrAmount);
                CalculatedRechnung calcWhole = new();
                SettingsCalculationRechnung wholeSettings = CreateAllocationSettings(co);
                calcWhole.CalculateRechnungSingleAz(_abreData, az, wholeRechnung, _abreData.Positions, ProjectPreise, Discounts, wholeSettings, null, originalMeasurements);

                // The share is the selected part divided by the whole recalculated invoice; a zero
                // whole gives share 0, so that period contributes nothing. For example, 2500.00 of
                // 10000.00 gives 0.25, and a paid gross of 9500.00 then allocates 2375.00.
                decimal factorBrutto = calcWhole.Summen.RechnungsbetragBrutto.Gesamtpreis == 0 ? 0 : calcSelected.Summen.RechnungsbetragBrutto.Gesamtpreis / calcWhole.Summen.RechnungsbetragBrutto.Gesamtpreis;
                decimal factorNetto = calcWhole.Summen.RechnungsbetragNetto.Gesamtpreis == 0 ? 0 : calcSelected.Summen.RechnungsbetragNetto.Gesamtpreis / calcWhole.Summen.RechnungsbetragNetto.Gesamtpreis;

                // Unlike the other paths, the paid amount here is read without AllowedAkz
                // narrowing, with the invoiced amount as the fallback.
                decimal wholeBrutto = az.Abschlagsrechnung.AngewiesenBetr?.GetValue(null) ?? az.Abschlagsrechnung.Rechnungsbetrag;
                decimal wholeNetto = Math.Round(wholeBrutto * az.Abschlagsrechnung.BruttoToNettoFactor, 2, MidpointRounding.AwayFromZero);
                Rechnungsbetrag allocation = new()
                                             {
                                                 Brutto = Math.Round(wholeBrutto * factorBrutto, 2, MidpointRounding.AwayFromZero),
                                                 Netto = Math.Round(wholeNetto * factorNetto, 2, MidpointRounding.AwayFromZero),
                                                 Skonto = 0
                                             };
                // May add a closing rounding difference to allocation in place before allocation
                // is stored under the invoice title.
                ReconcileClosedPayment(az, selected, co, calcSelected, calcWhole, wholeBrutto, wholeNetto, allocation, originalMeasurements);
                calculatedAmounts[az.Abschlagsrechnung.Title] = allocation;
            }

            decimal sumBr = calculatedAmounts.Values.Sum(x => x.Brutto);
            decimal sumNe = calculatedAmounts.Values.Sum(x => x.Netto);

            decimal aufschlBr = ApplyAufAb(sumBr, selected.AufschlaegeAbschlaegeCol?.GetBruttoList());
            decimal aufschlNe = ApplyAufAb(sumNe, selected.AufschlaegeAbschlaegeCol?.GetNettoList());

            decimal factorBr = sumBr == 0 ? 1 : aufschlBr / sumBr;
            decimal factorNe = sumNe == 0 ? 1 : aufschlNe / sumNe;

            ApplyFactors(calculatedAmounts, factorBr, factorNe, aufschlBr, aufschlNe);
            // The result and the assigned amounts get separate copies, so a later change to one
            // does not show up in the other.
            selected.ZugeordneteBetraege.Clear();

            foreach (KeyValuePair<string, Rechnungsbetrag> item in calculatedAmounts)
            {
                retval[item.Key] = new Rechnungsbetrag(item.Value);
                selected.ZugeordneteBetraege[item.Key] = new Rechnungsbetrag(item.Value);
            }
        }
        else if (r is Schlussrechnung)
        {
            // For a final invoice, earlier progress invoices are listed unless the restriction
            // names allowed periods; in that case every period is skipped.
            for (int i = 0; i < ActiveAzGroups.Count - 1; i++)
            {
                if (ActiveAzGroups[i] is not AuswertungsZeitraum az || az.Abschlagsrechnung is null)
                {
                    continue;
                }

                if (co.Rr is not null && co.Rr?.AllowedAz is not null)
                {
                    continue;
                }

                retval[az.Abschlagsrechnung?.Title ?? az.Index] = new Rechnungsbetrag
                                                                   {
                                                                       Brutto = az.Abschlagsrechnung?.AngewiesenBetr?.GetValue(co.Rr?.AllowedAkz) ?? az.Abschlagsrechnung?.Rechnungsbetrag ?? 0,
                                                                       Netto = Math.Round((az.Abschlagsrechnung?.AngewiesenBetr?.GetValue(co.Rr?.AllowedAkz) ?? az.Abschlagsrechnung?.Rechnungsbetrag ?? 0) * (az.Abschlagsrechnung?.BruttoToNettoFactor ?? 1),
                                                                                          2, MidpointRounding.AwayFromZero),
                                                                       Skonto = az.Abschlagsrechnung?.Skontobetrag ?? 0
                                                                   };
            }

            // Partial final invoices are appended with Add next to the progress invoice entries,
            // using their paid amounts rather than their components because addComponents is
            // false.
            foreach (KeyValuePair<string, Rechnungsbetrag> item in GetTeilschlussrechnungen(r, co, false))
            {
                retval.Add(item.Key, new Rechnungsbetrag { Brutto = item.Value.Brutto, Netto = item.Value.Netto, Skonto = item.Value.Skonto });
            }
        }
        else if (r is Abschlagsrechnung)
        {
            // For a progress invoice, earlier progress invoices are listed the same way, with the
            // same skip when the restriction names allowed periods.
            for (int i = 0; i < ActiveAzGroups.Count - 1; i++)
            {
                if (ActiveAzGroups[i] is not AuswertungsZeitraum az || az.Abschlagsrechnung is null)
                {
                    continue;
                }
                if (co.Rr is not null && co.Rr?.AllowedAz is not null)
                {
                    continue;
                }

                retval[az.Abschlagsrechnung?.Title ?? az.Index] = new Rechnungsbetrag
                                                                   {
                                                                       Brutto = az.Abschlagsrechnung?.AngewiesenBetr?.GetValue(co.Rr?.AllowedAkz) ?? az.Abschlagsrechnung?.Rechnungsbetrag ?? 0,
                                                                       Netto = Math.Round((az.Abschlagsrechnung?.AngewiesenBetr?.GetValue(co.Rr?.AllowedAkz) ?? az.Abschlagsrechnung?.Rechnungsbetrag ?? 0) * (az.Abschlagsrechnung?.BruttoToNettoFactor ?? 1),
                                                                                          2, MidpointRounding.AwayFromZero),
                                                                       Skonto = az.Abschlagsrechnung?.Skontobetrag ?? 0
                                                                   };
            }

            // This loop includes the final active group, so partial final invoices attached to it
            // also reduce the earlier entries. Each assigned amount is subtracted from the entry
            // with the same title, and titles not in the result are ignored.
            for (int i = 0; i < ActiveAzGroups.Count; i++)
            {
                if (ActiveAzGroups[i] is not AuswertungsZeitraum az || az.Abschlagsrechnung is null)
                {
                    continue;
                }

                foreach (Rechnung additionalRechnung in az.AdditionalRechnungen)
                {
                    if (additionalRechnung is not Teilschlussrechnung additionalTs)
                    {
                        continue;
                    }

                    foreach (KeyValuePair<string, Rechnungsbetrag> kvp in additionalTs.ZugeordneteBetraege)
                    {
                        if (retval.TryGetValue(kvp.Key, out Rechnungsbetrag retWert))
                        {
                            retWert.Subtract(kvp.Value);
                        }
                    }
                }
            }
        }
        return retval;
    }

    /// <summary>
    /// Copies only the taxes, the currency and four calculation flags into new settings; every
    /// other setting, including CalculateKtRechnung and Rr, keeps the value the constructor gives
    /// it.
    /// </summary>
    private static SettingsCalculationRechnung CreateAllocationSettings(SettingsCalculationRechnung co)
    {
        return new SettingsCalculationRechnung(co.Taxes, co.SourceCurrency)
               {
                   IgnoreUpdatedMengen = co.IgnoreUpdatedMengen,
                   UrCl = co.UrCl,
                   PosUmrechnungNoRounding = co.PosUmrechnungNoRounding,
                   AdaptSumToOeNorm = co.AdaptSumToOeNorm
               };
    }

    /// <summary>
    /// Collects the recalculated amounts of the current partial final invoice and of each sibling
    /// of the same parent period, keyed by TsrNumber. When the period's measurement lines are fully
    /// covered by those numbers, it adds the rounding remainder to allocation in place.
    /// </summary>
    private void ReconcileClosedPayment(AuswertungsZeitraum az, Teilschlussrechnung tsr, SettingsCalculationRechnung co, CalculatedRechnung selected, CalculatedRechnung whole, decimal paymentBrutto,
                                        decimal paymentNetto, Rechnungsbetrag allocation, OriginalMeasurementPreparation? originalMeasurements)
    {
        SortedDictionary<int, Rechnungsbetrag> scopes = new()
                                                        {
                                                            {
                                                                tsr.TsrNumber,
                                                                new Rechnungsbetrag
                                                                {
                                                                    Brutto =
                                                                        selected.Summen.RechnungsbetragBrutto.Gesamtpreis,
                                                                    Netto = selected.Summen.RechnungsbetragNetto.Gesamtpreis
                                                                }
                                                            }
                                                        };

        foreach (Teilschlussrechnung other in tsr.Parent!.AdditionalRechnungen.OfType<Teilschlussrechnung>())
        {
            // Siblings with the same number, in all-mode or temporary are left out of the scopes.
            if (other.TsrNumber == tsr.TsrNumber || other.AllesModus || other.Temporary)
            {
                continue;
            }

            CalculatedRechnung calcOther = new();
            calcOther.CalculateRechnungSingleAz(_abreData, az, new Teilschlussrechnung(az.Abschlagsrechnung!, other), _abreData.Positions, ProjectPreise, Discounts, CreateAllocationSettings(co), null,
                                                originalMeasurements);
            scopes[other.TsrNumber] = new Rechnungsbetrag { Brutto = calcOther.Summen.RechnungsbetragBrutto.Gesamtpreis, Netto = calcOther.Summen.RechnungsbetragNetto.Gesamtpreis };
        }

        // Without full coverage the plain proportional allocation stands.
        if (!IsScopeFullyClosed(az, scopes.Keys, co.IgnoreUpdatedMengen, co.Rr))
        {
            return;
        }

        allocation.Brutto += GetClosedRoundingDifference(scopes, tsr.TsrNumber, whole.Summen.RechnungsbetragBrutto.Gesamtpreis, paymentBrutto, true);
        allocation.Netto += GetClosedRoundingDifference(scopes, tsr.TsrNumber, whole.Summen.RechnungsbetragNetto.Gesamtpreis, paymentNetto, false);
    }

    /// <summary>
    /// Returns true when each non-zero measurement line of the period's blocks either has a closed
    /// number that the period-narrowed restriction accepts, or has a number already used by a
    /// partial final invoice of this or an earlier period.
    /// </summary>
    private bool IsScopeFullyClosed(AuswertungsZeitraum az, IEnumerable<int> closedNumbers, bool ignoreUpdated, RechnungRestriction? restriction)
    {
        HashSet<int> closed = closedNumbers.ToHashSet();
        // The restriction copy is narrowed to this period only; when there is no restriction, the
        // copy stays null.
        RechnungRestriction? currentAzRestriction = restriction is null ? null : new RechnungRestriction(restriction) { AllowedAz = [az.Index] };
        foreach (AbreAmBl amBl in _abreData.AmBlCol.GetAmBlColFromAz(az, true))
        {
            foreach (MblAbrePosition line in amBl.AmBr.OfType<MblAbrePosition>())
            {
                Position? position = line.GetPosRef(ignoreUpdated);
                // Lines without a position, on Regie positions, outside the project's positions or
                // with a zero result do not affect coverage.
                if (position is null || position.IsRegiePosition || !_abreData.Positions.Contains(position.PosIndex) || line.GetResult(amBl.IgnoreUpdatedValues) == 0)
                {
                    continue;
                }

                int number = line.GetTsrNumber(ignoreUpdated);
                if (closed.Contains(number))
                {
                    // A line with a closed number that the restriction rejects makes the result
                    // false.
                    if (RechnungRestriction.IsPosLineAllowed(currentAzRestriction, line, az))
                    {
                        continue;
                    }

                    return false;
                }

                // A line with no number (0), or with a number that no partial final invoice
                // carries in any period with Id up to this one, leaves the period open.
                if (number == 0 || !_abreData.AzCol.Any(x => x.Id <= az.Id && x.AdditionalRechnungen.OfType<Teilschlussrechnung>().Any(t => t.TsrNumber == number)))
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Only the largest scope by absolute amount gets the remainder, with ties going to the lowest
    /// number; every other scope gets 0, and so does a zero whole. For example, with payment
    /// 100.00, whole 300.00 and three scopes of 100.00, each share rounds to 33.33, so scope 1 gets
    /// 0.01.
    /// </summary>
    private static decimal GetClosedRoundingDifference(SortedDictionary<int, Rechnungsbetrag> scopes, int current, decimal whole, decimal payment, bool brutto)
    {
        decimal GetAmount(Rechnungsbetrag amount) => brutto ? amount.Brutto : amount.Netto;
        if (whole == 0)
        {
            return 0m;
        }

        if (scopes.OrderByDescending(x => Math.Abs(GetAmount(x.Value))).ThenBy(x => x.Key).First().Key != current)
        {
            return 0m;
        }

        // Each scope's proportional share is rounded the same way as the allocation, and the
        // payment minus the sum of those shares is the leftover difference.
        return payment - scopes.Values.Sum(amount => Math.Round(payment * GetAmount(amount) / whole, 2, MidpointRounding.AwayFromZero));
    }

    /// <summary>
    /// Returns the index after the last group before currentAz that has a partial final invoice, or
    /// 0 if there is none; the scan stops at currentAz and never reaches the final group. For
    /// example, groups [A, B with one, C, current, D] give 2.
    /// </summary>
    private static int GetStartIndexForTsrAlles(List<ICalcGroup> azGroups, AuswertungsZeitraum? currentAz)
    {
        int i = -1;
        for (int j = 0; j < azGroups.Count - 1; j++)
        {
            if (azGroups[j] == currentAz)
            {
                break;
            }

            if (azGroups[j] is not AuswertungsZeitraum az)
            {
                continue;
            }

            foreach (Rechnung a in az.AdditionalRechnungen)
            {
                if (a is not Teilschlussrechnung)
                {
                    continue;
                }

                i = j;
                break;
            }
        }

        return i + 1;
    }

    /// <summary>
    /// Adds each entry to the base: relative entries as a percentage of the original base, so they
    /// do not compound, and absolute entries as given; a null list returns the base. For example,
    /// 1000 with relative -5 and absolute 20 gives 970.
    /// </summary>
    private static decimal ApplyAufAb(decimal baseValue, List<AufschlaegeAbschlaege>? aufAbList)
    {
        decimal retval = baseValue;

        if (aufAbList == null)
        {
            return retval;
        }

        foreach (AufschlaegeAbschlaege item in aufAbList)
        {
            decimal baseToUse = item.IsRelative ? baseValue * item.Value / 100 : item.Value;
            retval += baseToUse;
        }

        return retval;
    }

    /// <summary>
    /// Scales each entry's gross and net by the factors with two-place rounding, then adds the gap
    /// between the target and the rounded sum to the last entry enumerated. For example, three
    /// entries of 100.00 with target 290.00 each become 96.67, summing to 290.01, so the last
    /// becomes 96.66.
    /// </summary>
    private static void ApplyFactors(Dictionary<string, Rechnungsbetrag> values, decimal bruttoFaktor, decimal nettoFaktor, decimal targetBrutto, decimal targetNetto)
    {
        if (values.Count == 0)
        {
            return;
        }

        decimal sumBr = 0;
        decimal sumNe = 0;
        string lastKey = "";

        foreach (KeyValuePair<string, Rechnungsbetrag> item in values)
        {
            Rechnungsbetrag value = item.Value;

            value.Brutto = Math.Round(value.Brutto * bruttoFaktor, 2, MidpointRounding.AwayFromZero);
            value.Netto = Math.Round(value.Netto * nettoFaktor, 2, MidpointRounding.AwayFromZero);

            sumBr += value.Brutto;
            sumNe += value.Netto;

            lastKey = item.Key;
        }

        // An empty last key skips the correction.
        if (string.IsNullOrEmpty(lastKey))
        {
            return;
        }

        decimal diffBr = Math.Round(targetBrutto - sumBr, 2, MidpointRounding.AwayFromZero);
        decimal diffNe = Math.Round(targetNetto - sumNe, 2, MidpointRounding.AwayFromZero);

        values[lastKey].Brutto += diffBr;
        values[lastKey].Netto += diffNe;
    }

    /// <summary>
    /// Adds every partial final invoice entry, components included, into one amount with
    /// Rechnungsbetrag.Add.
    /// </summary>
    public Rechnungsbetrag GetTeilschlussbetrag(Rechnung r, SettingsCalculationRechnung co)
    {
        Dictionary<string, Rechnungsbetrag> erg = GetTeilschlussrechnungen(r, co, true);
        Rechnungsbetrag retval = new();

        foreach (KeyValuePair<string, Rechnungsbetrag> item in erg)
        {
            retval.Add(item.Value);
        }
        return retval;
    }
    /// <summary>
    /// Lists the partial final invoices of all active groups, the final one included, by title, but
    /// only when r is a progress invoice; a non-empty restriction skips every group.
    /// </summary>
    public Dictionary<string, Rechnungsbetrag> GetTeilschlussrechnungen(Rechnung r, SettingsCalculationRechnung co, bool addComponents)
    {
        Dictionary<string, Rechnungsbetrag> retval = [];

        if (r is Abschlagsrechnung)
        {
            foreach (ICalcGroup item in ActiveAzGroups)
            {
                if (item is not AuswertungsZeitraum az)
                {
                    continue;
                }

                if (co.Rr is not null && co.Rr?.IsEmpty() == false)
                {
                    continue;
                }

                foreach (Rechnung additionalRechnung in az.AdditionalRechnungen)
                {
                    if (additionalRechnung is not Teilschlussrechnung ts)
                    {
                        continue;
                    }

                    // Netto starts from Entgelt and Brutto from Rechnungsbetrag.
                    retval.Add(additionalRechnung.Title, new Rechnungsbetrag { Netto = ts.Entgelt, Brutto = ts.Rechnungsbetrag, Skonto = ts.Skontobetrag });
                    // With addComponents, the assigned amounts are added onto the entry; otherwise
                    // a paid amount replaces the gross and the net is rescaled by the original
                    // net-to-gross ratio.
                    if (addComponents)
                    {
                        foreach (KeyValuePair<string, Rechnungsbetrag> assigned in ts.ZugeordneteBetraege)
                        {
                            retval[additionalRechnung.Title].Add(assigned.Value);
                        }
                    }
                    else
                    {
                        decimal? newBrutto = ts.AngewiesenBetr?.GetValue(co.Rr?.AllowedAkz);
                        // Without a paid amount, or with a zero gross that would make the ratio a
                        // division by zero, the invoiced figures stay.
                        if (!(newBrutto is not null && retval[additionalRechnung.Title].Brutto != 0))
                        {
                            continue;
                        }

                        // For example, a gross of 1250.00 and a net of 1000.00 give ratio 0.8, so
                        // a paid 1100.00 yields a net of 880.00; the net is not rounded here, and
                        // Skonto is cleared.
                        decimal faktor = retval[additionalRechnung.Title].Netto / retval[additionalRechnung.Title].Brutto;
                        retval[additionalRechnung.Title].Brutto = newBrutto.Value;
                        retval[additionalRechnung.Title].Netto = newBrutto.Value * faktor;
                        retval[additionalRechnung.Title].Skonto = 0;
                    }
                }
            }
        }
        return retval;
    }

    /// <summary>
    ///     Gets the netto surcharges and deductions for the given invoice, or the default list
    /// </summary>
    public List<AufschlaegeAbschlaege> GetDeductionSurchargeNetto(Rechnung? cg)
    {
        return cg == null || !DeductionSurchargeNetto.TryGetValue(cg.Index, out List<AufschlaegeAbschlaege>? value) ? DeductionSurchargeNetto[""] : value;
    }
    /// <summary>
    ///     Gets the brutto surcharges and deductions for the given invoice, or the default list
    /// </summary>
    public List<AufschlaegeAbschlaege> GetDeductionSurchargeBrutto(Rechnung? cg)
    {
        return cg == null || !DeductionSurchargeBrutto.TryGetValue(cg.Index, out List<AufschlaegeAbschlaege>? value) ? DeductionSurchargeBrutto[""] : value;
    }
}
