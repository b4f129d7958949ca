/*
 * Builds a one-page DevExpress report that shows the picture from a PdfImageObject, with page size
 * and margins taken from that object's Page values. The constructor must create the bands and
 * picture box before SetMainReport, because SetMainReport adds them to the report and sizes them.
 */
using System.ComponentModel;
using System.Drawing;
using LanbeVio.Logics;
using LanbeVio.Reporting.Logics;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
namespace LanbeVio.Reporting.Deckblaetter;
[DesignerCategory("")]
internal sealed class ReportDeckblattPdf : XtraReport
{
	private readonly PdfImageObject _pdfImageObject;

	private BottomMarginBand _bottomMargin;

	private DetailBand _detail;

	private XRPictureBox _pictureBox;

	private TopMarginBand _topMargin;

	public ReportDeckblattPdf(PdfImageObject pdfImageObject)
	{
		_pdfImageObject = pdfImageObject;
		InitializeReportFields();
		SetMainReport();
	}

	private void InitializeReportFields()
	{
		_detail = new DetailBand();
		_topMargin = new TopMarginBand();
		_bottomMargin = new BottomMarginBand();
		_pictureBox = new XRPictureBox();
	}

	private void SetMainReport()
	{
		// A Dpi of 254 with TenthsOfAMillimeter makes one report unit 1/254 inch, which is 0.1 mm.
		// The converted page values are therefore read as tenths of a millimetre.
		base.Dpi = 254f;
		base.Bands.AddRange(new Band[] { _detail, _topMargin, _bottomMargin });
		base.ReportUnit = ReportUnit.TenthsOfAMillimeter;
		base.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.Custom;
		base.PageSize = new Size(PrintUtils.DecimalToSizeInt(_pdfImageObject.Page.PageWidth), PrintUtils.DecimalToSizeInt(_pdfImageObject.Page.PageHeight));
		base.Margins = new DXMargins(PrintUtils.DecimalToSizeInt(_pdfImageObject.Page.MarginLeft), PrintUtils.DecimalToSizeInt(_pdfImageObject.Page.MarginRight), PrintUtils.DecimalToSizeInt(_pdfImageObject.Page.MarginTop), PrintUtils.DecimalToSizeInt(_pdfImageObject.Page.MarginBottom));
		base.DataSource = new ObjectDataSource
		{
			DataSource = _pdfImageObject
		};
		_detail.Dpi = 254f;
		_detail.Controls.AddRange(new XRControl[] { _pictureBox });
		_detail.Height = 0;
		_pictureBox.Dpi = 254f;
		// The picture box fills the area inside the margins: the page size minus the left and
		// right margins, and minus the top and bottom margins. For example, a width of 2100 with
		// margins of 200 and 150 gives 1750.
		_pictureBox.Size = new Size(base.PageSize.Width - PrintUtils.DecimalToSizeInt(_pdfImageObject.Page.MarginLeft) - PrintUtils.DecimalToSizeInt(_pdfImageObject.Page.MarginRight), base.PageSize.Height - PrintUtils.DecimalToSizeInt(_pdfImageObject.Page.MarginTop) - PrintUtils.DecimalToSizeInt(_pdfImageObject.Page.MarginBottom));
		// Squeeze shrinks an image that is larger than the box and keeps its aspect ratio. A
		// smaller image is shown at its own size.
		_pictureBox.Sizing = ImageSizeMode.Squeeze;
		_pictureBox.Image = _pdfImageObject.Picture;
	}
}
