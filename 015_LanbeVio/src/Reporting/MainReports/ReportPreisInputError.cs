/*
 * Builds an error report that prints one rich-text line for each entry of the error data's
 * ErrorList, under a group header that holds a "Position" label. InitReportFields creates the band
 * and control objects. InitMainReport then collapses the default Detail band and wires those
 * objects into a DetailReportBand bound to the error data through an ObjectDataSource.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Logics;

#pragma warning disable CA1416 // Validate platform compatibility
namespace LanbeVio.Reporting.MainReports
{
    internal class ReportPreisInputError(ErrorReportData erd) : ReportSingle(erd)
    {
        /// <summary>
        /// These start as null! and are filled in InitReportFields; InitMainReport passes them on,
        /// so they must already exist when it runs.
        /// </summary>
        private DetailReportBand _reportBand = null!;
        private DetailBand _contentBand = null!;
        private GroupHeaderBand _headerBand = null!;
        private XRLabel _labelTitle = null!;
        private XRRichText _richTextContent = null!;

        protected override void InitReportFields()
        {
            base.InitReportFields();

            _reportBand = new DetailReportBand();
            _contentBand = new DetailBand();
            _headerBand = new GroupHeaderBand();
            _labelTitle = new XRLabel();
            _richTextContent = new XRRichText();
        }

        protected override void InitMainReport()
        {
            base.InitMainReport();
            Detail.Height = 0; // Der "Detail"-Bereich wird nicht gebraucht und muss auf 0 gesetzt werden (sonst ist die Endgröße des Objekts immer spaltenbreit, wenn Einstellungen nicht explizit gesetzt werden.

            InitReportBands(_reportBand, _headerBand, _contentBand, _labelTitle);
        }

        private void InitReportBands(DetailReportBand drb, GroupHeaderBand ghb, DetailBand db, XRLabel labelTitle)
        {
            Bands.Add(drb);
            drb.Dpi = 254F;
            // The ObjectDataSource wraps ((ErrorReportData)Data).Data. DataMember "ErrorList"
            // picks the collection whose items each produce one detail row, and the rich text's
            // "ErrorList.Message" binding reads from that same member.
            drb.DataSource = (new DevExpress.DataAccess.ObjectBinding.ObjectDataSource { DataSource = ((ErrorReportData)Data).Data });
            drb.DataMember = "ErrorList";
            drb.Height = 0;
            // When ErrorList has no entries, the whole band is skipped, header included.
            drb.ReportPrintOptions.PrintOnEmptyDataSource = false;

            drb.Bands.AddRange(new Band[] {
                    ghb,
                    db
                });

            ghb.Dpi = 254F;
            ghb.Height = 0;

            ghb.Controls.Add(labelTitle);

            ReportUtils.InitStaticLabel(labelTitle, "Position", new System.Drawing.Point(0, 0), Layout.FontInfo, new System.Drawing.Size(0, Layout.HeightStandardLine));

            // The instance created in InitReportFields is replaced by the one InitRichTextBox
            // returns, which spans the full workspace width and is one standard line high.
            _richTextContent = AvaReport.InitRichTextBox("ErrorList.Message", ReportUtils.RichTextContent.Text,
                new System.Drawing.Point(0, 0), new System.Drawing.Size(Layout.WorkspaceWidth, Layout.HeightStandardLine), Layout.FontInfo, true);

            db.Dpi = 254F;
            db.Height = Layout.HeightStandardLine;

            db.Controls.AddRange(new XRControl[] { this._richTextContent });
            db.Height = Layout.HeightStandardLine;
        }
    }
}
