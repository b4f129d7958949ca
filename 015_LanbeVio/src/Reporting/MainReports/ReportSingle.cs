/*
 * Builds a single DevExpress report whose page header and footer are laid out from the Layout
 * settings and bound to HeaderData, and splices pages from Word (OpenXml) files or PDFs into its
 * page list, such as a cover document at the front and a closing text at the end. Word files are
 * either rendered directly through a PrintingSystem (offset -1) or exported to a temporary PDF
 * that InsertPdf embeds through a nested ReportSingle. Each page inserted this way is recorded in
 * _docXPages, and FinalizeReport's blank-page sweep skips those pages. Header controls are placed
 * by advancing the shared CurrentYPosition, which PrintBaseHeader resets and PrintAdressHeader
 * continues from. InitMainReport uses the bands that InitReportFields creates, so that must run
 * first.
 */
using System.ComponentModel;
using LanbeVio.AvaText.Documents;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.Reporting.SubReports;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using DevExpress.XtraRichEdit;
using LanbeVio.Config.Datatypes;
using LanbeVio.Logics;
using LanbeVio.Reporting.DataTypes;

// ReSharper disable IdentifierTypo

namespace LanbeVio.Reporting.MainReports;

[DesignerCategory("")]
public class ReportSingle : AvaReport, IReportGenerate
{
    /// <summary>
    /// Running vertical offset for header controls: PrintBaseHeader resets it to 0 and adds one
    /// line plus spacing per label row, PrintAdressHeader adds to it, and InitSubReportStringList
    /// and PrintSchlusstext read it.
    /// </summary>
    protected int CurrentYPosition;
    /// <summary>
    /// Horizontal origin that InitSubReportStringList uses; PrintAdressHeader sets it before
    /// creating each text block.
    /// </summary>
    protected int CurrentXPosition;
    protected readonly HeaderData Data;

    protected PageHeaderBand PageHeader;
    protected PageFooterBand PageFooter;
    protected DetailBand Detail;
    /// <summary>
    /// Pages that came from InsertDocX or InsertPdf, including padding pages; ClearEmptyPages never
    /// removes these.
    /// </summary>
    private readonly List<Page> _docXPages;

    /// <summary>
    /// Hidden flag, false by default; the BeforePrint handlers in PrintAdressHeader cancel both
    /// header text blocks unless it is true.
    /// </summary>
    protected Parameter PrintTextblockHeader;

    protected enum RichTextMode
    {
        Langtext = 0, KommentarPre = 1,
        KommentarPost = 2, Notiz = 3, LangtextScdLng = 10,
        KommentarPreScdLng = 11, KommentarPostScdLng = 12, LbBestimmungen = 90
    }

    public virtual ReportSingle Generate()
    {
        // Builds a fresh instance from the same HeaderData; derived reports override this to
        // return their own type.
        return new ReportSingle(Data);
    }

    protected ReportSingle(HeaderData hd) :
        base(hd.AvaRp, hd.Layout, hd.Resource, hd.Ae)
    {
        CurrentXPosition = 0;
        CurrentYPosition = 0;
        Data = hd;
        _docXPages = [];
    }

    public void AddDeckblatt(int limitDeckblattPages, RichTextDocumentTarget target)
    {
        var docXPath = RichTextDocumentHandler.GetDeckblattPath(target);
        // The limit check lets InsertDocX run even when the file is missing, but the default
        // offset 0 takes the PDF path, which returns at once when there is no file. With limit -1
        // and an existing file, InsertPdf treats -1 as "all pages" and places them at index 0,
        // ahead of the report's pages.
        if (File.Exists(docXPath) || limitDeckblattPages != -1)
        {
            InsertDocX(docXPath, limitDeckblattPages);
        }
    }

    public void AddSchlusstext(RichTextDocumentTarget target)
    {
        var docXPath = RichTextDocumentHandler.GetSchlusstextPath(target);
        if (File.Exists(docXPath))
        {
            // A negative offset other than -1 makes InsertPdf use Pages.Count as the insertion
            // index, so the pages are appended; limit 0 keeps every page.
            InsertDocX(docXPath, 0, -2); // -2 = Ans Ende einfügen
        }
    }

    /// <summary>
    /// Failures on either path are reported through Ae.OnError and are not rethrown.
    /// </summary>
    public void InsertDocX(string filePath, int limit = 0, int offset = 0)
    {
        // STRATEGIE A: Direktes Einbetten 
        if (offset == -1)
        {
            try
            {
                using var server = new RichEditDocumentServer();
                // If the file is missing, the server's document is left unloaded and is still
                // rendered below.
                if (File.Exists(filePath))
                {
                    server.LoadDocument(filePath, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
                    AvaReport.ReplaceVariableFields(server);
                }

                using var ps = new PrintingSystem();
                var link = new PrintableComponentLink(ps)
                {
                    Component = server
                };
                link.CreateDocument();

                // A limit of zero or less keeps all rendered pages; a positive limit keeps only
                // the first pages, up to that count.
                limit = limit <= 0 ? ps.Pages.Count : limit;
                var selectedPages = ps.Pages.Take(limit).ToList();

                // Rendered pages are always appended at the end here; the offset has no effect on
                // this path.
                Pages.AddRange(selectedPages);
                _docXPages.AddRange(selectedPages);
            }

            catch (Exception ex)
            {
                Ae.OnError(filePath, ErrorType.Error, $"{ex.Message}");
            }

            return;
        }

        // STRATEGIE B: Temporären Cache nutzen
        string? tempPdf = null;
        try
        {
            if (!File.Exists(filePath)) return;

            using (var server = new RichEditDocumentServer())
            {
                server.LoadDocument(filePath, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
                AvaReport.ReplaceVariableFields(server);

                // A GUID-based name in the temp folder keeps concurrent exports from colliding.
                tempPdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".pdf");
                server.ExportToPdf(tempPdf);
            }

            // This must run before the finally block deletes the file, because CreateDocument
            // inside InsertPdf reads the PDF from SourceUrl.
            InsertPdf(tempPdf, limit, offset);
        }

        catch (Exception ex)
        {
            Ae.OnError(filePath, ErrorType.Error, $"{ex.Message}");
        }

        finally
        {
            if (tempPdf != null && File.Exists(tempPdf))
            {
                try
                {
                    // A failed delete is swallowed so cleanup cannot hide the outcome of the
                    // insertion.
                    File.Delete(tempPdf); // Aufräumen der Dokumente
                }

                catch {
                    // ignored
                }
            }
        }
    }

    /// <summary>
    /// Inserts a Pdf or any other content generated by a `XtraReport` into `this`. 
    /// </summary>
    /// <param name="filePath">Pdf file</param>
    /// <param name="limit">Maximum number of pages (max_num starting from the first page)</param>
    /// <param name="offset">Position of page in report</param>
    public void InsertPdf(string filePath, int limit = 0, int offset = 0)
    {
        // A separate report renders the PDF so its pages can be taken out and inserted into this
        // report's page list; the bands come from this report's helpers but are added to the inner
        // one.
        var innerReport = new ReportSingle(Data);
        innerReport.InitializeReport();

        // Embed PDF to a new report
        var pdfContent = new XRPdfContent
        {
            Dpi = 254,
            Size = new Size(PageWidth, PageHeight),
            SourceUrl = filePath
        };
        var detailRepBand = InitDetailReportBand("", null!, false);
        var detailBand = InitDetailBand();
        innerReport.Bands.Add(detailRepBand);
        detailRepBand.Bands.Add(detailBand);
        detailBand.Controls.Add(pdfContent);
        innerReport.CreateDocument();

        // The inner report's first page is skipped, so the usable count is one less than its page
        // total.
        var numPagesInserted = innerReport.Pages.Count - 1;
        int rightBorder =
            limit <= 0 // Set limit according to number of docX pages 
                ? numPagesInserted
                : limit;
        int leftBorder = offset < 0
            ? Pages.Count
            : offset;
        // Worked example: the inner report yields 4 pages, so 3 are usable; with limit 0 and
        // offset -2 on a 10-page report, inner pages 1 to 3 go to indices 10, 11 and 12. With
        // limit 2 only inner pages 1 and 2 are inserted.
        for (int i = 1; i < Math.Min(rightBorder, numPagesInserted) + 1; i++)
        {
            // We need to skip the first page, as it is the same page as the last one!
            Pages.Insert(leftBorder + i - 1, innerReport.Pages[i]);
            _docXPages.Add(Pages[leftBorder + i - 1]);
        }

        // Padding: if the limit exceeds the usable pages, blank pages fill the gap so exactly
        // limit pages are inserted. For example, limit 5 with 3 usable pages adds 2 blanks at
        // indices 13 and 14 in the case above.
        int emptyPagesStart = leftBorder + Math.Min(rightBorder, numPagesInserted);
        for (int i = numPagesInserted; i < rightBorder; i++)
        {
            var emptyPage = GenerateEmptyReportPage();
            Pages.Insert(emptyPagesStart, emptyPage);
            _docXPages.Add(Pages[emptyPagesStart]);
            emptyPagesStart++;
        }
    }

    /// <summary>
    /// Builds a one-page report with zero margins and this report's page size, so the padding page
    /// matches the inserted ones.
    /// </summary>
    private Page GenerateEmptyReportPage()
    {
        var report = new XtraReport
        {
            Dpi = 254,
            PaperKind = DevExpress.Drawing.Printing.DXPaperKind.Custom,
            PageWidth = PageWidth,
            PageHeight = PageHeight,
            Margins = new DXMargins(0, 0, 0, 0)
        };

        // Without this the detail band would not print, because the report has no data source.
        report.ReportPrintOptions.PrintOnEmptyDataSource = true;
        var detailBand = new DetailBand { HeightF = report.PageHeight };
        // An empty label gives the band something to render; the full-page height fills exactly
        // one page.
        var dummy = new XRLabel();
        detailBand.Controls.Add(dummy);
        report.Bands.Add(detailBand);
        report.CreateDocument();

        if (report.Pages.Count == 0)
        {
            // From InsertPdf this exception propagates to the caller; when reached through
            // InsertDocX it is caught and reported through Ae.OnError.
            throw new InvalidOperationException(
                "Failed to generate an empty page. Check DevExpress settings and ensure the report is not filtered or suppressed.");
        }

        return report.Pages[0];
    }

    public virtual void GenerateReport()
    {
        // Lays out the report with an empty collection and then renders it; pages can only be
        // inserted or removed once CreateDocument has produced them.
        InitializeReport([]);
        CreateDocument();
    }

    public virtual void FinalizeReport()
    {
        // Pages added through InsertDocX or InsertPdf are listed in _docXPages and survive the
        // sweep.
        ClearEmptyPages();
    }

    protected override void InitReportFields()
    {
        InitReportFieldsCore();
    }

    /// <summary>
    /// Kept apart from the override so derived classes can reuse the band and parameter setup.
    /// InitMainReport expects PageHeader and PageFooter to exist, so this must run before it.
    /// </summary>
    protected void InitReportFieldsCore()
    {
        Detail = new DetailBand();
        PageHeader = new PageHeaderBand();
        PageFooter = new PageFooterBand();

        PrintTextblockHeader = new Parameter
        {
            Visible = false,
            Name = "PrintTextblockHeader",
            Value = false
        };
        Parameters.Add(PrintTextblockHeader);
    }

    protected override void InitMainReport()
    {
        base.InitMainReport();

        Margins = new DXMargins(
            Layout.MarginLeft,
            Layout.MarginRight,
            Layout.MarginTop,
            Layout.MarginBottom);

        PageSize = new Size(Layout.PageWidth, Layout.PageHeight);
        // Landscape swaps the configured dimensions, e.g. width 2100 and height 2970 become a 2970
        // × 2100 page.
        if (Layout.IsLandscape)
        {
            PageSize = new Size(Layout.PageHeight, Layout.PageWidth);
            Landscape = true;
        }

        // Wrapping HeaderData as an object data source lets the dynamic labels bind to its members
        // by field name, such as "Header1" or "Footer2".
        DataSource = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource()
        {
            DataSource = Data
        };

        Bands.AddRange(new Band[] { Detail, PageHeader, PageFooter });
        Detail = InitDetailBand();

        PageHeader.Dpi = 254;
        PageHeader.Height = Layout.HeightPageHeader;
        // Fixed band heights: with CanGrow off, the bands do not expand to fit their content.
        PageHeader.CanGrow = false;
        PageHeader.Tag = "Header";

        PageFooter.Dpi = 254;
        PageFooter.Height = Layout.HeightPageFooter;
        PageFooter.CanGrow = false;
        PageFooter.Tag = "Header";

        InitHeader();
        InitFooter();
    }

    protected virtual void InitHeader()
    {
        PrintBaseHeader();
    }

    protected void PrintBaseHeader()
    {
        CurrentYPosition = 0;

        // Both header labels are narrowed by six standard line heights. Example: line height 40
        // and spacing 5 put Header1 at y 0, Header2 at y 45, and leave CurrentYPosition at 90.
        var header1Label = InitHeaderFooterLabelDynamic("Header1",
            new Point(0, CurrentYPosition),
            Layout.LengthHeader - 6 * Layout.HeightStandardLine);
        CurrentYPosition += Layout.HeightStandardLine + Layout.SpacingY;

        var header2Label = InitHeaderFooterLabelDynamic("Header2",
            new Point(0, CurrentYPosition),
            Layout.LengthHeader - 6 * Layout.HeightStandardLine);
        CurrentYPosition += Layout.HeightStandardLine + Layout.SpacingY;


        var pageInfo = new XRPageInfo
        {
            Dpi = 254,
            Format = $"{Resource.GetString("PageHeader_Seite", (LanbeVio.Config.Datatypes.PrintEnums.PrintResourceLanguage)(Layout.PrintSecondLanguage ? 2 : 0))} {{0}}/{{1}}",
            PageInfo = PageInfo.NumberOfTotal,
            CanGrow = false,
            Font = (DXFont)Layout.FontInfo.Font.FontValue,
            ForeColor = Layout.FontInfo.Color,
            Location = new Point(Layout.WorkspaceWidth - Layout.LengthPageInfo, 0),
            StartPageNumber = Layout.FirstPage,
            TextAlignment = TextAlignment.MiddleRight,
            Size = new Size(Layout.LengthPageInfo, Layout.HeightStandardLine),
            Tag = "Header"
        };

        PageHeader.Controls.AddRange([header1Label, header2Label, pageInfo]);

        if (Layout.PrintDate)
        {
            // The date sits right-aligned under the page number, one spacing below it.
            var printDate = InitHeaderFooterLabelDynamic("Date",
                new Point(Layout.WorkspaceWidth - Layout.LengthHeaderDate, pageInfo.Height + Layout.SpacingY),
                Layout.LengthHeaderDate, TextAlignment.MiddleRight);
            printDate.CanGrow = false;

            PageHeader.Controls.AddRange([printDate]);
        }

        if (File.Exists(Data.HeaderLogoSource))
        {
            var logoBox = new XRPictureBox
            {
                Dpi = 254,
                Sizing = ImageSizeMode.Squeeze,
                ImageUrl = Data.HeaderLogoSource,
                ImageAlignment = ImageAlignment.MiddleRight,
                Size = new Size(Layout.LengthHeader, 2 * Layout.HeightStandardLine + Layout.SpacingY),
                Location = new Point(Layout.SpacingY),
                Tag = "Header"
            };

            PageHeader.Controls.Add(logoBox);
        }

        // Its y position of two lines plus two spacings equals CurrentYPosition after the two
        // header labels, e.g. 90 in the example above.
        PageHeader.Controls.Add(CreateSolidLine(Layout.HeightStandardLine * 2 + Layout.SpacingY * 2));
    }

    protected virtual void InitFooter()
    {
        PageFooter.Controls.Add(CreateSolidLine(Layout.SpacingY));

        var footerOffset = 0;
        // With a footer logo, the footer text moves right by FactorOffsetFooter line heights, e.g.
        // factor 3 and line height 40 give an offset of 120 and a width of LengthFooter − 120.
        if (File.Exists(Data.FooterLogoSource))
        {
            footerOffset = (int)(Data.FactorOffsetFooter * Layout.HeightStandardLine);
        }

        var footer1Label = InitHeaderFooterLabelDynamic("Footer1",
            new Point(footerOffset, (int)(0.5 * Layout.HeightStandardLine)),
            Layout.LengthFooter - footerOffset);
        var footer2Label = InitHeaderFooterLabelDynamic("Footer2",
            new Point(footerOffset, (int)(1.5 * Layout.HeightStandardLine) + Layout.SpacingY),
            Layout.LengthFooter - footerOffset);

        // The Abis labels sit right of the footer text area, starting at x = LengthFooter, and are
        // right-aligned and read-only in edit mode.
        var abis1Label = InitHeaderFooterLabelDynamic("Abis1",
            new Point(Layout.LengthFooter, (int)(0.5 * Layout.HeightStandardLine)),
            Layout.LengthAbis);
        var abis2Label = InitHeaderFooterLabelDynamic("Abis2",
            new Point(Layout.LengthFooter, (int)(1.5 * Layout.HeightStandardLine)),
            Layout.LengthAbis);
        abis1Label.TextAlignment = abis2Label.TextAlignment = TextAlignment.MiddleRight;
        abis1Label.EditOptions.ReadOnly = true;
        abis2Label.EditOptions.ReadOnly = true;

        PageFooter.Controls.AddRange([footer1Label, footer2Label, abis1Label, abis2Label]);

        if (File.Exists(Data.FooterLogoSource))
        {
            var logoBox = new XRPictureBox
            {
                Dpi = 254,
                Sizing = ImageSizeMode.Squeeze,
                ImageUrl = Data.FooterLogoSource,
                Size = new Size(Layout.LengthFooter, 2 * Layout.HeightStandardLine),
                ImageAlignment = ImageAlignment.MiddleLeft,
                Location = new Point(0, (int)(0.5 * Layout.HeightStandardLine)),
                Tag = "Header"
            };

            PageFooter.Controls.Add(logoBox);
        }
    }

    private void ClearEmptyPages()
    {
        // Maps each checked page index to true when none of its bricks counts as content.
        var blankPages = new Dictionary<int, bool>();
        foreach (var obj in Pages)
        {
            // Inserted document pages are skipped, so they can never be flagged as blank.
            if (obj is not Page page || _docXPages.Contains(page))
            {
                continue;
            }
            var allEmpty = true;

            var iterator = new DevExpress.XtraPrinting.Native.NestedBrickIterator(page.InnerBricks);
            while (iterator.MoveNext())
            {
                if (iterator.CurrentBrick is not VisualBrick current || current.Value == null)
                {
                    continue;
                }

                // A brick counts as content if it is tagged "Content", or if it belongs to a
                // label, rich text or picture box whose value does not contain "header" (ignoring
                // case) and, for label bricks, whose text is not empty.
                var nonEmpty = current.Tag.ToString() == "Content";
                if (!nonEmpty)
                {
                    nonEmpty = current.BrickOwner is XRLabel or XRRichText or XRPictureBox
                           && !(current.Value.ToString()!.Contains("header", StringComparison.CurrentCultureIgnoreCase))
                           && (current is not LabelBrick labelBrick || !string.IsNullOrEmpty(labelBrick.TextValue as string));
                }

                // QueuedBrick tags are empty but are not printable, therefore the check is done over its value
                if (nonEmpty)
                {
                    allEmpty = false;
                    break;
                }
            }

            blankPages[page.Index] = allEmpty;
        }

        // Get all pages which are empty
        var indicesToRemove = blankPages
            .Where(pe => pe.Value && pe.Key < Pages.Count)
            .Select(pe => pe.Key)
            .ToList();
        // Indices were collected in page order, so going backwards removes higher pages first and
        // leaves the lower indices still pointing at the right pages.
        for (var i = indicesToRemove.Count - 1; i >= 0; i--)
        {
            // remove from the end so as not to clobber the ordering
            Pages.Remove(Pages[indicesToRemove[i]]);
        }
    }

    /// <summary>
    /// Both the dynamic and static variants size the label to one standard line and then share the
    /// same positioning, word wrap and "Header" tag.
    /// </summary>
    protected XRLabel InitHeaderFooterLabelDynamic(string dataField, Point location, int length, TextAlignment ta = TextAlignment.MiddleLeft)
    {
        var lab = InitDynamicLabel(dataField, new Size(length, Layout.HeightStandardLine), Layout.FontInfo, ta);
        InitHeaderFooterLabel(ref lab, location);
        return lab;
    }

    protected XRLabel InitHeaderFooterLabelStatic(string dataField, Point location, int length, TextAlignment ta = TextAlignment.MiddleLeft)
    {
        var lab = InitStaticLabel(dataField, new Size(length, Layout.HeightStandardLine), Layout.FontInfo, ta);
        InitHeaderFooterLabel(ref lab, location);
        return lab;
    }

    private static void InitHeaderFooterLabel(ref XRLabel labelHeader, Point location)
    {
        labelHeader.Location = location;
        labelHeader.WordWrap = true;
        labelHeader.Tag = "Header";
    }

    private XRLine CreateSolidLine(int yLocation)
    {
        // A 1-unit-high, full-workspace-width gray rule tagged like the other header controls.
        var line = new XRLine
        {
            Dpi = 254,
            Height = 1,
            Width = Layout.WorkspaceWidth,
            Location = new Point(0, yLocation),
            ForeColor = Color.DarkGray,
            Tag = "Header"
        };
        return line;
    }

    protected void PrintAdressHeader(HeaderData data, PrintFormatObject pfo)
    {
        // When header text blocks are disabled, neither subreport is created and CurrentYPosition
        // is left unchanged.
        if (!Layout.PrintHeaderTextblock)
        {
            return;
        }

        CurrentYPosition += Layout.SpacingY;

        CurrentXPosition = Layout.LengthTextblockLeft;
        // The right block is created first, at x = LengthTextblockLeft, and the left block at x =
        // 0; both use the same Y after the spacing is added.
        var subright = InitSubReportStringList(Layout.LengthTextblockRight, 0, TextAlignment.MiddleLeft, pfo, Color.White, true);
        var strWrap = (ReportStringList)subright.ReportSource;
        strWrap.AssignDataSource(data.TextblockHeaderRight);
        subright.BeforePrint += (_, e) =>
        {
            // Checked at print time, so the parameter's value when the report prints decides
            // whether the block appears.
            if (!(bool)PrintTextblockHeader.Value)
            {
                e.Cancel = true;
            }
        };
        PageHeader.Controls.Add(subright);

        CurrentXPosition = 0;

        var subLeft = InitSubReportStringList(Layout.LengthTextblockLeft, 0, TextAlignment.MiddleLeft, pfo, Color.White, true);
        strWrap = (ReportStringList)subLeft.ReportSource;
        strWrap.AssignDataSource(data.TextblockHeaderLeft);
        subLeft.BeforePrint += (_, e) =>
        {
            if (!(bool)PrintTextblockHeader.Value)
            {
                e.Cancel = true;
            }
        };
        PageHeader.Controls.Add(subLeft);

        // Advances by the taller of the two blocks so that anything placed afterwards clears both.
        CurrentYPosition += Math.Max(subLeft.Height, subright.Height);
    }

    protected SubBand PrintSchlusstext(string schlusstextPath, PrintFormatObject font)
    {
        var textSubBand = InitTextSubBand();

        var rtb = InitRichTextBoxSchlusstext(schlusstextPath, font);

        try
        {
            // On a load failure the error is reported and the rich text box is still added to the
            // band.
            rtb.LoadFile(schlusstextPath);
        }
        catch (Exception)
        {
            Ae.OnError(schlusstextPath, ErrorType.Error,
                "Fehler beim Laden des Schlusstextes, die Datei ist fehlerhaft!");
        }

        var line = InitSolidLine(CurrentYPosition, Layout.WorkspaceWidth);

        textSubBand.Controls.AddRange([line, rtb]);
        return textSubBand;
    }

    protected XRSubreport InitSubReportStringList(int length, int spacingY, TextAlignment ta, PrintFormatObject pfo, Color bgColor, bool header = false)
    {
        // Row height is the font's measured string height plus spacingY; the subreport is placed
        // at the current X/Y cursor.
        var stringList = InitStringListReport(length, ta, pfo, PrintUtils.GetStringHeight((Font)pfo.Font) + spacingY, 0, header);
        stringList.BgColor = bgColor;
        var subb = InitSubReport(stringList);
        subb.Location = new Point(CurrentXPosition, CurrentYPosition);
        return subb;
    }

    protected SubBand InitSpaceSubBand(int height)
    {
        return InitSpaceSubBand(height, Layout.WorkspaceWidth);
    }

    /// <summary>
    /// Hides the base method with new, so this runs only through a ReportSingle-typed reference;
    /// calls made through the base type or IDisposable go straight to the base implementation.
    /// </summary>
    public new void Dispose()
    {
        base.Dispose();
    }
}
