/*
 * Prints a list of strings as a one-column subreport, with one fixed-height detail row per entry
 * of McData. Each row's text comes from a calculated field that takes the first element of the
 * row's Data list, while a picture box shows an image stored under key 0 instead. The print
 * handlers need to know which McData entry is printing. For that, a hidden CurrentRow parameter is
 * reset to -1 when the report starts printing and advanced in the detail band's BeforePrint. The
 * label and picture handlers then index McData with it.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
namespace LanbeVio.Reporting.SubReports {
    public class ReportStringList : AvaReport {

        private CalculatedField _calcFieldContent;

        private Parameter _currentRow;

        private TextAlignment _ta;

        private readonly int _height;

        private bool _header;

        public List<MultiColumnData> McData;

        /// <summary>
        /// Read only while InitMainReport builds the detail band; a later change does not touch a
        /// band that already exists.
        /// </summary>
        public bool ShowBorders { get; set; }

        /// <summary>
        /// Write-only; applies the color to the report and to each control in its own Controls
        /// collection, without descending into nested controls.
        /// </summary>
        public Color BgColor {
            set {
                BackColor = value;
                foreach (XRControl control in Controls) {
                    control.BackColor = value;
                }
            }
        }

        public ReportStringList(AvaReportParams avaRp, PrintFormatObject pfo, int width, int height, 
            int spacingY, AvaResource resource, AvaError ae, TextAlignment ta = TextAlignment.MiddleLeft, bool header = false) : base(avaRp, 
                new LayoutParams(pfo), resource, ae) {
            Layout.PageWidth = width;
            Layout.SpacingY = spacingY;
            // Rows are never lower than the font's standard line; for example, height 0 with a
            // standard line of 50 gives 50.
            _height = Math.Max(Layout.HeightStandardLine, height);
            _ta = ta;
            _header = header;
            McData = new ();
        }

        /// <summary>
        /// Takes effect at print time, since the content label reads Layout.FontInfo and _ta in its
        /// BeforePrint handler.
        /// </summary>
        public void AssignFont(PrintFormatObject pfo, TextAlignment ta = TextAlignment.MiddleLeft) {
            Layout.FontInfo = pfo;
            _ta = ta;
        }

        /// <summary>
        /// A null list leaves the current data and binding as they are. An empty list binds no
        /// rows, skips the bold step because lastRow is -1, and yields a page height of 0.
        /// </summary>
        public void AssignDataSource(List<string> data, bool lastRowBold = false) {
            if (data == null) {
                return;
            }
            List<MultiColumnData> colData = new List<MultiColumnData>();
            foreach (string s in data) {
                colData.Add(new MultiColumnData(s));
            }
            McData = colData;
            int lastRow = McData.Count - 1;
            if (lastRowBold && lastRow >= 0) {
                // A bold copy of the base font, stored under column key 0 of the last row so the
                // content label picks it up.
                PrintFormatObject pfoAlternative = new PrintFormatObject(Layout.FontInfo.Name, new System.Drawing.Font(Layout.FontInfo.Font.FontValue, FontStyle.Bold),
                    Layout.FontInfo.Color, 10, 10, 6, 3, 2);
                McData[lastRow].AlternativeFontInfo = new Dictionary<int, PrintFormatObject> { { 0, pfoAlternative } };
            }
            DataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource {
                DataSource = McData
            };
            // Bands are built only on the first assignment; later calls just rebind and resize.
            if (Bands.Count == 0) {
                InitializeReport();
            }
            // The page height fits all rows exactly: 3 rows with height 50 and SpacingY 10 give 3
            // · 60 = 180.
            PageSize = new(Layout.WorkspaceWidth, McData.Count * (_height + Layout.SpacingY));
        }

        protected override void InitReportFields() {
            _calcFieldContent = new CalculatedField { FieldType = FieldType.String, Name = "cf" };
            _calcFieldContent.GetValue += CalcFieldContentOnGetValue;
            CalculatedFields.Add(_calcFieldContent);
            _currentRow = new Parameter() {
                Name = "CurrentRow",
                Visible = false,
                Value = -1
            };
            Parameters.AddRange(new[] {
                _currentRow
            });
        }

        private void CalcFieldContentOnGetValue(object sender, GetValueEventArgs e) {
            // The Data column is read as a list of strings; a missing or empty list prints as
            // empty text.
            List<string> list = (List<string>)e.GetColumnValue("Data");
            if (list != null && list.Count > 0) {
                e.Value = list[0];
            } else {
                e.Value = "";
            }
        }

        protected override void InitMainReport() {
            base.InitMainReport();
            PaperKind = DevExpress.Drawing.Printing.DXPaperKind.Custom;
            // Sized for one row until AssignDataSource sets the height for the real row count.
            PageSize = new(Layout.WorkspaceWidth, _height + Layout.SpacingY);
            Margins = new(0, 0, 0, 0);
            ReportPrintOptions.PrintOnEmptyDataSource = false;
            KeepTogether = true;
            DataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource {
                DataSource = McData
            };
            BeforePrint += OnBeforePrint;
            DetailBand db = InitDetailBand();
            db.BeforePrint += DetailOnBeforePrint;
            db.Borders = ShowBorders ? (BorderSide.Left | BorderSide.Right | BorderSide.Top | BorderSide.Bottom) : BorderSide.None;
            Bands.Add(db);
            XRControl lbContent = InitDynamicLabel("cf", new(Layout.WorkspaceWidth, _height + Layout.SpacingY), Layout.FontInfo, _ta);
            lbContent.BeforePrint += LabelContentOnBeforePrint;
            // A fixed height keeps each row at _height + SpacingY, matching the page height
            // computed from the row count.
            lbContent.CanGrow = false;
            XRPictureBox pbContent = InitPictureBox();
            pbContent.Location = new(Layout.SpacingX, 0);
            pbContent.Size = new(Layout.PageWidth - 2 * Layout.SpacingX, _height + Layout.SpacingY);
            pbContent.BeforePrint += PictureBoxOnBeforePrint;
            pbContent.CanGrow = false;
            if (_header) {
                pbContent.Tag = "Header";
            }
            db.Controls.AddRange(new[] { lbContent, pbContent });
        }

        private void PictureBoxOnBeforePrint(object sender, CancelEventArgs e) {
            // Relies on the detail band's BeforePrint having advanced CurrentRow for this row;
            // rows without an image under key 0 suppress the picture box.
            if (McData.Count > (int)_currentRow.Value && McData[(int)_currentRow.Value].Images.TryGetValue(0, out Image image)) {
                ((XRPictureBox)sender).Image = image;
            } else {
                e.Cancel = true;
            }
        }

        private void LabelContentOnBeforePrint(object sender, CancelEventArgs e) {
            if (sender is not XRLabel lb) {
                return;
            }
            // The tag carries the row index for ContentLabelBeforePrint handlers; in a header list
            // it is replaced by "header" after they have run.
            lb.Tag = $"{(int)_currentRow.Value}";
            lb.TextAlignment = _ta;
            if (McData.Count > (int)_currentRow.Value) {
                MultiColumnData currentData = McData[(int)_currentRow.Value];
                // Image rows suppress the label, so a row shows either its text or its image,
                // never both.
                if (currentData.Images.ContainsKey(0)) {
                    e.Cancel = true;
                    return;
                }
                PrintFormatObject pfo = Layout.FontInfo;
                if (currentData.AlternativeFontInfo.TryGetValue(0, out PrintFormatObject pfoAlternative)) {
                    pfo = pfoAlternative;
                }
                if (currentData.BgColor != Color.Empty) {
                    lb.BackColor = currentData.BgColor;
                }
                lb.Font = pfo.Font.FontValue;
                lb.ForeColor = pfo.Color;
            }
            // Subscribers run after the row font and color are set and can still override them.
            ContentLabelBeforePrint?.Invoke(sender, (PrintEventArgs)e);
            if (_header) {
                lb.Tag = "header";
            }
        }

        public event EventHandler<PrintEventArgs> ContentLabelBeforePrint;

        private void DetailOnBeforePrint(object sender, CancelEventArgs e) {
            _currentRow.Value = (int)_currentRow.Value + 1;
        }

        private void OnBeforePrint(object sender, CancelEventArgs printEventArgs) {
            // Reset at every print pass so that rows are numbered from 0 again.
            _currentRow.Value = -1;
        }

        protected static XRPictureBox InitPictureBox() {
            // Dpi 254 puts the box's units in tenths of a millimetre; the image is stretched to
            // fill the box.
            return new() {
                Dpi = 254F,
                BorderWidth = 25,
                BorderColor = Color.Black,
                BorderDashStyle = BorderDashStyle.Solid,
                ImageAlignment = ImageAlignment.MiddleRight,
                Sizing = ImageSizeMode.StretchImage
            };
        }
    }
}
