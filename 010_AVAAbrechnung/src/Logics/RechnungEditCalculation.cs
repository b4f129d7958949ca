/*
 * Calculates the LV and the invoice valuation for the invoice edit view and caches the inputs of
 * the last successful run. When only a summary is requested for the same non-Teilschluss
 * Abschlagsrechnung, with unchanged data, dates, currencies and taxes, the valuation is derived
 * from the cached one and the cached LV is reused. Otherwise both are recalculated in full.
 */
using AVAAbrechnung.Logics.Calculation;
using LanbeVio.Config;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis.Tax;
using System;

namespace AVAAbrechnung.Logics;

public sealed class RechnungEditCalculation
{
    /// <summary>
    /// Cache key and result of the last successful calculation. All of these fields are written
    /// together, and only after a successful, non-cancelled run.
    /// </summary>
    private AbreProjectData? _data;
    private Rechnung? _invoice;
    private AuswertungsZeitraum? _parent;
    private string? _invoiceIndex;
    private AvaDateTime? _date;
    private AvaDateTime? _receiptDate;
    private string? _currency;
    private string? _sourceCurrency;
    private TaxCollection? _taxes;
    private CalculatedLeistungsverzeichnisAbrechnung? _lv;
    private CalculatedRechnung? _valuation;

    public (CalculatedLeistungsverzeichnisAbrechnung lv, CalculatedRechnung invoice) Calculate(AbreProjectData data, ProjectConfig config, Rechnung invoice, AvaError error, bool summaryOnly = false)
    {
        var calculationSettings = new SettingsCalculationRechnung(config.Taxes, config.Currency);

        // The null-forgiving accesses rely on _valuation being non-null only when every key field
        // was set in the same block.
        bool canReuseSummary =
            summaryOnly &&
            _valuation != null &&
            invoice is Abschlagsrechnung &&
            invoice is not Teilschlussrechnung &&
            ReferenceEquals(data, _data) &&
            ReferenceEquals(invoice, _invoice) &&
            ReferenceEquals(invoice.Parent, _parent) &&
            invoice.Index == _invoiceIndex &&
            _date!.IsEqual(invoice.Rechnungsdatum, false) &&
            _receiptDate!.IsEqual(invoice.Rechnungseingang, false) &&
            invoice.Currency == _currency &&
            config.Currency == _sourceCurrency &&
            _taxes!.IsEqual(config.Taxes);

        // The cache is dropped first, so a failed or cancelled run forces a full calculation next
        // time.
        var oldValuation = _valuation;
        _valuation = null;

        CalculatedRechnung valuation;
        if (canReuseSummary)
        {
            calculationSettings.BruttoSummeHauptauftrag = _lv!.GetCalculatedZusammenstellung()!.AngebotspreisBrutto;
            try
            {
                valuation = oldValuation!.CreateSummaryVariant(data, invoice, calculationSettings);
            }
            catch (Exception)
            {
                // If deriving the summary fails, the method falls back to a full calculation. The
                // recursive call uses summaryOnly false, so it cannot recurse again.
                return Calculate(data, config, invoice, error);
            }
        }
        else
        {
            _lv = LogicAbreProject.CalculatedAbreLv(data, data.Positions, data.ZusatzauftragCol.GetActiveList(true), calculationSettings, error);

            calculationSettings.BruttoSummeHauptauftrag = _lv.GetCalculatedZusammenstellung()!.AngebotspreisBrutto;
            valuation = LogicAbreProject.CalculateAbreRechnung(data, invoice, calculationSettings, error);
        }

        if (error.IsSuccessful(false) && !error.Ct.IsCancellationRequested)
        {
            _valuation = valuation;
            _data = data;
            _invoice = invoice;
            _parent = invoice.Parent;
            _invoiceIndex = invoice.Index;
            // Dates and taxes are stored as newly built objects, so later edits to the invoice's
            // own objects do not change the cache key.
            _date = new AvaDateTime(invoice.Rechnungsdatum);
            _receiptDate = new AvaDateTime(invoice.Rechnungseingang);
            _currency = invoice.Currency;
            _sourceCurrency = config.Currency;
            _taxes = (TaxCollection)config.Taxes.ItemCopy();
        }

        // In the reuse path, _lv is the LV cached by an earlier full run.
        return (_lv!, valuation);
    }
}
