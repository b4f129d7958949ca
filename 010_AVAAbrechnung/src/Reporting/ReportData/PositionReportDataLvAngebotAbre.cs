/*
 * Prepares offer LV report data limited to the orders (calc groups) passed in the parameters. The
 * constructor throws away the base position list and rebuilds it from the billing data, while
 * collecting one tax entry per tax id used by positions that have a unit. After the base
 * initialization, prices and summaries are computed in the first currency, then optionally again
 * with the second currency switched on. When more than one order is selected, the summary and the
 * per-position prices come from the all-orders totals of CalculatedLeistungsverzeichnisAbrechnung.
 */
using AVAAbrechnung.Logics.Calculation;
using AVAAbrechnung.Reporting.InitData;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.Logics.Calculations;
using LanbeVio.Reporting;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Logics;
using LanbeVio.Reporting.ReportData;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace AVAAbrechnung.Reporting.ReportData
{
    public class PositionReportDataLvAngebotAbre : PositionReportDataLvAngebot
    {
        private readonly DruckParamsPosition _dp;
        private readonly List<ICalcGroup> _auftragList;

        private readonly CalculatedLeistungsverzeichnisAbrechnung _clv;

        public PositionReportDataLvAngebotAbre(PositionReportParamsLvAbre prp) : base(prp)
        {
            _dp = prp.Dp;
            // Msp gets the same order list that filters the positions below.
            Msp.CalcGroups = prp.AuftragList;

            // Positions filled by the base constructor are discarded and rebuilt from
            // prp.AbreData.Positions.
            Positions.Clear();

            foreach (var pos in prp.AbreData.Positions)
            {
                // A position is kept only if it belongs to one of the selected calc groups. An
                // Eventualposition additionally needs PrintUnusedPositions.
                if (pos.IsPosInCalcGroup(prp.AuftragList))
                {
                    if (pos.Art != LanbeVio.DataTypes.Pos.Enums.PosArt.Eventualposition || _dp.PrintUnusedPositions)
                    {
                        Positions.Add(pos);
                    }
                }

                // Tax collection does not depend on the filter above: every position with a set
                // unit contributes its tax, even if it was not added to Positions.
                if (EinheitClass.IsSet(pos.Einheit))
                {
                    // Tax ids are compared as strings formatted with "0". An id already present is
                    // skipped, so each tax is added once.
                    if (Taxes.Contains(pos.TaxId.ToString("0")))
                    {
                        continue;
                    }

                    if (prp.Taxes.Contains(pos.TaxId.ToString("0")))
                    {
                        Taxes.Add(prp.Taxes[pos.TaxId]);
                    }
                }
            }

            // Groups left without positions after the filtering are removed.
            Positions = Positions.RemoveNoPositionGroupsFromPosCollection();

            _auftragList = prp.AuftragList;

            // The as cast leaves _clv null if Clv is another type. It is used only when more than
            // one order is selected.
            _clv = prp.Clv as CalculatedLeistungsverzeichnisAbrechnung;
        }

        protected override void AfterInitPositions()
        {
            base.AfterInitPositions();

            // The cast throws unless Dp is a DruckParamsPositionLvAngebot.
            var dpLvA = (DruckParamsPositionLvAngebot)Dp;

            PreisleistePreis = ReportDataCreator.ReportPreis(PositionsPrint, Clv, dpLvA, false);

            Zusammenstellungen = CreateZusammenstellungen();

            // Second-currency mode is switched on the shared Clv only around these calls, so the
            // identical ReportPreis and CreateZusammenstellungen calls yield second-currency
            // values. Switching it back off afterwards keeps later price lookups in the first
            // currency.
            if (dpLvA.PrintSecondCurrency)
            {
                Clv.SetSecondCurrencyActive(true);
                PreisleistePreisCur2 = ReportDataCreator.ReportPreis(PositionsPrint, Clv, dpLvA, false);

                if (dpLvA.PrintSecondCurrencySum)
                {
                    ZusammenstellungenCur2 = CreateZusammenstellungen();
                }

                Clv.SetSecondCurrencyActive(false);
            }

            // The price-basis text is printed in both resource languages only when
            // PrintSecondLanguage is set.
            Preisbasis = Resource.GetPreisbasisDateString(PreisbasisDate, dpLvA.PrintSecondLanguage ? LanbeVio.Config.Datatypes.PrintEnums.PrintResourceLanguage.Both : LanbeVio.Config.Datatypes.PrintEnums.PrintResourceLanguage.First);
            Angebotsfrist = string.Empty;
        }

        protected override PositionDataCollection InitPrintPositions()
        {
            // Sp is assigned as a side effect before the rows are built, from the group levels,
            // the summable positions and PrintOgUnited.
            Sp = new LanbeVio.Reporting.Layout.SumLayoutStructure(
                new PosNumberPrintStructure(Hauptgruppen, Obergruppen, Leistungsbuecher, InitSumAblePositions(), _dp.PrintOgUnited), _dp);
            var sortedPositions = SortPositionsLv();
            // Rows are created unstructured from the sorted positions, restricted to the selected
            // orders.
            var positions = ReportDataCreatorExt.ReportLvPositionen(Dc, Ptt, sortedPositions, _auftragList,
                PositionsLuecken, _dp, Structure.Unstructured, Ae);
            SetTableOfContentsPosTyp(positions, _dp);
            return positions;
        }

        public override CalculatedZusammenstellung? GetZusammenstellung()
        {
            // With several orders the summary over all orders replaces the per-order one. With
            // zero or one order, the base result is used.
            if (_auftragList.Count > 1)
            {
                return _clv.AlleAutraege;
            }
            return base.GetZusammenstellung();
        }

        public override LanbeVio.DataTypes.Preis.PreisClass GetPreis(LanbeVio.DataTypes.Pos.Position pos, bool ignoreUpdatedValues = false)
        {
            // With several orders the price is the sum over all orders, and a missing sum becomes
            // an empty PreisClass instead of null. The single-order path always passes false for
            // ignoreUpdatedValues.
            if (_auftragList.Count > 1)
            {
                return _clv.GetSumAlle(pos) ?? new LanbeVio.DataTypes.Preis.PreisClass();
            }
            return base.GetPreis(pos, false);
        }
    }
}
