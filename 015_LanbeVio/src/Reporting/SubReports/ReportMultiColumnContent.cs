/*
 * Prints a list of MultiColumnData records side by side; each record becomes one vertical column
 * of _rowCount stacked cells that show either a text value or an image. Hidden report parameters
 * serve as counters. The report's BeforePrint resets the column index, each record's BeforePrint
 * advances it and rewinds the row counters, and then the calculated field "cf", the labels and the
 * picture boxes step through the rows. InvertDirection decides whether the cells run from value
 * index 0 downwards or from the last index upwards. AssignDataSource must run after
 * InitMainReport, because it rebuilds the cell controls inside the detail band.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using DevExpress.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace LanbeVio.Reporting.SubReports
{
    public class ReportMultiColumnContent : AvaReport
    {
        private LayoutParamsMultiColumn _layout;
        private bool _isHeader;

        private DevExpress.XtraReports.UI.DetailBand _detail;
        private CalculatedField _calcFieldContent;
        /// <summary>
        /// Index into the current record's Data list for the next "cf" evaluation; it moves by one
        /// per evaluation.
        /// </summary>
        private Parameter _currentValue;
        /// <summary>
        /// Index in McData of the record (column) being printed; it starts at -1 so that the first
        /// record raises it to 0.
        /// </summary>
        private Parameter _currentColumn;
        /// <summary>
        /// Row counter of the picture boxes for the current record, kept apart from
        /// _currentRowLabel because labels and images each pass over every row on their own.
        /// </summary>
        private Parameter _currentRowImg;
        private Parameter _currentRowLabel;

        private int _currentYPosition;
        private int _rowCount;

        /// <summary>
        /// Row index into Data, Images and the format dictionaries for the cell being printed,
        /// derived from the row counter and InvertDirection.
        /// </summary>
        private int _colValueImg;
        private int _colValueLabel;

        /// <summary>
        /// Raised for each label after it has been formatted, passing the label and its cancel
        /// args, so a subscriber can restyle or cancel it using the label's Tag; not raised when
        /// the label is cancelled in favour of an image.
        /// </summary>
        public event EventHandler<CancelEventArgs> ContentLabelBeforePrint;

        /// <summary>
        /// mcData may be null when the columns are assigned later through AssignDataSource; a
        /// header report tags its labels as header cells.
        /// </summary>
        public ReportMultiColumnContent(AvaReportParams avaRp, List<MultiColumnData> mcData, LayoutParamsMultiColumn layout, bool isHeader,
            LanbeVio.DataTypes.Localization.AvaResource resource, LanbeVio.DataTypes.Error.AvaError ae) : base(avaRp, layout, resource, ae)
        {
            McData = mcData;
            _layout = layout;
            _isHeader = isHeader;
        }

        /// <summary>
        /// The row count comes from the first record only; a null or empty list keeps the previous
        /// _rowCount. With lastRowBold, each record gets a bold copy of the layout font under key
        /// _rowCount - 1 (for example 3 when there are 4 rows); LabelContentOnBeforePrint uses it
        /// unless a -1 entry overrides the whole column.
        /// </summary>
        public void AssignDataSource(List<MultiColumnData> mcData, bool lastRowBold = false)
        {
            McData = mcData;
            DataSource = mcData;
            if (mcData != null && mcData.Count > 0)
            {
                _rowCount = mcData.First().Data.Count;
            }
            if (lastRowBold)
            {
                var mfo = new PrintFormatObject(Layout.FontInfo.Name,
                    new Font(Layout.FontInfo.Font.FontValue, FontStyle.Bold),
                    Layout.FontInfo.Color, 10, 10, 6, 3, 2);
                foreach (var item in McData)
                {
                    if (item.Data.Count >= _rowCount-1)
                    {
                        // The indexer assignment replaces any format already stored for that row.
                        item.AlternativeFontInfo[_rowCount-1] = mfo;
                    }
                }
            }

            // Rebuilds the controls for the new row count, which needs the _detail band created in
            // InitMainReport.
            SetControls();
        }

        public List<MultiColumnData> McData;
        public bool InvertDirection;

        protected override void InitReportFields()
        {
            _calcFieldContent = new CalculatedField { FieldType = FieldType.String, Name = "cf" };
            _calcFieldContent.GetValue += CalcFieldContentOnGetValue;
            CalculatedFields.Add(_calcFieldContent);
            // The values are read back with (int) casts, so each parameter must keep holding a
            // boxed int; -1 marks a counter that has not started.
            _currentValue = new Parameter { Name = "CurrentValue", Visible = false, Value = -1, };
            _currentColumn = new Parameter { Name = "CurrentColumn", Visible = false, Value = -1, };
            _currentRowImg = new Parameter { Name = "CurrentRowImg", Visible = false, Value = -1, };
            _currentRowLabel = new Parameter { Name = "CurrentRowLabel", Visible = false, Value = -1, };
            Parameters.AddRange(
                [
                    _currentValue,
                    _currentColumn,
                    _currentRowImg,
                    _currentRowLabel
                ]);
        }

        /// <summary>
        /// Supplies each label's text by reading the record's "Data" list at _currentValue; a null
        /// or too-short list gives "". The index then steps by one in the print direction, so it
        /// stays aligned with the labels only if "cf" is evaluated once per label, in label order.
        /// Example: with 3 rows, no inversion and a record holding 2 values, the labels get "",
        /// Data[1] and Data[0], so short columns are padded at the top. With InvertDirection they
        /// read Data[0], Data[1] and "".
        /// </summary>
        private void CalcFieldContentOnGetValue(object sender, GetValueEventArgs e)
        {
            var s = (List<string>)e.GetColumnValue("Data");
            if (s != null && s.Count > (int)_currentValue.Value)
            {
                e.Value = s[(int)_currentValue.Value];
            }
            else
            {
                e.Value = "";
            }
            if (InvertDirection)
            {
                _currentValue.Value = (int)_currentValue.Value + 1;
            }
            else
            {
                _currentValue.Value = (int)_currentValue.Value - 1;
            }
        }

        protected override void InitMainReport()
        {
            base.InitMainReport();
            PaperKind = DXPaperKind.Custom;
            // The initial page height holds a single line; SetControls resizes it to the real row
            // count.
            PageSize = new Size(_layout.WorkspaceWidth, _layout.HeightStandardLine + _layout.SpacingY);
            Margins = new DevExpress.Drawing.DXMargins(0, 0, 0, 0);

            // Nothing prints when there are no records, and KeepTogether keeps the content
            // together on one page.
            ReportPrintOptions.PrintOnEmptyDataSource = false;
            KeepTogether = true;

            // Wraps the list passed to the constructor; AssignDataSource later replaces DataSource
            // with the list itself.
            DataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource { DataSource = McData };
            BeforePrint += OnBeforePrint;

            _detail = InitDetailBand();
            // Multi-column mode applies only with more than one column; records then fill across
            // before moving down, each ColumnWidth wide with SpacingBetweenColumns between them.
            if (_layout.ColCount > 1)
            {
                _detail.MultiColumn.Mode = MultiColumnMode.UseColumnWidth;
                _detail.MultiColumn.Layout = ColumnLayout.AcrossThenDown;
                _detail.MultiColumn.ColumnSpacing = _layout.SpacingBetweenColumns;
                _detail.MultiColumn.ColumnWidth = _layout.ColumnWidth;
            }

            _detail.BeforePrint += DetailOnBeforePrint;
            Bands.Add(_detail);
        }

        /// <summary>
        /// Builds one label and one picture box per row at the same Y, so each row shows either
        /// text or an image, depending on which of the two is cancelled. Example: 3 rows with
        /// HeightStandardLine 40 and SpacingY 10 place the rows at Y 0, 50 and 100 and give a page
        /// height of 150.
        /// </summary>
        private void SetControls()
        {
            _currentYPosition = 0;
            PageSize = new Size(_layout.WorkspaceWidth, _rowCount * (_layout.HeightStandardLine + _layout.SpacingY));

            _detail.Controls.Clear();
            _detail.Height = Height = 0;

            var detailContentControls = new XRControl[_rowCount];
            var detailImageControls = new XRControl[_rowCount];
            for (int i = 0; i < _rowCount; i++)
            {
                int width = _layout.ColumnWidth;
                var contentLabel = InitDynamicLabel("cf", new Size(width, (_layout.HeightStandardLine + _layout.SpacingY)),
                    _layout.FontInfo, TextAlignment.MiddleRight);
                contentLabel.Location = new Point(0, _currentYPosition);
                contentLabel.BeforePrint += LabelContentOnBeforePrint;
                contentLabel.CanGrow = false;
                contentLabel.CanShrink = false;
                detailContentControls[i] = contentLabel;

                var imageControl = InitPictureBox();
                // The picture box is inset by SpacingX on both sides, so its width is ColumnWidth
                // - 2 * SpacingX.
                imageControl.Location = new Point(_layout.SpacingX, _currentYPosition);
                imageControl.Size = new Size(width - 2 * _layout.SpacingX, _layout.HeightStandardLine + _layout.SpacingY);
                imageControl.BeforePrint += PictureBoxOnBeforePrint;
                imageControl.CanGrow = false;
                imageControl.CanShrink = false;
                detailImageControls[i] = imageControl;

                _currentYPosition += _layout.HeightStandardLine + _layout.SpacingY;
            }
            _detail.Controls.AddRange(detailContentControls);
            _detail.Controls.AddRange(detailImageControls);
        }

        /// <summary>
        /// Shows the image stored for this row, or cancels the box when there is none or the column
        /// index is past the end of McData. Without inversion and with 3 rows, counter 0 maps to
        /// index 2, matching the label at the same Y.
        /// </summary>
        private void PictureBoxOnBeforePrint(object sender, CancelEventArgs e)
        {
            if (McData.Count > (int)_currentColumn.Value)
            {
                var data = McData[(int)_currentColumn.Value];
                if (InvertDirection)
                {
                    _colValueImg = (int)_currentRowImg.Value;
                }
                else
                {
                    _colValueImg = _rowCount - 1 - (int)_currentRowImg.Value;
                }
                // The counter advances before the lookup, so a row without an image still moves
                // the next box on to the next row.
                _currentRowImg.Value = (int)_currentRowImg.Value + 1;
                if (data.Images.TryGetValue(_colValueImg, out Image img))
                {
                    ((XRPictureBox)sender).Image = img;
                    return;
                }
            }
            e.Cancel = true;
        }

        private void LabelContentOnBeforePrint(object sender, CancelEventArgs e)
        {
            var l = (XRLabel)sender;
            // The Tag holds the raw column and row counters before they advance, for example
            // "2|0header" for the first label of the third column in a header report, or "2|0"
            // otherwise.
            l.Tag = $"{(int)_currentColumn.Value}|{(int)_currentRowLabel.Value}" + (_isHeader ? "header" : "");

            if (McData.Count > (int)_currentColumn.Value)
            {
                var data = McData[(int)_currentColumn.Value];
                if (InvertDirection)
                {
                    _colValueLabel = (int)_currentRowLabel.Value;
                }
                else
                {
                    _colValueLabel = _rowCount - 1 - (int)_currentRowLabel.Value;
                }
                _currentRowLabel.Value = (int)_currentRowLabel.Value + 1;
                // A row that has an image cancels its label, so the picture box at the same place
                // shows instead.
                if (data.Images.ContainsKey(_colValueLabel))
                {
                    e.Cancel = true;
                    return;
                }

                var fo = (PrintFormatObject)_layout.FontInfo;
                TextAlignment ta = TextAlignment.MiddleRight;
                // A -1 key applies to every row of the record and takes priority over a
                // row-specific entry; alignment below follows the same rule.
                if (data.AlternativeFontInfo.TryGetValue(-1, out PrintFormatObject fo1))
                {
                    fo = fo1;
                }
                else if (data.AlternativeFontInfo.TryGetValue(_colValueLabel, out PrintFormatObject fo2))
                {
                    fo = fo2;
                }
                if (data.AlignmentInfo.TryGetValue(-1, out TextAlignment ta1))
                {
                    ta = ta1;
                }
                else if (data.AlignmentInfo.TryGetValue(_colValueLabel, out TextAlignment ta2))
                {
                    ta = ta2;
                }
                // Rows listed in WordWrapEnable wrap their text and may grow taller than the fixed
                // row height.
                if(data.WordWrapEnable.Contains(_colValueLabel))
                {
                    l.WordWrap = true;
                    l.CanGrow = true;
                }
                // The back color is set or cleared on every label because the same label controls
                // print for each record, so a color from one column would otherwise carry into the
                // next.
                if (data.BgColor != Color.Empty)
                {
                    l.BackColor = data.BgColor;
                }
                else
                {
                    l.BackColor = Color.Empty;
                }
                l.Font = fo.Font.FontValue;
                l.ForeColor = fo.Color;
                l.TextAlignment = ta;
            }
            // Also raised when the column index is past the end of McData, in which case the label
            // keeps whatever formatting it had before.
            ContentLabelBeforePrint?.Invoke(sender, e);
        }

        /// <summary>
        /// Runs once per record before its cells. It moves to the next column, rewinds the value
        /// index to 0 (inverted) or _rowCount - 1, and sets both row counters to 0.
        /// </summary>
        private void DetailOnBeforePrint(object sender, CancelEventArgs e)
        {
            if (InvertDirection)
            {
                _currentValue.Value = 0;
            }
            else
            {
                _currentValue.Value = _rowCount - 1;
            }
            _currentRowImg.Value = _currentRowLabel.Value = 0;
            _currentColumn.Value = (int)_currentColumn.Value + 1;
        }

        /// <summary>
        /// Resets the column counter at the start of each print, so a repeated print starts again
        /// at column 0.
        /// </summary>
        private void OnBeforePrint(object sender, EventArgs printEventArgs)
        {
            _currentColumn.Value = -1;
        }

        /// <summary>
        /// Dpi 254 means the box's sizes are given in tenths of a millimetre; StretchImage fills
        /// the box without keeping the image's proportions.
        /// </summary>
        protected static XRPictureBox InitPictureBox()
        {
            var image = new XRPictureBox
            {
                Dpi = 254f,
                BorderWidth = 25f,
                BorderColor = Color.Black,
                BorderDashStyle = BorderDashStyle.Solid,
                ImageAlignment = ImageAlignment.MiddleRight,
                Sizing = ImageSizeMode.StretchImage
            };
            return image;
        }
    }
}
