/*
 * Splits a partial invoice into one adjusted copy per cost carrier (Kostenträger) that has user
 * data for it, but only when the print parameters ask for that split. Each copy has its absolute
 * surcharges scaled to the carrier's cumulative percentage. It also gets a relative deduction for
 * the other carriers' share and takes the carrier's own invoice number, date and, if used,
 * Sicherstellung. The first copy is calculated in full, and every later result is derived from
 * that stored calculation. Both the calculations and the adjusted invoices are returned keyed by
 * the carrier's short name.
 */
using AVAAbrechnung.Logics.Calculation;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Preis;

namespace AVAAbrechnung.Logics;

public static class KostentraegerPrintCalculation
{
    /// <summary>
    /// Berechnet die Abschlagsrechnungs-Aufteilung pro Kostenträger (optional).
    /// </summary>
    public static (Dictionary<string, CalculatedRechnung>, Dictionary<string, Rechnung>) Calculate(
        AbreProjectData abreData, ProjectConfig cfg, Rechnung currentRechnung,
        DruckParamsPositionAbrechnung dp, AvaResource resource, AvaError ae)
    {
        var perKostentraeger = new Dictionary<string, CalculatedRechnung>();
        var perKostentraegerInvoices = new Dictionary<string, Rechnung>();

        // Any other invoice kind, or a disabled print flag, returns two empty dictionaries.
        if (dp.PrintKostentraegerAufteilung && currentRechnung is Abschlagsrechnung)
        {
            CalculatedRechnung? valuation = null;

            foreach (var kt in abreData.KostentraegerCol)
            {
                if (!kt.UserData.Contains(currentRechnung.Index))
                {
                    continue;
                }

                var invoice = currentRechnung.Copy();
                var userData = kt.UserData[currentRechnung.Index];
                // This is the other carriers' share in percent, taken from the cumulative
                // percentage at the parent's index: a carrier at 40 gives 60 here.
                var pKtAbz = 100 - kt.Percentage.GetValueCumulated(currentRechnung.Parent.Index);

                foreach (var aufschlag in invoice.AufschlaegeAbschlaegeCol)
                {
                    // Only absolute amounts are scaled here; at 40 percent a fixed 1000 becomes
                    // 400.
                    if (!aufschlag.IsRelative)
                    {
                        aufschlag.Value = aufschlag.Value * kt.Percentage.GetValueCumulated(currentRechnung.Parent.Index) / 100;
                    }
                }

                // This is added as a relative entry of -pKtAbz, for example -60 for a 40 percent
                // carrier, so the copy keeps only its own share.
                invoice.AufschlaegeAbschlaegeCol.Add(new(
                    resource.GetString("KtAufteilung_Anteil_andere_Kostenträger"), pKtAbz * -1, true,
                    invoice.AufschlaegeAbschlaegeCol.GetNextFreeNumber(1), PriceType.Rechnung));
                invoice.AufschlaegeAbschlaegeCol.UpdateIndex();

                if (invoice.Settings.UseSicherstellung)
                {
                    invoice.Settings.SicherstellungValue = userData.Sicherstellung;
                }

                invoice.RechnungsNumberInternal = userData.RechnungsnummerExtern;
                invoice.Rechnungsdatum = userData.RechnungsDatum;
                invoice.SplitId = kt.Name;

                var calc = CalcInvoice(invoice, kt.ShortName, abreData, cfg, dp, ae, ref valuation);
                // If the gross total misses the sum entered for this carrier by more than half a
                // cent, the negated difference is added as an absolute correction and the copy is
                // recalculated; a total of 10000.01 against 10000.00 adds -0.01.
                if (Math.Abs(calc.Summen.RechnungsbetragBrutto.Gesamtpreis - userData.RechnungsSum) > 0.005m)
                {
                    invoice.AufschlaegeAbschlaegeCol.Add(new(
                        resource.GetString("KtAufteilung_Preiskorrektur"),
                        (calc.Summen.RechnungsbetragBrutto.Gesamtpreis - userData.RechnungsSum) * -1, false,
                        invoice.AufschlaegeAbschlaegeCol.GetNextFreeNumber(1), PriceType.Abschlag));
                    invoice.AufschlaegeAbschlaegeCol.UpdateIndex();
                    calc = CalcInvoice(invoice, kt.ShortName, abreData, cfg, dp, ae, ref valuation);
                }

                // Dictionary.Add throws if two carriers share a short name.
                perKostentraeger.Add(kt.ShortName, calc);
                perKostentraegerInvoices.Add(kt.ShortName, invoice);
            }
        }

        return (perKostentraeger, perKostentraegerInvoices);
    }

    private static CalculatedRechnung CalcInvoice(
        Rechnung invoice, string kt, AbreProjectData abreData, ProjectConfig cfg, DruckParamsPositionAbrechnung dp, AvaError ae,
        ref CalculatedRechnung? valuation)
    {
        var settings = new SettingsCalculationRechnung(dp, cfg.Taxes, invoice.Currency) { CalculateKtRechnung = kt };
        // The first call stores its full result in valuation through the ref parameter. Every
        // later call builds a carrier variant from that stored result, including the recalculation
        // after a price correction.
        return valuation is null
            ? (valuation = LogicAbreProject.CalculateAbreRechnung(abreData, invoice, settings, ae))
            : valuation.CreateKostentraegerVariant(abreData, invoice, settings);
    }
}
