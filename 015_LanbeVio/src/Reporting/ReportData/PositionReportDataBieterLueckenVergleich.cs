/*
 * Builds the data for a report that compares bidder gaps in a position text across a price
 * comparison. The constructor takes the calculated comparison (Cs) and the project from the
 * parameters. FilterPositions cuts Positions down to positions whose text content has at least one
 * gap of the three counted kinds. AfterInitPositions walks PositionsPrint, looks each entry up in
 * Positions by PosIndex, and creates one BieterLueckenVergleichPositionData per gap of type Ab, Bl
 * or Bo. Three per-position counters, one per gap type, are passed by ref to AddLuecke, so any
 * change it makes carries over to the next gap of the same type in that position.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraRichEdit;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis;
using LanbeVio.Logics.Calculations;
using LanbeVio.Properties;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.ReportData
{
    public class PositionReportDataBieterLueckenVergleich : PositionReportDataLv
    {
        /// <summary>
        /// Rebuilt from scratch on each AfterInitPositions call; entries follow PositionsPrint
        /// order, then the order of the gaps within each position.
        /// </summary>
        public List<BieterLueckenVergleichPositionData> BieterLueckenData;
        public CalculatedSpiegel Cs;

        private readonly DruckParamsPositionLvBieterLueckenVergleich _dp;

        public PositionReportDataBieterLueckenVergleich(PositionReportParamsLvSpiegel prp): base(prp)
        {
            Cs = prp.Cs;
            Project = prp.Project;
            // Precondition: Dp must be a DruckParamsPositionLvBieterLueckenVergleich; the as-cast
            // gives null otherwise, and InitLayout and AfterInitPositions both dereference _dp.
            _dp = Dp as DruckParamsPositionLvBieterLueckenVergleich;
        }

        public override void InitLayout()
        {
            // The maximum price report value from Cs goes into PrintLayoutData.
            Layout = new LayoutParamsPositionBieterlueckenVergleich(
                new PosNumberPrintStructure(Positions, _dp.PrintOgUnited),
                new PrintLayoutData(this, Project, Positions, Config, 
                    _dp, Cs.GetMaxPreisReportValue()), 
                _dp, 
                Resource
            );
        }

        protected override void FilterPositions()
        {
            var tmpPositions = new PositionCollection();
            foreach (var pos in Positions)
            {
                var pt = Dc.Ptm.GetPositionstext(Project, pos, Ae, false);
                if (pt != null)
                {
                    // A position is kept if any one of the three gap counts is positive; positions
                    // for which no positions text is found are dropped.
                    if (pt.GetContentObject(pos.ContentId).BieterlueckenCount > 0 ||
                        pt.GetContentObject(pos.ContentId).OptionalBieterlueckenCount > 0 ||
                        pt.GetContentObject(pos.ContentId).AusschreiberBieterlueckenCount > 0)
                        tmpPositions.Add(pos);
                }
            }
            Positions = tmpPositions;
            Structure.Unstructured = true;
        }

        protected override void AfterInitPositions()
        {
            base.AfterInitPositions();
            BieterLueckenData = new List<BieterLueckenVergleichPositionData>();

            #region read texts

            // One document server instance is shared by every AddLuecke call in the loop.
            var rtd = new RichEditDocumentServer();
            SortedDictionary<string, PositionCollection> ogPositions = null;
            // ogPositions stays null unless OG-united printing is on, and AddLuecke then receives
            // null.
            if (_dp.PrintOgUnited)
            {
                ogPositions = Project.Positions.GetUnitedOgPosDictionary();
            }
            foreach (var pd in PositionsPrint)
            {
                // Print entries whose position is not a LeistungsPosition produce no gap data.
                if (Positions[pd.PosIndex] is not LeistungsPosition position)
                    continue;
                // Only these three gap types are collected, so the final else branch below is not
                // reached for items of this list.
                var lueckenList = position.Positionsluecken.Where(pl => pl.Typ == LueckenType.Ab || pl.Typ == LueckenType.Bl || pl.Typ == LueckenType.Bo).ToList();
                if (lueckenList.Count == 0)
                    continue;
                // The counters restart at zero for each position, so numbering is per position and
                // per gap type.
                int ausschreiberStichwortluecke = 0;
                int bieterluecke = 0;
                int optPositionsluecke = 0;
                // Direct cast of the same Dp object that _dp holds; it throws InvalidCastException
                // rather than yielding null.
                var dpBlv = (DruckParamsPositionLvBieterLueckenVergleich) Dp;

                foreach (var pLuecke in lueckenList)
                {
                    var luecke = new BieterLueckenVergleichPositionData(pd.Id);

                    if (pLuecke.Typ == LueckenType.Ab)
                    {
                        luecke.AddLuecke(
                            ref ausschreiberStichwortluecke, position, pLuecke, Cs, ogPositions, 
                            Msp.CalcGroup, rtd, Resource, dpBlv, Ae
                            );
                    }
                    else if (pLuecke.Typ == LueckenType.Bl)
                    {
                        luecke.AddLuecke(
                            ref bieterluecke, position, pLuecke, Cs, ogPositions, 
                            Msp.CalcGroup, rtd, Resource, dpBlv, Ae);
                    }
                    else if (pLuecke.Typ == LueckenType.Bo)
                    {
                        luecke.AddLuecke(
                            ref optPositionsluecke, position, pLuecke, Cs, ogPositions, 
                            Msp.CalcGroup, rtd, Resource, dpBlv, Ae);
                    }
                    else
                    {
                        continue;
                    }
                    // Reached only for the three handled types, after AddLuecke has filled the
                    // entry.
                    BieterLueckenData.Add(luecke);
                }
            }

            #endregion
        }
    }
}
