/*
 * Builds a bidder comparison report limited to positions whose unit matches the unit filter of the
 * print parameters. The constructor turns off the end sum, group sums, group page breaks and the
 * ABC options. FilterPositions narrows the list by unit and then lets the base filter run on the
 * reduced list.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;


namespace LanbeVio.Reporting.ReportData
{
    public class PositionReportDataSpiegelEinheitFilter : PositionReportDataSpiegel
    {
        private readonly DruckParamsPositionSpiegelSonderauswertung _dp;

        public PositionReportDataSpiegelEinheitFilter(PositionReportParamsLvSpiegel prp, System.Drawing.Size bieterCellSize, int bieterCount, int offset = 0)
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
            foreach (Position pos in Positions)
            {
                // A position without a set unit is dropped before FilterEinheitFits is asked.
                if (EinheitClass.IsSet(pos.Einheit) && _dp.FilterEinheitFits(pos.Einheit))
                {
                    newPositions.Add(pos);
                }
            }

            Positions = newPositions;
            // Runs after the unit filter, so the base step only sees the surviving positions.
            base.FilterPositions();
        }
    }
}
