/*
 * Fills the tender-style position list report once positions are prepared. It adds a price bar in
 * the print currency, the summaries, an optional second-currency price bar and summaries, and
 * localized strings for the price-basis date and the offer deadline. The direct cast of Dp to
 * DruckParamsPositionLvAusschreibung throws when another parameter type is loaded.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos;
using LanbeVio.Logics;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;

namespace LanbeVio.Reporting.ReportData
{
    public class PositionReportDataLvAusschreibung : PositionReportDataLv
    {
        #region Konstruktoren

        public PositionReportDataLvAusschreibung(PositionReportParamsLv prp) : base(prp)
        {
        }

        #endregion

        #region Methoden

        protected override void AfterInitPositions()
        {
            base.AfterInitPositions();

            var dpAusschreibung = (DruckParamsPositionLvAusschreibung) Dp;

            PreisleistePreis = ReportDataCreator.ReportPreisleiste(PositionsPrint, dpAusschreibung,
                dpAusschreibung.CurrencyPrint);

            // Built before any currency switch, so these summaries use Clv's primary currency.
            Zusammenstellungen = CreateZusammenstellungen();

            if (dpAusschreibung.PrintSecondCurrency)
            {
                PreisleistePreisCur2 = ReportDataCreator.ReportPreisleiste(PositionsPrint, dpAusschreibung,
                    dpAusschreibung.SecondCurrencyPrint);

                if (dpAusschreibung.PrintSecondCurrencySum)
                {
                    // Clv is switched only around the second summary build and is switched back
                    // right after it.
                    Clv.SetSecondCurrencyActive(true);
                    ZusammenstellungenCur2 = CreateZusammenstellungen();
                    Clv.SetSecondCurrencyActive(false);
                }
            }

            Preisbasis = Resource.GetPreisbasisDateString(PreisbasisDate,
                dpAusschreibung.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First);

            Angebotsfrist = Resource.GetAngebotsfristDateString(AngebotsfristDate,
                dpAusschreibung.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First);
        }

        #endregion
    }
}
