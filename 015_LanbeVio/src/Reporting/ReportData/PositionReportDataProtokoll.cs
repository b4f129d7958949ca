/*
 * Prepares a protocol report that lists only the positions marked as wesentlich, Garantie or
 * Regie, each kind selected by its own print flag. The positions are printed without group
 * structure.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;

namespace LanbeVio.Reporting.ReportData
{
    public class PositionReportDataProtokoll : PositionReportDataLv
    {
        #region Felder

        private readonly DruckParamsPositionLvProtokoll _dp;

        #endregion

        #region Konstruktoren

        public PositionReportDataProtokoll(PositionReportParamsLv prp) : base(prp)
        {
            _dp = Dp as DruckParamsPositionLvProtokoll;
        }

        #endregion

        #region Methoden

        public override void InitLayout()
        {
            Layout = new LayoutParamsPositionProtokoll(
                new PosNumberPrintStructure(Positions, _dp.PrintOgUnited),
                new PrintLayoutData(this, null, Positions, Config, _dp), _dp, Resource);
        }

        protected override void FilterPositions()
        {
            // With any other parameter type, the list stays unfiltered.
            if(!(Dp is DruckParamsPositionLvProtokoll _dp))
            {
                return;
            }

            var posCol = new PositionCollection();

            foreach (var pos in Positions)
            {
                // Wesentliche positions are kept only when they are a LeistungsPosition. The
                // continue stops them from being added a second time below.
                if (_dp.PrintProtokollWesentlich && pos is LeistungsPosition leistungsPosition &&
                    pos.IsWesentlichePosition)
                {
                    posCol.Add(leistungsPosition);
                    continue;
                }

                // The else means a position that is both a Garantie and a Regie position is added
                // only once.
                if (_dp.PrintProtokollGarantie && pos.IsGarantiePosition)
                {
                    posCol.Add(pos);
                }
                else if (_dp.PrintProtokollRegie && pos.IsRegiePosition)
                {
                    posCol.Add(pos);
                }
            }

            Positions = posCol;

            ///LORSALOR-5317 Gliederung löschen, sonst fehlen Überschriften
            Structure.Unstructured = true;
        }

        #endregion
    }
}
