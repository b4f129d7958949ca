/*
 * Builds a bidder comparison report that lists only the positions passing the ABC filter and adds
 * one ABC column per bidder. The constructor switches off the end sum, all group sums and group
 * page breaks, and makes the output unstructured. FilterPositions narrows the positions to those
 * in the calculated variant. AdditionalHeader and AdditionalContent each add exactly one entry, so
 * the extra header and the extra cell stay in line.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics.Calculations;
using System.Collections.Generic;


namespace LanbeVio.Reporting.ReportData
{
    public class PositionReportDataSpiegelAbcAnalyse : PositionReportDataSpiegel
    {
        private readonly DruckParamsPositionSpiegelSonderauswertung _dp;

        public PositionReportDataSpiegelAbcAnalyse(PositionReportParamsLvSpiegel prp, System.Drawing.Size bieterCellSize, int bieterCount, int offset = 0)
            : base(prp, bieterCellSize, bieterCount, offset)
        {
            // Stays null when the print parameters are of another type; the constructor then
            // leaves the base settings untouched.
            _dp = Dp as DruckParamsPositionSpiegelSonderauswertung;

            if (_dp is null) return;
            _dp.SettingsEndZus.PrintEndSumme = _dp.PrintHgSumme = _dp.PrintOgSumme = _dp.PrintLgSumme = _dp.PrintUlgSumme = false;
            _dp.PageBreakHg = _dp.PageBreakOg = _dp.PageBreakLg = _dp.PageBreakUlg = false;

            Structure.Unstructured = true;
        }
        
        protected override void FilterPositions()
        {
            PositionCollection newPositions = new();
            // Keeps a position only if its unit is set, the calculated variant holds it, and
            // AbcFilterFits accepts it with the FilterAbcOnlyA flag. The base filter is not
            // called, so this is the only filtering.
            CalculatedSpiegelVariante cv = Cs.GetCalculatedSpiegelVariante(Msp.CalcGroup, _dp.CalculatePosWise);
            foreach (Position pos in Positions)
            {
                if (EinheitClass.IsSet(pos.Einheit) && cv.SpiegelPositionDictionary.ContainsKey(pos.PosIndex) && cv.AbcFilterFits(pos, _dp.FilterAbcOnlyA))
                {
                    newPositions.Add(pos);
                }
            }

            Positions = newPositions;
        }
        protected override void AdditionalHeader(List<string> contentHeader)
        {
            contentHeader.Add(Resource.GetString("ColHeader_ABC", LanbeVio.Config.Datatypes.PrintEnums.PrintResourceLanguage.First));
        }
        
        protected override void AdditionalContent(List<string> content, BieterSpiegel bs, CalculatedSpiegelPosition csp)
        {
            // With PrintAbcWeight the cell holds the position's ABC percentage for this bidder
            // followed by its ABC group in brackets, shaped like <percent>%(<group>); otherwise it
            // holds only the group. In both cases a position outside the selected calc groups
            // shows a dash.
            if (_dp.PrintAbcWeight)
            {
                content.Add(csp.ParentLp.IsPosInCalcGroup(Msp.CalcGroups) ? string.Format("{0}%({1})", LanbeVio.Logics.ConvertUtils.DecimalToString(Cs.CalculatedLvs[bs.BieterNumber].GetCalculatedZusammenstellung(Msp.CalcGroup, _dp.CalculatePosWise).GetPosAbcPercentValue(csp.ParentLp.PosIndex), Dp.NfpMengen, 2), Cs.CalculatedLvs[bs.BieterNumber].GetCalculatedZusammenstellung(Msp.CalcGroup, _dp.CalculatePosWise).GetPosAbcGroup(csp.ParentLp.PosIndex)) : "-");
            }
            else
            {
                content.Add(csp.ParentLp.IsPosInCalcGroup(Msp.CalcGroups) ? Cs.CalculatedLvs[bs.BieterNumber].GetCalculatedZusammenstellung(Msp.CalcGroup, _dp.CalculatePosWise).GetPosAbcGroup(csp.ParentLp.PosIndex) : "-");
            }
        }
    }
}
