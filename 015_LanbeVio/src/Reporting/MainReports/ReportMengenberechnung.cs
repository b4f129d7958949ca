/*
 * Builds a DevExpress report that prints a list of MblData lines as a bordered table: a header row
 * inside a group header and one data-bound content row inside a detail band, both under a detail
 * report band over the data. The row's BeforePrint handlers restyle the shared controls for each
 * data row. The table's handler stores the current row in CurrentItem, and the cell handlers read
 * it to pick fonts, colours, strikeout, borders and embedded images. An optional protect group
 * keeps each position block on one page. After the whole report is printed, the lowest content
 * cells on each page get a bottom border so the table frame closes at page breaks.
 */
using LanbeVio.DataTypes.Mb;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.ReportData;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.UI;
using System.ComponentModel;
using System.Drawing;

namespace LanbeVio.Reporting.MainReports
{
    public class ReportMengenberechnung : ReportSingle
    {
        /// <summary>
        /// The MblData rows the detail report band binds to; also read to number position groups
        /// and to detect the last row.
        /// </summary>
        private readonly List<MblData> _data;
        private readonly Layout.LayoutParamsMbProtokoll _layout;

        /// <summary>
        /// The row currently being printed, set by TableContentOnBeforePrint and read by every cell
        /// handler; null before the first row or when the current row is not an MblData.
        /// </summary>
        protected MblData? CurrentItem;

        public ReportMengenberechnung(ReportDataMb mpd) : base(mpd)
        {
            _data = mpd.Data.Data;
            _layout = (mpd.Layout as Layout.LayoutParamsMbProtokoll)!;
        }

        protected override void InitReportFields()
        {
            InitReportFieldsCore();
            Name = Resource.GetString("Title_MbProtokoll");
        }

        protected override void InitMainReport()
        {
            // The base setup runs first; the group header and footer built below are created
            // through AvaReport and added to Bands at the end of this method.
            base.InitMainReport();

            var gh = AvaReport.InitGroupHeader();
            InitHeader(gh);

            var gf = AvaReport.InitGroupFooter();

            AddContentToReportHeader(gh);
            AddContentToReportFooter(gf);

            // Detail report band bound to _data; the column header group and the content detail
            // band are added to it further down.
            var drb = AvaReport.InitDetailReportBand("", _data);

            #region init header of element

            var group = AvaReport.InitGroupHeader();
            // The header table is 12 units taller than the row inside it.
            var tableHeaderData = InitTable(new Size(_layout.WorkspaceWidth, _layout.HeightStandardLine + 12));

            var rowHeader = InitTableRow(_layout.HeightStandardLine);
            // The running-number column is created only when the mode is not Default; the content
            // row applies the same test, so header and content columns stay aligned.
            if (_layout.Mode != LanbeVio.Config.Datatypes.PrintEnums.MbProtocolMode.Default)
                InitTableHeaderCell(rowHeader, _layout.LengthNumber,
                    _layout.Mode == LanbeVio.Config.Datatypes.PrintEnums.MbProtocolMode.Default
                        ? Resource.GetString("ColHeader_PosNr")
                        : Resource.GetString("ColHeader_LfdNr"));
            InitTableHeaderCell(rowHeader, _layout.LengthTyp, Resource.GetString("ColHeader_TypMb"), TextAlignment.MiddleCenter);
            // Optional columns appear only when their configured width is positive, so a width of
            // 0 hides a column.
            if (_layout.LengthLz > 0)
                InitTableHeaderCell(rowHeader, _layout.LengthLz, Resource.GetString("ColHeader_Lz"));
            if (_layout.LengthAkz > 0)
                InitTableHeaderCell(rowHeader, _layout.LengthAkz, Resource.GetString("ColHeader_AKZ"));
            if (_layout.LengthComment != 0)
                InitTableHeaderCell(rowHeader, _layout.LengthComment, Resource.GetString("ColHeader_Kommentar"));
            InitTableHeaderCell(rowHeader, _layout.LengthContent, Resource.GetString("ColHeader_Text"));
            InitTableHeaderCell(rowHeader, _layout.LengthErgebnis, Resource.GetString("ColHeader_Ergebnis"));
            if (_layout.LengthEinheit > 0)
                InitTableHeaderCell(rowHeader, _layout.LengthEinheit, Resource.GetString("ColHeader_EinheitMb"));
            if (_layout.LengthPreis > 0)
                InitTableHeaderCell(rowHeader, _layout.LengthPreis, Resource.GetString("ColHeader_PreisMb"));
            if (_layout.LengthVar > 0)
                InitTableHeaderCell(rowHeader, _layout.LengthVar, Resource.GetString("ColHeader_VarMb"));

            tableHeaderData.Rows.Add(rowHeader);

            tableHeaderData.Borders = BorderSide.All;
            group.Controls.Add(tableHeaderData);

            #endregion init header of element

            #region init content of element

            var detailContent = AvaReport.InitDetailBand();
            var tableContentData = InitTable(new Size(_layout.WorkspaceWidth, _layout.HeightStandardLine));
            // This handler runs for every data row and sets CurrentItem, borders and background
            // before the cells are styled.
            tableContentData.BeforePrint += TableContentOnBeforePrint;

            var rowContent = InitTableRow(_layout.HeightStandardLine);
            if (_layout.Mode != LanbeVio.Config.Datatypes.PrintEnums.MbProtocolMode.Default)
            {
                var cellNr = InitTableContentCell(rowContent, _layout.LengthNumber, "Number", TextAlignment.MiddleLeft, _layout.FontInfoContent);
                cellNr.BeforePrint += CellContentOnBeforePrint;
            }

            // Two handlers run on the type cell: the shared strikeout styling, then the blanking
            // of numberless Element rows.
            var cellTyp = InitTableContentCell(rowContent, _layout.LengthTyp, "T", TextAlignment.MiddleCenter, _layout.FontInfoContent);
            cellTyp.BeforePrint += CellContentOnBeforePrint;
            cellTyp.BeforePrint += CellTypOnBeforePrint;
            if (_layout.LengthLz != 0)
            {
                var cellLz = InitTableContentCell(rowContent, _layout.LengthLz, "LZ", TextAlignment.MiddleLeft, _layout.FontInfoContent);
                cellLz.BeforePrint += CellLzOnBeforePrint;
            }

            if (_layout.LengthAkz > 0)
            {
                var cellAkz = InitTableContentCell(rowContent, _layout.LengthAkz, "Akz", TextAlignment.MiddleLeft, _layout.FontInfoContent);
                cellAkz.BeforePrint += CellAkzOnBeforePrint;
            }
            if (_layout.LengthComment > 0)
            {
                // The comment cell gets no BeforePrint handler, so it keeps its initial font for
                // every row; it only grows with multiline text.
                var cellKommentar = InitTableContentCell(rowContent, _layout.LengthComment, "Kommentar", TextAlignment.MiddleLeft, _layout.FontInfoContent);
                cellKommentar.Multiline = true;
                cellKommentar.CanGrow = true;
            }
            var cellData = InitTableContentCell(rowContent, _layout.LengthContent, "Text", TextAlignment.MiddleLeft, _layout.FontInfoContent);
            cellData.BeforePrint += CellTextOnBeforePrint;
            cellData.Multiline = true;
            cellData.CanGrow = true;

            var cellErg = InitTableContentCell(rowContent, _layout.LengthErgebnis, "Ergebnis", TextAlignment.MiddleRight, _layout.FontInfoContent);
            cellErg.BeforePrint += CellErgOnBeforePrint;

            if (_layout.LengthEinheit > 0)
            {
                var cellErgH = InitTableContentCell(rowContent, _layout.LengthEinheit, "Einheit", TextAlignment.MiddleLeft, _layout.FontInfoContent);
                cellErgH.BeforePrint += CellEinheitOnBeforePrint;
            }
            if (_layout.LengthPreis > 0)
                InitTableContentCell(rowContent, _layout.LengthPreis, "Preis", TextAlignment.MiddleRight, _layout.FontInfoPreis);
            if (_layout.LengthVar > 0)
            {
                var cellVar = InitTableContentCell(rowContent, _layout.LengthVar, "Var", TextAlignment.MiddleLeft, _layout.FontInfoContent);
                cellVar.BeforePrint += CellVarOnBeforePrint;
            }

            tableContentData.Rows.Add(rowContent);
            detailContent.Controls.AddRange([tableContentData]);
            #endregion init content of element

            drb.Bands.AddRange([group, detailContent]);

            // In WholePosition mode each row is tagged with a group number, and a group header on
            // that number keeps a position's lines together on one page.
            if (_layout.PrintFormatUmbruch == Config.Datatypes.PrintEnums.PrintFormatGeschuetzterUmbruch.WholePosition)
            {
                // Counter that rises at each Position or Titel row; rows before the first such row
                // keep 0. For example, Titel, Position, Element, Element, Position gives 1, 2, 2,
                // 2, 3.
                var posNo = 0;
                foreach (var d in _data)
                {
                    if (d.Type == MbLineType.Position ||
                        d.Type == MbLineType.Titel)
                        ++posNo;

                    d.PositionGroup = posNo;
                }
                var protectGroup = AvaReport.InitGroupHeader();
                protectGroup.RepeatEveryPage = false;
                // Grouping on the PositionGroup property that the loop above has just written into
                // each row.
                protectGroup.GroupFields.Add(new GroupField("PositionGroup"));
                protectGroup.GroupUnion = GroupUnion.WholePage;
                protectGroup.KeepTogether = true;

                // Level 1 moves the column header group farther from the detail band than the new
                // protect group at level 0, so the header stays the outer group.
                group.Level = 1;
                detailContent.KeepTogether = true;

                drb.Bands.Add(protectGroup);
            }


            #region AdjustGraphics

            // The page break is decided per row. With PageBreakBeforeTitle, a Titel row breaks
            // before its own band, so the title and the lines that follow it start on a new page.
            detailContent.BeforePrint += (_, _) =>
            {
                var mb = drb.GetCurrentRow() as MblData;
                // PageBreak is reset to None for every other row because the same band object is
                // reused for all rows and would otherwise keep BeforeBand.
                detailContent.PageBreak = _layout.PageBreakBeforeTitle && mb?.Type == MbLineType.Titel ? PageBreak.BeforeBand : PageBreak.None;
            };

            // Runs once the report has been printed, when Pages holds the finished pages that
            // ClosePageTableBorders walks over.
            AfterPrint += (_, _) => ClosePageTableBorders(rowContent);

            #endregion

            // Top-level band order: the base Detail band, then the detail report band, the group
            // header and the group footer.
            Bands.AddRange([Detail, drb, gh, gf]);
        }

        /// <summary>
        /// Content rows other than the last one print without a bottom border, so a table split
        /// across pages would be left open. For each page this finds the bricks printed by the
        /// given row's cells, takes the lowest bottom edge, and adds a bottom border to every brick
        /// within 0.1 of it. For example, with brick bottoms 800.0, 800.05 and 780.0, the first two
        /// get the border. Pages with no such bricks are skipped.
        /// </summary>
        private void ClosePageTableBorders(XRTableRow row)
        {
            // A hash set, so the owner check for each brick is a quick lookup.
            var cells = row.Cells.Cast<XRTableCell>().ToHashSet();

            foreach (Page page in Pages)
            {
                var pageCells = (from brick in BrickSelector.GetBricks(page).Where(brick => brick.BrickOwner is XRTableCell cell && cells.Contains(cell))
                                 select (brick, bottom: page.GetBrickBounds(brick).Bottom)).ToList();
                if (pageCells.Count == 0)
                    continue;

                var bottom = pageCells.Max(cell => cell.bottom);
                foreach (var (brick, _) in pageCells.Where(cell => Math.Abs(cell.bottom - bottom) < 0.1f))
                    brick.Sides |= BorderSide.Bottom;
            }
        }

        /// <summary>
        /// Hook for derived reports to fill the group header; it does nothing here.
        /// </summary>
        protected virtual void InitHeader(GroupHeaderBand ghb)
        {
        }

        private void CellLzOnBeforePrint(object? sender, CancelEventArgs e)
        {
            if (sender is not XRTableCell cell || CurrentItem == null)
                return;

            FormatContentCorrection(CurrentItem.IsLzCorrection, cell);
        }

        private void CellAkzOnBeforePrint(object? sender, CancelEventArgs e)
        {
            if (sender is not XRTableCell cell || CurrentItem == null)
                return;

            FormatContentCorrection(CurrentItem.IsAkzCorrection, cell);
        }

        private void CellVarOnBeforePrint(object? sender, CancelEventArgs e)
        {
            if (sender is not XRTableCell cell || CurrentItem == null)
                return;

            FormatContentCorrection(CurrentItem.IsVarCorrection, cell);
        }

        private void CellEinheitOnBeforePrint(object? sender, CancelEventArgs e)
        {
            if (sender is not XRTableCell cell || CurrentItem == null)
                return;

            FormatContentCorrection(CurrentItem.IsEhCorrection, cell);
        }

        /// <summary>
        /// Sets the cell to the correction font and colour or the normal content ones, then adds
        /// strikeout for struck-out rows. Callers have already checked that CurrentItem is not
        /// null.
        /// </summary>
        private void FormatContentCorrection(bool correction, XRTableCell cell)
        {
            if (correction)
            {
                cell.Font = _layout.FontInfoContentCorrection.Font.FontValue;
                cell.ForeColor = _layout.FontInfoContentCorrection.Color;
            }
            else
            {
                cell.Font = _layout.FontInfoContent.Font.FontValue;
                cell.ForeColor = _layout.FontInfoContent.Color;
            }

            if (CurrentItem!.Strikeout)
                cell.Font = new DXFont(cell.Font, DXFontStyle.Strikeout);
        }

        /// <summary>
        /// Elements without a number print an empty type column; other rows keep the bound value.
        /// </summary>
        private void CellTypOnBeforePrint(object? sender, CancelEventArgs e)
        {
            if (sender is not XRTableCell cell || CurrentItem == null)
                return;

            if (CurrentItem.Type == MbLineType.Element && string.IsNullOrEmpty(CurrentItem.Number))
                cell.Text = "";
        }

        /// <summary>
        /// Font style and colour are set in both branches because the cell control is reused for
        /// every row, so a struck-out row would otherwise leave its grey strikeout on the rows
        /// after it.
        /// </summary>
        private void CellContentOnBeforePrint(object? sender, CancelEventArgs e)
        {
            if (sender is not XRTableCell cell || CurrentItem == null)
                return;

            if (CurrentItem.Strikeout)
            {
                cell.Font = new DXFont(cell.Font, DXFontStyle.Strikeout);
                cell.ForeColor = SystemColors.GrayText;
            }
            else
            {
                cell.Font = new DXFont(cell.Font, DXFontStyle.Regular);
                cell.ForeColor = _layout.FontInfoContent.Color;
            }
        }

        protected virtual void AddContentToReportHeader(GroupHeaderBand ghb)
        {
        }

        protected virtual void AddContentToReportFooter(GroupFooterBand gfb)
        {
        }

        /// <summary>
        /// Position and Zwischensumme rows show their result in the sum font, or the sum correction
        /// font when corrected. All other rows use the normal content or correction styling.
        /// </summary>
        private void CellErgOnBeforePrint(object? sender, CancelEventArgs e)
        {
            if (sender is not XRTableCell cell || CurrentItem == null)
                return;

            if (CurrentItem.Type == MbLineType.Position || CurrentItem.Type == MbLineType.Zwischensumme)
            {
                if (CurrentItem.IsResultCorrection)
                {
                    cell.Font = _layout.FontInfoSummeCorrection.Font.FontValue;
                    cell.ForeColor = _layout.FontInfoSummeCorrection.Color;
                }
                else
                {
                    cell.Font = _layout.FontInfoSumme.Font.FontValue;
                    cell.ForeColor = _layout.FontInfoSumme.Color;
                }

                if (CurrentItem.Strikeout)
                    cell.Font = new DXFont(cell.Font, DXFontStyle.Strikeout);
            }
            else
                FormatContentCorrection(CurrentItem.IsResultCorrection, cell);
        }

        /// <summary>
        /// Chooses the text cell's font and colour by line type: comments, Position rows and Titel
        /// rows have their own fonts, numberless Elements use the comment font, and all others use
        /// content or correction styling. Strikeout is added at the end for every case except
        /// images.
        /// </summary>
        private void CellTextOnBeforePrint(object? sender, CancelEventArgs e)
        {
            if (sender is not XRTableCell cell || CurrentItem == null)
                return;

            // Removes any picture added for an earlier row, since the same cell prints every row.
            cell.Controls.Clear();

            if (CurrentItem.Type == MbLineType.Kommentar)
            {
                // An image comment has the form "__IMG__" followed by a path, a '|', and a size
                // written as width 'x' height.
                if (cell.Text.StartsWith("__IMG__"))
                {
                    try
                    {
                        string[] imageString = cell.Text[7..].Split('|');
                        string path = imageString[0];

                        string[] imageSize = imageString[1].Split('x');
                        int width = int.Parse(imageSize[0]);
                        int height = int.Parse(imageSize[1]);

                        using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                        {
                            // The size is in millimetres and is turned into pixels at the screen
                            // DPI: 50 mm at 96 DPI gives 50 / 25.4 * 96 = 188.98, truncated to
                            // 188.
                            int imageWidth = (int)(width / 25.4 * g.DpiX);
                            int imageHeight = (int)(height / 25.4 * g.DpiY);

                            XRPictureBox imageControl = new XRPictureBox
                            {
                                ImageSource = new ImageSource(Image.FromFile(path)),
                                Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage,
                                WidthF = imageWidth,
                                HeightF = imageHeight
                            };
                            cell.Controls.Add(imageControl);
                            // Lets the row grow to fit the picture's height.
                            cell.Row.CanGrow = true;
                        }
                    }
                    catch
                    {
                    }
                    // Image rows return here, so they skip the font settings and strikeout below;
                    // if parsing or loading fails, the exception is swallowed and the cell shows
                    // no picture.
                    return;
                }
                else if (CurrentItem.IsTextCorrection)
                {
                    cell.Font = _layout.FontInfoKommentarCorrection.Font.FontValue;
                    cell.ForeColor = _layout.FontInfoKommentarCorrection.Color;
                }
                else
                {
                    cell.Font = _layout.FontInfoKommentar.Font.FontValue;
                    cell.ForeColor = _layout.FontInfoKommentar.Color;
                }
            }
            else if (CurrentItem.Type == MbLineType.Position)
            {
                if (CurrentItem.IsTextCorrection)
                {
                    cell.Font = _layout.FontInfoStichwortCorrection.Font.FontValue;
                    cell.ForeColor = _layout.FontInfoStichwortCorrection.Color;
                }
                else
                {
                    cell.Font = _layout.FontInfoStichwort.Font.FontValue;
                    cell.ForeColor = _layout.FontInfoStichwort.Color;
                }
            }
            else if (CurrentItem.Type == MbLineType.Titel)
            {
                cell.Font = _layout.FontInfoTitelsatz.Font.FontValue;
                cell.ForeColor = _layout.FontInfoTitelsatz.Color;
            }
            else if (CurrentItem.Type == MbLineType.Element && string.IsNullOrEmpty(CurrentItem.Number))
            {
                cell.Font = _layout.FontInfoKommentar.Font.FontValue;
                cell.ForeColor = _layout.FontInfoKommentar.Color;
            }
            else
                FormatContentCorrection(CurrentItem.IsTextCorrection, cell);

            if (CurrentItem.Strikeout)
                cell.Font = new DXFont(cell.Font, DXFontStyle.Strikeout);
        }

        /// <summary>
        /// Runs once per printed row before its cells. It reads the current row from the detail
        /// report band and sets the borders so that each Position starts a boxed block with a top
        /// edge. Titel and other rows add only side borders, and the last data row closes the block
        /// at the bottom.
        /// </summary>
        private void TableContentOnBeforePrint(object? sender, CancelEventArgs e)
        {
            if (sender is not XRTable table)
                return;

            // Each row starts at the top of its detail band.
            table.Top = 0;
            // Cleared first so the cell handlers do nothing if the row cannot be read.
            CurrentItem = null;

            // The table sits in the detail band, whose parent is the detail report band that holds
            // the current row.
            if (table.Parent.Parent is DetailReportBand drb)
            {
                CurrentItem = drb.GetCurrentRow() as MblData;
                if (CurrentItem == null)
                    return;

                // The background is reset to empty for every row, since the table is reused and
                // would otherwise keep a position or title colour.
                table.BackColor = Color.Empty;
                if (CurrentItem.Type == MbLineType.Position)
                {
                    table.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
                    if (CurrentItem.IsVirtualSumLine)
                        table.BackColor = _layout.BgColorSum;
                    else
                        table.BackColor = _layout.BgColorPosition;
                }
                else if (CurrentItem.Type == MbLineType.Titel)
                {
                    table.Borders = BorderSide.Left | BorderSide.Right;
                    table.BackColor = _layout.BgColorTitel;
                }
                else if (CurrentItem == _data.Last())
                    table.Borders = BorderSide.Left | BorderSide.Bottom | BorderSide.Right;
                else
                    table.Borders = BorderSide.Left | BorderSide.Right;
            }
        }

        protected override XRTableCell InitTableHeaderCell(XRTableRow xtr, int length, string text, TextAlignment ta = TextAlignment.MiddleLeft, bool permanent = false)
        {
            var tc = base.InitTableHeaderCell(xtr, length, text, ta, permanent);
            // The padding is 6 units at 254 DPI, which is 0.6 mm on all sides.
            tc.Padding = new PaddingInfo(6, 254);
            return tc;
        }

        protected override XRTableCell InitTableContentCell(XRTableRow row, int width, string dataBinding, TextAlignment ta = TextAlignment.MiddleLeft, Config.Datatypes.PrintFormatObject? pfo = null)
        {
            var tc = base.InitTableContentCell(row, width, dataBinding, ta, pfo);
            // Content cells get 8 units at 254 DPI, which is 0.8 mm on all sides, a little more
            // than the header cells.
            tc.Padding = new PaddingInfo(8, 254);
            return tc;
        }
    }
}
