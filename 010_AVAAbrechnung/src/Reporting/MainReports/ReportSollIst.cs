/*
 * Builds a DevExpress report that sets Soll and Ist quantities and amounts side by side for each
 * position, with a sections overview in the footer. Every label is placed by the cursor fields
 * _currentXPosition and _currentYPosition, which the overridden InitStaticLabel and
 * InitDynamicLabel read, so each builder method sets the cursor before it creates a control. Each
 * optional column appears only when its layout width is non-zero. Header cells and detail labels
 * are added in the same column order so they line up. BeforePrint handlers look up the current row
 * through Id to hide rows, colour backgrounds and pick fonts, and the footer overview is rebuilt
 * from _data when it prints.
 */
using LanbeVio.DataTypes.Pos.Enums;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using LanbeVio.Config.Datatypes;
using LanbeVio.Reporting;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.MainReports;
using LanbeVio.Reporting.ReportData;
using AVAAbrechnung.Reporting.DataTypes;
using AVAAbrechnung.Reporting.Layout;
using AVAAbrechnung.Reporting.ReportData;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Reporting.MainReports
{
    [DesignerCategory("")]
    public sealed class ReportSollIst : LanbeVio.Reporting.MainReports.ReportPositionsBase
    {
        #region Felder

        /// <summary>
        /// Shared placement cursor in report units. It is not a parameter of the label factories,
        /// so any caller must set both coordinates before calling InitStaticLabel or
        /// InitDynamicLabel, or the label inherits the previous section's position.
        /// </summary>
        private int _currentXPosition;
        private int _currentYPosition;

        /// <summary>
        /// Typed view of the base class's Layout object, set once in the constructor; it holds all
        /// widths, flags, fonts and colours this report reads.
        /// </summary>
        private readonly LayoutParamsPositionSollIst _layout;
        private readonly PositionReportDataSollIst _data;

        #endregion

        #region Konstruktoren

        public ReportSollIst(PositionReportDataSollIst data): base(data)
        {
            // The cast runs after the base constructor has set Layout, and it throws if that
            // layout is not a LayoutParamsPositionSollIst.
            _layout = (LayoutParamsPositionSollIst)Layout;
            // This is written onto the shared layout instance after the base constructor has run,
            // so only code that reads the layout from now on sees DeactivateLayout.
            _layout.PrintFormatUmbruch = PrintFormatGeschuetzterUmbruch.DeactivateLayout;
            _data = data;
        }

        #endregion

        #region Methoden

        /// <summary>
        /// The new instance reuses the same _data object rather than a copy, so both reports read
        /// the same positions and overview.
        /// </summary>
        public override ReportSingle Generate() => new ReportSollIst(_data);

        /// <summary>
        /// The order matters: InitializeReport builds the bands and controls, and CreateDocument
        /// then lays them out into pages.
        /// </summary>
        public override void GenerateReport()
        {
            InitializeReport();
            CreateDocument();
        }        

        protected override void InitReportFields()
        {
            base.InitReportFields();
            // Set after the base initialisation so the localised title replaces whatever name the
            // base assigned.
            Name = Resource.GetString("Title_SollIstVergleich", PrintResourceLanguage.First);
        }

        protected override void InitGroupHeaderPreSection(GroupHeaderBand groupHeaderOnce)
        {
            #region LV-Titel

            // The left column holds the title across the full width, then the period and order
            // lines at half width, stacked one standard line apart.
            _currentXPosition = 0;
            groupHeaderOnce.Controls.Add(
                InitStaticLabel(Resource.GetString("Title_SollIstVergleich", PrintResourceLanguage.First),
                                new Size(_layout.WorkspaceWidth,_layout.HeightStandardLine),
                                _layout.FontInfo, TextAlignment.MiddleLeft));

            // With HeightStandardLine 50 and SpacingY 10, the period line sits at Y 60 and the
            // order line at Y 110.
            _currentYPosition = _layout.HeightStandardLine + _layout.SpacingY;
            groupHeaderOnce.Controls.Add(
                InitDynamicLabel("AbrechnungszeitraumTitle",
                                 new Size(_layout.WorkspaceWidth / 2, _layout.HeightStandardLine),
                                _layout.FontInfo, TextAlignment.MiddleLeft));

            _currentYPosition += _layout.HeightStandardLine;
            groupHeaderOnce.Controls.Add(
                InitDynamicLabel("AuftragTitle",
                                 new Size(_layout.WorkspaceWidth / 2, _layout.HeightStandardLine),
                                 _layout.FontInfo, TextAlignment.MiddleLeft));

            #endregion

            #region Schwellwert

            // The right column starts at half the width. Y starts at SpacingY and each optional
            // line adds one line height before it is placed, so the first right-hand line shares a
            // row with the period line (Y 60 in the example above).
            _currentXPosition = _layout.WorkspaceWidth / 2;
            _currentYPosition = _layout.SpacingY;

            // The threshold line is printed only while the threshold filter is active. Without it,
            // a sort label moves up into that first right-hand row.
            if (_layout.SchwellfilterActive)
            {                
                _currentYPosition += _layout.HeightStandardLine;
                groupHeaderOnce.Controls.Add(
                    InitDynamicLabel("SchwellwertTitle",
                                     new Size(_layout.WorkspaceWidth / 2, _layout.HeightStandardLine),
                                     _layout.FontInfo, TextAlignment.MiddleRight));
            }

            #endregion

            #region Sortierung

            if (_layout.SortPositionsByDifferenz)
            {
                _currentYPosition += _layout.HeightStandardLine;
                groupHeaderOnce.Controls.Add(
                    InitStaticLabel(Resource.GetString("SollIst_SortByDifferenz", PrintResourceLanguage.First),
                                new Size(_layout.WorkspaceWidth / 2, _layout.HeightStandardLine),
                                _layout.FontInfo, TextAlignment.MiddleRight));
                // The early return means only one sort caption is printed: if both sort flags are
                // set, the Differenz caption wins and the Ist caption is skipped.
                return;                
            }
        
            if (_layout.SortPositionsByIstPercent)
            {
                _currentYPosition += _layout.HeightStandardLine;
                groupHeaderOnce.Controls.Add(
                    InitStaticLabel(Resource.GetString("SollIst_SortByIstBetrag", PrintResourceLanguage.First),
                                new Size(_layout.WorkspaceWidth / 2, _layout.HeightStandardLine),
                                _layout.FontInfo, TextAlignment.MiddleRight));
            }

            #endregion
        }

        /// <summary>
        /// Adds header cells in exactly the order AddDetailContent adds its labels, each gated on
        /// the same width or flag, so the columns stay aligned. A column is added here and in the
        /// detail, or in neither.
        /// </summary>
        protected override void InitAdditionalTableHeaderCells(XRTableRow headerRow, XRTableRow headerRowL2)
        {
            #region Menge

            InitTableHeaderCell(headerRow, _layout.LengthStichwort, Resource.GetString("ColHeader_Stichwort", PrintResourceLanguage.First));

            // When the estimated column is also shown, this column gets the "original" caption so
            // the two Soll quantities can be told apart.
            if (_layout.LengthSollMenge != 0)
                InitTableHeaderCell(headerRow, _layout.LengthSollMenge, _layout.LengthSollMengeEstimated != 0
                                                                        ? Resource.GetString("ColHeader_SollMengeOriginal", PrintResourceLanguage.First)
                                                                        : Resource.GetString("ColHeader_SollMenge", PrintResourceLanguage.First), TextAlignment.MiddleRight);

            if (_layout.LengthSollMengeEstimated != 0)
                InitTableHeaderCell(headerRow, _layout.LengthSollMengeEstimated, Resource.GetString("ColHeader_SollMengeEstimated", PrintResourceLanguage.First), TextAlignment.MiddleRight);

            if (_layout.PrintPositionen)
            {
                // While positions are printed, four cells mirror the quantity subreport's internal
                // layout: a blank cell over its Wgr and prefix area, the quantity, a blank spacer
                // and the unit.
                InitTableHeaderCell(headerRow, _layout.MengeEinheitIst.LengthWgr + _layout.MengeEinheitIst.LengthPrefix, "");
                InitTableHeaderCell(headerRow, _layout.MengeEinheitIst.LengthMenge, 
                    Resource.GetString("ColHeader_IstMenge", PrintResourceLanguage.First), TextAlignment.MiddleRight); 
                InitTableHeaderCell(headerRow, _layout.MengeEinheitIst.SpacingMengeEinheit, "");
                InitTableHeaderCell(headerRow, _layout.MengeEinheitIst.LengthEinheit,
                    Resource.GetString("ColHeader_EH", PrintResourceLanguage.First));
            }

            if (_layout.LengthIstMengePercent !=0)
                InitTableHeaderCell(headerRow, _layout.LengthIstMengePercent, Resource.GetString("ColHeader_IstPercent", PrintResourceLanguage.First), TextAlignment.MiddleRight);

            #endregion

            #region Preis

            if (_layout.LengthEinheitspreis !=0)
                InitTableHeaderCell(headerRow, _layout.LengthEinheitspreis, Resource.GetString("ColHeader_Einheitspreis", PrintResourceLanguage.First), TextAlignment.MiddleRight);

            if (_layout.LengthSollBetrag != 0)
                InitTableHeaderCell(headerRow, _layout.LengthSollBetrag, Resource.GetString("ColHeader_SollBetrag", PrintResourceLanguage.First), TextAlignment.MiddleRight);

            if (_layout.LengthIstBetrag != 0)
                InitTableHeaderCell(headerRow, _layout.LengthIstBetrag, Resource.GetString("ColHeader_IstBetrag", PrintResourceLanguage.First), TextAlignment.MiddleRight);
            
            if (_layout.LengthDifferenzBetrag != 0)
                InitTableHeaderCell(headerRow, _layout.LengthDifferenzBetrag,Resource.GetString("ColHeader_DifferenzBetrag", PrintResourceLanguage.First), TextAlignment.MiddleRight);

            if (_layout.LengthDifferenzBetragGesamtPercent !=0)
                InitTableHeaderCell(headerRow, _layout.LengthDifferenzBetragGesamtPercent, Resource.GetString("ColHeader_DifferenzBetragGesamtPercent", PrintResourceLanguage.First), TextAlignment.MiddleRight);

            #endregion
        }

        /// <summary>
        /// Builds the fixed-height position line from left to right, advancing _currentXPosition by
        /// each column's width as it goes. It returns extra sub-bands, currently only the Akz/OG
        /// quantity band, which the caller prints under the line.
        /// </summary>
        protected override List<SubBand> AddDetailContent(SubBand sbPosLine)
        {
            var subBands = new List<SubBand>();
            // Row filtering and background colours are applied per row in SbPosLineOnBeforePrint.
            sbPosLine.BeforePrint += SbPosLineOnBeforePrint;

            _currentYPosition = 0;
            // Controls already on the line cannot grow, so the row keeps HeightContentLine and the
            // panel and labels added below stay aligned with it.
            foreach (XRControl item in sbPosLine.Controls)
                item.CanGrow = false;            
            // The first added column starts to the right of the Stichwort and full position-number
            // widths.
            _currentXPosition = _layout.LengthStichwort + _layout.LengthFullPosNumber;

            if (_layout.LengthSollMenge != 0)
            {
                sbPosLine.Controls.Add(InitDynamicLabel("SollMenge", 
                    new Size(_layout.LengthSollMenge, _layout.HeightContentLine),
                    _layout.FontInfoSollMenge, 
                    TextAlignment.MiddleRight));
                _currentXPosition += _layout.LengthSollMenge;
            }

            if (_layout.LengthSollMengeEstimated != 0)
            {
                sbPosLine.Controls.Add(InitDynamicLabel("SollMengeEstimated",
                    new Size(_layout.LengthSollMengeEstimated,_layout.HeightContentLine),
                     _layout.FontInfoSollMenge,
                     TextAlignment.MiddleRight));
                _currentXPosition += _layout.LengthSollMengeEstimated;
            }

            if(_layout.PrintPositionen)
            {
                #region Einheiten

                // With Dpi 254 the coordinates are tenths of a millimetre. The panel sits behind
                // the quantity subreport area so that area can be coloured per row, because the
                // line's own back colour is covered there.
                var bgPanel = new XRPanel()
                {
                    Dpi = 254f,
                    Name = "PanelMengeEinheitBg",
                    LeftF = _currentXPosition,
                    TopF = 0,
                    WidthF = _layout.MengeEinheitIst.WorkspaceWidth,
                    HeightF = _layout.HeightContentLine,
                    BorderWidth = 0, CanGrow = false, CanShrink = false
                };
                sbPosLine.Controls.Add(bgPanel);

                // The subreport gets every MengeEinheit entry as its data source, and the PosId
                // parameter binding passes the current row's Id to it.
                var subReport = new LanbeVio.Reporting.SubReports.ReportMengeEinheit(_data.AvaRp, Resource, Ae, _layout.MengeEinheitIst)
                {
                    DataSource = _data.MengeEinheit.Values.ToList()
                };
                subReport.InitializeReport();
                // Set after InitializeReport so that it holds for the report as initialised,
                // keeping the subreport area printed even without data rows.
                subReport.ReportPrintOptions.PrintOnEmptyDataSource = true;

                var sr = LanbeVio.Reporting.AvaReport.InitSubReport(subReport, sbPosLine.Controls);
                sr.ParameterBindings.Add(new ParameterBinding("PosId", Id));
                sr.Left = _currentXPosition;
                // This handler repeats the group-level colour choice, but it does not check
                // PrintGroupHeadlines. bgColor starts as Empty on each row, so a colour from a
                // previous group line never carries over to a position row.
                sbPosLine.BeforePrint += (s, e) =>
                {
                    var type = _data.PositionsPrint[(int)Id.Value].Typ;
                    var bgColor = Color.Empty;

                    if (type == PosTyp.Hg && _layout.BgColorHg != Color.Empty)
                        bgColor = _layout.BgColorHg;
                    else if (type == PosTyp.Og && _layout.BgColorOg != Color.Empty)
                        bgColor = _layout.BgColorOg;
                    else if (type == PosTyp.Lg && _layout.BgColorLg != Color.Empty)
                        bgColor = _layout.BgColorLg;
                    else if (type == PosTyp.Ulg && _layout.BgColorUlg != Color.Empty)
                        bgColor = _layout.BgColorUlg;
                        
                    bgPanel.BackColor = bgColor;                    
                };
                

                #endregion

                #region Akz-Mengen und Og-Ext

                // The extra band is built only when Akz quantities are printed or OG lines use the
                // ShortWithMenge mode. It is laid out at the same X as the quantity subreport, so
                // its content lines up under it.
                if(_layout.PrintAkzMengen || _layout.PrintModeOg == PrintContentOGs.ShortWithMenge)
                {
                    var subSrMengeExt = LanbeVio.Reporting.AvaReport.InitTextSubBand();
                    var sourceMengeExt = new LanbeVio.Reporting.SubReports.ReportMengeEinheitOgExt(_data.AvaRp, Resource, Ae, _layout.MengeEinheitIst)
                    {
                        DataSource = _data.MengeEinheit.Values.ToList()
                    };
                    sourceMengeExt.InitializeReport();
                    var srMengeExt = LanbeVio.Reporting.AvaReport.InitSubReport(sourceMengeExt, sbPosLine.Controls);
                    srMengeExt.Name = "srMengeExt";
                    srMengeExt.ParameterBindings.Add(new ParameterBinding("PosId", Id));
                    srMengeExt.Left = _currentXPosition;

                    subSrMengeExt.Controls.Add(srMengeExt);

                    subBands.Add(subSrMengeExt);
                    // The band is suppressed per row when the current Id has no MengeEinheit
                    // entry.
                    subSrMengeExt.BeforePrint += SubExtendedOnBeforePrint;
                }

                #endregion

                // Advances past the whole quantity subreport width, not the sum of its header
                // cells.
                _currentXPosition += _layout.MengeEinheitIst.WorkspaceWidth;                
            }

            if (_layout.LengthIstMengePercent !=0)
            {
                var istPercent = InitDynamicLabel("IstPercent",
                                                  new Size(_layout.LengthIstMengePercent, _layout.HeightContentLine),
                                                  _layout.FontInfoDifferenzBetrag,
                                                  TextAlignment.MiddleRight);
                // The Ist percent shares the Differenz font handler, so it gets the same
                // under/over font colouring.
                istPercent.BeforePrint += LabelDifferenzbetragOnBeforePrint;
        
                sbPosLine.Controls.Add(istPercent);
                _currentXPosition += _layout.LengthIstMengePercent;
            }

            if (_layout.LengthEinheitspreis!= 0)
            {
                sbPosLine.Controls.Add(InitDynamicLabel("Einheitspreis",new Size(_layout.LengthEinheitspreis,_layout.HeightContentLine),
                                                          _layout.FontInfoEinheitspreis,TextAlignment.MiddleRight));
                _currentXPosition += _layout.LengthEinheitspreis;
            }

            // The Soll amount reuses the Soll quantity font.
            if (_layout.LengthSollBetrag !=0)
            {
                sbPosLine.Controls.Add(InitDynamicLabel("SollBetrag", new Size(_layout.LengthSollBetrag,_layout.HeightContentLine),
                                                          _layout.FontInfoSollMenge, TextAlignment.MiddleRight));
                _currentXPosition += _layout.LengthSollBetrag;
            }

            if (_layout.LengthIstBetrag != 0)
            {
                sbPosLine.Controls.Add(InitDynamicLabel("IstBetrag", new Size(_layout.LengthIstBetrag,_layout.HeightContentLine),
                                                          _layout.FontInfoIstMenge, TextAlignment.MiddleRight));
                _currentXPosition += _layout.LengthIstBetrag;
            }

            if (_layout.LengthDifferenzBetrag != 0)
            {
                var differenzBetrag = InitDynamicLabel("DifferenzBetrag", new Size(_layout.LengthDifferenzBetrag, _layout.HeightContentLine),
                                                  _layout.FontInfoDifferenzBetrag, TextAlignment.MiddleRight);
                differenzBetrag.BeforePrint += LabelDifferenzbetragOnBeforePrint;

                sbPosLine.Controls.Add(differenzBetrag);
                _currentXPosition += _layout.LengthDifferenzBetrag;
            }

            if (_layout.LengthDifferenzBetragGesamtPercent != 0)
            {
                var differenzBetragGesamtPercent = InitDynamicLabel("DifferenzBetragGesamtPercent", new Size(_layout.LengthDifferenzBetragGesamtPercent, _layout.HeightContentLine),
                                                  _layout.FontInfoDifferenzBetrag, TextAlignment.MiddleRight);
                differenzBetragGesamtPercent.BeforePrint += LabelDifferenzbetragOnBeforePrint;

                sbPosLine.Controls.Add(differenzBetragGesamtPercent);
                _currentXPosition += _layout.LengthDifferenzBetragGesamtPercent;
            }

            return subBands;
        }

        /// <summary>
        /// The title and the overview subreport go into GroupFooter. The title is placed at Y =
        /// HeightStandardLine and the subreport at HeightStandardLine + SpacingY.
        /// </summary>
        protected override void AddContentToReportFooter(ReportFooterBand rfb)
        {
            _currentYPosition = _layout.HeightStandardLine;
            _currentXPosition = 0;
            var subReportLabel = InitStaticLabel(_data.Resource.GetString("SollIst_UebersichtTitle", PrintResourceLanguage.First),
                            new Size(_layout.WorkspaceWidth,_layout.HeightStandardLine),_layout.FontInfo,TextAlignment.MiddleLeft);
            GroupFooter.Controls.Add(subReportLabel);

            // The sections report starts with a plain SectionReportData. Its real Soll/Ist content
            // is assigned in SrOverviewSollIstOnBeforePrint each time it prints.
            var sr = LanbeVio.Reporting.AvaReport.InitSubReport(
                new LanbeVio.Reporting.MainReports.ReportSections(new SectionReportData(_data), true, false), GroupFooter.Controls);
            sr.Left = 0;
            sr.Top = _layout.HeightStandardLine + _layout.SpacingY;
            sr.BeforePrint += SrOverviewSollIstOnBeforePrint;            
        }        

        #region Eventhandler

        /// <summary>
        /// Picks the font of a Differenz or percent label from the row's IstPercentValue. The
        /// handler returns without changes when the row is not a PositionDataSollIst, which covers
        /// group lines, or the sender is not a label.
        /// </summary>
        private void LabelDifferenzbetragOnBeforePrint(object sender, CancelEventArgs e)
        {
            if (!(_data.PositionsPrint[(int)Id.Value] is PositionDataSollIst posDataSollIst) ||
                !(sender is XRLabel label))
                return;

            #region Schriftgrad

            // A value of 0 or below, or exactly 100, gets the normal font. Strictly between 0 and
            // 100 gets the "Unter" font, for example 85, and above 100 gets the "Ueber" font, for
            // example 120.
            if (posDataSollIst.IstPercentValue <= 0 || 
                posDataSollIst.IstPercentValue == 100)
                LanbeVio.Reporting.AvaReport.UpdateFont(label, _layout.FontInfoDifferenzBetrag);
            else if (posDataSollIst.IstPercentValue < 100)
                LanbeVio.Reporting.AvaReport.UpdateFont(label, _layout.FontInfoDifferenzBetragUnter);
            else            
                LanbeVio.Reporting.AvaReport.UpdateFont(label, _layout.FontInfoDifferenzBetragUeber);

            #endregion
        }
        
        /// <summary>
        /// Decides per row whether the position line prints and which background it gets. The
        /// PosTyp comparisons rely on enum order: values up to UuuUlg are group lines and higher
        /// values are positions.
        /// </summary>
        private void SbPosLineOnBeforePrint(object sender, CancelEventArgs e)
        {
            var type = _data.PositionsPrint[(int)Id.Value].Typ;

            // Without group headlines, every group level is hidden. Later steps never set Cancel
            // back to false, so any cancelling rule wins.
            if (!_layout.PrintGroupHeadlines && type <= PosTyp.UuuUlg)
            {
                e.Cancel = true;
            }

            ((SubBand)sender).BackColor = Color.Empty;

            if (_layout.PrintGroupHeadlines)
            {
                // With group headlines, a level whose print flag is off is hidden first. Otherwise
                // its configured colour is applied; the reset to Empty just above keeps a colour
                // from leaking into following rows.
                if (!_layout.PrintHg && type == PosTyp.Hg)
                    e.Cancel = true;
                else if (!_layout.PrintOg && type == PosTyp.Og)
                    e.Cancel = true;
                else if (!_layout.PrintLg && type == PosTyp.Lg)
                    e.Cancel = true;
                else if (!_layout.PrintUlg && type == PosTyp.Ulg)
                    e.Cancel = true;
                else if (type == PosTyp.Hg && _layout.BgColorHg != Color.Empty)
                    ((SubBand)sender).BackColor = _layout.BgColorHg;
                else if (type == PosTyp.Og && _layout.BgColorOg != Color.Empty)
                    ((SubBand)sender).BackColor = _layout.BgColorOg;
                else if (type == PosTyp.Lg && _layout.BgColorLg != Color.Empty)
                    ((SubBand)sender).BackColor = _layout.BgColorLg;
                else if (type == PosTyp.Ulg && _layout.BgColorUlg != Color.Empty)
                    ((SubBand)sender).BackColor = _layout.BgColorUlg;
            }
            

            // Position rows are hidden when PrintPositionen is off, whatever the group settings.
            if(!_layout.PrintPositionen && 
                _data.PositionsPrint[(int)Id.Value].Typ > PosTyp.UuuUlg)
                e.Cancel = true;
        }

        /// <summary>
        /// Hides the extended quantity band for rows whose Id has no MengeEinheit entry, so no
        /// empty space is printed under them.
        /// </summary>
        private void SubExtendedOnBeforePrint(object sender, CancelEventArgs e)
        {
            if(!_data.MengeEinheit.ContainsKey((int)Id.Value))
                e.Cancel = true;
        }

        #endregion

        #region InitControl

        /// <summary>
        /// Wraps the base factory and moves the label to the shared cursor, which is how every
        /// section method positions its labels.
        /// </summary>
        protected override XRLabel InitStaticLabel(string caption, Size size, PrintFormatObject pfo,
            TextAlignment ta = TextAlignment.MiddleRight)
        {
            var label = base.InitStaticLabel(caption, size, pfo, ta);
                        label.Left = _currentXPosition;
            label.Top = _currentYPosition;
            return label;
        }

        protected override XRLabel InitDynamicLabel(string dataBindName, Size size, PrintFormatObject pfo,
            TextAlignment textAlignment = TextAlignment.MiddleRight)
        {
            var label = base.InitDynamicLabel(dataBindName, size, pfo, textAlignment);                        
            label.Left = _currentXPosition;
            label.Top = _currentYPosition;
            return label;
        }

        /// <summary>
        /// Runs each time the footer subreport prints and rebuilds it from _data.SollIstOverview
        /// and the layout.
        /// </summary>
        private void SrOverviewSollIstOnBeforePrint(object sender, CancelEventArgs e)
        {
            var sourceData = new SectionReportDataSollIst(_data, _data.SollIstOverview, _layout);
           
            //Beim update neue Elemente (die nicht initialisiert wurden) entfernen
            ((LanbeVio.Reporting.MainReports.ReportSections)((XRSubreport)sender).ReportSource).Bands.Clear();
            ((LanbeVio.Reporting.MainReports.ReportSections)((XRSubreport)sender).ReportSource).AssignSections(sourceData);
            ((LanbeVio.Reporting.MainReports.ReportSections)((XRSubreport)sender).ReportSource).InitializeReport();
        }

        #endregion

        #endregion
    }
}
