using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Baukoordination.DataTypes;
using DevExpress.XtraReports.UI;
using DevExpress.XtraRichEdit.Utils;
using LanbeVio.Reporting;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.Reporting.MainReports;
using LanbeVio.Config.Output;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace Baukoordination.Reporting
{
    public class ReportHandlerSiGe : ReportHandler
    {
        /// <summary>
        /// The data control is handed to the base handler and later passed on as Dc to the report
        /// parameters.
        /// </summary>
        public ReportHandlerSiGe(LanbeVio.DataControl dc) : base(dc)
        {
        }

        /// <summary>
        /// Print SiGe Massnahmenplan - supports both local and future reports
        /// </summary>
        /// <param name="printType">SiGe Local or Future report</param>
        public void PrintSiGeMassnahmenplan(SiGeClass siGe, SiGeItemProjektCollection posCol, SiGeBauteilCollection bauteile, string deckblattPath, SiGePrintType printType,
            DruckParamsPositionSiGeMassnahmen dp, AvaError ae)
        {
            // Show positions
            List<SiGeItemProjekt> siGeList;
            // The united mode takes precedence over grouping. Passing null instead of the
            // selection means positions from all Bauteile are merged.
            if (dp.PrintBauteileUnited)
            {
                // all positions in one group
                siGeList = LogicSiGeItemProjekt.GetUnitedSiGeList(posCol, dp.PrintOnlySelectedBauteile ? dp.SelectedBauteile : null).GetListBySortId();
            }
            else
            // group by Bauteil
            if (dp.PrintOnlySelectedBauteile)
            {
                // selected Bauteile only
                if (dp.SelectedBauteile.Count > 0)
                {
                    // An empty selection yields an empty list, not all positions.
                    siGeList = LogicSiGeItemProjekt.GetBauteilList(posCol, dp.SelectedBauteile).GetListBySortId();
                }
                else
                {
                    // noting is selected
                    siGeList = [];
                }
            }
            else
            {
                // Grouping by Bauteil is used only when at least one position has a Bauteil.
                // Otherwise every position would be dropped by the filter below, so the plain
                // SortId list is used instead.
                if (bauteile != null && bauteile.Count > 0 && posCol.Any(p => p.Bauteil != null))
                {
                    // all Bauteile are printed
                    // result = list of SiGeItemProjekt separated by Bauteil, positions sorted by SortId
                    siGeList = [];
                    foreach (SiGeBauteil bt in bauteile)
                    {
                        // Groups follow the order of the Bauteil collection, and positions within
                        // a group follow SortId. Positions whose Bauteil is not in the collection,
                        // or is null, are not added.
                        foreach (SiGeItemProjekt pos in posCol.GetListBySortId().Where(x => x.Bauteil == bt))
                        {
                            siGeList.Add(pos);
                        }
                    }
                }
                else
                {
                    // Bauteil not assigned for all positions, print all positions by their SortId
                    siGeList = posCol.GetListBySortId();
                }
            }

            PositionReportParamsSiGe param = new PositionReportParamsSiGe(Dc, siGeList, dp, ae);
            PositionReportDataSiGePositions data = new PositionReportDataSiGePositions(param, printType);

            data.InitPositions();
            // On an error the method stops before layout, so CurrentReport keeps its previous
            // report.
            if (!ae.IsSuccessful(true))
            {
                return;
            }

            data.InitLayout();

            // overwrite headers with bauvorhaben, if custom headers are not used
            if (string.IsNullOrEmpty(param.HeaderInfo.Kopfzeile1))
            {
                // The project name is used only when no custom first header line is set.
                data.Header1 = siGe.Kenndaten.Bauvorhaben;
            }
            if (string.IsNullOrEmpty(param.HeaderInfo.Kopfzeile2))
            {
                // The title depends on the print type, so the local and future plans get different
                // headers.
                data.Header2 = data.Resource.GetSiGeTitle(printType);
            }

            ReportSingle report = CreateReport(new ReportPositionSiGeMassnahmen(data));

            // Deckblatt einfügen
            if (dp.PrintDeckblatt && File.Exists(deckblattPath))
            {
                // The cover document is inserted at the start so it comes before the positions. A
                // missing file is skipped without an error.
                report.InsertDocX(deckblattPath, 0, 0);
            }

            report.FinalizeReport();
            CurrentReport = report;
        }

        public void PrintSiGePruefliste(SiGeClass siGe, SiGeItemProjektCollection posCol, SiGeBauteilCollection bauteilCol, SiGePrintType printType, DruckParamsPositionSiGePruefliste dp, AvaError ae)
        {
            // Show positions
            List<SiGeItemProjekt> itemList;
            if (dp.PrintBauteileUnited)
            {
                // all positions in one group
                itemList = LogicSiGeItemProjekt.GetUnitedSiGeList(posCol, dp.PrintOnlySelectedBauteile ? dp.SelectedBauteile : null).GetListBySortId();
            }
            else
            // group by Bauteil
            if (dp.PrintOnlySelectedBauteile && dp.SelectedBauteile.Count > 0)
            {
                // selected Bauteile only
                itemList = LogicSiGeItemProjekt.GetBauteilList(posCol, dp.SelectedBauteile).GetListBySortId();
            }
            else 
            if (bauteilCol != null && bauteilCol.Count > 0 && posCol.Any(p => p.Bauteil != null))
            {
                // all Bauteile are printed
                // result = list of SiGeItemProjekt separated by Bauteil, positions sorted by SortId
                itemList = [];
                // Groups follow the order of bauteilCol, and positions within a group follow
                // SortId. Positions with no Bauteil, or with a Bauteil outside bauteilCol, are not
                // added.
                foreach (SiGeBauteil bt in bauteilCol)
                {
                    foreach (SiGeItemProjekt pos in posCol.GetListBySortId().Where(x => x.Bauteil == bt))
                    {
                        itemList.Add(pos);
                    }
                }
            }
            else
            {
                // Bauteil not assigned for all positions, print all positions by their SortId
                itemList = posCol.GetListBySortId();
            }

            PositionReportParamsSiGe param = new PositionReportParamsSiGe(Dc, itemList, dp, ae);
            PositionReportDataSiGePositions data = new PositionReportDataSiGePositions(param, printType);
            // overwrite headers with bauvorhaben, if custom headers are not used
            if (string.IsNullOrEmpty(param.HeaderInfo.Kopfzeile1))
            {
                // The project name is used only when no custom first header line is set. Here it
                // is assigned before InitPositions runs.
                data.Header1 = siGe.Kenndaten.Bauvorhaben;
            }

            data.InitPositions();
            // On an error the method stops before layout, so CurrentReport keeps its previous
            // report.
            if (!ae.IsSuccessful(true))
            {
                return;
            }

            data.InitLayout();

            // overwrite headers with bauvorhaben, if custom headers are not used
            if (string.IsNullOrEmpty(param.HeaderInfo.Kopfzeile2))
            {
                // Local and EGV share one title. Any other print type throws instead of printing
                // without a title.
                data.Header2 = printType switch
                {
                    SiGePrintType.Local => data.Resource.GetString("Title_SiGePruefliste", PrintResourceLanguage.First),
                    SiGePrintType.EGV => data.Resource.GetString("Title_SiGePruefliste", PrintResourceLanguage.First),
                    SiGePrintType.Future => data.Resource.GetString("Title_SiGePrueflisteFuture", PrintResourceLanguage.First),
                    _ => throw new ArgumentOutOfRangeException(nameof(printType), printType, null)
                };
            }

            ReportSiGePruefliste report = new ReportSiGePruefliste(data);
            report.InitializeReport();
            report.CreateDocument();
            report.FinalizeReport();

            // Errors recorded while the document is built also leave CurrentReport unchanged.
            if (!ae.IsSuccessful(true))
            {
                return;
            }

            CurrentReport = report;
        }

    }
}
