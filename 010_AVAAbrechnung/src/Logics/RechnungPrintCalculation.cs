/*
 * Calculates everything needed to print an invoice: optional cost-bearer splits, the main LV, the
 * invoice under its restriction, and a second "convert" run with IgnoreUpdatedMengen. Negative and
 * guaranteed quantity warnings are checked on the convert run. All three results are returned.
 */
using AVAAbrechnung.Logics.Calculation;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using System.Collections.Generic;

namespace AVAAbrechnung.Logics;

public static class RechnungPrintCalculation
{
    public static (CalculatedLeistungsverzeichnisAbrechnung lv, CalculatedRechnung invoice, CalculatedRechnung convert) Calculate(
        AbreProjectData data,
        ProjectConfig config,
        Rechnung invoice,
        DruckParamsPositionAbrechnung options,
        RechnungRestriction restriction,
        bool restrictionEnabled,
        AvaError error)
    {
        var calculationSettings = new SettingsCalculationRechnung(options, config.Taxes, config.Currency)
        {
            Rr = restrictionEnabled ? restriction : null
        };

        // Calculate Kostentraeger splits if requested
        if (options.PrintKostentraegerAufteilung)
        {
            // Collects Abschlagsrechnungen in order up to and including the first one in the
            // printed invoice's period. If no period matches, all of them are collected.
            var abschlagsrechnungen = new List<Rechnung>();
            foreach (var az in data.AzCol.GetAllAbschlagsrechnungen())
            {
                abschlagsrechnungen.Add(az);
                if (az.Parent == invoice.Parent) break;
            }

            LogicAbreProject.CalculateAndStoreSplits(data, abschlagsrechnungen, data.KostentraegerCol, calculationSettings, error);
        }

        // Calculate Lv and Zusammenstellung
        var mainLv = LogicAbreProject.CalculatedAbreLv(data, data.Positions, data.ZusatzauftragCol.GetActiveList(true), calculationSettings, error);

        if (invoice is Abschlagsrechnung)
        {
            // The gross main-order total must be set before the invoice calculations below for
            // Abschlagsrechnung types.
            calculationSettings.BruttoSummeHauptauftrag = mainLv.GetCalculatedZusammenstellung()!.AngebotspreisBrutto;

            if (invoice is Teilschlussrechnung)
            {
                LogicAbreProject.CalculateAbreRechnung(data, invoice, calculationSettings, error, null);
            }
        }

        // Calculate the invoice with the active restriction
        calculationSettings.Rr = restrictionEnabled ? restriction.GetRestriction() : null;
        // For a Teilschlussrechnung its own restriction replaces the user restriction, whether or
        // not that restriction is enabled.
        if (invoice is Teilschlussrechnung tsr)
        {
            calculationSettings.Rr = tsr.ToRechnungRestriction(data.Positions, data.AkzCol, data.LzCol);
        }

        var totalInvoice = LogicAbreProject.CalculateAbreRechnung(data, invoice, calculationSettings, error, null);

        // The same settings object is reused, so the restriction set above also applies to the
        // convert run.
        calculationSettings.IgnoreUpdatedMengen = true;
        var convertInvoice = LogicAbreProject.CalculateAbreRechnung(data, invoice, calculationSettings, error, null);
        // The warning checks read the positions of the convert run, not those of the total run.
        LogicRechnung.CheckNegativeIstMengen(convertInvoice.CdRe.Positions, convertInvoice.CdRe.Preisperioden, error);
        LogicRechnung.CheckGarantierteMengen(data.ZusatzauftragCol, data.AzCol.GetActiveCalcGroups(invoice.Parent!), convertInvoice.CdRe.Positions, error);

        return (mainLv, totalInvoice, convertInvoice);
    }
}
