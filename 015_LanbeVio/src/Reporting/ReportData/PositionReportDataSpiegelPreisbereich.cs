/*
 * Builds a bidder comparison report limited to positions whose calculated comparison entry falls
 * within the price range of the print parameters. The constructor switches off sums, page breaks
 * and the ABC options. FilterPositions applies the range check first and then hands the reduced
 * list to the base filter.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;


namespace LanbeVio.Reporting.ReportData
{
    public class PositionReportDataSpiegelPreisbereich : PositionReportDataSpiegel
    {
        private readonly DruckParamsPositionSpiegelSonderauswertung _dp;

        public PositionReportDataSpiegelPreisbereich(PositionReportParamsLvSpiegel prp, System.Drawing.Size bieterCellSize, int bieterCount, int offset = 0)
            : base(prp, bieterCellSize, bieterCount, offset)
        {
            _dp = Dp as DruckParamsPositionSpiegelSonderauswertung;

            if (_dp is null) return;
            _dp.SettingsEndZus.PrintEndSumme = _dp.PrintHgSumme = _dp.PrintOgSumme = _dp.PrintLgSumme = _dp.PrintUlgSumme = false;
            _dp.PageBreakHg = _dp.PageBreakOg = _dp.PageBreakLg = _dp.PageBreakUlg = false;
            _dp.FilterAbcOnlyA = _dp.PrintAbcWeight = false;
        }

        protected override void FilterPositions()
        {
            Structure.Unstructured = true;
            PositionCollection newPositions = new();
            LanbeVio.Logics.Calculations.CalculatedSpiegelVariante cv = Cs.GetCalculatedSpiegelVariante(Msp.CalcGroup, _dp.CalculatePosWise);
            foreach (Position pos in Positions)
            {
                // The ContainsKey check lets the indexer below succeed; positions without a unit
                // or missing from the calculated variant are dropped.
                if (EinheitClass.IsSet(pos.Einheit) && cv.SpiegelPositionDictionary.ContainsKey(pos.PosIndex))
                {
                    LanbeVio.Logics.Calculations.CalculatedSpiegelPosition cp = cv.SpiegelPositionDictionary[pos.PosIndex];

                    // The range is tested on the calculated comparison entry, not on the raw
                    // position.
                    if (_dp.FilterPreisbereichFits(cp))
                    {
                        newPositions.Add(pos);
                    }
                }
            }

            Positions = newPositions;

            // The base filter works on the list that is already narrowed.
            base.FilterPositions();
        }
    }
}
