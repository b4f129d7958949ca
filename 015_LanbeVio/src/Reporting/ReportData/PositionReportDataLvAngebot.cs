/*
 * Fills the offer-specific data once the base class has prepared the print rows: the price list,
 * the summaries and the formatted price-base and offer-deadline strings. When a second currency is
 * requested, prices are computed a second time with that currency active. The second-currency
 * summaries are built only if their sum printing is also enabled.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.ReportData;

namespace LanbeVio.Reporting.ReportData
{
    public class PositionReportDataLvAngebot : PositionReportDataLv
    {
        public PositionReportDataLvAngebot(PositionReportParamsLv prp) : base(prp)
        {
        }

        protected override void AfterInitPositions()
        {
            base.AfterInitPositions();
            DruckParamsPositionLvAngebot dp = (DruckParamsPositionLvAngebot)Dp;

            PreisleistePreis = ReportDataCreator.ReportPreis(PositionsPrint, Clv, dp);
            Zusammenstellungen = CreateZusammenstellungen();
            if (dp.PrintSecondCurrency)
            {
                // The second currency is active only while the second pass runs and is switched
                // off afterwards, so later price reads use the first currency.
                Clv.SetSecondCurrencyActive(true);
                PreisleistePreisCur2 = ReportDataCreator.ReportPreis(PositionsPrint, Clv, dp);
                if (dp.PrintSecondCurrencySum)
                {
                    ZusammenstellungenCur2 = CreateZusammenstellungen();
                }
                Clv.SetSecondCurrencyActive(false);
            }

            Preisbasis = Resource.GetPreisbasisDateString(PreisbasisDate, dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First);
            Angebotsfrist = Resource.GetAngebotsfristDateString(AngebotsfristDate, dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First);
        }
    }
}
