using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.Logics.Validator;
using Xunit;

namespace AVA.Tests.LanbeVio.Core
{
    /// <summary>LV validation before an export in the norm ÖNORM B2063.</summary>
    [Collection(CoreFixture.Collection)]
    public class ValidationTests : IDisposable
    {
        private readonly CoreFixture _f = new();

        public void Dispose() => _f.Dispose();

        [Fact]
        public void AbsoluteDiscountIsReportedAsConvertedForB2063()
        {
            var p = CalculationTests.MakeLv(_f);
            p.LocalBieter.Discounts.Add(new Nachlass(null, -25m, true));

            var ae = ValidateLv.DoLvValidation(_f.Dc, p, null, new B2063Validator(_f.Dc, new AvaError("Validierung")));

            Assert.Contains(ae.ErrorList.Cast<ErrorData>(), e => e.Type == ErrorType.Warning && e.Message.Contains("relativen Nachlass umgerechnet"));
            // the LV data the norm asks for and the test LV leaves empty
            Assert.Contains(ae.ErrorList.Cast<ErrorData>(), e => e.Message == "Auftraggeber darf nicht leer sein");
        }

        // A library export corrects the texts for ÖNORM A2063: a gap in a comment is taken out
        // and its content stays as plain text.
        [Fact]
        public void GapInACommentIsRemovedWhenTheBookIsCorrectedForA2063()
        {
            var p = CalculationTests.MakeLv(_f);
            var pt = p.Zusatzpositionen.Cast<Positionstext>().First();
            pt.SetKommentar((LargeString)"<p>Farbe <bl>weiß</bl></p>", Kommentar.Mode.Post);

            new A2063Validator(_f.Dc, new AvaError("Validierung")).CheckLeistungsbuch(pt.Leistungsbuch, new PositionstextCollection(new List<Positionstext> { pt }), ValidatorMode.Export);

            Assert.Equal("<p>Farbe weiß</p>", pt.GetKommentar(Kommentar.Mode.Post, 0));
        }
    }
}
