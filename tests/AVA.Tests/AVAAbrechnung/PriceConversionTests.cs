/*
 * Tests that drive LogicBkiUr on a hand-built index, one service part and one billed position.
 * Conversion wires the three together and builds the map from parts to billed periods. It then
 * asks for the percentages up to the latest billed month, against the given threshold. The index
 * rows and the billed periods all use the year 2024, so each billed month meets an index row of
 * its own.
 */
using AVAAbrechnung.BkIndex;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Preis;
using Xunit;

namespace AVA.Tests.AVAAbrechnung
{
    /// <summary>
    /// Price adjustment by building-cost index: conversion percentages per service part and month,
    /// measured against the price basis month, set only where the change since the last
    /// conversion reaches the threshold.
    /// </summary>
    public class PriceConversionTests
    {
        /// <summary>
        /// January 2024 is the basis month. Its index value is 100 in every test here, so each
        /// percentage is measured against 100.
        /// </summary>
        private static readonly AvaDateTime PriceBasis = new(2024, 1, 1);

        /// <summary>
        /// Each (month, value) pair becomes a 2024 index row of that month. The basis year 2020 and
        /// the name parts are the same for every index built here.
        /// </summary>
        private static BkIndex Index(params (int month, decimal value)[] values)
        {
            var bki = new BkIndex();
            bki.Name.SachgebietShort = "HB";
            bki.Name.Lg = "01";
            foreach (var (month, value) in values)
                bki.Add(new BkIndexItem { Year = 2024, Month = month, PreisbasisYear = 2020, Value = value });
            return bki;
        }

        /// <summary>Service part 01 whose wage share follows the index, reduced by the given factor.</summary>
        private static LeistungsteilCollection ServiceParts(BkIndex bki, decimal abminderung)
        {
            var lt = new Leistungsteil(1, "Baumeister");
            // Slot 0 of the part's basket links it to the index through bki.Index, with the factor
            // applied to the change: 0.8 turns a 4 % change into 3.2 %.
            lt.WarenkorbZ[0] = new WarenkorbZuordnung(WarenkorbTyp.Index, bki.Index, abminderung, "");
            return new LeistungsteilCollection { lt };
        }

        /// <summary>A position of service part 01 with quantities billed in the given months.</summary>
        private static PositionCollection Billed(params int[] months)
        {
            var pos = new AbrePosition { Leistungsteil = "01", IstMenge = new MengeClass() };
            // Id is the month, so the entries of different months stay distinct. Each entry
            // carries a quantity of 10 in its own month's period.
            foreach (var month in months)
                pos.IstMenge.Entries.Add(new MengenEntry { Id = month, Value = 10m, PriceGroup = new LeistungsZeitraum(2024, month) });
            return new PositionCollection { pos };
        }

        /// <summary>
        /// Converts up to the highest billed month. months.Max() throws on an empty array, so at
        /// least one month must be given.
        /// </summary>
        private static UmrechnungsprozenteCollection Conversion(BkIndex bki, decimal abminderung, decimal threshold, AvaError ae, params int[] months)
        {
            var logic = new LogicBkiUr(PriceBasis, ServiceParts(bki, abminderung), new BkIndexCollection { bki });
            // The map is built from the billed entries before CalcUmrechnung reads it. The third
            // argument is February in every call here.
            logic.InitLeistungsteilLzMap(Billed(months), false, new LeistungsZeitraum(2024, 2));
            return logic.CalcUmrechnung(new LeistungsZeitraum(2024, months.Max()), threshold, ae);
        }

        [Fact]
        public void ConversionPercentageIsTheReducedIndexChangeSinceThePriceBasis()
        {
            var ae = new AvaError("Umrechnungsprozente");
            var result = Conversion(Index((1, 100m), (2, 104m), (3, 110m)), 0.8m, 3m, ae, 2, 3);

            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            // February: 4 % reduced to 3.2 % reaches the threshold of 3 %.
            // March: 10 % since the basis, reduced to 8 %.
            var entries = result.OrderBy(e => e.StartDate.ToDateString8()).ToList();
            // Measured from February's conversion, March's change still reaches 3 % after the
            // reduction, so both months get an entry; the sort puts February first.
            Assert.Equal(2, entries.Count);
            Assert.Equal(3.20m, entries[0].GetUrProzent(1));
            Assert.Equal(8.00m, entries[1].GetUrProzent(1));
            Assert.Equal(3, entries[1].StartDate.Month);
        }

        [Fact]
        public void SmallChangesAddUpUntilTheyReachTheThreshold()
        {
            var ae = new AvaError("Umrechnungsprozente");
            // February +2 % stays below 5 %; March is +6 % against January, the last reference.
            var result = Conversion(Index((1, 100m), (2, 102m), (3, 106m)), 1m, 5m, ae, 2, 3);

            // Assert.Single proves that February produced no entry of its own. With factor 1, the
            // percentage is the raw index change.
            var entry = Assert.Single(result);
            Assert.Equal(3, entry.StartDate.Month);
            Assert.Equal(6.00m, entry.GetUrProzent(1));
        }

        [Fact]
        public void MissingIndexIsReportedAndGivesNoPercentages()
        {
            var ae = new AvaError("Umrechnungsprozente");
            var known = Index((1, 100m), (2, 110m));
            var parts = ServiceParts(known, 1m);
            // The part still links to known's index, but the collection handed to the logic is
            // empty, so that link finds no index.
            var logic = new LogicBkiUr(PriceBasis, parts, new BkIndexCollection());
            logic.InitLeistungsteilLzMap(Billed(2), false, new LeistungsZeitraum(2024, 2));

            // A threshold of 0 would let any change through, so the empty result comes from the
            // missing index alone.
            var result = logic.CalcUmrechnung(new LeistungsZeitraum(2024, 2), 0m, ae);

            Assert.Empty(result);
            Assert.False(ae.IsSuccessful(false));
        }
    }
}
