/*
 * Lists report messages in three sections, in this order: errors (Fatal or Error), warnings and
 * information. Each section is a detail report band over the data's "ErrorList". The band's filter
 * picks its message types, and a group header shows the section title. A BeforePrint handler fills
 * each row's rich text from the current row's Message, as HTML or as plain text.
 */
using System.ComponentModel;
using LanbeVio.Reporting.DataTypes;
using static LanbeVio.Reporting.Logics.ReportUtils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.MainReports;

internal class ReportError(ErrorReportData erd) : ReportSingle(erd)
{
    protected override void InitMainReport()
    {
        base.InitMainReport();

        // The main detail band takes no space; all visible content comes from the detail report
        // bands added below.
        Detail.Height = 0;

        // The order of these calls fixes the order of the sections in the output.
        InitReportBands("FEHLER", "[Type] = 'Fatal' Or [Type] = 'Error'");
        InitReportBands("WARNUNG", "[Type] = 'Warning'");
        InitReportBands("INFORMATION", "[Type] = 'Information'");
    }

    private void InitReportBands(string title, string filterString)
    {
        DetailReportBand dtBand = AvaReport.InitDetailReportBand(filterString, ((ErrorReportData)Data).Data);
        dtBand.DataMember = "ErrorList";
        // A section with no matching entries is left out entirely, title included.
        dtBand.ReportPrintOptions.PrintOnEmptyDataSource = false;

        // Header für Gruppe "Warnung", "Fehler" oder für Gruppe "Information"
        GroupHeaderBand ghFehler = AvaReport.InitGroupHeader();
        ghFehler.Controls.Add(InitStaticLabel(title, new(Layout.WorkspaceWidth, Layout.HeightStandardLine), Layout.FontInfo));

        DetailBand detail = AvaReport.InitDetailBand();

        XRRichText richText = AvaReport.InitRichTextBox(string.Empty, RichTextContent.Text, new(0, 0),
            new(Layout.WorkspaceWidth, Layout.HeightStandardLine + Layout.SpacingY), Layout.FontInfo, true);
        richText.BeforePrint += RichTextContentOnBeforePrint;
        detail.Controls.AddRange(new XRControl[] { richText });
        dtBand.Bands.AddRange(new Band[] { ghFehler, detail });

        Bands.Add(dtBand);
    }

    private void RichTextContentOnBeforePrint(object? sender, CancelEventArgs? e)
    {
        XRRichText rtbText = (XRRichText)sender!;
        // Goes from the rich text up through the DetailBand to the DetailReportBand built in
        // InitReportBands to read the current row; any other nesting breaks these casts.
        DetailReportBand currentItem = (DetailReportBand)((DetailBand)rtbText.Parent!).Parent!;

        var messageText = (string?)currentItem.GetCurrentColumnValue("Message");
        // A row without a message is not printed.
        if (messageText == null)
        {
            e!.Cancel = true;
            return;
        }

        // When the IsXml column is true, the message is given to the Html property so its markup
        // is rendered; otherwise it is shown as literal text.
        if ((bool)currentItem.GetCurrentColumnValue("IsXml"))
            rtbText.Html = messageText;
        else
            rtbText.Text = messageText;
    }
}
