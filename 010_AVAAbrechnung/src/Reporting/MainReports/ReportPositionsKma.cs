/*
 * Builds the printed positions report for the Kostenmengenauswertung on top of
 * ReportPositionsBase, which calls the overrides here to fill the page header, table header, each
 * detail line and the report footer. The header prints the title plus one line summarising the
 * KmaSettings. Each detail line adds the optional Az, Lz and Akz columns, widens the Stichwort
 * label, and adds an optional quantity/unit subreport and a price label. Two BeforePrint handlers
 * look up the current position by base.Id in _data.PositionsPrint and restyle or resize the line
 * depending on whether it is a sum line.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using LanbeVio.Config.Datatypes;
using LanbeVio.Reporting;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.MainReports;
using LanbeVio.Reporting.SubReports;
using AVAAbrechnung.KostenMengen;
using AVAAbrechnung.Reporting.DataTypes;
using AVAAbrechnung.Reporting.Layout;
using AVAAbrechnung.Reporting.ReportData;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Reporting.MainReports
{
    /// <summary>
    /// Adds the Kma-specific columns, settings text and sum-line styling to the shared position
    /// report.
    /// </summary>
    public sealed class ReportPositionsKma : ReportPositionsBase
    {
        /// <summary>
        /// Typed reference to the same data object given to the base; it supplies the settings, the
        /// quantity rows and the per-position lookup used while printing.
        /// </summary>
        private PositionReportDataKma _data;

        /// <summary>
        /// The same object as the base Layout, cast once so the Kma column widths, fonts and flags
        /// can be read without casting each time.
        /// </summary>
        private readonly LayoutParamsPositionKma _layout;

        public ReportPositionsKma(PositionReportDataKma data) : base(data)
        {
            _data = data;
            // The report data's InitLayout builds a LayoutParamsPositionKma.
            _layout = (LayoutParamsPositionKma)Layout;
        }

        protected override void InitReportFields()
        {
            // The base runs first, so the Name set below replaces any name it assigns.
            base.InitReportFields();

            //Name
            Name = Resource.GetString("Title_Kostenmengenauswertung");
        }

        protected override void InitHeader(GroupHeaderBand groupHeader)
        {
            // The title starts below two standard lines and three spacings, e.g. line height 40
            // and SpacingY 5 give offsetY 95.
            int offsetY = 2 * _layout.HeightStandardLine + 3 * _layout.SpacingY;

            // title
            var lblTitle = InitHeaderFooterLabelStatic(Resource.GetString("Title_Kostenmengenauswertung"), new Point(0, offsetY), Layout.WorkspaceWidth);
            PageHeader.Controls.Add(lblTitle);
            // Moves the settings label one standard line below the title.
            offsetY += Layout.HeightStandardLine;

            // settings
            var lblKmaSettings = InitHeaderFooterLabelStatic(GetKmSettingPrintString(), new Point(0, offsetY), _layout.WorkspaceWidth);
            PageHeader.Controls.AddRange(new XRControl[] { lblKmaSettings });
        }

        /// <summary>
        /// Starts with a single sort description, then appends each active option prefixed with ",
        /// ", and ends with " - " plus the sums-only text. For example, first rank Az with
        /// NoRounding and OnlySums set, and Nachlass/Aufschlag considered, gives "&lt;NachAz&gt;,
        /// &lt;KeineRundung&gt; - &lt;NurSummen&gt;". First() throws if SortRanks is empty. If the
        /// rank matches none of the four cases, no sort text is written and the string can begin
        /// with ", ".
        /// </summary>
        private string GetKmSettingPrintString()
        {
            StringBuilder sbKmSettings = new StringBuilder();
            KmaSettings ks = _data.Ks;
            KmSortRank rank = ks.SortRanks.First();

            // Sorting by AmBl takes precedence over the first sort rank.
            if (ks.SortByAmBl)
            {
                sbKmSettings.Append(Resource.GetString("Kma_NachAmBl"));
            }
            else if (rank == KmSortRank.PosNumber)
            {
                sbKmSettings.Append(Resource.GetString("Kma_NachPositionsnummer"));
            }
            else if (rank == KmSortRank.Akz)
            {
                sbKmSettings.Append(Resource.GetString("Kma_NachAkz"));
            }
            else if (rank == KmSortRank.Az)
            {
                sbKmSettings.Append(Resource.GetString("Kma_NachAz"));
            }
            else if (rank == KmSortRank.Lz)
            {
                sbKmSettings.Append(Resource.GetString("Kma_NachLz"));
            }

            if (ks.NoRounding)
            {
                sbKmSettings.Append(", ");
                sbKmSettings.Append(Resource.GetString("Kma_KeineRundung"));
            }

            // This option is printed when the flag is off, not when it is on.
            if (!ks.ConsiderNachlassAufschlag)
            {
                sbKmSettings.Append(", ");
                sbKmSettings.Append(Resource.GetString("Kma_OhneNachlassAufschlag"));
            }

            if (ks.ConsiderPreisumrechnung)
            {
                sbKmSettings.Append(", ");
                sbKmSettings.Append(Resource.GetString("Kma_InklusivePreisumrechnung"));
            }
            
            if (ks.IncludeEinzelrechnungen)
            {
                sbKmSettings.Append(", ");
                sbKmSettings.Append(Resource.GetString("Kma_MitEinzelrechnungen"));
            }

            // Exclusive regie positions win over included ones, so at most one of the two texts
            // appears.
            if (ks.ExclusiveRegiepositionen)
            {
                sbKmSettings.Append(", ");
                sbKmSettings.Append(Resource.GetString("Kma_NurRegiepositionen"));
            }
            else if (ks.IncludeRegiepositionen)
            {
                sbKmSettings.Append(", ");
                sbKmSettings.Append(Resource.GetString("Kma_MitRegiepositionen"));
            }

            if (ks.OnlySums)
            {
                sbKmSettings.Append(" - ");
                sbKmSettings.Append(Resource.GetString("Kma_NurSummen"));
            }
            
            return sbKmSettings.ToString();
        }

        /// <summary>
        /// Header cells are added in the same left-to-right order as the detail line builds its
        /// controls. Az, Lz and Akz appear only when their width is non-zero, and the quantity/unit
        /// block appears only when its layout has a width.
        /// </summary>
        protected override void InitAdditionalTableHeaderCells(XRTableRow headerRow, XRTableRow headerRowL2)
        {
            if (_layout.LengthAz != 0)
            {
                InitTableHeaderCell(headerRow, _layout.LengthAz, Resource.GetString("ColHeader_KmaAz"), TextAlignment.MiddleLeft, false);
            }
            if (_layout.LengthLz != 0)
            {
                InitTableHeaderCell(headerRow, _layout.LengthLz, Resource.GetString("ColHeader_KmaLz"), TextAlignment.MiddleLeft, false);
            }
            if (_layout.LengthAkz != 0)
            {
                InitTableHeaderCell(headerRow, _layout.LengthAkz, Resource.GetString("ColHeader_KmaAkz"), TextAlignment.MiddleLeft, false);
            }

            InitTableHeaderCell(headerRow, _layout.LengthStichwort, Resource.GetString("ColHeader_Stichwort"), TextAlignment.MiddleLeft, false);
            
            if (_layout.MengeEinheitLayout.WorkspaceWidth != 0)
            {
                // One blank cell covers the Wgr and prefix widths, so the Menge heading sits over
                // the quantity column of the subreport.
                InitTableHeaderCell(headerRow, _layout.MengeEinheitLayout.LengthWgr + _layout.MengeEinheitLayout.LengthPrefix, "", TextAlignment.MiddleLeft, false);
                InitTableHeaderCell(headerRow, _layout.MengeEinheitLayout.LengthMenge, Resource.GetString("ColHeader_KmaMenge"), TextAlignment.MiddleRight, false);
                // Blank spacer cell matching the gap between quantity and unit.
                InitTableHeaderCell(headerRow, _layout.MengeEinheitLayout.SpacingMengeEinheit, "", TextAlignment.MiddleLeft, false);
                InitTableHeaderCell(headerRow, _layout.MengeEinheitLayout.LengthEinheit, Resource.GetString("ColHeader_KmaEH"), TextAlignment.MiddleLeft, false);
            }
            InitTableHeaderCell(headerRow, _layout.LengthPreis, Resource.GetString("ColHeader_KmaPreis"), TextAlignment.MiddleRight, false);
        }

        protected override List<SubBand> AddDetailContent(SubBand sbPosLine)
        {
            sbPosLine.BeforePrint += SbPosLineOnBeforePrint;

            // Any protected page-break format keeps a position line together on one page.
            sbPosLine.KeepTogether = _layout.PrintFormatUmbruch != PrintFormatGeschuetzterUmbruch.None;

            //Cell Stichwort
            var lblStichwort = GetStichwortLabelFromPosLineSubband(sbPosLine, false);

            if (lblStichwort != null)
            {
                // The Stichwort label ends where the price column starts and also covers the
                // quantity/unit block. For example, WorkspaceWidth 1000, Preis 150, quantity block
                // 300 and Stichwort 250 give Left 300 and Width 550.
                lblStichwort.Width = _layout.LengthStichwort + _layout.MengeEinheitLayout.WorkspaceWidth;
                lblStichwort.Left = _layout.WorkspaceWidth -
                                    _layout.LengthPreis -
                                    _layout.MengeEinheitLayout.WorkspaceWidth - _layout.LengthStichwort;
            }

            // The optional columns start directly after the full position number.
            CurrentXPosition = _layout.LengthFullPosNumber;

            if (_layout.LengthAz != 0)
            {
                var lblPosNumber = InitDynamicLabel(nameof(PositionDataKma.Az), new Size(_layout.LengthAz, _layout.HeightStandardLine), _layout.FontInfoPosNumber);
                lblPosNumber.Left = CurrentXPosition;
                sbPosLine.Controls.Add(lblPosNumber);
                CurrentXPosition += _layout.LengthAz;
            }

            if (_layout.LengthLz != 0)
            {
                var lblPosNumber = InitDynamicLabel(nameof(PositionDataKma.Lz), new Size(_layout.LengthLz, _layout.HeightStandardLine), _layout.FontInfoPosNumber);
                lblPosNumber.Left = CurrentXPosition;
                sbPosLine.Controls.Add(lblPosNumber);
                CurrentXPosition += _layout.LengthLz;
            }

            if (_layout.LengthAkz != 0)
            {
                var lblPosNumber = InitDynamicLabel(nameof(PositionDataKma.Akz), new Size(_layout.LengthAkz, _layout.HeightStandardLine), _layout.FontInfoPosNumber);
                lblPosNumber.Left = CurrentXPosition;
                sbPosLine.Controls.Add(lblPosNumber);
                CurrentXPosition += _layout.LengthAkz;
            }

            CurrentYPosition += Layout.HeightStandardLine + Layout.SpacingY;

            if (_layout.PrintMenge)
            {
                // menge
                if (lblStichwort != null)
                {
                    // When quantities are printed, the Stichwort label gives up the subreport's
                    // page width so the two do not overlap.
                    lblStichwort.Width -= _layout.MengeEinheitLayout.PageWidth;
                }

                // Places the subreport immediately left of the price column.
                int menXOffs = Layout.WorkspaceWidth - _layout.MengeEinheitLayout.PageWidth - _layout.LengthPreis;

                var repSubMengeEinheit = new ReportMengeEinheit(AvaRp, Resource, Ae, _layout.MengeEinheitLayout)
                {
                    DataSource = _data.MengeEinheit.Values.ToList()
                };
                repSubMengeEinheit.InitializeReport();

                var xrsMengeEinheit = AvaReport.InitSubReport(repSubMengeEinheit, sbPosLine.Controls);
                xrsMengeEinheit.ParameterBindings.Add(new ParameterBinding("PosId", Id));
                xrsMengeEinheit.Left = menXOffs;
                xrsMengeEinheit.Top = Layout.SpacingY;
            }

            // prices
            CurrentXPosition = _layout.WorkspaceWidth - _layout.LengthPreis;

            var lblPreis = InitDynamicLabel(nameof(PositionDataKma.Preis), new Size(_layout.LengthPreis, _layout.HeightStandardLine), _layout.FontInfoPreis, TextAlignment.MiddleRight);
            // Sum lines need a different font, so the style is chosen per row at print time.
            lblPreis.BeforePrint += LabelPreisOnBeforePrint;
            lblPreis.Left = CurrentXPosition;
            sbPosLine.Controls.Add(lblPreis);

            return new List<SubBand>();
        }

        /// <summary>
        /// Reads the current position id from the base Id parameter and looks it up in
        /// PositionsPrint. A PositionDataKma entry gets the sum font and colour if it is a sum
        /// line, and the price font and colour otherwise. Both branches are needed because the same
        /// label prints every row, so a sum style would otherwise carry over to the rows that
        /// follow.
        /// </summary>
        private void LabelPreisOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int lvId = (int)base.Id.Value;

            if (sender is XRLabel lbl)
            {
                if (_data.PositionsPrint[lvId] is PositionDataKma kmp)
                {
                    if (kmp.IsSumLine)
                    {
                        lbl.Font = new DevExpress.Drawing.DXFont(_layout.FontInfoSumme.Font.FontValue.Name, _layout.FontInfoSumme.Font.FontValue.Size);
                        lbl.ForeColor = _layout.FontInfoSumme.Color;
                    }
                    else
                    {
                        lbl.Font = new DevExpress.Drawing.DXFont(_layout.FontInfoPreis.Font.FontValue.Name, _layout.FontInfoPreis.Font.FontValue.Size);
                        lbl.ForeColor = _layout.FontInfoPreis.Color;
                    }
                }
            }
        }

        /// <summary>
        /// Resizes the detail band per row. On a sum line, controls move down by SpacingY, the band
        /// gets HeightSumLine, and, if positions are printed, solid lines are drawn at SpacingY/2
        /// and Height - SpacingY (e.g. 60 and 10 give 5 and 50). Ordinary lines reset controls to
        /// Top 0, use HeightContentLine and remove the lines a preceding sum row added.
        /// </summary>
        private void SbPosLineOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int lvId = (int)base.Id.Value;

            if (sender is SubBand detailReport)
            {
                if (_data.PositionsPrint[lvId] is PositionDataKma kmp)
                {
                    if (kmp.IsSumLine)
                    {
                        foreach (XRControl ctrl in detailReport.Controls)
                        {
                            ctrl.Top = _layout.SpacingY;
                        }
                        detailReport.Height = _layout.HeightSumLine;

                        if (_layout.PrintPositionen)
                        {
                            XRLine lineTop = AvaReport.InitSolidLine(_layout.SpacingY / 2, Layout.WorkspaceWidth);
                            detailReport.Controls.Add(lineTop);

                            XRLine lineBottom = AvaReport.InitSolidLine(detailReport.Height - _layout.SpacingY, Layout.WorkspaceWidth);
                            detailReport.Controls.Add(lineBottom);
                        }
                        
                    }
                    else
                    {
                        foreach (XRControl ctrl in detailReport.Controls)
                        {
                            ctrl.Top = 0;
                        }

                        detailReport.Height = _layout.HeightContentLine;

                        // ToList copies the lines first, because removing from Controls while
                        // enumerating it would change the collection during iteration.
                        foreach (XRLine xrLine in detailReport.Controls.OfType<XRLine>().ToList())
                        {
                            detailReport.Controls.Remove(xrLine);
                        }
                    }
                }
            }
        }

        protected override void AddContentToReportFooter(ReportFooterBand reportFooter)
        {
            // Without PrintSummen, the report footer stays empty.
            if (!_layout.PrintSummen) return;

            // The caption is right-aligned and ends SpacingX before the price column, so it reads
            // directly against the total.
            reportFooter.Controls.Add(InitStaticLabel(Resource.GetString("Kma_Gesamtpreis"), 
                new Size(_layout.WorkspaceWidth - _layout.LengthPreis - _layout.SpacingX, _layout.HeightSumLine), 
                _layout.FontInfo, TextAlignment.MiddleRight));

            // Bound to the Gesamtpreis field and drawn in the sum font within the price column.
            var lblPreis = InitDynamicLabel("Gesamtpreis", new Size(_layout.LengthPreis, _layout.HeightSumLine), _layout.FontInfoSumme, TextAlignment.MiddleRight);

            lblPreis.Left = _layout.WorkspaceWidth - _layout.LengthPreis;

            reportFooter.Controls.Add(lblPreis);
        }
    }
}
