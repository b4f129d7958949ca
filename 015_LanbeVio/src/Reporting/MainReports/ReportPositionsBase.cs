/*
 * Prints a tree of positions as nested DevExpress detail bands, one band per level up to the
 * structure's MaxLevel. Each level band filters the position list by the Level and ParentId report
 * parameters. Hidden labels in each position's first sub-band parse their own printed text after
 * printing and write it back into the Id, Level and ParentId parameters. Every later BeforePrint
 * handler then looks up the current position by Id.Value in PositionsPrint and uses it to choose
 * number rows, page breaks, fonts, bookmarks and the running HG/OG header texts. Derived reports
 * add their own header, detail and footer sub-bands through the virtual hooks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.Logics;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using LanbeVio.Reporting.ReportData;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.MainReports
{
    [DesignerCategory("")]
    public abstract class ReportPositionsBase : ReportSingle
    {
        /// <summary>
        /// Holds the same object as the base Layout, typed for position settings. The first
        /// constructor's cast throws InvalidCastException when the base set Layout to another type.
        /// </summary>
        private readonly LayoutParamsPosition _layout;
        private readonly PositionReportData _data;
        /// <summary>
        /// Column heading table. It is created in InitReportFields and filled by InitHeaderTable,
        /// so InitHeaderTable needs InitReportFields to have run first.
        /// </summary>
        protected XRTable XrTableHeader;
        /// <summary>
        /// Position-number table on the position line. InitTablePosNumber creates it again for
        /// every level, so after setup it refers to the deepest level's table.
        /// </summary>
        protected XRTable XrTablePosNumber;
        /// <summary>
        /// Both rows are added to every number table, but only one prints per position;
        /// PrintPosNumberKg decides which one.
        /// </summary>
        private XRTableRow _tableRowContentPosNumber;
        private XRTableRow _tableRowContentKg;
        /// <summary>
        /// Heading rows for the first and the second language. The second row is added only when
        /// its texts differ from the first.
        /// </summary>
        private XRTableRow _tableHeaderRowL1;
        private XRTableRow _tableHeaderRowL2;

        /// <summary>
        /// InitMainReport replaces this with a new band from AvaReport, so the instance created in
        /// InitReportFields is never added to the report.
        /// </summary>
        protected GroupFooterBand GroupFooter;

        /// <summary>
        /// Id of the position now printing, set by the hidden Id label after it prints. Inside the
        /// report the parameter is named PosId, and the nested filter refers to it by that name.
        /// </summary>
        public Parameter Id { get; set; }

        /// <summary>
        /// Array indexed by level: slot n holds the id of the last printed position at level n, and
        /// a level band accepts rows whose ParentId is in the array. Example: after position 7 at
        /// level 1 prints, slot 1 is 7, so level 2 rows with ParentId 7 pass the filter.
        /// </summary>
        public Parameter ParentId { get; set; }

        /// <summary>
        /// Level that the next nested band filters on. It is set from the printed text of the level
        /// labels.
        /// </summary>
        public Parameter Level { get; set; }

        /// <summary>
        /// Stichwort labels of table-of-contents targets, keyed by position id. A child's label
        /// looks up its parent's label here to use as its bookmark parent.
        /// </summary>
        private readonly SortedDictionary<int, XRLabel> _bookmarkLabels;

        /// <summary>
        /// aktueller Text des Hart-Grenzung für sichtbar Positionen für die FooterLine - Label
        /// </summary>
        private string _hgText;
        /// <summary>
        /// aktueller Text des Ordnungs-Grenzung für sichtbar OG-Positionen für die FooterLine - Label
        /// </summary>
        private string _ogText;

        /// <summary>
        /// Takes the layout the base class derived from prd and keeps typed references to it and to
        /// the data.
        /// </summary>
        protected ReportPositionsBase(PositionReportData prd) : base(prd)
        {
            _layout = (LayoutParamsPosition)Layout;
            _data = prd;
            _bookmarkLabels = new SortedDictionary<int, XRLabel>();
        }

        /// <summary>
        /// For reports whose layout is built apart from the position data.
        /// </summary>
        protected ReportPositionsBase(PositionReportData prd, LayoutParamsPosition layout) : base(prd)
        {
            // Layout is assigned after the base constructor has run and replaces whatever the base
            // set, so the typed field and the base property refer to the same object.
            Layout = layout;
            _layout = layout;
            _data = prd;
            _bookmarkLabels = new SortedDictionary<int, XRLabel>();
        }

        /// <summary>
        /// Runs the base finalization first, then lets ReportUtils work over the generated pages.
        /// It reads the OgT_ and Target_ tags that the print handlers leave on labels.
        /// </summary>
        public override void FinalizeReport()
        {
            base.FinalizeReport();
            ReportUtils.FinalizeReport(Pages, Layout.FirstPage);
        }

        /// <summary>
        /// Creates the header controls and the hidden parameters. It then seeds the HG/OG texts
        /// from the first Lg position, so the header has text before any Hg or Og row prints; with
        /// no Lg position both texts start empty.
        /// </summary>
        protected override void InitReportFields()
        {
            base.InitReportFields();

            GroupFooter = new GroupFooterBand();
            XrTableHeader = new XRTable();
            _tableHeaderRowL1 = new XRTableRow();
            _tableHeaderRowL2 = new XRTableRow();

            Id = new Parameter { Visible = false, Name = "PosId", Value = 0 };
            // Has one slot for each level from 0 to MaxLevel; InitMainReport later sets every slot
            // to -1.
            ParentId = new Parameter { Visible = false, Name = "ParentId", MultiValue = true, Value = new int[_data.Structure.MaxLevel + 1] };
            Level = new Parameter { Visible = false, Name = "Level" };
            
            PositionData pdata = ((PositionReportData)Data).PositionsPrint.FirstOrDefault(pos => pos.Typ == PosTyp.Lg);
            _hgText = pdata != null ? pdata.HgWithText : ""; 
            _ogText = pdata != null ? pdata.OgWithText : "";
        }

        protected override void InitMainReport()
        {
            base.InitMainReport();
            ReportHeaderBand reportHeader = AvaReport.InitReportHeader();
            ReportFooterBand reportFooter = AvaReport.InitReportFooter();
            // The parameters must be registered before the band filters that refer to ?Level,
            // ?ParentId and ?PosId can resolve.
            Parameters.AddRange(new Parameter[] { Id, ParentId, Level });
            CreateReportBand(Detail, Bands, 1);

            // Start state: Level 1 and every parent slot -1, so the first band takes the rows
            // whose ParentId is -1. SwitchToParentId also treats -1 as having no parent.
            Level.Value = 1;
            for (int i = 0; i < ((int[])ParentId.Value).Length; i++)
            {
                ((int[])ParentId.Value)[i] = -1;
            }

            // Prints once rather than on every page; derived reports fill it through
            // InitGroupHeaderPreSection.
            GroupHeaderBand groupHeaderOnce = AvaReport.InitGroupHeader();
            groupHeaderOnce.RepeatEveryPage = false;
            InitGroupHeaderPreSection(groupHeaderOnce);

            GroupFooter = AvaReport.InitGroupFooter();
            Bands.AddRange(new Band[] { reportHeader, groupHeaderOnce, reportFooter, GroupFooter });
            AddContentToReportFooter(reportFooter);
        }

        protected virtual void InitGroupHeaderPreSection(GroupHeaderBand groupHeaderOnce)
        {
        }

        protected virtual void DetailOnBeforePrint(object sender, CancelEventArgs e)
        {
        }

        protected virtual void AddContentToReportFooter(ReportFooterBand reportFooter)
        {
        }

        /// <summary>
        /// Adds one DetailReportBand per level by recursion. A level label placed in the parent
        /// detail band sets Level before the band prints, and the next level goes into the detail
        /// band returned by InitReportBandContents. Example with MaxLevel 3: calls run for levels
        /// 1, 2 and 3, and the last call adds no further band.
        /// </summary>
        private void CreateReportBand(DetailBand parentDetailBand, BandCollection parentBandCollection, int currentLevel)
        {
            // The label is built from currentLevel. Its AfterPrint parses the printed text into
            // the Level parameter, which is the value this level band's filter compares against.
            XRLabel labelLevel = InitParameterLabel(currentLevel);
            labelLevel.AfterPrint += xrLabelLevel_AfterPrint;
            parentDetailBand.Controls.Add(labelLevel);

            DetailReportBand rbPosition;
            // Each level band gets its own list of all printable positions, and the filter picks
            // this level's rows under the current parents. When no rows match, nothing prints
            // because PrintOnEmptyDataSource is off.
            parentBandCollection.Add(rbPosition = new DetailReportBand
            {
                Dpi = 254,
                FilterString = "[Level] Like ?Level  And [ParentId] In (?ParentId)",
                DataSource = ((PositionReportData)Data).PositionsPrint.ToList(),
                ReportPrintOptions = { PrintOnEmptyDataSource = false }
            });
            // Derived reports can act on each level band through the DetailOnBeforePrint override.
            rbPosition.BeforePrint += DetailOnBeforePrint;

            DetailReportBand rbPositionContent;
            DetailBand positionBand = InitReportBandContents(rbPosition, out rbPositionContent, currentLevel);
            if (currentLevel < _data.Structure.MaxLevel)
            {
                CreateReportBand(positionBand, rbPositionContent.Bands, currentLevel + 1);
            }
        }

        /// <summary>
        /// Hook for sub-bands in the group footer that follows each position of the given level.
        /// The base adds none.
        /// </summary>
        protected virtual List<SubBand> AddFooterContent(int level)
        {
            return new List<SubBand>();
        }

        /// <summary>
        /// Builds one level's content. A detail band holds sub-bands for the hidden Id/Level
        /// labels, the pre-position header, the position line and any derived detail content. A
        /// nested band filtered to the same row follows, and its empty detail band is returned to
        /// hold the next level.
        /// </summary>
        private DetailBand InitReportBandContents(DetailReportBand drb, out DetailReportBand drbContent, int currentLevel)
        {
            SubBand subHeader = AvaReport.InitTextSubBand();

            // After printing, this label's text becomes the Id parameter; the handler also updates
            // the HG/OG texts and the ParentId slot.
            XRLabel labelId = InitParameterLabel(nameof(Id));
            labelId.AfterPrint += xrLabelId_AfterPrint;

            // Built from the name Level; its AfterPrint sets the Level parameter from its printed
            // text, the same way the level label does.
            XRLabel labelLevelContent = InitParameterLabel(nameof(Level));
            labelLevelContent.AfterPrint += xrLabelLevel_AfterPrint;

            subHeader.Controls.AddRange(new XRControl[] { labelId, labelLevelContent });

            SubBand subPosLine = AvaReport.InitTextSubBand();
            // This handler hides OG lines when OGs are printed united and sets manual page breaks.
            subPosLine.BeforePrint += SubContentOnBeforePrint;

            // Prints no text; its Tag carries the current OG text for page finalization.
            XRLabel labelOgText = InitStaticLabel("", new Size(50, 20), Layout.FontInfo, TextAlignment.MiddleLeft);
            labelOgText.BeforePrint += LabelOgTextOnBeforePrint;

            // Replaces XrTablePosNumber, so it must run before the table is added to this line.
            InitTablePosNumber();

            // The first-language label gets a second handler on top of the bookmark handler for
            // bold, underlined key positions.
            XRLabel labelStichwort = InitStichwortLabel(nameof(PositionData.Stichwort), _layout.LengthFullPosNumber);
            labelStichwort.BeforePrint += LabelStichwortOnBeforePrint;

            subPosLine.Controls.AddRange(new XRControl[] { labelOgText, XrTablePosNumber, labelStichwort });
            subPosLine.KeepTogether = true;

            // The second-language Stichwort sits to the right of the first one, offset by the
            // number width, the Stichwort width and one spacing.
            if (_layout.PrintSecondLanguage && _layout.PrintSecondLanguageHorizontal)
            {
                XRLabel labelStichScd = InitStichwortLabel(nameof(PositionData.StichwortScdLang), _layout.LengthFullPosNumber + _layout.LengthStichwort + _layout.SpacingX); 
                subPosLine.Controls.Add(labelStichScd);
            }

            SubBand subPrePosition = AvaReport.InitTextSubBand();
            InitPositionHeader(subPrePosition);

            DetailBand contentBand = AvaReport.InitDetailBand();
            drb.Bands.Add(contentBand);
            contentBand.BeforePrint += DetailContentOnBeforePrint;

            // Order matters: the Id/Level labels print first, so the handlers in later sub-bands
            // read this row's Id.
            contentBand.SubBands.AddRange(new SubBand[] { subHeader, subPrePosition, subPosLine });
            foreach (SubBand sb in AddDetailContent(subPosLine))
            {
                contentBand.SubBands.Add(sb);
            }

            // The nested band holds only the row whose Id equals the current position (the Id
            // parameter is named "PosId"); its detail band is returned as the parent into which the next level's band and level label are
            // placed.
            drb.Bands.Add(drbContent = new DetailReportBand { Dpi = 254, FilterString = "[Id] Like ?PosId" });
            // Empty detail band; the caller adds the next level's label and band to it.
            var detailFooter = new DetailBand();
            GroupFooterBand footer = AvaReport.InitGroupFooter();
            footer.BeforePrint += LevelLabelGroupFooter_BeforePrint;
            foreach (SubBand sb in AddFooterContent(currentLevel))
            {
                footer.SubBands.Add(sb);
            }
            drbContent.Bands.AddRange(new Band[] { detailFooter, footer });

            // With WholePosition, all sub-bands of a position are kept together on one page.
            if (_layout.PrintFormatUmbruch == PrintEnums.PrintFormatGeschuetzterUmbruch.WholePosition)
            {
                contentBand.KeepTogether = true;
            }

            return detailFooter;
        }

        /// <summary>
        /// Returns the first XRLabel with the given name. A control with that name but another type
        /// is skipped and the search continues; null is returned when nothing matches.
        /// </summary>
        protected static XRLabel GetLabel(XRControlCollection controls, string name)
        {
            foreach (XRControl control in controls)
            {
                if (control.Name != name)
                {
                    continue;
                }

                if (control is XRLabel)
                {
                    return (XRLabel)control;
                }
            }
            return null;
        }

        /// <summary>
        /// Works only when PrintWesentlicheUnderline is set. Key positions print bold and
        /// underlined, and other rows get the plain Stichwort font back, since the same label
        /// object prints for every row.
        /// </summary>
        private void LabelStichwortOnBeforePrint(object sender, CancelEventArgs e)
        {
            if (!_layout.PrintWesentlicheUnderline)
            {
                return;
            }
            PositionData pd = _data.PositionsPrint[(int)Id.Value];
            var currentLabel = (XRLabel)sender;

            if (pd.IsWesentlich)
            {
                currentLabel.Font = new DXFont(_layout.FontInfoStichwort.Font.FontValue, DXFontStyle.Bold | DXFontStyle.Underline);
            }
            else
            {
                currentLabel.Font = _layout.FontInfoStichwort.Font.FontValue;
            }
        }

        /// <summary>
        /// Clears the line's break for every row first. For a flagged FormFeed position it puts a
        /// break before the line, but only for the output types SupportsManualPageBreaks accepts.
        /// An id missing from the list leaves the line unchanged.
        /// </summary>
        private void SubContentOnBeforePrint(object sender, CancelEventArgs e)
        {
            int curPosID = (int)Id.Value;
            var curSubBand = (SubBand)sender;
            curSubBand.PageBreak = PageBreak.None;
            if (_data.PositionsPrint.Contains(curPosID))
            {
                PositionData curPositionData = _data.PositionsPrint[curPosID];

                // With united OGs, the OG's own position line is suppressed.
                if (_layout.PrintOgUnited && curPositionData.Typ == PosTyp.Og)
                {
                    e.Cancel = true;
                    return;
                }
                if (curPositionData.FormFeed && SupportsManualPageBreaks(_data.Ptt))
                {
                    curSubBand.PageBreak = PageBreak.BeforeBand;
                }
            }
        }

        /// <summary>
        /// Only these four output types honour the FormFeed flag of a position.
        /// </summary>
        private static bool SupportsManualPageBreaks(PrintEnums.PrintOutputType printOutputType)
        {
            return printOutputType == PrintEnums.PrintOutputType.LvAusschreibung
                   || printOutputType == PrintEnums.PrintOutputType.LvAngebot
                   || printOutputType == PrintEnums.PrintOutputType.LvAuftrag
                   || printOutputType == PrintEnums.PrintOutputType.SiGeMassnahmenplan;
        }

        /// <summary>
        /// Finds the Stichwort label by the names InitStichwortLabel gives it: "label" plus the
        /// bound field, for the first or the second language. Returns null if there is none.
        /// </summary>
        protected static XRLabel GetStichwortLabelFromPosLineSubband(SubBand sbPosLine, bool scndLang = false)
        {
            // suche nach dem entsprechenden Lable im sbPosLine
            for (int l = 0; l < sbPosLine.Controls.Count; l++)
            {
                if (!(sbPosLine.Controls[l] is XRLabel))
                {
                    continue;
                }

                var labelStichwort = (XRLabel)sbPosLine.Controls[l];

                if (!scndLang && labelStichwort.Name == "labelStichwort")
                {
                    return labelStichwort;
                }
                if (scndLang && labelStichwort.Name == "labelStichwortScdLang")
                {
                    return labelStichwort;
                }
            }
            return null;
        }

        /// <summary>
        /// Chooses a break for the content band from the position type. The checks run in order and
        /// a later match overwrites an earlier one. For example, an Ulg in an LV layout without
        /// full Langtext ends up with a break before the band.
        /// </summary>
        private void DetailContentOnBeforePrint(object sender, CancelEventArgs e)
        {
            DetailBand thisDetailBand = (DetailBand)sender;
            // The same band prints for each position of its level: a break set for an earlier row
            // is reset.
            thisDetailBand.PageBreak = PageBreak.None;
            // Looks at the position whose id is one above the current Id value. If that id is not
            // in the list, no break is set.
            int curPosID = (int)Id.Value + 1;

            // Prüfung ob Position vorhanden ist
            if (!_data.PositionsPrint.Contains(curPosID))
            {
                return;
            }
            PositionData curPosData = _data.PositionsPrint[curPosID];

            // HG rows break either when breaks are requested or when the HG is not part of the
            // number.
            if (_layout.PageBreakHg || !_layout.PrintHgInNumber)
            {
                if (curPosData.Typ == PosTyp.Hg)
                {
                    thisDetailBand.PageBreak = PageBreak.AfterBand;
                }
            }

            // && binds before ||: the band breaks when PageBreakOg is set, or when the OG is
            // neither in the number nor united.
            if (_layout.PageBreakOg || !_layout.PrintOgInNumber && !_layout.PrintOgUnited)
            {
                if (curPosData.Typ == PosTyp.Og)
                {
                    thisDetailBand.PageBreak = PageBreak.AfterBand;
                }
            }

            if (_layout.PageBreakLg && curPosData.Typ == PosTyp.Lg)
            {
                thisDetailBand.PageBreak = PageBreak.AfterBand;
            }

            if (_layout.PageBreakUlg && curPosData.Typ == PosTyp.Ulg)
            {
                thisDetailBand.PageBreak = PageBreak.AfterBand;
                // LV layouts that print less than the full Langtext move the Ulg break to before
                // the band.
                if (_layout is LayoutParamsPositionLv layout && layout.PrintModeLangtext != PrintEnums.PrintContentLangtext.FullLangtext)
                {
                    thisDetailBand.PageBreak = PageBreak.BeforeBand;
                }
            }

            // Cost-group breaks apply only when printing by KGs and only to rows without a
            // PosIndex, and only for levels 1 to 3.
            if (_layout.PrintByKgs && string.IsNullOrEmpty(curPosData.PosIndex))
            {
                if (_layout.PageBreakKg1 && curPosData.Level == 1)
                {
                    thisDetailBand.PageBreak = PageBreak.AfterBand;
                }

                if (_layout.PageBreakKg2 && curPosData.Level == 2)
                {
                    thisDetailBand.PageBreak = PageBreak.AfterBand;
                }

                if (_layout.PageBreakKg3 && curPosData.Level == 3)
                {
                    thisDetailBand.PageBreak = PageBreak.AfterBand;
                }
            }
        }

        protected virtual void InitPositionHeader(SubBand subPrePosition)
        {
        }

        /// <summary>
        /// Builds the number table with the KG row before the position-number row. Both rows stay
        /// in the table, and their BeforePrint handlers cancel one of them.
        /// </summary>
        private void InitTablePosNumber()
        {
            XrTablePosNumber = new XRTable();
            XrTablePosNumber.BeginInit();

            InitPosLineTable(XrTablePosNumber, false);

            _tableRowContentPosNumber = CreateContentPosNumberRow();
            _tableRowContentPosNumber.BeforePrint += TableRowContentPosNumberOnBeforePrint;

            _tableRowContentKg = CreateContentKgNumberRow();
            _tableRowContentKg.BeforePrint += TableRowContentKgOnBeforePrint;

            XrTablePosNumber.Rows.Add(_tableRowContentKg);
            XrTablePosNumber.Rows.Add(_tableRowContentPosNumber);

            XrTablePosNumber.EndInit();
        }

        /// <summary>
        /// Hides the number row whenever the KG row is chosen; otherwise it resets the row height
        /// to one position line.
        /// </summary>
        protected void TableRowContentPosNumberOnBeforePrint(object sender, CancelEventArgs e)
        {
            if (PrintPosNumberKg())
            {
                e.Cancel = true;
                return;
            }
            ((XRTableRow)sender).Height = _layout.HeightPosLine;
        }

        /// <summary>
        /// Mirror of the number row handler, so exactly one of the two rows prints for each
        /// position.
        /// </summary>
        protected void TableRowContentKgOnBeforePrint(object sender, CancelEventArgs e)
        {
            if (!PrintPosNumberKg())
            {
                e.Cancel = true;
                return;
            }
            ((XRTableRow)sender).Height = _layout.HeightPosLine;
        }

        /// <summary>
        /// Returns true only when printing by KGs and the current position has an empty PosIndex.
        /// Example: with PrintByKgs, a row with an empty PosIndex shows the KG row, and a row with
        /// a non-empty PosIndex shows the number row.
        /// </summary>
        private bool PrintPosNumberKg()
        {
            if (!_layout.PrintByKgs)
            {
                return false;
            }
            return string.IsNullOrEmpty(((PositionReportData)Data).PositionsPrint[(int)Id.Value].PosIndex);
        }

        /// <summary>
        /// Adds cells bound to position fields from left to right: LfdNr, HG, OG, LG, dot, ULG,
        /// number, multiple mark, sign, PV, ZZ. Each cell appears only when the numbering mode or a
        /// nonzero length asks for it.
        /// </summary>
        private XRTableRow CreateContentPosNumberRow()
        {
            XRTableRow trContentPosNumber = InitContentTableRow();

            if (_layout.PrintModeNummer == PrintEnums.PrintContentNummerierung.ForNummer ||
                _layout.PrintModeNummer == PrintEnums.PrintContentNummerierung.PosNummerAndForNumber)
            {
                trContentPosNumber.Cells.Add(InitContentTableCell(_layout.LengthLfdNr, nameof(PositionData.LfdNr)));
            }

            if (_layout.PrintModeNummer == PrintEnums.PrintContentNummerierung.PosNumber ||
                _layout.PrintModeNummer == PrintEnums.PrintContentNummerierung.PosNummerAndForNumber)
            {
                if (_layout.PrintHgInNumber)
                {
                    trContentPosNumber.Cells.Add(InitContentTableCell(_layout.LengthHg, "Hg"));
                }
                if (_layout.PrintOgInNumber && !_layout.PrintOgUnited)
                {
                    trContentPosNumber.Cells.Add(InitContentTableCell(_layout.LengthOg, "Og"));
                }
                trContentPosNumber.Cells.Add(InitContentTableCell(_layout.LengthLg, "Lg"));
                trContentPosNumber.Cells.Add(InitContentTableCell(_layout.LengthNrDot, "DotBetweenLgAndUlg"));
                trContentPosNumber.Cells.Add(InitContentTableCell(_layout.LengthUlg, "Ulg"));
                trContentPosNumber.Cells.Add(InitContentTableCell(_layout.LengthPosNr, "PosNumber"));
                if (_layout.LengthMfKz != 0)
                {
                    trContentPosNumber.Cells.Add(InitContentTableCell(_layout.LengthMfKz, "MehrfachKz"));
                }
            }

            if (_layout.LengthType != 0)
            {
                trContentPosNumber.Cells.Add(InitContentTableCell(_layout.LengthType, "PosSign"));
            }
            if (_layout.LengthPv != 0)
            {
                trContentPosNumber.Cells.Add(InitContentTableCell(_layout.LengthPv, nameof(PositionData.Pv)));
            }
            if (_layout.LengthZz != 0)
            {
                trContentPosNumber.Cells.Add(InitContentTableCell(_layout.LengthZz, nameof(PositionData.Zz)));
            }
            return trContentPosNumber;
        }

        /// <summary>
        /// One cell spans the full number width and is bound to Kostengruppe. It is bold when
        /// printing by KGs with PrintKgBold.
        /// </summary>
        private XRTableRow CreateContentKgNumberRow()
        {
            XRTableRow trContentKgNumber = InitContentTableRow();

            trContentKgNumber.Cells.Add(InitContentTableCell(_layout.LengthFullPosNumber, "Kostengruppe"));

            if (_layout.PrintByKgs && _layout.PrintKgBold)
            {
                trContentKgNumber.Cells[0].Font = new DXFont(_layout.FontInfoPosNumber.Font.FontValue, DXFontStyle.Bold);
            }

            return trContentKgNumber;
        }

        /// <summary>
        /// The base sets the position line to one standard line and adds no sub-bands. Overrides
        /// return sub-bands that are appended after the position line.
        /// </summary>
        protected virtual List<SubBand> AddDetailContent(SubBand sbPosLine)
        {
            sbPosLine.Height = Layout.HeightStandardLine;
            return new List<SubBand>();
        }

        private static XRTableRow InitContentTableRow()
        {
            return new XRTableRow
            {
                Dpi = 254,
                Weight = 1
            };
        }

        /// <summary>
        /// Makes a fixed-size cell of the given width and one position-line height. With a binding
        /// name its Text comes from that data field; otherwise it uses the given text, and it stays
        /// blank when both are empty.
        /// </summary>
        private XRTableCell InitContentTableCell(int width, string dataBinding, string text = "")
        {
            var headerCell = new XRTableCell
            {
                Dpi = 254,
                CanGrow = false,
                CanShrink = false,
                Size = new Size(width, _layout.HeightPosLine),
                TextAlignment = TextAlignment.MiddleLeft
            };

            if (!string.IsNullOrEmpty(dataBinding))
            {
                headerCell.DataBindings.Add(new XRBinding(nameof(XRTableCell.Text), null, dataBinding));
            }
            if (!string.IsNullOrEmpty(text))
            {
                headerCell.Text = text;
            }
            return headerCell;
        }

        /// <summary>
        /// Starts a new group header at y 0. It stacks the optional HG/OG header lines, then the
        /// column table, then the derived report's content, and each step advances
        /// CurrentYPosition.
        /// </summary>
        protected override void InitHeader()
        {
            PrintBaseHeader();

            GroupHeaderBand groupHeader = AvaReport.InitGroupHeader();
            CurrentYPosition = 0;

            InitHeaderNumbers(groupHeader);

            if (_layout.PrintSpaltenueberschrift)
            {
                InitHeaderTable(groupHeader);
            }

            InitHeader(groupHeader);
            Bands.Add(groupHeader);
        }

        /// <summary>
        /// Hook for derived reports; it runs after the number lines and the column table, at the
        /// current CurrentYPosition.
        /// </summary>
        protected virtual void InitHeader(GroupHeaderBand groupHeader)
        {
        }

        /// <summary>
        /// Returns true unless tr2 is shorter than tr1, or a non-empty tr2 cell differs from the
        /// matching tr1 cell. Empty tr2 cells count as equal and extra tr2 cells are ignored.
        /// Example: LG,dot against LG,empty is equal; LG against LV is not.
        /// </summary>
        private static bool IsRowContentEqual(XRTableRow tr1, XRTableRow tr2)
        {
            for (int i = 0; i < tr1.Cells.Count; i++)
            {
                if (tr2.Cells.Count <= i)
                {
                    return false;
                }
                string text = tr2.Cells[i].Text;
                if (string.IsNullOrEmpty(text))
                {
                    continue;
                }
                if (!string.IsNullOrEmpty(text) &&
                    text != tr1.Cells[i].Text)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Fills the heading table, places it at the current y and draws a solid line under it. It
        /// then moves CurrentYPosition below the table.
        /// </summary>
        protected void InitHeaderTable(GroupHeaderBand groupHeader)
        {
            XrTableHeader.BeginInit();

            InitPosLineTable(XrTableHeader, true);
            XrTableHeader.Location = new Point(0, CurrentYPosition);

            _tableHeaderRowL1.Weight = 1;
            _tableHeaderRowL2.Weight = 1;

            InitHeaderTableRow(_tableHeaderRowL1, PrintEnums.PrintResourceLanguage.First);
            XrTableHeader.Rows.Add(_tableHeaderRowL1);

            if (Layout.PrintSecondLanguage)
            {
                InitHeaderTableRow(_tableHeaderRowL2, PrintEnums.PrintResourceLanguage.Second);
                if (!IsRowContentEqual(_tableHeaderRowL1, _tableHeaderRowL2))
                {
                    // The second row needs the same height again, so the table height is doubled.
                    XrTableHeader.Height += XrTableHeader.Height;
                    XrTableHeader.Rows.Add(_tableHeaderRowL2);
                }
            }

            // Called with both rows even when the second row was not added; the base version only
            // adds to the first row.
            InitAdditionalTableHeaderCells(_tableHeaderRowL1, _tableHeaderRowL2);

            XrTableHeader.EndInit();

            groupHeader.Controls.Add(XrTableHeader);

            // Content after this starts below the table, and the line sits SpacingY above that
            // point, inside the spacing that InitPosLineTable added.
            CurrentYPosition += XrTableHeader.Height;
            groupHeader.Controls.Add(AvaReport.InitSolidLine(CurrentYPosition - _layout.SpacingY, _layout.WorkspaceWidth));
            groupHeader.Height += _layout.SpacingY;
        }

        /// <summary>
        /// When the HG or OG is not part of the number, a full-width line for the running HG or OG
        /// text goes above the column table. Each such line moves CurrentYPosition down by one
        /// standard line.
        /// </summary>
        protected void InitHeaderNumbers(GroupHeaderBand groupHeader)
        {
            if (_data.Structure.HasSupL2)
            {
                XRLabel labelHgHeader;
                if (!_layout.PrintHgInNumber)
                {
                    labelHgHeader = InitHeaderFooterLabelDynamic("", new Point(0, CurrentYPosition), (int)(PageWidth - Margins.Left - Margins.Right), TextAlignment.MiddleLeft);
                    labelHgHeader.Name = "labelHgHeader";
                    labelHgHeader.BeforePrint += HeaderLabel_BeforePrint;
                    groupHeader.Controls.Add(labelHgHeader);
                    CurrentYPosition += Layout.HeightStandardLine;
                }
            }

            if (_data.Structure.HasSupL1)
            {
                if (!_layout.PrintOgInNumber && !_layout.PrintOgUnited)
                {
                    XRLabel labelOgHeader = InitHeaderFooterLabelDynamic("", new Point(0, CurrentYPosition), (int)(PageWidth - Margins.Left - Margins.Right), TextAlignment.MiddleLeft);
                    labelOgHeader.Name = "labelOgHeader";
                    labelOgHeader.BeforePrint += HeaderLabel_BeforePrint;
                    groupHeader.Controls.Add(labelOgHeader);
                    CurrentYPosition += Layout.HeightStandardLine;
                }
            }
        }

        /// <summary>
        /// Builds one heading row in the given language, using the same conditions as the number
        /// cells plus the HasSupL structure checks. The ULG and position-number columns share a
        /// single heading cell.
        /// </summary>
        private void InitHeaderTableRow(XRTableRow headerRow, PrintEnums.PrintResourceLanguage langMode)
        {
            if (_layout.PrintModeNummer == PrintEnums.PrintContentNummerierung.ForNummer ||
                _layout.PrintModeNummer == PrintEnums.PrintContentNummerierung.PosNummerAndForNumber)
            {
                InitTableHeaderCell(headerRow, _layout.LengthLfdNr, Resource.GetString("PosNr_LfdNr", langMode), TextAlignment.MiddleLeft, false);
            }

            if (_data.Structure.HasSupL2 && _layout.PrintHgInNumber)
            {
                InitTableHeaderCell(headerRow, _layout.LengthHg, Resource.GetString("PosNr_HG", langMode), TextAlignment.MiddleLeft, false);
            }

            if (_data.Structure.HasSupL1 && _layout.PrintOgInNumber && !_layout.PrintOgUnited)
            {
                InitTableHeaderCell(headerRow, _layout.LengthOg, Resource.GetString("PosNr_OG", langMode), TextAlignment.MiddleLeft, false);
            }

            // SiGeMassnahmenplan output numbered by position gets its own column titles. Its LG
            // and dot columns exist only when LengthLg is nonzero.
            if (_data.Ptt == PrintEnums.PrintOutputType.SiGeMassnahmenplan && _layout.PrintModeNummer == PrintEnums.PrintContentNummerierung.PosNumber)
            {
                if (_layout.LengthLg != 0)
                {
                    InitTableHeaderCell(headerRow, _layout.LengthLg, Resource.GetString("PosNr_Leistung", langMode), TextAlignment.MiddleLeft, false);
                    InitTableHeaderCell(headerRow, _layout.LengthNrDot, "", TextAlignment.MiddleLeft, false);
                }

                InitTableHeaderCell(headerRow, _layout.LengthUlg, Resource.GetString("PosNr_Gefaehrdung", langMode), TextAlignment.MiddleLeft, false);
                InitTableHeaderCell(headerRow, _layout.LengthPosNr, Resource.GetString("PosNr_Massnahme", langMode), TextAlignment.MiddleLeft, false);

                if (_layout.LengthMfKz != 0)
                {
                    InitTableHeaderCell(headerRow, _layout.LengthMfKz, " ", TextAlignment.MiddleLeft, false);
                }
            }
            else if (_layout.PrintModeNummer == PrintEnums.PrintContentNummerierung.PosNumber ||
               _layout.PrintModeNummer == PrintEnums.PrintContentNummerierung.PosNummerAndForNumber)
            {
                InitTableHeaderCell(headerRow, _layout.LengthLg, Resource.GetString("PosNr_LG", langMode), TextAlignment.MiddleLeft, false);
                InitTableHeaderCell(headerRow, _layout.LengthNrDot, ".", TextAlignment.MiddleLeft, false);
                // One heading spans both ULG and position number. It is blank when the
                // position-number width is 0.
                InitTableHeaderCell(headerRow, _layout.LengthUlg + _layout.LengthPosNr, _layout.LengthPosNr > 0 ? Resource.GetString("PosNr_POS", langMode) : "", TextAlignment.MiddleLeft, false);
                if (_layout.LengthMfKz != 0)
                {
                    InitTableHeaderCell(headerRow, _layout.LengthMfKz, " ", TextAlignment.MiddleLeft, false);
                }
            }
            if (_layout.LengthType != 0)
            {
                InitTableHeaderCell(headerRow, _layout.LengthType, " ", TextAlignment.MiddleLeft, false);
            }
            if (_layout.LengthPv != 0)
            {
                InitTableHeaderCell(headerRow, _layout.LengthPv, Resource.GetString("Sign_PV", langMode), TextAlignment.MiddleLeft, false);
            }
            if (_layout.LengthZz != 0)
            {
                InitTableHeaderCell(headerRow, _layout.LengthZz, Resource.GetString("Sign_ZZ", langMode), TextAlignment.MiddleLeft, false);
            }
            // pseudo Spalte
            if (langMode == PrintEnums.PrintResourceLanguage.Second)
            {
                // The filler covers the rest of the workspace beyond the number columns, so the
                // second-language row runs the full width.
                InitTableHeaderCell(headerRow, _layout.WorkspaceWidth - _layout.LengthFullPosNumber, "", TextAlignment.MiddleLeft, false);
            }
        }

        /// <summary>
        /// Adds the Stichwort heading, a second-language Stichwort heading when it prints side by
        /// side, and a final cell for the right indent, all to the first row only.
        /// </summary>
        protected virtual void InitAdditionalTableHeaderCells(XRTableRow headerRow, XRTableRow headerRowL2)
        {
            InitTableHeaderCell(headerRow, _layout.LengthStichwort, Resource.GetString("ColHeader_Stichwort", PrintEnums.PrintResourceLanguage.First), TextAlignment.MiddleLeft, false);

            if (Layout.PrintSecondLanguage && Layout.PrintSecondLanguageHorizontal)
            {
                InitTableHeaderCell(headerRow, _layout.SpacingX, "", TextAlignment.MiddleLeft, false);
                InitTableHeaderCell(headerRow, _layout.LengthStichwort + _layout.SpacingX, Resource.GetString("ColHeader_Stichwort", PrintEnums.PrintResourceLanguage.Second), TextAlignment.MiddleLeft, false);
            }

            InitTableHeaderCell(headerRow, _layout.IndentRight, "", TextAlignment.MiddleLeft, false);
        }

        /// <summary>
        /// Empty text leaves every parameter unchanged. Otherwise the text must parse as an int,
        /// since int.Parse throws on anything else, and it must be an id present in PositionsPrint.
        /// </summary>
        private void xrLabelId_AfterPrint(object sender, EventArgs e)
        {
            string txt = ((XRLabel)sender).Text;
            if (string.IsNullOrEmpty(txt))
            {
                return;
            }
            int posId = int.Parse(txt);
            Id.Value = posId;

            PositionData curPosition = ((PositionReportData)Data).PositionsPrint[posId];
            SetHgOgText(curPosition);

            // Unstructured lists keep all ParentId slots at -1.
            if (!_data.Structure.Unstructured)
            {
                ((int[])ParentId.Value)[curPosition.Level] = curPosition.Id;
            }
        }

        /// <summary>
        /// Id 0 is skipped. An HG row sets the HG text and takes the OG text from the position with
        /// the next id, so that position must exist. An OG row sets only the OG text.
        /// </summary>
        private void SetHgOgText(PositionData currentPos)
        {
            if (0 == currentPos.Id)
                return;

            if (PosTyp.Hg == currentPos.Typ)
            {
                _hgText = currentPos.HgWithText;
                _ogText = ((PositionReportData)Data).PositionsPrint[currentPos.Id + 1].OgWithText;
            }

            if (PosTyp.Og == currentPos.Typ)
            {
                _ogText = currentPos.OgWithText;
            }
        }

        private void LabelOgTextOnBeforePrint(object sender, CancelEventArgs e)
        {
            /// der Tag dieses Labels wird genutzt für den OG - Index im _Page aufbau.
            /// wegen der Komlexität bei der Seitenneunungsbilding wird das zum Zeitpunkt des Print - Event versucht (oder  #++OgSeitenzählungAufbauPost ).
            /// vgl.:ReportUtils.FinalizeReport (const PagesS) 
            ((XRLabel)sender).Tag = "OgT_" + _ogText;
        }

        /// <summary>
        /// Empty text leaves Level unchanged; any other text must parse as an int.
        /// </summary>
        private void xrLabelLevel_AfterPrint(object sender, EventArgs e)
        {
            string txt = ((XRLabel)sender).Text;
            if (string.IsNullOrEmpty(txt))
            {
                return;
            }
            int posLevel = int.Parse(txt);
            Level.Value = posLevel;
        }

        private void LevelLabelGroupFooter_BeforePrint(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// The HG header label shows the current HG text on each page. The OG label is only tagged
        /// OgHeader for page finalization, and it is cancelled when OGs print united.
        /// </summary>
        private void HeaderLabel_BeforePrint(object sender, CancelEventArgs e)
        {
            var currentLabel = sender as XRLabel;
            if (currentLabel == null)
            {
                return;
            }
            if (currentLabel.Name == "labelHgHeader")
            {
                currentLabel.Text = _hgText;
            }
            else if (currentLabel.Name == "labelOgHeader")
            {
                if (_layout.PrintOgUnited)
                {
                    e.Cancel = true;
                }
                currentLabel.Tag = "OgHeader";
            }
        }

        /// <summary>
        /// When the position is in the table of contents, the label becomes a bookmark target and
        /// is linked to its parent's label. After that, the text is uppercased when the layout asks
        /// for it.
        /// </summary>
        private void LabelStichwort_BeforePrint(object sender, CancelEventArgs e)
        {
            var currentLabel = sender as XRLabel;
            if (currentLabel == null)
            {
                return;
            }
            if (_data.TableOfContents != null && _data.TableOfContents.ContainsKey((int)Id.Value))
            {
                /// dieser TAG wird abgearbeitet im Finazlize report vgl.: xlabel.Tag = $"Target_{id}";
                currentLabel.Tag = $"Target_{(int)Id.Value}";

                /// die Labelliste wird abgearbeitet im Finazlize report um die Parent Marken zu befüllen.
                /// vgl.:label.BookmarkParent = myLabel;

                if (!_bookmarkLabels.ContainsKey((int)Id.Value))
                {
                    // The first label stored for an id is kept, so a later label for that id does
                    // not replace it as bookmark parent.
                    _bookmarkLabels.Add((int)Id.Value, currentLabel);
                }

                PositionData currentPositionData = _data.PositionsPrint[(int)Id.Value];
                currentLabel.Bookmark = currentPositionData.StichwortTableOfContent;

                int parentId = currentPositionData.ParentId;
                // With united OGs the OG line is not printed, so an LG's bookmark goes under its
                // grandparent instead.
                if (_layout.PrintOgUnited &&
                    currentPositionData.Typ == PosTyp.Lg &&
                    _data.PositionsPrint.Contains(parentId))
                {
                    parentId = _data.PositionsPrint[parentId].ParentId;
                }

                XRLabel lableParent;
                // A parent label is found only if the parent printed earlier as a
                // table-of-contents target; otherwise no BookmarkParent is set.
                if (_bookmarkLabels.TryGetValue(parentId, out lableParent))
                {
                    currentLabel.BookmarkParent = lableParent;
                }
            }
            // Uppercasing runs for every row, including rows without a bookmark.
            if (_layout.StichwortCapitalized)
            {
                currentLabel.Text = currentLabel.Text.ToUpper();
            }
        }

        /// <summary>
        /// Moves Id up to the current position's parent, and Level to the parent's level, or 0 when
        /// the parent id is -1. It then updates the HG/OG texts from the position it left. It does
        /// nothing when Id is -1 or the list is empty.
        /// </summary>
        protected void SwitchToParentId()
        {
            int actualId = (int)Id.Value;
            if ((actualId == -1) || (_data.PositionsPrint.Count == 0))
            {
                return;
            }
            PositionData actualPos = _data.PositionsPrint[actualId];
            Id.Value = actualPos.ParentId;
            Level.Value = (int)Id.Value != -1 ?
                _data.PositionsPrint[actualPos.ParentId].Level : 0;

            SetHgOgText(actualPos);
        }

        /// <summary>
        /// Creates a Langtext-wide RTF box bound to the given field and attaches handlers by mode.
        /// Comment modes run both handlers, so their box is hidden when either Langtext or the
        /// comment is empty; a Notiz box checks only the note.
        /// </summary>
        protected XRRichText InitRichTextBox(string dataBindName, RichTextMode rtm, PrintFormatObject pfo)
        {
            XRRichText rtb = AvaReport.InitRichTextBox(dataBindName, ReportUtils.RichTextContent.Rtf,
                new Point(Layout.IndentLeft, 0), new Size(_layout.LengthLangtext, _layout.HeightPosLine),
                pfo, false);

            switch (rtm)
            {
                case RichTextMode.Langtext:
                case RichTextMode.LangtextScdLng:
                    rtb.BeforePrint += xrRichText_BeforePrint;
                    break;
                case RichTextMode.KommentarPost:
                case RichTextMode.KommentarPostScdLng:
                    rtb.BeforePrint += xrRichText_BeforePrint;
                    rtb.BeforePrint += xrRichTextCommentPost_BeforePrint;
                    break;
                case RichTextMode.KommentarPre:
                case RichTextMode.KommentarPreScdLng:
                    rtb.BeforePrint += xrRichText_BeforePrint;
                    rtb.BeforePrint += xrRichTextCommentPre_BeforePrint;
                    break;
                case RichTextMode.Notiz:
                    rtb.BeforePrint += xrRichTextNotiz_BeforePrint;
                    break;
            }
            return rtb;
        }

        /// <summary>
        /// A header table takes the general font, the full workspace width and one standard line. A
        /// number table takes the number font, the full number width and one position line. Both
        /// add SpacingY to the height and do not grow.
        /// </summary>
        private void InitPosLineTable(XRTable table, bool header)
        {
            table.Dpi = 254;
            table.Padding = new PaddingInfo(0, 254);
            table.Font = header ? Layout.FontInfo.Font.FontValue : _layout.FontInfoPosNumber.Font.FontValue;
            table.ForeColor = header ? Layout.FontInfo.Color : _layout.FontInfoPosNumber.Color;
            // The tag separates heading tables from number tables for later page processing.
            table.Tag = header ? "headerTable" : "headerReq";
            table.Size = new Size(header ? _layout.WorkspaceWidth : _layout.LengthFullPosNumber,
                (header ? Layout.HeightStandardLine : _layout.HeightPosLine) + Layout.SpacingY);
            table.CanGrow = false;

        }

        /// <summary>
        /// The name is "label" plus the field, for example labelStichwort, which is what
        /// GetStichwortLabelFromPosLineSubband looks for. The label is one position line high at
        /// the given x and wraps its text.
        /// </summary>
        protected XRLabel InitStichwortLabel(string data, int xOffset)
        {
            var stichwortLabel = new XRLabel();
            ReportUtils.InitDynamicLabel(stichwortLabel, data,
                new Point(xOffset, 0), new Size(_layout.LengthStichwort, _layout.HeightPosLine),
                _layout.FontInfoStichwort, TextAlignment.MiddleLeft);
            stichwortLabel.BeforePrint += LabelStichwort_BeforePrint;

            stichwortLabel.WordWrap = true; //für Shimmerreport
            stichwortLabel.Name = "label" + data;

            return stichwortLabel;
        }
        /// <summary>
        /// Hides the box when the current position has no Langtext. It also resets the width on
        /// every print, since the same control prints for each row.
        /// </summary>
        private void xrRichText_BeforePrint(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(((PositionReportData)Data).PositionsPrint[(int)Id.Value].Langtext))
            {
                e.Cancel = true;
            }
            ((XRRichText)sender).Width = _layout.LengthLangtext;
        }

        /// <summary>
        /// Hides the box when the current position has no KommentarPost.
        /// </summary>
        private void xrRichTextCommentPost_BeforePrint(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(_data.PositionsPrint[(int)Id.Value].KommentarPost))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Hides the box when the current position has no KommentarPre.
        /// </summary>
        private void xrRichTextCommentPre_BeforePrint(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(_data.PositionsPrint[(int)Id.Value].KommentarPre))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Hides the box when the current position has no Notiz, and resets its width to the
        /// Langtext width.
        /// </summary>
        private void xrRichTextNotiz_BeforePrint(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(_data.PositionsPrint[(int)Id.Value].Notiz))
            {
                e.Cancel = true;
            }
            ((XRRichText)sender).Width = _layout.LengthLangtext;
        }
    }
}
