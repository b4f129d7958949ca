/*
 * Shows an AvaReport in a document viewer and lets the user print it, export it in one of several
 * formats, or move between its pages. An export click goes through ExportToolStripMenuItem_Click,
 * which picks one member of the print tool's shared export options and passes it to DoExport.
 * DoExport sets the page range, opens the options dialog, builds a default file name, shows the
 * save dialog and then calls the matching export method. For paging, the menu buttons only write a
 * 1-based page number into the page text box, whose TextChanged handler moves the viewer, and the
 * viewer's page-changed event writes the current page back. OnEnabledChanged lays aside and
 * restores Mono's per-form context while dialogs disable the preview.
 */
using LanbeVio.UiControls;
using DevExpress.DocumentView;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LanbeVio.DataTypes.Error;
using DevExpress.Spreadsheet;
using DevExpress.Drawing;
using DevExpress.XtraReports.UI;
using LanbeVio.Logics;
using LanbeVio.Config.Output;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config;

namespace LanbeVio.Reporting
{
   public partial class FormReporting : AvaForm
    {

        /// <summary>
        /// Created before InitializeComponent, so documentViewer_SelectedPageChanged can set its
        /// text whenever the viewer reports a page change.
        /// </summary>
        private readonly ToolStripLabel _pageCountLabel;

        /// <summary>
        /// Leaves _report, _printTool and _exportOptions null, so with only this constructor the
        /// export handler returns at once.
        /// </summary>
        public FormReporting(DataControl dc) : base(dc)
        {
            _pageCountLabel = new ToolStripLabel();
            _pageCountLabel.Name = "toolStripPageCount";

            InitializeComponent();
        }
        /// <summary>
        /// Shows the report in the viewer; extension is appended to the project's export file name
        /// (e.g. "LV" gives "Projekt-LV.pdf").
        /// </summary>
        public FormReporting(DataControl dc, AvaReport report, string extension) : this(dc)
        {
            _report = report;
            _extensionLv = extension;
            // The print tool wraps the same report, so printing, the page counts read in DoExport
            // and the export options all come from one printing system.
            _printTool = new ReportPrintTool(report);
            // DoExport receives members of this object (Pdf, Docx, ...), so values set on them,
            // such as PageRange, stay on them for the next export from this preview.
            _exportOptions = _printTool.PrintingSystem.ExportOptions;
            documentViewer.DocumentSource = report;
        }

        /// <summary>
        /// Null or empty adds no "-suffix" to the export file name.
        /// </summary>
        private readonly string _extensionLv;

        private readonly ReportPrintTool _printTool;
        private readonly AvaReport _report;
        private readonly ExportOptions _exportOptions;

        private void FormReporting_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Holds the form's Mono context while the form is disabled; it stays null when the context
        /// field is null.
        /// </summary>
        private ApplicationContext _monoContext;

        /// <summary>
        /// Under Mono the preview keeps its own loop context (ReportHandler.LaunchReportPreview)
        /// across its dialogs: the end of a dialog clears the context of the last window with one
        /// that the dialog's loop enabled again. After its first export the preview had none, as the
        /// print dialog after the next, and Mono sent each of its activations back to the print
        /// dialog. While disabled it lays its context aside, so that Mono disables it as any other
        /// window. Its dialogs name it as their owner, which Mono activates when they end, after the
        /// open modal dialog (the active window Mono would take is not yet known when one dialog
        /// follows another).
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            // With a null field nothing is laid aside or restored, and the TopMost step below is
            // skipped as well.
            var field = ReportHandler.MonoFormContextField;
            if (field != null && !Enabled)
            {
                // Taken before base.OnEnabledChanged runs, so the form already holds no context
                // while the base handling treats it as disabled.
                _monoContext = (ApplicationContext)field.GetValue(this);
                field.SetValue(this, null);
            }
            base.OnEnabledChanged(e);
            // Restored only after the base call, so the re-enabled form gets its own context back.
            if (_monoContext != null && Enabled)
                field.SetValue(this, _monoContext);
            // The preview of a modal window is kept above it (ReportHandler.LaunchReportPreview),
            // but not above the dialogs opened after it.
            if (field != null && Owner is { Modal: true })
                TopMost = Enabled;
        }

        /// <summary>
        /// Returns true only when the user confirmed both the options dialog and the save dialog
        /// and nothing threw. A cancel in either dialog returns false and records no error. Any
        /// exception goes into ae, and the caller decides when to show it.
        /// </summary>
        private bool DoExport(ExportOptionsBase options, AvaError ae)
        {
            try
            {
                //-----------------------------
                // PageRange des Exports setzen
                PropertyInfo prop = options.GetType().GetProperty("PageRange");
                // Only option types that have a PageRange property get one. The range is reset on
                // every call, so each export covers the whole document.
                if (prop != null)
                {
                    int pageCount = _printTool.PrintingSystem.Pages.Count;
                    // Worked values: 1 page gives "1", 12 pages give "1-12". A document with 0
                    // pages also gives "1".
                    string pageRange = pageCount < 2 ? "1" : $"1-{pageCount}";
                    prop.SetValue(options, pageRange);
                }

                //-----------------------------
                // Exportoptionen: editieren
                SetOptions(options);

                // Falls so etwas wie cancel zurückkommt, sofort raus hier.
                if (ExportOptionsTool.EditExportOptions(options, _printTool.PrintingSystem) != DialogResult.OK)
                {
                    return false;
                }
                 
                //-----------------------------
                // Datei-Info-Objekt für zu exportierende Datei erzeugen
                string filename = Dc.Project.Id.ExportFilename + (String.IsNullOrEmpty(_extensionLv) ? "" : "-" + _extensionLv);
                // ChangeExtension replaces whatever follows the last dot, so a dot inside the name
                // or suffix cuts the name at that point.
                filename = Path.ChangeExtension(filename, GetFileExtension(options, out string extentionDisplayName));


                //-----------------------------
                //SaveFileDialog: Fenstertitel initialisieren
                saveFileDialog.Title = Properties.Resources.FormReporting_SavePrintDialogTitle;

                //-----------------------------
                //SaveFileDialog: Filename initialisieren
                saveFileDialog.FileName = filename;

                //-----------------------------
                //SaveFileDialog: Filter (Extension + Extensiondescription) initialisieren
                saveFileDialog.Filter = $"{extentionDisplayName}|*{GetFileExtension(options, out extentionDisplayName)}";

                //-----------------------------
                // Zielverzeichnis als "Standard-Initialwert für das SaveFileDialog" im Nachhinein nachservieren, falls vergessen
                saveFileDialog.InitialDirectory =
                    ConfigLoadHandler.GetStandardPrintOutputPath(Dc.Project.ProjektDirectoryPath, Dc.ConfigPrg, Dc.Config);

                //-----------------------------
                //SaveFileDialog: anzeigen
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    //-----------------------------
                    // Zielverzeichnis als "Standard" von auch im Projekt "eingecheckten" Anwendern setzen
                    TakeOutputPathAsStandard();

                    string filenameActual = saveFileDialog.FileName;
                    // The branch is chosen by the runtime type name. The cast guard in the PDF
                    // case keeps the later cast from yielding null.
                    switch (options.GetType().Name)
                    {
                        case "PdfExportOptions": // PDF 
                            if ((options as PdfExportOptions) == null) break;
                            _report.ExportToPdf(filenameActual, (options as PdfExportOptions));
                            // Writes the user's choice back, so the PDF JPEG setting goes full
                            // circle through Dc.ConfigPrg together with SetOptions.
                            Dc.ConfigPrg.ReportPdfConvertImagesToJpeg = (options as PdfExportOptions).ConvertImagesToJpeg;
                            break;
                        case "DocxExportOptions": // Word 
                            _report.ExportToDocx(filenameActual, options as DocxExportOptions);
                            break;
                        case "RtfExportOptions": // Rich Text 
                            _report.ExportToRtf(filenameActual, options as RtfExportOptions);
                            break;
                        case "HtmlExportOptions": // HTML 
                            _report.ExportToHtml(filenameActual, options as HtmlExportOptions);
                            break;
                        case "TextExportOptions": // TXT 
                            _report.ExportToText(filenameActual, options as TextExportOptions);
                            break;
                        case "ImageExportOptions": // Bild
                            _report.ExportToImage(filenameActual, options as ImageExportOptions);
                            break;
                        case "NativeFormatOptions": // Internes Format
                            // The internal format is saved through the report's printing system,
                            // not through an ExportTo method.
                            _report.PrintingSystem.SaveDocument(filenameActual, options as NativeFormatOptions);
                            break;
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                ae.OnError(ex);
            }
            return false;
        }

        /// <summary>
        /// Hides the PDF keywords option on the shared options object. For PDF exports it also
        /// loads the stored ConvertImagesToJpeg value into the options.
        /// </summary>
        private void SetOptions(ExportOptionsBase options)
        {
            _exportOptions.SetOptionVisibility(ExportOptionKind.PdfDocumentKeywords, false);

            if (options.GetType().Name == "PdfExportOptions")
            {
                if ((options as PdfExportOptions) == null) return;
                (options as PdfExportOptions).ConvertImagesToJpeg = Dc.ConfigPrg.ReportPdfConvertImagesToJpeg;
            }
        }

        /// <summary>
        /// Image options are matched by exact type. The other branches use "as" casts, which also
        /// accept subclasses. An image format outside the listed seven falls through to the final
        /// lines and yields an empty extension and display name, as does an unknown options type.
        /// </summary>
        private static string GetFileExtension(object options, out string extensionDisplayName)
        {

            if (options.GetType() == typeof(ImageExportOptions))
            {
                DXImageFormat format = ((ImageExportOptions)options).Format;
                extensionDisplayName = "Bildformat";
                if (format == DXImageFormat.Png)   return ".png";
                if (format == DXImageFormat.Gif)   return ".gif";
                if (format == DXImageFormat.Jpeg)  return ".jpg";
                if (format == DXImageFormat.Tiff)  return ".tif";
                if (format == DXImageFormat.Bmp)   return ".bmp";
                if (format == DXImageFormat.Emf)   return ".emf";
                if (format == DXImageFormat.Wmf)   return ".wmf";
            }
            else if (options as PdfExportOptions != null)
            {
                extensionDisplayName = $"Portable Document Format";
                return ".pdf";
            }

            else if (options as DocxExportOptions != null)
            {
                extensionDisplayName = $"Microsoft Word";
                return ".docx";
            }

            else if (options as RtfExportOptions != null)
            {
                extensionDisplayName = $"Richtext Format";
                return ".rtf";
            }

            else if (options as HtmlExportOptions != null)
            {
                extensionDisplayName = $"Hypertext Markup Language";
                return ".html";
            }

            else if (options as TextExportOptions != null)
            {
                extensionDisplayName = $"Textdatei";
                return ".txt";
            }
            else if (options as NativeFormatOptions != null)
            {
                extensionDisplayName = $"Internes Format";
                // This extension is uppercase, unlike the others.
                return ".PRNX";
            }
            extensionDisplayName = "";
            return "";
        }

        /// <summary>
        /// buttonClose is also the form's CancelButton, so pressing Escape reaches this handler
        /// too.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e) => Close();


        /// <summary>
        /// Print errors are shown in a message box right away instead of being collected in an
        /// AvaError.
        /// </summary>
        private void druckenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                _printTool.PrintDialog();
            }
            catch (Exception exception)
            {
                FormUtils.ShowMessageBoxError(exception.Message);
            }
        }

        /// <summary>
        /// Dispatches on the sender's Name, so every export menu item must keep the name its case
        /// below expects.
        /// </summary>
        private void ExportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_report == null) return;
            var er = new AvaError("Export");

            string exportPath = ConfigLoadHandler.GetStandardPrintOutputPath(Dc.Project.ProjektDirectoryPath, Dc.ConfigPrg, Dc.Config);

            // A missing default output folder is created first. The result is reported at once as
            // an information or an error message, before any dialog opens.
            if (!string.IsNullOrEmpty(exportPath) && !Directory.Exists(exportPath))
            {
                try
                {
                    Directory.CreateDirectory(exportPath);
                    er.OnError(exportPath, ErrorType.Information, "Standardordner für Ausgabe existierte nicht und wurde erstellt!", exportPath);
                }
                catch
                {
                    er.OnError(exportPath, ErrorType.Error, "Standardordner für Ausgabe kann nicht angezeigt werden! (Kein Zugriff)", exportPath);
                }
                er.ShowReportMessages(Dc, "Probleme beim Export", "Fehler beim Export", false);
            }

            bool result = false;
            switch (((ToolStripMenuItem)sender).Name)
            {
                case  "PdfToolStripMenuItem": result = DoExport(_exportOptions.Pdf, er); break; // PDF Portable Document Format (*.pdf) 
                case  "DocxToolStripMenuItem": result = DoExport(_exportOptions.Docx, er); break; // Word XML-Format (* .docx) 
                case  "RtfToolStripMenuItem": result = DoExport(_exportOptions.Rtf, er); break; // Rich Text Format (* .rtf) 
                case  "HtmlToolStripMenuItem": result = DoExport(_exportOptions.Html, er); break; // HTML Format (* .html; *. htm) 
                case  "TextToolStripMenuItem": result = DoExport(_exportOptions.Text, er); break; // Textdatei (* .txt)
                case  "ImageToolStripMenuItem": result = DoExport(_exportOptions.Image, er); break; // Bild(.GIF, .JPG, .PNG, .TIF, .BMP, .EMF, .WMF)
                case "reportLayoutToolStripMenuItem":
                    // This branch does not use DoExport and opens the save dialog without an owner
                    // window.
                    saveFileDialog.Filter = $"{"Report-Layout"}|*{"REPX"}";
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Forces the REPX extension onto whatever name the user typed.
                        string xmlPath = Path.ChangeExtension(saveFileDialog.FileName, "REPX");

                        try
                        {
                            // The transaction passes the path that the layout is written to, and
                            // the lambda saves the layout to exactly that path.
                            LanbeVio.FileOperations.Access.SharedFileTransaction.Write(
                                xmlPath,
                                path =>
                                {
                                    _report.SaveLayout(path);
                                },
                                LanbeVio.FileOperations.Access.RecoveryRetention.SharedData,
                                er.Ct);
                        }
                        catch (Exception ex)
                        {
                            er.OnError(ex, xmlPath);
                        }

                        er.ShowReportWhenError(Dc, "Fehler beim Speichern des Report-Layouts");
                    }
                    // Returns early so the "open now?" prompt below is not shown for layout files.
                    return;
                case "reportDataToolStripMenuItem": result = DoExport(_exportOptions.NativeFormat, er); break; // Internes Format (* prnx) 
            }

            er.ShowReportWhenError(Dc, "Fehler beim Export");

            // result is true only after a successful DoExport. At that point
            // saveFileDialog.FileName still holds the path just written.
            if (result && AvaMessageBox.Show(this, string.Format(Properties.Resources.FormReporting_FileExportedSuccesfullyQuestionOpenNow, Path.GetFileName(saveFileDialog.FileName), Path.GetDirectoryName(saveFileDialog.FileName)), ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                try
                {
                    // UseShellExecute opens the file with the program the system links to its
                    // extension.
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(saveFileDialog.FileName) { UseShellExecute = true });
                }
                catch (Exception exception)
                {
                    FormUtils.ShowMessageBoxError(exception.Message);
                }
            }
        }

        /// <summary>
        /// Does not move the viewer directly. Writing the number into the text box triggers its
        /// TextChanged handler, which shows the page. Example: on index 4 this writes "4", and the
        /// handler then shows Pages[3]. On index 0 nothing changes.
        /// </summary>
        private void toolStripMenuItemShowPrevious_Click(object sender, EventArgs e)
        {
            if (documentViewer.SelectedPage == null) return;

            int i = documentViewer.SelectedPage.Index - 1;
            if (i >= 0)
            {
                toolStripTextBoxShowPage.Text = (i + 1).ToString();
            }
        }

        private void toolStripMenuItemShowNext_Click(object sender, EventArgs e)
        {
            if (documentViewer.SelectedPage == null) return;

            // On the last page i equals the page count, so nothing is written.
            int i = documentViewer.SelectedPage.Index + 1;
            if (i < documentViewer.PrintingSystem.Pages.Count)
            {
                toolStripTextBoxShowPage.Text = (i + 1).ToString();
            }
        }

        private void toolStripMenuItemShowFirst_Click(object sender, EventArgs e)
        {
            toolStripTextBoxShowPage.Text = "1";
        }

        private void toolStripMenuItemShowLast_Click(object sender, EventArgs e)
        {
            // Writes the page count as the last 1-based page number. For example, 7 pages give
            // "7", which the text box handler shows as Pages[6].
            toolStripTextBoxShowPage.Text = _printTool.PrintingSystem.Pages.Count.ToString();
        }

        private void toolStripTextBoxShowPage_TextChanged(object sender, EventArgs e)
        {
            // Converts the 1-based text to a 0-based index. Example: with 3 pages, "5" gives i =
            // 4, which is out of range and ignored, as is any text that does not map to a page in
            // range.
            int i = ConvertUtils.StringToInt(toolStripTextBoxShowPage.Text) - 1;
            if (i >= 0 && i < documentViewer.PrintingSystem.Pages.Count)
            {
                // Skipping the page already shown stops the loop with
                // documentViewer_SelectedPageChanged, which writes the same number back into this
                // box.
                if (i != documentViewer.SelectedPage?.Index)
                {
                    documentViewer.ShowPage(documentViewer.PrintingSystem.Pages[i]);
                }
            }
        }

        private void documentViewer_SelectedPageChanged(object sender, EventArgs e)
        {
            // Reads the format string "PageCount" from the form's resources and fills in the
            // report's page count, using 0 when there is no report.
            _pageCountLabel.Text = string.Format(new ComponentResourceManager(typeof(FormReporting)).GetString("PageCount"), _report?.Pages.Count ?? 0);

            if (documentViewer.SelectedPage == null) return;

            int i = documentViewer.SelectedPage.Index;
            // Keeps the text box in step with the page the viewer selected, including pages
            // reached by scrolling in the viewer.
            toolStripTextBoxShowPage.Text = (i + 1).ToString();
        }

        private void FormReporting_FormClosing(object sender, FormClosingEventArgs e)
        {
           
        }

        /// <summary>
        /// Asks only when the initial directory was set and the folder the user picked differs from
        /// it. A Yes stores the picked folder as a custom print output path and marks output paths
        /// as defined in the project configuration.
        /// </summary>
        private void TakeOutputPathAsStandard()
        {
            string filenameActual = Path.GetDirectoryName(saveFileDialog.FileName);
            if (!String.IsNullOrEmpty(saveFileDialog.InitialDirectory) && !ConvertUtils.FilePathEqual(saveFileDialog.InitialDirectory, filenameActual))
            {

                if (DialogResult.Yes == AvaMessageBox.Show(this, Properties.Resources.FormReporting_SetOutputPathAsStandard, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo))
                {
                    Dc.Config.StandardPrintOutputLocation = StandardOutputPath.Custom;
                    Dc.Config.OutputPathsDefinedInProjectConfig = true;
                    Dc.Config.CustomPrintOutputPath = filenameActual;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                _printTool?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// InitializeComponent assigns the Name values that ExportToolStripMenuItem_Click switches
        /// on, so renaming an export item here means changing its case there too.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private DevExpress.XtraPrinting.Preview.DocumentViewer documentViewer;
        private TableLayoutPanel tableLayoutPanelBottom;
        private AvaButton buttonClose;
        private AvaMenuStrip menuStrip;
        private ToolStripMenuItem druckenToolStripMenuItem;
        private ToolStripMenuItem exportAndereToolStripMenuItem;
        private ToolStripMenuItem PdfToolStripMenuItem;
        private ToolStripMenuItem DocxToolStripMenuItem;
        private ToolStripMenuItem RtfToolStripMenuItem;
        private ToolStripMenuItem HtmlToolStripMenuItem;
        private ToolStripMenuItem TextToolStripMenuItem;
        private ToolStripMenuItem ImageToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemShowFirst;
        private ToolStripMenuItem toolStripMenuItemShowPrevious;
        private ToolStripMenuItem toolStripMenuItemShowNext;
        private ToolStripMenuItem toolStripMenuItemShowLast;
        private ToolStripTextBox toolStripTextBoxShowPage;
        private SaveFileDialog saveFileDialog;
        /// <summary>
        /// Both this item and reportDataToolStripMenuItem are created hidden (Visible = false) by
        /// InitializeComponent.
        /// </summary>
        private ToolStripMenuItem reportLayoutToolStripMenuItem;
        private ToolStripMenuItem reportDataToolStripMenuItem;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReporting));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.menuStrip = new LanbeVio.UiControls.AvaMenuStrip();
            this.druckenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportAndereToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PdfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DocxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RtfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HtmlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemShowFirst = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemShowPrevious = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTextBoxShowPage = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripMenuItemShowNext = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemShowLast = new System.Windows.Forms.ToolStripMenuItem();
            this.documentViewer = new DevExpress.XtraPrinting.Preview.DocumentViewer();
            this.tableLayoutPanelBottom = new System.Windows.Forms.TableLayoutPanel();
            this.buttonClose = new LanbeVio.UiControls.AvaButton();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.tableLayoutPanel.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.tableLayoutPanelBottom.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayoutPanel
            //
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.menuStrip, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.documentViewer, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelBottom, 0, 2);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(565, 243);
            this.tableLayoutPanel.TabIndex = 0;
            //
            // menuStrip
            //
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.druckenToolStripMenuItem,
            this.exportAndereToolStripMenuItem,
            this.toolStripMenuItemShowFirst,
            this.toolStripMenuItemShowPrevious,
            this.toolStripTextBoxShowPage,
            this.toolStripMenuItemShowNext,
            this.toolStripMenuItemShowLast});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this.menuStrip.Size = new System.Drawing.Size(565, 27);
            this.menuStrip.TabIndex = 2;
            this.menuStrip.Text = "menuStrip";
            //
            // druckenToolStripMenuItem
            //
            this.druckenToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("druckenToolStripMenuItem.Image")));
            this.druckenToolStripMenuItem.Name = "druckenToolStripMenuItem";
            this.druckenToolStripMenuItem.Size = new System.Drawing.Size(79, 23);
            this.druckenToolStripMenuItem.Text = "Drucken";
            this.druckenToolStripMenuItem.Click += new System.EventHandler(druckenToolStripMenuItem_Click);
            //
            // exportAndereToolStripMenuItem
            //
            this.exportAndereToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PdfToolStripMenuItem,
            this.DocxToolStripMenuItem,
            this.RtfToolStripMenuItem,
            this.HtmlToolStripMenuItem,
            this.TextToolStripMenuItem,
            this.ImageToolStripMenuItem,
            this.reportLayoutToolStripMenuItem,
            this.reportDataToolStripMenuItem});
            this.exportAndereToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exportAndereToolStripMenuItem.Image")));
            this.exportAndereToolStripMenuItem.Name = "exportAndereToolStripMenuItem";
            this.exportAndereToolStripMenuItem.Size = new System.Drawing.Size(68, 23);
            this.exportAndereToolStripMenuItem.Text = "Export";
            //
            // PdfToolStripMenuItem
            //
            this.PdfToolStripMenuItem.Name = "PdfToolStripMenuItem";
            this.PdfToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.PdfToolStripMenuItem.Text = "PDF (.pdf)";
            this.PdfToolStripMenuItem.Click += new System.EventHandler(this.ExportToolStripMenuItem_Click);
            //
            // DocxToolStripMenuItem
            //
            this.DocxToolStripMenuItem.Name = "DocxToolStripMenuItem";
            this.DocxToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.DocxToolStripMenuItem.Text = "Word (.docx)";
            this.DocxToolStripMenuItem.Click += new System.EventHandler(this.ExportToolStripMenuItem_Click);
            //
            // RtfToolStripMenuItem
            //
            this.RtfToolStripMenuItem.Name = "RtfToolStripMenuItem";
            this.RtfToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.RtfToolStripMenuItem.Text = "Rich Text (.rtf)";
            this.RtfToolStripMenuItem.Click += new System.EventHandler(this.ExportToolStripMenuItem_Click);
            //
            // HtmlToolStripMenuItem
            //
            this.HtmlToolStripMenuItem.Name = "HtmlToolStripMenuItem";
            this.HtmlToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.HtmlToolStripMenuItem.Text = "HTML (.html)";
            this.HtmlToolStripMenuItem.Click += new System.EventHandler(this.ExportToolStripMenuItem_Click);
            //
            // TextToolStripMenuItem
            //
            this.TextToolStripMenuItem.Name = "TextToolStripMenuItem";
            this.TextToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.TextToolStripMenuItem.Text = "Text (.txt)";
            this.TextToolStripMenuItem.Click += new System.EventHandler(this.ExportToolStripMenuItem_Click);
            //
            // ImageToolStripMenuItem
            //
            this.ImageToolStripMenuItem.Name = "ImageToolStripMenuItem";
            this.ImageToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.ImageToolStripMenuItem.Text = "Bild ...";
            this.ImageToolStripMenuItem.Click += new System.EventHandler(this.ExportToolStripMenuItem_Click);
            //
            // reportLayoutToolStripMenuItem
            //
            this.reportLayoutToolStripMenuItem.Name = "reportLayoutToolStripMenuItem";
            this.reportLayoutToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.reportLayoutToolStripMenuItem.Text = "Report-Layout";
            this.reportLayoutToolStripMenuItem.Visible = false;
            this.reportLayoutToolStripMenuItem.Click += new System.EventHandler(this.ExportToolStripMenuItem_Click);
            //
            // reportDataToolStripMenuItem
            //
            this.reportDataToolStripMenuItem.Name = "reportDataToolStripMenuItem";
            this.reportDataToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.reportDataToolStripMenuItem.Text = "Report-Data";
            this.reportDataToolStripMenuItem.Visible = false;
            this.reportDataToolStripMenuItem.Click += new System.EventHandler(this.ExportToolStripMenuItem_Click);
            //
            // toolStripMenuItemShowFirst
            //
            this.toolStripMenuItemShowFirst.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemShowFirst.Image")));
            this.toolStripMenuItemShowFirst.Name = "toolStripMenuItemShowFirst";
            this.toolStripMenuItemShowFirst.Size = new System.Drawing.Size(28, 23);
            this.toolStripMenuItemShowFirst.ToolTipText = "Erste Seite";
            this.toolStripMenuItemShowFirst.Click += new System.EventHandler(this.toolStripMenuItemShowFirst_Click);
            //
            // toolStripMenuItemShowPrevious
            //
            this.toolStripMenuItemShowPrevious.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemShowPrevious.Image")));
            this.toolStripMenuItemShowPrevious.Name = "toolStripMenuItemShowPrevious";
            this.toolStripMenuItemShowPrevious.Size = new System.Drawing.Size(28, 23);
            this.toolStripMenuItemShowPrevious.ToolTipText = "Vorherige Seite";
            this.toolStripMenuItemShowPrevious.Click += new System.EventHandler(toolStripMenuItemShowPrevious_Click);
            //
            // toolStripTextBoxShowPage
            //
            this.toolStripTextBoxShowPage.Name = "toolStripTextBoxShowPage";
            this.toolStripTextBoxShowPage.Size = new System.Drawing.Size(34, 24);
            this.toolStripTextBoxShowPage.Text = "1";
            this.toolStripTextBoxShowPage.TextChanged += new System.EventHandler(this.toolStripTextBoxShowPage_TextChanged);
            //
            // toolStripMenuItemShowNext
            //
            this.toolStripMenuItemShowNext.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemShowNext.Image")));
            this.toolStripMenuItemShowNext.Name = "toolStripMenuItemShowNext";
            this.toolStripMenuItemShowNext.Size = new System.Drawing.Size(28, 23);
            this.toolStripMenuItemShowNext.ToolTipText = "Nächste Seite";
            this.toolStripMenuItemShowNext.Click += new System.EventHandler(toolStripMenuItemShowNext_Click);
            //
            // toolStripMenuItemShowLast
            //
            this.toolStripMenuItemShowLast.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemShowLast.Image")));
            this.toolStripMenuItemShowLast.Name = "toolStripMenuItemShowLast";
            this.toolStripMenuItemShowLast.Size = new System.Drawing.Size(28, 23);
            this.toolStripMenuItemShowLast.ToolTipText = "Letzte Seite";
            this.toolStripMenuItemShowLast.Click += new System.EventHandler(this.toolStripMenuItemShowLast_Click);
            //
            // documentViewer
            //
            this.documentViewer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.documentViewer.AutoSize = true;
            this.documentViewer.IsMetric = true;
            this.documentViewer.Location = new System.Drawing.Point(4, 37);
            this.documentViewer.Margin = new System.Windows.Forms.Padding(3);
            this.documentViewer.Name = "documentViewer";
            this.documentViewer.Size = new System.Drawing.Size(557, 173);
            this.documentViewer.TabIndex = 0;
            this.documentViewer.SelectedPageChanged += new System.EventHandler(this.documentViewer_SelectedPageChanged);
            //
            // tableLayoutPanelBottom
            //
            this.tableLayoutPanelBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelBottom.ColumnCount = 2;
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanelBottom.Controls.Add(this.buttonClose, 1, 0);
            this.tableLayoutPanelBottom.Location = new System.Drawing.Point(0, 213);
            this.tableLayoutPanelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
            this.tableLayoutPanelBottom.RowCount = 1;
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBottom.Size = new System.Drawing.Size(565, 30);
            this.tableLayoutPanelBottom.TabIndex = 1;
            //
            // buttonClose
            //
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(462, 3);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "Schließen";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            //
            // FormReporting
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(565, 243);
            this.Controls.Add(this.tableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(3);
            this.MinimumSize = new System.Drawing.Size(581, 282);
            this.Name = "FormReporting";
            this.Text = "Vorschau";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormReporting_FormClosing);
            this.Load += new System.EventHandler(this.FormReporting_Load);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.tableLayoutPanelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
