/*
 * Builds report data for a single position out of an LV: the position list is replaced by the one
 * given position, which is printed without group structure. InitPrintPositions first sets up the
 * sum structure from the full hierarchy and only then cuts the list down before rendering the
 * position text. AfterInitPositions adds either a tender price bar or a price line from Clv, in
 * one or two currencies.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos;
using LanbeVio.Logics;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;

namespace LanbeVio.Reporting.ReportData
{
    public class PositionReportDataLvSinglePosition : PositionReportDataLv
    {
        #region Felder

        private readonly LanbeVio.DataTypes.Project.LvProjectData _project;
        private readonly Position _pos;

        private readonly DruckParamsPosition _dp;

        #endregion

        #region Konstruktoren

        public PositionReportDataLvSinglePosition(PositionReportParamsLv prp, Position pos) : base(prp)
        {
            _pos = pos;

            _project = prp.Project;
            _dp = prp.Dp;

            // When the base reports an error through Ae, the structure flag is left unchanged.
            if (!Ae.IsSuccessful())
            {
                return;
            }

            Structure.Unstructured = true;
        }

        #endregion

        #region Methoden

        protected override PositionDataCollection InitPrintPositions()
        {
            // InitSumAblePositions runs here while Positions still holds the whole list, before it
            // is cleared below.
            Sp = new SumLayoutStructure(
                new PosNumberPrintStructure(Hauptgruppen, Obergruppen, Leistungsbuecher,
                    InitSumAblePositions(), _dp.PrintOgUnited), _dp);

            Positions.Clear();
            Positions.Add(_pos);

            PositionDataCollection positionstextData;

            var positionsSorted = SortPositionsLv();
            
            // The as cast passes null when Msp.CalcGroup is not a Variantengruppe.
            positionstextData = ReportDataCreator.ReportLeistungspositionen(Dc, _project, Ptt, positionsSorted, null,
                Msp.CalcGroup as LanbeVio.DataTypes.Project.Spiegel.Variantengruppe, _dp, true, Ae);

            SetTableOfContentsPosTyp(positionstextData, _dp);

            return positionstextData;
        }

        protected override void AfterInitPositions()
        {
            base.AfterInitPositions();

            // Tender parameters take precedence. The Clv price line is used only for other
            // parameter types, and only when Clv exists.
            if (Dp is DruckParamsPositionLvAusschreibung dpAusschreibung)
            {
                PreisleistePreis = ReportDataCreator.ReportPreisleiste(PositionsPrint, dpAusschreibung,
                    dpAusschreibung.CurrencyPrint);

                if (dpAusschreibung.PrintSecondCurrency)
                {
                    PreisleistePreisCur2 = ReportDataCreator.ReportPreisleiste(PositionsPrint, dpAusschreibung,
                        dpAusschreibung.SecondCurrencyPrint);
                }
            }
            else if (Clv != null)
            {
                PreisleistePreis = ReportDataCreator.ReportPreis(PositionsPrint, Clv, Dp, false);

                if (Dp.PrintSecondCurrency)
                {
                    Clv.SetSecondCurrencyActive(true);
                    PreisleistePreisCur2 = ReportDataCreator.ReportPreis(PositionsPrint, Clv, Dp, false);
                }

                // Reset even when no second currency was printed.
                Clv.SetSecondCurrencyActive(false);
            }

            // Uses the default language, unlike the other LV reports, which choose by
            // PrintSecondLanguage.
            Preisbasis = Resource.GetPreisbasisDateString(PreisbasisDate);
        }

        #endregion
    }
}
