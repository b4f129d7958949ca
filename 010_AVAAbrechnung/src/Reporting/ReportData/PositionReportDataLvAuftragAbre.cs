/*
 * Prepares order LV report data limited to the orders (calc groups) in the parameters. The
 * constructor rebuilds the position list from the billing data, collects taxes of positions that
 * have a unit, and then drops groups without quantities using Msp. Print rows are built
 * unstructured after the sum layout Sp is set up. With more than one order selected, the summary
 * and prices are read from the combined totals of CalculatedLeistungsverzeichnisAbrechnung.
 */
using AVAAbrechnung.Logics.Calculation;
using AVAAbrechnung.Properties;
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
    public class PositionReportDataLvAuftragAbre : PositionReportDataLvAuftrag
    {
        private readonly DruckParamsPositionLvAuftrag _dp;
        private readonly List<ICalcGroup> _auftragList;

        private readonly CalculatedLeistungsverzeichnisAbrechnung _cla;
        public PositionReportDataLvAuftragAbre(PositionReportParamsLvAbre prp) : base(prp)
        {
            // Dp must be a DruckParamsPositionLvAuftrag; otherwise an ArgumentNullException
            // carrying the resource message is thrown.
            _dp = Dp as DruckParamsPositionLvAuftrag ?? throw new ArgumentNullException(Resources.PositionReportData_ExceptionInvalidConfigLoaded);
            // Msp must hold the order list before RemoveNoMengenGroupsFromPosCollection below,
            // which receives Msp.
            Msp.CalcGroups = prp.AuftragList;

            // Positions filled by the base constructor are discarded and rebuilt from
            // prp.AbreData.Positions.
            Positions.Clear();

            foreach (var pos in prp.AbreData.Positions)
            {
                // An Eventualposition is kept only with PrintUnusedPositions, and any position
                // must also belong to a selected calc group.
                if (_dp.PrintUnusedPositions || pos.Art != LanbeVio.DataTypes.Pos.Enums.PosArt.Eventualposition)
                {
                    if (pos.IsPosInCalcGroup(prp.AuftragList))
                    {
                        Positions.Add(pos);
                    }
                }

                // Taxes are gathered for every position with a set unit, independent of the filter
                // above. Ids are compared as strings formatted with "0", and an id already
                // collected is skipped.
                if (EinheitClass.IsSet(pos.Einheit))
                {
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

            // Groups without quantities are dropped, judged through Msp and the selected orders,
            // with PrintUnusedPositions passed along.
            Positions = Positions.RemoveNoMengenGroupsFromPosCollection(Msp, _dp.PrintUnusedPositions);

            _auftragList = prp.AuftragList;

            // The as cast leaves _cla null if Clv is another type. It is read only when more than
            // one order is selected.
            _cla = prp.Clv as CalculatedLeistungsverzeichnisAbrechnung;

        }

        protected override PositionDataCollection InitPrintPositions()
        {
            // Sp is assigned as a side effect before the rows are built.
            Sp = new LanbeVio.Reporting.Layout.SumLayoutStructure(
                new PosNumberPrintStructure(Hauptgruppen, Obergruppen, Leistungsbuecher, InitSumAblePositions(), _dp.PrintOgUnited), _dp);
            var sortedPositions = SortPositionsLv();
            var positions = ReportDataCreatorExt.ReportLvPositionen(Dc, Ptt, sortedPositions, _auftragList,
                PositionsLuecken, _dp, Structure.Unstructured, Ae);
            SetTableOfContentsPosTyp(positions, _dp);
            return positions;
        }

        public override CalculatedZusammenstellung? GetZusammenstellung()
        {
            // With zero or one order, the base summary is used. Otherwise the all-orders summary
            // replaces it.
            if (_auftragList.Count <= 1)
            {
                return base.GetZusammenstellung();
            }

            return _cla.AlleAutraege;
        }

        public override LanbeVio.DataTypes.Preis.PreisClass GetPreis(LanbeVio.DataTypes.Pos.Position pos, bool ignoreUpdatedValues = false)
        {
            // The base price is requested without forwarding the caller's ignoreUpdatedValues.
            // With several orders the all-orders sum is returned, or an empty PreisClass if none
            // exists.
            if (_auftragList.Count <= 1)
            {
                return base.GetPreis(pos);
            }

            return _cla.GetSumAlle(pos) ?? new LanbeVio.DataTypes.Preis.PreisClass();
        }
    }
}
