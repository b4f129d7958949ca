/*
 * Serves a stored answer for the euro base from a local server, points the currency selector at it
 * and asks for rates. xUnit builds a new instance per test, so each test gets its own folder and
 * server, and the previous address is restored afterwards. An unknown currency or an unreachable
 * service yields "1" and marks the error as failed.
 */
using AVALibrary.Localization.CurUi;
using LanbeVio.DataTypes.Error;
using Xunit;

namespace AVA.Tests.AVALibrary
{
    /// <summary>
    /// The exchange rate of a currency, read from the exchange-rate service's answer.
    /// </summary>
    public class ExchangeRateTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "ava-rates-" + Guid.NewGuid().ToString("N"));
        private readonly string _previousServer = SelectorDetailsCurrency.ExchangeRateServerAddress;
        private readonly LocalServer _server;

        public ExchangeRateTests()
        {
            // The answer sits at v6/latest/EUR below the server's root, the path under which it is
            // served.
            Directory.CreateDirectory(Path.Combine(_root, "v6", "latest"));
            File.WriteAllText(Path.Combine(_root, "v6", "latest", "EUR"),
                "{\"result\":\"success\",\"base_code\":\"EUR\",\"rates\":{\"EUR\":1,\"CHF\":0.9412,\"USD\":1.0842}}");
            _server = new LocalServer(_root);
            SelectorDetailsCurrency.ExchangeRateServerAddress = _server.Address;
        }

        public void Dispose()
        {
            SelectorDetailsCurrency.ExchangeRateServerAddress = _previousServer;
            _server.Dispose();
            Directory.Delete(_root, true);
        }

        [Fact]
        public async Task RateOfTheCurrencyIsTakenFromTheAnswer()
        {
            var ae = new AvaError("Wechselkurs");
            var rate = await SelectorDetailsCurrency.GetExchangeRateAsync("CHF", ae);

            Assert.True(ae.IsSuccessful());
            // The rate comes back as text that may use a comma, so it is normalised and parsed
            // with the invariant culture before comparing.
            Assert.Equal(0.9412m, decimal.Parse(rate.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture));
        }

        [Fact]
        public async Task UnknownCurrencyIsAnError()
        {
            var ae = new AvaError("Wechselkurs");
            Assert.Equal("1", await SelectorDetailsCurrency.GetExchangeRateAsync("XYZ", ae));
            Assert.False(ae.IsSuccessful());
        }

        [Fact]
        public async Task NoServiceIsAnError()
        {
            // Stopping the server before the request leaves the address pointing at nothing.
            _server.Dispose();
            var ae = new AvaError("Wechselkurs");
            Assert.Equal("1", await SelectorDetailsCurrency.GetExchangeRateAsync("CHF", ae));
            Assert.False(ae.IsSuccessful());
        }
    }
}
