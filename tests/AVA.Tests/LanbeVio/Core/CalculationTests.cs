/*
 * Tests of LV totals, all built on the LV from MakeLv: position 01.01 with 10 m3 at 20 and 01.02
 * with 4 m3 at 50, which gives a net total of 200 + 200 = 400. MakeLv points the text store at the
 * fixture's folder, makes a fresh project with a free-form Leistungsbuch, inserts each position
 * through PosInserter and gives the local bidder its prices. The tests then run the LV
 * calculation, the bid calculation with a calculation price and a position discount, the price
 * comparison of two bidders, the export of the virtual minimum bidder, the cost estimate and the
 * text search by number. Every expected total is traced from these quantities and prices.
 */
using LanbeVio;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Licensing;
using Xunit;

namespace AVA.Tests.LanbeVio.Core
{
    /// <summary>Totals of an LV with the bidder's prices and discounts.</summary>
    [Collection(CoreFixture.Collection)]
    public class CalculationTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own fixture, disposed after the test. The collection keeps
        /// these tests from running in parallel, which matters because MakeLv sets the static
        /// Globals.PathTexts.
        /// </summary>
        private readonly CoreFixture _f = new();

        public void Dispose() => _f.Dispose();

        /// <summary>Positions 01.01 (10 m3 at 20) and 01.02 (4 m3 at 50), inserted as the program inserts them.</summary>
        private LvProjectData MakeLv() => MakeLv(_f);

        /// <summary>
        /// This is internal static so that other tests can build the same LV with their own
        /// fixture.
        /// </summary>
        internal static LvProjectData MakeLv(CoreFixture f)
        {
            var dc = f.Dc;
            // the program's text store, where the groups' texts are looked up
            Globals.PathTexts = dc.ConfigSys.PathTexts = Path.Combine(f.Root, "Texte");
            Directory.CreateDirectory(Globals.PathTexts);
            dc.Project = new LvProjectData((LeistungsbuchCollection)null, true);
            var lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            lb.InitFreiFormuliert();
            foreach (var (nr, menge, ep) in new[] { ("01", 10m, 20m), ("02", 4m, 50m) })
            {
                // nr takes the second number slot, so 01 and 02 each get their own sub-group under
                // group 01. That is why sub-group 01's sum later holds 01.01 alone.
                var pt = new Positionstext(lb, "01", nr, null, null, null, "01", null, true);
                pt.SetKurztext("Position " + nr);
                pt.SetEinheit(new EinheitClass("m3"));
                dc.Project.Zusatzpositionen.Add(pt);
                var lp = new LeistungsPosition(new PositionsIndexClass(pt));
                lp.UpdatePositionPerPositionstext(pt, 0);
                var ae = new AvaError("LV");
                // After insertion, Positions also holds group and sub-group entries, which the
                // tests look up by PosTyp.Lg and PosTyp.Ulg.
                new LogicPos.PosInserter(dc, dc.Project, ae, null).InsertPositionByPosition(dc.Project, lp, true);
                Assert.True(ae.IsSuccessful(false), ae.PrintToString());
                // Quantity and price are set on the entry that the project holds under lp's index.
                var inserted = (LeistungsPosition)dc.Project.Positions[lp.PosIndex];
                inserted.Menge.SetMenge(MType.Input, menge);
                var preis = new PositionPreis(inserted);
                // Price share 1 carries the unit price, so the totals are 10 x 20 = 200 and 4 x 50
                // = 200.
                preis.SetPreisanteil(1, ep);
                dc.Project.LocalBieter.ProjectPreise.Add(preis);
            }
            return dc.Project;
        }

        private SettingsCalculation Settings() => new(_f.Dc.Config.Taxes, _f.Dc.Config.Mro, _f.Dc.Config.Currency);

        private CalculatedLeistungsverzeichnisProjekt Calculate(LvProjectData p)
        {
            var clv = new CalculatedLeistungsverzeichnisProjekt();
            clv.CalculateLeistungsverzeichnis(_f.Dc, p, Settings());
            return clv;
        }

        /// <summary>
        /// Only undivided positions count, so group entries drop out, and index 0 is 01.01 in
        /// insertion order.
        /// </summary>
        private static List<LeistungsPosition> PricedPositions(LvProjectData p) =>
            p.Positions.OfType<LeistungsPosition>().Where(lp => lp.Typ == PosTyp.UngeteiltePosition).ToList();

        [Fact]
        public void LvTotalIsTheSumOfQuantityTimesUnitPrice()
        {
            var p = MakeLv();

            var clv = Calculate(p);

            // 10 x 20 + 4 x 50 = 400.
            Assert.Equal(400m, clv.GetCalculatedZusammenstellung().AngebotspreisNetto.Gesamtpreis);
            // the sum of a group: 01.01 holds the first position only
            var ulg = p.Positions.Cast<Position>().Single(pos => pos.Typ == PosTyp.Ulg && pos.Unterleistungsgruppe == "01");
            Assert.Equal(200m, clv.GetSum(ulg).Gesamtpreis);
        }

        [Theory]
        [InlineData(false, -0.1, 360)]   // 10 % off (a relative discount is a signed share)
        [InlineData(true, -25, 375)]     // 25 off the amount
        public void DiscountOnTheWholeLvLowersTheNetTotal(bool absolut, double value, double expected)
        {
            var p = MakeLv();
            // The relative case is 400 x (1 - 0.1) = 360 and the absolute case is 400 - 25 = 375;
            // the net total before the end discount stays 400.
            p.LocalBieter.Discounts.Add(new Nachlass(null, (decimal)value, absolut));

            var zus = Calculate(p).GetCalculatedZusammenstellung();

            Assert.Equal(400m, zus.AngebotspreisNetto.Gesamtpreis);
            Assert.Equal((decimal)expected, zus.AngebotspreisNettoAfterEndDiscount.Gesamtpreis);
        }

        [Fact]
        public void BidWithCalculationPriceAndPositionDiscountGivesTheSameTotalEachTime()
        {
            var p = MakeLv();
            var first = PricedPositions(p)[0];
            var calc = new CalcPreis(first);
            // The calculation price replaces the unit price of 20 in the bid.
            calc.SetPreisanteil(1, 30m);   // 10 m3 at 30 instead of 20
            p.LocalBieter.CalculationPreise.Add(calc);
            // The position discount is given in percent (-10), whereas the LV discount above is
            // given as a share (-0.1).
            p.LocalBieter.PosDiscounts.Add(new PosDiscount(first) { Value = -10m });   // 10 % off that position

            // Each call runs CalculateAngebot afresh. Asserting twice shows that the first run
            // leaves nothing behind; a discount applied twice would give 10 x 30 x 0.81 + 200 =
            // 443.
            decimal Total() => LogicProject.CalculateAngebot(p, _f.Dc.Config, p.LocalBieter, Settings(), new AvaError("Angebot"))
                .GetCalculatedZusammenstellung().AngebotspreisNetto.Gesamtpreis;

            Assert.Equal(470m, Total());   // 10 x 30 x 0.9 + 4 x 50
            Assert.Equal(470m, Total());
        }

        [Fact]
        public void PriceComparisonRanksTheBiddersByTheirTotals()
        {
            var p = MakeLv();
            var first = PricedPositions(p)[0];
            // Both bidders start from the local bidder's prices. Bidder 2 lowers 01.01 to 15,
            // giving 150 + 200 = 350 against bidder 1's 400, so bidder 2 ranks best, the minimum
            // is 350, the maximum is 400, and bidder 2's sub-group 01 sums to 150.
            var b1 = new BieterSpiegel(p.LocalBieter, 1, p.Positions, false);
            var b2 = new BieterSpiegel(p.LocalBieter, 2, p.Positions, false);
            b2.ProjectPreise[first.PosIndex].SetPreisanteil(1, 15m);   // 10 m3 at 15 instead of 20
            p.Spiegel = new PreisSpiegel(p);
            p.Spiegel.BieterDictionary[1] = b1;
            p.Spiegel.BieterDictionary[2] = b2;
            var ae = new AvaError("Preisspiegel");

            var cs = new CalculatedSpiegel(p.Varianten);
            cs.CalculateSpiegel(_f.Dc, p, Settings(), ae);

            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            var csv = cs.GetCalculatedSpiegelVariante(null);
            Assert.Equal(2, csv.BestBieter);
            Assert.Equal(350m, csv.GetMinValue(true));
            Assert.Equal(400m, csv.GetMaxValue(true));
            Assert.Equal(150m, cs.CalculatedLvs[2].GetSum(p.Positions.Cast<Position>().Single(pos => pos.Typ == PosTyp.Ulg && pos.Unterleistungsgruppe == "01")).Gesamtpreis);
        }

        [Fact]
        public void PriceComparisonCalculatedAgainShowsAChangedPrice()
        {
            var p = MakeLv();
            var b2 = new BieterSpiegel(p.LocalBieter, 2, p.Positions, false);
            p.Spiegel = new PreisSpiegel(p);
            p.Spiegel.BieterDictionary[1] = new BieterSpiegel(p.LocalBieter, 1, p.Positions, false);
            p.Spiegel.BieterDictionary[2] = b2;
            var cs = new CalculatedSpiegel(p.Varianten);
            // This first run sees both bidders at 400. The same cs is then calculated again after
            // the change, so the second run must replace the results, giving a minimum of 350 and
            // not 400.
            cs.CalculateSpiegel(_f.Dc, p, Settings(), new AvaError("Preisspiegel"));

            // bidder 2 lowers 01.01 to 15, and the comparison is calculated again
            b2.ProjectPreise[PricedPositions(p)[0].PosIndex].SetPreisanteil(1, 15m);
            var ae = new AvaError("Preisspiegel");
            cs.CalculateSpiegel(_f.Dc, p, Settings(), ae);

            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            Assert.Equal(350m, cs.GetCalculatedSpiegelVariante(null).GetMinValue(true));
        }

        /// <summary>
        /// Exporting the virtual minimum-price bidder for one group: the export carries the
        /// lowest price any bidder gave, as it does without the restriction.
        /// </summary>
        [Fact]
        public void ExportOfTheVirtualMinimumBidderForOneGroupCarriesTheLowestPrice()
        {
            var p = MakeLv();
            var first = PricedPositions(p)[0];
            var b2 = new BieterSpiegel(p.LocalBieter, 2, p.Positions, false);
            b2.ProjectPreise[first.PosIndex].SetPreisanteil(1, 15m);   // 10 m3 at 15 instead of 20
            p.Spiegel = new PreisSpiegel(p);
            p.Spiegel.BieterDictionary[1] = new BieterSpiegel(p.LocalBieter, 1, p.Positions, false);
            p.Spiegel.BieterDictionary[2] = b2;
            // Afterwards the dictionary holds an entry under VirtualMinNumber, which is the bidder
            // handed to the export.
            p.Spiegel.EnsureVirtualBieters(true, false);
            // The restriction is the index of the only group, 01, which holds 01.01. The expected
            // 15 is bidder 2's price, lower than bidder 1's 20.
            var group = p.Positions.Cast<Position>().Single(pos => pos.Typ == PosTyp.Lg).PosIndexWithoutLb;
            var ep = new ExportParamsLv(_f.Dc, p, _f.Dc.Config, DataExchangeFileFormat.A2063, p.Spiegel.BieterDictionary[BieterSpiegel.VirtualMinNumber])
                { LvType = LvType.Angebot, PosRestrictionGroupIndex = group };

            var export = LvExporter.ArrangeProjectForExport(_f.Dc.AccessControl.ProgramMode, p, _f.Dc.Config, ep, new AvaError("LV-Export"));

            Assert.Equal(15m, export.LocalBieter.ProjectPreise[first.PosIndex].Gesamtpreis);
        }

        [Fact]
        public void CostEstimateIsTheSumOfQuantityTimesEstimatedPriceWithTax()
        {
            var p = MakeLv();
            var estimates = new SchaetzDatenPreisCollection();
            // Zip pairs the estimated prices with the positions in order: 30 for 01.01 and 60 for
            // 01.02.
            foreach (var (lp, ep) in PricedPositions(p).Zip(new[] { 30m, 60m }, (lp, ep) => (lp, ep)))
            {
                var preis = new PreisClass();
                preis.SetPreisanteil(1, ep);
                var sdp = new SchaetzDatenPreisProjekt(lp);
                sdp.SetPreis(preis, new PreisIndex());
                estimates.Add(sdp);
            }

            var ks = new CalculatedKostenschaetzung();
            ks.CalculateKostenschaetzung(p, p.Positions, estimates, null, new PreisIndex(), p.Varianten, _f.Dc.Config.Taxes, Settings());

            var zus = ks.GetCalculatedZusammenstellung(null);
            Assert.Equal(540m, zus.NettoPreis.MittelPreis.Gesamtpreis);   // 10 x 30 + 4 x 60
            // The gross total is the net total plus the tax sum, and the tax is checked to be
            // above zero, so the gross total is more than 540.
            Assert.Equal(540m + zus.TotalTaxSum.MittelPreis.Gesamtpreis, zus.BruttoPreis.MittelPreis.Gesamtpreis);
            Assert.True(zus.TotalTaxSum.MittelPreis.Gesamtpreis > 0m);
        }

        // The text search by number with service group 01 and sub-group 01 finds the text 01.01
        // and its group text only, not 02.01 of the same sub-group in another group.
        [Fact]
        public void TextSearchByGroupAndSubGroupKeepsBoth()
        {
            var p = MakeLv();
            var lb = p.Zusatzpositionen.Cast<Positionstext>().First().Leistungsbuch;
            // This text is in group 02, sub-group 01, of the same Leistungsbuch. Its sub-group
            // number matches the search, but its group does not.
            var other = new Positionstext(lb, "02", "01", null, null, null, "01", null, true);
            other.SetKurztext("Position 02.01");
            p.Zusatzpositionen.Add(other);
            var search = new LogicSearch(_f.Dc, p, false, false, false, new AvaError("Suche"));

            search.FindRecordsByNumber(new TextIndexClass(lb, "01", "01", PosHerkunft.Zusatz), "", null);

            Assert.Equal(new[] { "ULG 01.01", "Position 01" }, search.PtSearchResults.Cast<Positionstext>().Select(t => t.GetKurztext()));
        }
    }
}
