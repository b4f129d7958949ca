/*
 * Computes net invoice amounts for a batch of cost-bearer calculations and prepares cached
 * measurement sheets for them. KostentraegerCalculationBatch does its shared setup once in the
 * constructor: it applies conversion percentages to the prices and builds the price periods. Each
 * CalculateNetto call then runs a fresh CalculatedRechnung against that shared state.
 * OriginalMeasurementPreparation clones each source sheet on first request and recalculates the
 * clone, then hands back the same clone on later requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.Logics.Calculations;

namespace AVAAbrechnung.Logics.Calculation {
    /// <summary>
    /// Shared per-batch state for cost-bearer (KT) calcs. Holds the project data,
    /// positions/prices/discounts, settings, price periods and the error handler.
    /// CalculateNetto(rechnung) returns the net invoice amount.
    /// </summary>
    internal sealed class KostentraegerCalculationBatch {
        private readonly AbreProjectData _data;
        private readonly PositionCollection _positions;
        private readonly PositionPreisCollection _prices;
        private readonly NachlassCollection _discounts;
        private readonly SettingsCalculationRechnung _settings;
        private readonly AvaError _error;
        private readonly PreisperiodeCollection _periods;
        private readonly bool _calculatePositionValues;

        internal KostentraegerCalculationBatch(AbreProjectData data,
                                               PositionCollection positions,
                                               PositionPreisCollection prices,
                                               NachlassCollection discounts,
                                               SettingsCalculationRechnung settings,
                                               AvaError error) {
            _data = data;
            _positions = positions;
            _prices = prices;
            _discounts = discounts;
            _settings = settings;
            _error = error;

            LeistungsZeitraumCollection lzList = data.GetUsedLzList(null);
            // This runs once per batch, before any CalculateNetto call uses the same prices
            // collection.
            LogicAbreProject.ApplyUmrechnungsprozenteToPreis(prices, lzList, data.Umrechnungsprozente, null);

            // With mode None the periods get an empty percentage collection, so no conversion
            // percentages enter them. The period list and price-base date still apply.
            _periods = new PreisperiodeCollection(
                settings.UrCl == CalcEnums.UmrechnungsprozentCalcMode.None
                    ? new UmrechnungsprozenteCollection()
                    : data.Umrechnungsprozente,
                lzList,
                data.Kenndaten.PreisbasisDate
            );

            // Position values are calculated whenever any period carries a partial final invoice.
            _calculatePositionValues = data.AzCol.Any(az => az.AdditionalRechnungen.Any(r => r is Teilschlussrechnung));
        }

        /// <summary>
        /// An Einzelrechnung uses its own sheets; any other invoice uses the project's sheets.
        /// Position values are calculated when the batch flag is set or when this invoice is itself
        /// a Teilschlussrechnung.
        /// </summary>
        internal decimal CalculateNetto(Rechnung rechnung) {
            CalculatedRechnung calc = new CalculatedRechnung();
            try {
                calc.CalculatePreparedRechnung(
                    _data,
                    rechnung is Einzelrechnung e ? e.AmBlEzCollection : _data.AmBlCol,
                    rechnung,
                    _positions,
                    _prices,
                    _discounts,
                    _settings,
                    _periods,
                    _calculatePositionValues || rechnung is Teilschlussrechnung);
            } catch (Exception err) {
                // The exception goes to the batch handler and is not rethrown, so the sum below is
                // read from whatever state calc reached.
                _error.OnError(err, "", true);
            }
            // The total is read with a factor of one.
            return calc.Summen.RechnungsbetragNetto.GetGesamtpreis(decimal.One, false);
        }
    }

    /// <summary>
    /// Builds per-batch measurement sheet lists for cost-bearer calcs.
    /// Each source AbreAmBl is cloned, its updated lines removed and recalculated
    /// once; later calls return the same clones, keyed by reference, in source order.
    /// </summary>
    internal sealed class OriginalMeasurementPreparation {
        /// <summary>
        /// Keys compare by reference, so each source instance gets exactly one clone, even if two
        /// distinct sheets would compare equal.
        /// </summary>
        private readonly Dictionary<AbreAmBl, AbreAmBl> _sheets
            = new Dictionary<AbreAmBl, AbreAmBl>(ReferenceEqualityComparer.Instance);

        internal AbreAmBlCollection GetSheets(AbreAmBlCollection source) {
            // A null source gives null, not an empty collection.
            if (source == null)
                return null;

            AbreAmBlCollection result = new AbreAmBlCollection();
            foreach (AbreAmBl ambl in source) {
                if (!_sheets.TryGetValue(ambl, out AbreAmBl cloned)) {
                    cloned = new AbreAmBl(ambl);
                    // Updated lines are removed from both the Hilfsberechnung and AmBr lines of
                    // the clone before it is recalculated.
                    foreach (MbLine line in cloned.Hilfsberechnung)
                        line.RemoveUpdatedLine();
                    foreach (MbLine line in cloned.AmBr)
                        line.RemoveUpdatedLine();
                    // A separate silent handler is used here, so recalculation errors do not reach
                    // any batch handler.
                    cloned.ReAssembleCalculate(MbType.Kt, new AvaError("silent"), true);
                    _sheets.Add(ambl, cloned);
                }
                result.Add(cloned);
            }
            // The index is rebuilt once, after every clone has been added in source order.
            result.UpdateIndex();
            return result;
        }
    }
}
