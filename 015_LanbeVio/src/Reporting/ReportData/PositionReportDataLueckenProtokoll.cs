/*
 * Builds the data for a gap protocol report. The constructor requires
 * DruckParamsPositionLvProtokoll and changes it to print gap texts without long text. It also
 * prepares a bidder caption suffix. FilterPositions keeps only positions whose text content has at
 * least one gap kind enabled in those parameters.
 */
using System;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.Properties;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.ReportData
{
    public class PositionReportDataLueckenProtokoll: PositionReportDataLv
    {
        private readonly DruckParamsPositionLvProtokoll _dp;

        /// <summary>
        /// Empty when no bidder is given; otherwise " - " followed by the bidder name.
        /// </summary>
        public readonly string BieterCaption;

        public PositionReportDataLueckenProtokoll(PositionReportParamsLv prp, BieterSpiegel currentBieter) : base(prp)
        {
            _dp = Dp as DruckParamsPositionLvProtokoll;
            if (_dp == null)
                throw new ArgumentException(Resources.PositionReportData_ExceptionInvalidConfigLoaded);

            // _dp is the same object as Dp, so these forced settings also change the parameters
            // that the base class and the layout read.
            _dp.PrintModeLangtext = LanbeVio.Config.Datatypes.PrintEnums.PrintContentLangtext.NoLangtext;
            _dp.PrintLueckentexte = true;

            BieterCaption = "";
            if (currentBieter != null)
            {
                BieterCaption = " - " + currentBieter.Name;
            }
        }

        public override void InitLayout()
        {
            Layout = new LayoutParamsPositionProtokoll(
                new PosNumberPrintStructure(Positions, _dp.PrintOgUnited),
                new PrintLayoutData(this, null, Positions, Config, _dp, 0),
                _dp,
                Resource
                );
        }

        protected override void FilterPositions()
        {
            var tmpPositions = new PositionCollection();
            foreach (var pos in Positions)
            {
                // Positions without a positions text or content object yield null and are dropped.
                var pc = Dc.Ptm.GetPositionstext(Dc.Project, pos, Ae, false)?.GetContentObject(pos.ContentId);
                if (pc != null)
                {
                    // Each gap kind counts only if its print flag is set; one match is enough to
                    // keep the position. The mandatory bidder gap check is separate from the check
                    // for any bidder gap.
                    if (_dp.PrintStichwortluecken && pc.KurztextlueckeExists ||
                        _dp.PrintAusschreiberluecken && pc.ContainsAusschreiberluecken ||
                        _dp.PrintBieterluecken && pc.ContainsBieterlueckenMandatory ||
                        _dp.PrintOptionaleBieterluecken && pc.ContainsBieterluecken)
                        tmpPositions.Add(pos);
                }
            }
            Positions = tmpPositions;
            Structure.Unstructured = true;
        }
    }
}
