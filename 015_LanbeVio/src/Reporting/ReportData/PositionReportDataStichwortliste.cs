/*
 * Prints the keyword list as an LV report whose layout leaves out long texts; every other
 * behaviour comes from PositionReportDataLv.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;


namespace LanbeVio.Reporting.ReportData
{
    public class PositionReportDataStichwortliste : PositionReportDataLv
    {
        private readonly DruckParamsPositionLv _dp;
        
        public PositionReportDataStichwortliste(PositionReportParamsLv prp)
            : base(prp)
        {
            _dp = prp.Dp as DruckParamsPositionLv;
        }

        public override void InitLayout()
        {
            // A standard LV layout; the only difference is PrintModeLangtext set to NoLangtext.
            Layout = new LayoutParamsPositionLv(
                new PosNumberPrintStructure(Positions, _dp.PrintOgUnited), new PrintLayoutData(this, null, Positions, Config, Dp), _dp, Resource)
            {
                PrintModeLangtext = PrintContentLangtext.NoLangtext
            };
        }
    }
}
