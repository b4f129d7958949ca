/*
 * Sets up two evaluation codes and two cost bearers that each take one code in full, measures one
 * sheet per code, then lets LogicAbreProject.CalculateAndStoreSplits store each bearer's
 * percentage for the invoice's period and RechnungSplit share the invoice amount by it. The stored
 * percentages come from the code amounts, not from the 100/0 entries: 100 / (100 + 150) = 40 % and
 * 150 / 250 = 60 %.
 */
using AVA.Tests.LanbeVio.Core;
using AVAAbrechnung;
using AVAAbrechnung.Logics;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Preis;
using Xunit;

namespace AVA.Tests.AVAAbrechnung
{
    /// <summary>
    /// An invoice split on two cost bearers by evaluation code, as the cost-bearer split dialog
    /// calculates it: each code's net amount goes to the bearers by their share of that code.
    /// </summary>
    [Collection(CoreFixture.Collection)]
    public class KostentraegerTests : IDisposable
    {
        private readonly CoreFixture _f = new();

        public void Dispose() => _f.Dispose();

        [Fact]
        public void InvoiceIsSplitByTheNetAmountOfEachBearersCodes()
        {
            var p = new BilledProject(_f);
            var street = new AuswertungsKennZeichen { Number = "S", Bezeichnung = "Straße" };
            var canal = new AuswertungsKennZeichen { Number = "K", Bezeichnung = "Kanal" };
            p.Abre.AkzCol.Add(street);
            p.Abre.AkzCol.Add(canal);
            var town = new Kostentraeger("Gemeinde", "GEM");
            town.Percentage.AkzSpecificValue["S"] = 100m;
            town.Percentage.AkzSpecificValue["K"] = 0m;
            var board = new Kostentraeger("Wasserverband", "WV");
            board.Percentage.AkzSpecificValue["S"] = 0m;
            board.Percentage.AkzSpecificValue["K"] = 100m;
            p.Abre.KostentraegerCol.Add(town);
            p.Abre.KostentraegerCol.Add(board);
            // street 5 x 20 = 100, canal 3 x 50 = 150
            p.Akz = street;
            p.Measure(p.Az, "1", ("01", "5"));
            p.Akz = canal;
            p.Measure(p.Az, "2", ("02", "3"));
            var ar = p.Add(new Abschlagsrechnung(p.Az, p.Dc.Config.Srs, null));
            p.Calculate(ar);
            var ae = new AvaError("Kostenträger");

            // The invoice must be calculated first; the split settings take the configured taxes
            // and currency and an unrestricted RechnungRestriction.
            LogicAbreProject.CalculateAndStoreSplits(p.Abre, [ar], p.Abre.KostentraegerCol,
                new SettingsCalculationRechnung(p.Dc.Config.Taxes, p.Dc.Config.Currency) { Rr = new RechnungRestriction() }, ae);
            var split = new RechnungSplit(ar, p.Abre.KostentraegerCol, true, true);

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            Assert.Equal(40m, town.Percentage.GetValue(p.Az.Index));
            Assert.Equal(60m, board.Percentage.GetValue(p.Az.Index));
            // With a single period the cumulated share equals the period's 40 %.
            Assert.Equal(40m, town.Percentage.GetValueCumulated(p.Az.Index));
            var amounts = split.KostentraegerData.ToDictionary(e => e.ShortName, e => e.RechnungsSum);
            // The town gets 0.4 of the invoice amount, and the two parts add back up to the whole.
            Assert.Equal(ar.Rechnungsbetrag * 0.4m, amounts["GEM"]);
            Assert.Equal(ar.Rechnungsbetrag, amounts["GEM"] + amounts["WV"]);
        }
    }
}
