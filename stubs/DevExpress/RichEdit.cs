// Stands in for DevExpress (DevExpress.XtraRichEdit, DevExpress.XtraRichEdit.API.Native,
// DevExpress.Office): the document API over the model of RichEditModel.cs, the document server and
// the editor control (a System.Windows.Forms.RichTextBox showing the model as RTF).
using System.ComponentModel;
using System.Text;
using DevExpress.Office;
using DevExpress.Office.Utils;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Internal;

namespace DevExpress.Office
{
	public enum DocumentUnit { Document, Inch, Millimeter, Centimeter, Point }
}

namespace DevExpress.Office.Utils
{
	public enum OfficeImageFormat { None, Png, Jpeg, Bmp, Gif, Tiff, Emf, Wmf, Icon, Exif, MemoryBmp, Svg }

	/// <summary>Conversions between the units of the documents (1/300 inch), twips, points, inches and millimetres.</summary>
	public static class Units
	{
		public static float MillimetersToDocumentsF(float v) => v * 300f / 25.4f;
		public static float DocumentsToMillimetersF(float v) => v * 25.4f / 300f;
		public static float DocumentsToInchesF(float v) => v / 300f;
		public static float InchesToDocumentsF(float v) => v * 300f;
		public static float DocumentsToPointsF(float v) => v * 72f / 300f;
		public static float PointsToDocumentsF(float v) => v * 300f / 72f;
		public static int PointsToDocuments(int v) => (int)Math.Round(v * 300f / 72f);
		public static float TwipsToDocuments(float v) => v * 300f / 1440f;
		public static int TwipsToDocuments(int v) => (int)Math.Round(v * 300f / 1440f);
		public static float DocumentsToTwipsF(float v) => v * 1440f / 300f;
		public static float DocumentsToHundredthsOfMillimeter(float v) => v * 2540f / 300f;
		public static float HundredthsOfMillimeterToDocumentsF(float v) => v * 300f / 2540f;
		public static float DocumentsToPixelsF(float v, float dpi) => v * dpi / 300f;
		public static float PixelsToDocumentsF(float v, float dpi) => v * 300f / dpi;
		public static float CentimetersToDocumentsF(float v) => v * 3000f / 25.4f;
		public static float DocumentsToCentimetersF(float v) => v * 2.54f / 300f;
		public static float InchesToTwipsF(float v) => v * 1440f;
		public static float TwipsToInchesF(float v) => v / 1440f;

		internal static float ToDocuments(float v, DocumentUnit unit) => unit switch
		{
			DocumentUnit.Inch => v * 300f,
			DocumentUnit.Millimeter => MillimetersToDocumentsF(v),
			DocumentUnit.Centimeter => CentimetersToDocumentsF(v),
			DocumentUnit.Point => PointsToDocumentsF(v),
			_ => v
		};

		internal static float FromDocuments(float v, DocumentUnit unit) => unit switch
		{
			DocumentUnit.Inch => v / 300f,
			DocumentUnit.Millimeter => DocumentsToMillimetersF(v),
			DocumentUnit.Centimeter => DocumentsToMillimetersF(v) / 10f,
			DocumentUnit.Point => DocumentsToPointsF(v),
			_ => v
		};
	}
}

namespace DevExpress.XtraRichEdit
{
	public enum DocumentFormat { Undefined, PlainText, Rtf, Html, OpenXml, Mht, WordML, OpenDocument, Doc, ePub, FlatOpenXml }
	public enum RichEditViewType { PrintLayout, Draft, Simple }
	public enum DocumentLayoutUnit { Document, Twip, Pixel }
	public enum RichEditScrollbarVisibility { Auto, Visible, Hidden }
	public enum DocumentCapability { Default, Disabled, Enabled, Hidden }

	public interface IRichEditDocumentServer
	{
		Document Document { get; }
		string Text { get; set; }
		string RtfText { get; set; }
		string HtmlText { get; set; }
		void CreateNewDocument();
		bool LoadDocument(string fileName, DocumentFormat format);
		void SaveDocument(string fileName, DocumentFormat format);
		void BeginUpdate();
		void EndUpdate();
	}

	public interface IRichEditControl : IRichEditDocumentServer { }

	static class DocumentIO
	{
		/// <summary>
		/// Only .rtf, .htm, .html, .docx and .doc are mapped to a format here. Any other extension,
		/// .odt and .mht among them, falls to PlainText and is read as text. DevExpress also picks
		/// OpenDocument, Mht and its other formats by extension.
		/// </summary>
		internal static DocumentFormat FromExtension(string path) => Path.GetExtension(path ?? "").ToLowerInvariant() switch
		{
			".rtf" => DocumentFormat.Rtf,
			".htm" or ".html" => DocumentFormat.Html,
			".docx" => DocumentFormat.OpenXml,
			".doc" => DocumentFormat.Doc,
			_ => DocumentFormat.PlainText
		};

		internal static void Load(RichModel m, byte[] data, DocumentFormat format)
		{
			switch (format)
			{
				case DocumentFormat.OpenXml: Markup.ReadDocx(m, data); break;
				case DocumentFormat.Html: case DocumentFormat.Mht: Markup.ReadHtml(m, Encoding.UTF8.GetString(data)); break;
				case DocumentFormat.PlainText: m.SetPlainText(Encoding.UTF8.GetString(data)); break;
				// Doc, WordML, OpenDocument, ePub and Undefined land here and are only sniffed for
				// an RTF header or a zip signature. A binary Word .doc file has neither, so its
				// bytes are read as UTF-8 text, unlike DevExpress, which parses the Doc format.
				default:
					string s = Encoding.GetEncoding(1252).GetString(data);
					if (s.TrimStart().StartsWith("{\\rtf")) Internal.Rtf.Read(m, s);
					else if (data.Length > 1 && data[0] == 'P' && data[1] == 'K') Markup.ReadDocx(m, data);
					else m.SetPlainText(Encoding.UTF8.GetString(data));
					break;
			}
		}

		/// <summary>
		/// Any format not named here is written as RTF, whatever the file extension, Doc, WordML
		/// and OpenDocument among them. Mht is written as plain HTML with no archive around it.
		/// DevExpress writes each of these in its own format.
		/// </summary>
		internal static byte[] Save(RichModel m, DocumentFormat format) => format switch
		{
			DocumentFormat.OpenXml => Markup.Docx(m),
			DocumentFormat.Html or DocumentFormat.Mht => Encoding.UTF8.GetBytes(Markup.Html(m)),
			DocumentFormat.PlainText => Encoding.UTF8.GetBytes(m.PlainText(0, m.Length - 1)),
			_ => Encoding.ASCII.GetBytes(Internal.Rtf.Write(m))
		};
	}

	/// <summary>A document without a window.</summary>
	public class RichEditDocumentServer : IRichEditDocumentServer, IDisposable
	{
		internal readonly RichModel Rich = new RichModel();
		readonly Document _document;

		public RichEditDocumentServer() { _document = new Document(Rich, null); }

		public Document Document => _document;
		/// <summary>The document model, for printers of the document.</summary>
		public DevExpress.XtraRichEdit.Model.DocumentModel Model => new DevExpress.XtraRichEdit.Model.DocumentModel(Rich);
		public string Text { get => _document.Text; set => Rich.SetPlainText(value); }
		public string RtfText { get => Internal.Rtf.Write(Rich); set => Internal.Rtf.Read(Rich, value); }
		public string HtmlText { get => Markup.Html(Rich); set => Markup.ReadHtml(Rich, value ?? ""); }
		public byte[] OpenXmlBytes { get => Markup.Docx(Rich); set => Markup.ReadDocx(Rich, value); }
		/// <summary>
		/// In this stub Modified is a plain flag that no load or edit changes. In DevExpress,
		/// changing the document sets it.
		/// </summary>
		public bool Modified { get; set; }
		public DocumentUnit Unit { get => _document.Unit; set => _document.Unit = value; }
		public RichEditDocumentServerOptions Options { get; } = new RichEditDocumentServerOptions();
		public API.Layout.DocumentLayout DocumentLayout { get; } = new API.Layout.DocumentLayout();
		public event EventHandler EmptyDocumentCreated;
		public event EventHandler DocumentLoaded;

		public void CreateNewDocument() { Rich.Clear(); EmptyDocumentCreated?.Invoke(this, EventArgs.Empty); }
		public bool LoadDocument(string fileName) => LoadDocument(fileName, DocumentIO.FromExtension(fileName));
		public bool LoadDocument(string fileName, DocumentFormat format) { DocumentIO.Load(Rich, File.ReadAllBytes(fileName), format); DocumentLoaded?.Invoke(this, EventArgs.Empty); return true; }
		public bool LoadDocument(Stream stream, DocumentFormat format) { using var ms = new MemoryStream(); stream.CopyTo(ms); DocumentIO.Load(Rich, ms.ToArray(), format); DocumentLoaded?.Invoke(this, EventArgs.Empty); return true; }
		public bool LoadDocument(byte[] data, DocumentFormat format) { DocumentIO.Load(Rich, data, format); return true; }
		public void SaveDocument(string fileName, DocumentFormat format) => File.WriteAllBytes(fileName, DocumentIO.Save(Rich, format));
		public void SaveDocument(Stream stream, DocumentFormat format) { byte[] b = DocumentIO.Save(Rich, format); stream.Write(b, 0, b.Length); }
		public void ExportToPdf(string fileName) => ExportToPdf(File.Create(fileName), true);
		public void ExportToPdf(Stream stream) => ExportToPdf(stream, false);

		/// <summary>
		/// The PDF holds only the plain text of the document, in one report label. Formatting,
		/// pictures, tables, headers and page setup are all dropped, unlike DevExpress, which
		/// exports the laid-out pages.
		/// </summary>
		void ExportToPdf(Stream stream, bool close)
		{
			// the text as report pages, through the report's PDF writer
			var report = new DevExpress.XtraReports.UI.XtraReport();
			var band = new DevExpress.XtraReports.UI.DetailBand();
			band.Controls.Add(new DevExpress.XtraReports.UI.XRLabel { Text = _document.Text, WidthF = 650, HeightF = 20 });
			report.Bands.Add(band);
			report.ExportToPdf(stream);
			if (close) stream.Dispose();
		}

		public void BeginUpdate() => _document.BeginUpdate();
		public void EndUpdate() => _document.EndUpdate();
		public void Dispose() { }
	}

	public class RichEditDocumentServerOptions
	{
		public RichEditExportOptions Export { get; } = new RichEditExportOptions();
		public RichEditImportOptions Import { get; } = new RichEditImportOptions();
		public RichEditDocumentCapabilitiesOptions DocumentCapabilities { get; } = new RichEditDocumentCapabilitiesOptions();
		public ScrollbarOptions HorizontalScrollbar { get; } = new ScrollbarOptions();
		public ScrollbarOptions VerticalScrollbar { get; } = new ScrollbarOptions();
		public RichEditBehaviorOptions Behavior { get; } = new RichEditBehaviorOptions();
		public SpellCheckerOptions SpellChecker { get; } = new SpellCheckerOptions();
		public DocumentSaveOptions DocumentSaveOptions { get; } = new DocumentSaveOptions();
	}

	public enum RichEditFormattingMarkVisibility { Auto, Visible, Hidden }
	public class FormattingMarksVisibilityOptions { public RichEditFormattingMarkVisibility Space { get; set; } public RichEditFormattingMarkVisibility Tab { get; set; } public RichEditFormattingMarkVisibility ParagraphMark { get; set; } public RichEditFormattingMarkVisibility HiddenText { get; set; } public RichEditFormattingMarkVisibility ShowAll { get; set; } }
	public class RichEditControlOptions : RichEditDocumentServerOptions { public FormattingMarksVisibilityOptions FormattingMarkVisibility { get; } = new FormattingMarksVisibilityOptions(); }
	public class ScrollbarOptions { public RichEditScrollbarVisibility Visibility { get; set; } }
	public class SpellCheckerOptions { public bool AutoDetectDocumentCulture { get; set; } = true; public bool IgnoreNoProof { get; set; } }
	public class DocumentSaveOptions { public string CurrentFileName { get; set; } public DocumentFormat CurrentFormat { get; set; } public string DefaultFileName { get; set; } }
	public class RichEditBehaviorOptions
	{
		public DocumentCapability Drag { get; set; } public DocumentCapability Drop { get; set; } public DocumentCapability Printing { get; set; } public DocumentCapability Save { get; set; }
		public DocumentCapability SaveAs { get; set; } public DocumentCapability CreateNew { get; set; } public DocumentCapability Open { get; set; } public DocumentCapability ShowPopupMenu { get; set; }
		public DocumentCapability Zooming { get; set; } public DocumentCapability Paste { get; set; } public DocumentCapability Copy { get; set; } public DocumentCapability Cut { get; set; }
		public bool UseFontSubstitution { get; set; }
	}
	public class RichEditDocumentCapabilitiesOptions
	{
		public DocumentCapability Tables { get; set; } public DocumentCapability InlinePictures { get; set; } public DocumentCapability FloatingObjects { get; set; } public DocumentCapability Sections { get; set; }
		public DocumentCapability Hyperlinks { get; set; } public DocumentCapability Bookmarks { get; set; } public DocumentCapability Fields { get; set; } public DocumentCapability Numbering { get; set; }
		public DocumentCapability HeadersFooters { get; set; } public DocumentCapability Comments { get; set; } public DocumentCapability CharacterStyle { get; set; } public DocumentCapability ParagraphStyle { get; set; }
		public DocumentCapability Undo { get; set; } public DocumentCapability TableStyle { get; set; } public DocumentCapability TabSymbol { get; set; } public DocumentCapability Endnotes { get; set; } public DocumentCapability Footnotes { get; set; }
		public DocumentCapability ParagraphFormatting { get; set; } public DocumentCapability CharacterFormatting { get; set; } public DocumentCapability ParagraphFrames { get; set; } public DocumentCapability Paragraphs { get; set; }
		public DocumentCapability ParagraphTabs { get; set; } public DocumentCapability TrackChanges { get; set; }
	}
	public class RichEditExportOptions
	{
		public Export.HtmlDocumentExporterOptions Html { get; } = new Export.HtmlDocumentExporterOptions();
		public Export.RtfDocumentExporterOptions Rtf { get; } = new Export.RtfDocumentExporterOptions();
		public Export.PlainTextDocumentExporterOptions PlainText { get; } = new Export.PlainTextDocumentExporterOptions();
	}
	public class RichEditImportOptions
	{
		public Import.HtmlDocumentImporterOptions Html { get; } = new Import.HtmlDocumentImporterOptions();
		public Import.RtfDocumentImporterOptions Rtf { get; } = new Import.RtfDocumentImporterOptions();
	}

	public class RichEditViews { public SimpleView SimpleView { get; } = new SimpleView(); public PrintLayoutView PrintLayoutView { get; } = new PrintLayoutView(); public DraftView DraftView { get; } = new DraftView(); }
	public class RichEditView { public Color BackColor { get; set; } public Padding Padding { get; set; } public bool AllowDisplayLineNumbers { get; set; } public float ZoomFactor { get; set; } = 1f; public object ViewInfo => null; }
	public class SimpleView : RichEditView { public bool WordWrap { get; set; } = true; }
	public class PrintLayoutView : RichEditView { }
	public class DraftView : RichEditView { }

	public class SymbolFormShowingEventArgs : EventArgs
	{
		internal SymbolFormShowingEventArgs(SymbolViewModel viewModel) { ViewModel = viewModel; }
		public bool Handled { get; set; }
		public DialogResult DialogResult { get; set; }
		public SymbolViewModel ViewModel { get; }
	}

	/// <summary>The symbol to insert: ApplyChanges puts it at the caret in its font.</summary>
	public class SymbolViewModel
	{
		readonly RichEditControl _control;
		internal SymbolViewModel(RichEditControl control) { _control = control; }
		public string FontName { get; set; } = "Symbol";
		public char UnicodeChar { get; set; }
		public void ApplyChanges()
		{
			Document d = _control.Document;
			DocumentRange sel = d.Selection;
			if (sel.Length > 0) d.Delete(sel);
			DocumentRange r = d.InsertText(d.CreatePosition(sel.Start.ToInt()), UnicodeChar.ToString());
			d.BeginUpdateCharacters(r).FontName = FontName;
			d.CaretPosition = r.End;
		}
	}
	public delegate void SymbolFormShowingEventHandler(object sender, SymbolFormShowingEventArgs e);

	/// <summary>
	/// The editor: a RichTextBox that shows the document model. Changes made through Document are
	/// shown in the box; what the user types is read back into the model when the document is used.
	/// </summary>
	public class RichEditControl : RichTextBox, IRichEditControl
	{
		internal readonly RichModel Model = new RichModel();
		readonly Document _document;
		readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();
		bool _pushing, _viewDirty, _modelDirty, _pushQueued, _loading, _apiModified;

		/// <summary>A document that is loaded or set anew counts as unmodified; changes through Document count as modifications.</summary>
		void Load(Action load)
		{
			_loading = true;
			try { load(); }
			finally { _loading = false; }
			base.Modified = false;
		}

		public RichEditControl()
		{
			_document = new Document(Model, this);
			Model.Changed += () => { if (!_pushing) { _modelDirty = true; if (!_loading) _apiModified = true; QueuePush(); } };
			_services[typeof(Services.IRichEditCommandFactoryService)] = new Services.RichEditCommandFactoryService(this);
			AcceptsTab = true;
		}

		public Document Document { get { PullFromView(); return _document; } }
		public string RtfText { get { PullFromView(); return Internal.Rtf.Write(Model); } set => Load(() => Internal.Rtf.Read(Model, value)); }
		public string HtmlText { get { PullFromView(); return Markup.Html(Model); } set => Load(() => Markup.ReadHtml(Model, value ?? "")); }
		public byte[] OpenXmlBytes { get { PullFromView(); return Markup.Docx(Model); } set => Load(() => Markup.ReadDocx(Model, value)); }
		public RichEditControlOptions Options { get; } = new RichEditControlOptions();
		public RichEditViews Views { get; } = new RichEditViews();
		/// <summary>
		/// ActiveView is always the simple view, whatever ActiveViewType holds, unlike DevExpress,
		/// where it follows the chosen view type.
		/// </summary>
		public RichEditView ActiveView => Views.SimpleView;
		public RichEditViewType ActiveViewType { get; set; } = RichEditViewType.Simple;
		public DocumentUnit Unit { get => _document.Unit; set => _document.Unit = value; }
		public DocumentLayoutUnit LayoutUnit { get; set; }
		public DevExpress.XtraSpellChecker.ISpellChecker SpellChecker { get; set; }
		public object MenuManager { get; set; }
		public bool ShowCaretInReadOnly { get; set; }
		public int VerticalScrollValue { get; set; }
		public API.Layout.DocumentLayout DocumentLayout { get; } = new API.Layout.DocumentLayout();
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
		public event SymbolFormShowingEventHandler SymbolFormShowing;
		public event EventHandler EmptyDocumentCreated;
		public event EventHandler DocumentLoaded;
		public event EventHandler ContentChanged;

		void QueuePush()
		{
			if (_document != null && _document.UpdateLevel > 0) return;
			if (!IsHandleCreated) { PushToView(); return; }
			if (_pushQueued) return;
			_pushQueued = true;
			BeginInvoke((Action)(() => { _pushQueued = false; PushToView(); }));
		}

		internal void EndUpdateFromDocument() { if (_modelDirty) QueuePush(); }
		/// <summary>Shows a change of the document that is still waiting to be shown (the box is what the spell check reads).</summary>
		internal void PushPending() => PushToView();

		void PushToView()
		{
			if (!_modelDirty || _pushing) return;
			_modelDirty = false;
			_pushing = true;
			bool modified = base.Modified || _apiModified;
			try { base.Rtf = Internal.Rtf.Write(Model); }
			catch (Exception) { base.Text = Model.PlainText(0, Model.Length - 1); }
			finally { _pushing = false; _viewDirty = false; _apiModified = false; base.Modified = modified; }
			ContentChanged?.Invoke(this, EventArgs.Empty);
			if (!_marking) QueueSpelling();
		}

		System.Windows.Forms.Timer _spellTimer;
		bool _marking;

		/// <summary>With a spell checker checking as you type, unknown words are shown in red a moment after a change.</summary>
		void QueueSpelling()
		{
			if (SpellChecker == null || SpellChecker.SpellCheckMode != DevExpress.XtraSpellChecker.SpellCheckMode.AsYouType || !IsHandleCreated) return;
			if (_spellTimer == null)
			{
				_spellTimer = new System.Windows.Forms.Timer { Interval = 400 };
				_spellTimer.Tick += (s, e) => { _spellTimer.Stop(); MarkSpelling(); };
			}
			_spellTimer.Stop();
			_spellTimer.Start();
		}

		void MarkSpelling()
		{
			var checker = SpellChecker;
			if (checker == null || IsDisposed) return;
			int selStart = base.SelectionStart, selLength = base.SelectionLength;
			// the box is drawn anew from the document, so words corrected since lose their mark
			_marking = true;
			try { PullFromView(); _modelDirty = true; PushToView(); }
			finally { _marking = false; }
			bool modified = base.Modified;
			_pushing = true;
			try
			{
				foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(base.Text, @"\b\p{L}[\p{L}'-]*\b"))
				{
					if (!checker.CheckText(this, m.Value, 0, checker.Culture).HasError) continue;
					base.Select(m.Index, m.Length);
					base.SelectionColor = Color.Red;
				}
			}
			finally { base.Select(selStart, selLength); base.Modified = modified; _pushing = false; }
		}

		/// <summary>
		/// Takes what the user changed in the box into the model: the text between the common start
		/// and end is replaced, so the formatting of the text around it stays as the model has it.
		/// </summary>
		void PullFromView()
		{
			if (!_viewDirty || _pushing) return;
			_viewDirty = false;
			_pushing = true;
			try
			{
				string box = base.Text.Replace("\r", "");
				var idx = new List<int>();
				var sb = new StringBuilder();
				for (int i = 0; i < Model.Length - 1; i++)
					if (Model.Text[i] != RichModel.Picture) { idx.Add(i); sb.Append(Model.Text[i] == RichModel.LineBreak ? '\n' : Model.Text[i]); }
				string mv = sb.ToString();
				if (box.EndsWith("\n") && !mv.EndsWith("\n")) box = box.Substring(0, box.Length - 1);
				int p = 0;
				while (p < mv.Length && p < box.Length && mv[p] == box[p]) p++;
				int q = 0;
				while (q < mv.Length - p && q < box.Length - p && mv[mv.Length - 1 - q] == box[box.Length - 1 - q]) q++;
				int start = p < idx.Count ? idx[p] : Model.Length - 1;
				int end = mv.Length - q < idx.Count ? idx[mv.Length - q] : Model.Length - 1;
				if (end > start) Model.Delete(start, end - start);
				if (box.Length - q > p) Model.Insert(start, box.Substring(p, box.Length - q - p));
			}
			finally { _pushing = false; }
		}

		/// <summary>Whether the document changed; pending changes are shown first, so a value set now stays.</summary>
		public new bool Modified { get { Flush(); return base.Modified; } set { Flush(); base.Modified = value; } }

		/// <summary>The box shows the model as it is before it is shown or read.</summary>
		internal void Flush() { if (_modelDirty) PushToView(); }

		/// <summary>Setting the box's RTF can create its handle; only a handle created on its own gets the model anew.</summary>
		protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); if (_pushing) return; _modelDirty = true; PushToView(); }

		protected override void OnTextChanged(EventArgs e)
		{
			if (!_pushing) { _viewDirty = true; base.Modified = true; ContentChanged?.Invoke(this, EventArgs.Empty); QueueSpelling(); }
			base.OnTextChanged(e);
		}

		/// <summary>
		/// Copy, cut and paste keys run the commands of the command factory service, as replaced by the
		/// code; Ctrl+B, Ctrl+I and Ctrl+U switch bold, italic and underline of the selected text.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			Action<CharacterProperties> toggle = keyData switch
			{
				Keys.Control | Keys.B => p => p.Bold = !(p.Bold ?? false),
				Keys.Control | Keys.I => p => p.Italic = !(p.Italic ?? false),
				Keys.Control | Keys.U => p => p.Underline = p.Underline == UnderlineType.Single ? UnderlineType.None : UnderlineType.Single,
				_ => null
			};
			if (toggle != null)
			{
				if (ReadOnly) return true;
				Document d = Document;
				DocumentRange sel = d.Selection;
				CharacterProperties cp = d.BeginUpdateCharacters(sel);
				toggle(cp);
				d.EndUpdateCharacters(cp);
				// the box shows the document anew; the selection stays where it was
				Flush();
				d.Selection = sel;
				return true;
			}
			Commands.RichEditCommandId? id = keyData switch
			{
				Keys.Control | Keys.C => Commands.RichEditCommandId.CopySelection,
				Keys.Control | Keys.V => Commands.RichEditCommandId.PasteSelection,
				Keys.Shift | Keys.Insert => Commands.RichEditCommandId.PasteSelection,
				Keys.Control | Keys.X => Commands.RichEditCommandId.CutSelection,
				Keys.F7 => Commands.RichEditCommandId.CheckSpelling,
				_ => null
			};
			if (id != null && GetService<Services.IRichEditCommandFactoryService>()?.CreateCommand(id.Value) is Commands.RichEditCommand cmd)
			{
				cmd.Execute();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		void RunCommand(Commands.RichEditCommandId id) { if (GetService<Services.IRichEditCommandFactoryService>()?.CreateCommand(id) is Commands.RichEditCommand cmd) cmd.Execute(); }
		internal void CutSelection() => RunCommand(Commands.RichEditCommandId.CutSelection);
		internal void CopySelection() => RunCommand(Commands.RichEditCommandId.CopySelection);
		internal void PasteSelection() => RunCommand(Commands.RichEditCommandId.PasteSelection);
		internal void BaseCopy() => base.Copy();
		internal void BasePaste() { base.Paste(); _viewDirty = true; }
		internal void BaseCut() { base.Cut(); _viewDirty = true; }

		internal int ViewSelectionStart { get => base.SelectionStart; set => base.SelectionStart = value; }
		internal int ViewSelectionLength { get => base.SelectionLength; set => base.SelectionLength = value; }

		public void CreateNewDocument() { Load(Model.Clear); OnEmptyDocumentCreated(this, EventArgs.Empty); EmptyDocumentCreated?.Invoke(this, EventArgs.Empty); }
		protected virtual void OnEmptyDocumentCreated(object sender, EventArgs e) { }
		public bool LoadDocument(string fileName) => LoadDocument(fileName, DocumentIO.FromExtension(fileName));
		public bool LoadDocument(string fileName, DocumentFormat format) { Load(() => DocumentIO.Load(Model, File.ReadAllBytes(fileName), format)); DocumentLoaded?.Invoke(this, EventArgs.Empty); return true; }
		public bool LoadDocument(Stream stream, DocumentFormat format) { using var ms = new MemoryStream(); stream.CopyTo(ms); Load(() => DocumentIO.Load(Model, ms.ToArray(), format)); DocumentLoaded?.Invoke(this, EventArgs.Empty); return true; }
		public void SaveDocument(string fileName, DocumentFormat format) { PullFromView(); File.WriteAllBytes(fileName, DocumentIO.Save(Model, format)); Modified = false; }
		public void SaveDocument(Stream stream, DocumentFormat format) { PullFromView(); byte[] b = DocumentIO.Save(Model, format); stream.Write(b, 0, b.Length); Modified = false; }
		public void BeginUpdate() => _document.BeginUpdate();
		public void EndUpdate() => _document.EndUpdate();
		public void ShowPrintPreview() => new Commands.PrintPreviewCommand(this).Execute();
		/// <summary>
		/// Print does nothing in this stub, unlike DevExpress, which sends the document to the
		/// printer.
		/// </summary>
		public void Print() { }
		/// <summary>
		/// Only SymbolFormShowing is raised, and no symbol dialog opens afterwards even when no
		/// handler sets Handled. DevExpress shows its dialog unless the event is handled.
		/// </summary>
		public void ShowSymbolForm()
		{
			var e = new SymbolFormShowingEventArgs(new SymbolViewModel(this));
			SymbolFormShowing?.Invoke(this, e);
		}

		public T GetService<T>() where T : class => _services.TryGetValue(typeof(T), out object s) ? s as T : null;
		public object GetService(Type t) => _services.TryGetValue(t, out object s) ? s : null;
		public void AddService(Type t, object service) => _services[t] = service;
		public void RemoveService(Type t) => _services.Remove(t);
		public T ReplaceService<T>(T service) where T : class { var old = GetService<T>(); _services[typeof(T)] = service; return old; }
		public void ForceSyntaxHighlight() { }
		/// <summary>
		/// Only InsertText, Delete, Replace and the string form of ReplaceAll push a snapshot here.
		/// Formatting set through CharacterProperties or ParagraphProperties, AppendText, RTF, HTML
		/// and content inserts, and table and field changes cannot be undone. The DevExpress undo
		/// history holds every change.
		/// </summary>
		readonly Stack<RichModel> _undo = new Stack<RichModel>();

		/// <summary>Keeps the document as it is before a change made through Document, for Undo.</summary>
		internal void Snapshot() { PullFromView(); var copy = new RichModel(); copy.Assign(Model); _undo.Push(copy); }

		/// <summary>Undoes the last change made through Document, else the last edit in the box.</summary>
		public new void Undo()
		{
			if (_undo.Count == 0) { base.Undo(); return; }
			Model.Assign(_undo.Pop());
		}

		public void ClearUndo() => ClearUndoBuffer();
		public new void ClearUndoBuffer() { _undo.Clear(); base.ClearUndo(); }
	}
}

namespace DevExpress.XtraRichEdit.API.Native
{
	public enum SearchOptions { None = 0, CaseSensitive = 1, WholeWord = 2 }
	public enum HeaderFooterType { First, Odd, Primary = Odd, Even }
	public enum ParagraphAlignment { Left, Right, Center, Justify }
	public enum ParagraphFirstLineIndent { None, Indented, Hanging }
	public enum ParagraphLineSpacing { Single, Sesquialteral, Double, Multiple, Exactly, AtLeast }
	public enum UnderlineType { None, Single, Double, Dotted, Dashed, Thick, Wave }
	public enum StrikeoutType { None, Single, Double }
	public enum InsertOptions { KeepSourceFormatting, MatchDestinationFormatting, KeepTextOnly }
	public enum AutoFitBehaviorType { AutoFitToContents, AutoFitToWindow, FixedColumnWidth }
	public enum WidthType { None, Auto, FiftiethsOfPercent, Fixed }
	public enum TableCellVerticalAlignment { Top, Center, Bottom }
	public enum TableBorderLineStyle { None, Single, Double, Dotted, Dashed }
	public enum NumberingType { Simple, MultiLevel, Bullet }
	public enum NumberingFormat { Decimal, Bullet, LowerLetter, UpperLetter, LowerRoman, UpperRoman, None }
	public enum BorderLineStyle { None, Single, Double, Dotted, Dashed, Thick }

	/// <summary>A place in a document, counted in characters; paragraph marks count one.</summary>
	public class DocumentPosition : IComparable<DocumentPosition>
	{
		readonly int _pos;
		internal DocumentPosition(int pos) { _pos = pos; }
		public int ToInt() => _pos;
		public override string ToString() => _pos.ToString();
		public int CompareTo(DocumentPosition other) => _pos.CompareTo(other?._pos ?? 0);
		public override bool Equals(object obj) => obj is DocumentPosition p && p._pos == _pos;
		public override int GetHashCode() => _pos;
		public static bool operator <(DocumentPosition a, DocumentPosition b) => a._pos < b._pos;
		public static bool operator >(DocumentPosition a, DocumentPosition b) => a._pos > b._pos;
		public static bool operator <=(DocumentPosition a, DocumentPosition b) => a._pos <= b._pos;
		public static bool operator >=(DocumentPosition a, DocumentPosition b) => a._pos >= b._pos;
	}

	public class DocumentRange
	{
		internal DocumentRange(int start, int length) { Start = new DocumentPosition(start); End = new DocumentPosition(start + Math.Max(0, length)); Length = Math.Max(0, length); }
		public DocumentPosition Start { get; }
		public DocumentPosition End { get; }
		public int Length { get; }
		public bool Contains(DocumentPosition pos) => pos.ToInt() >= Start.ToInt() && pos.ToInt() <= End.ToInt();
		public SubDocument BeginUpdateDocument() => Owner;
		public void EndUpdateDocument(SubDocument doc) { }
		internal SubDocument Owner;
		public override string ToString() => $"{Start}-{End}";
	}

	/// <summary>Text formatting of a range; reading gives null where the range holds different values.</summary>
	public class CharacterProperties
	{
		readonly RichModel _m;
		readonly int _start, _length;
		internal CharacterProperties(RichModel m, int start, int length) { _m = m; _start = start; _length = Math.Max(length, 0); }

		T? Get<T>(Func<CharFormat, T> f) where T : struct
		{
			int n = Math.Max(1, _length);
			T? value = null;
			for (int i = _start; i < Math.Min(_m.Length, _start + n); i++)
			{
				T v = f(_m.Chars[i]);
				if (value == null) value = v; else if (!value.Value.Equals(v)) return null;
			}
			return value;
		}

		string GetString(Func<CharFormat, string> f)
		{
			var names = Enumerable.Range(_start, Math.Max(1, _length)).Where(i => i < _m.Length).Select(i => f(_m.Chars[i])).Distinct().ToList();
			return names.Count == 1 ? names[0] : null;
		}

		void Set(Action<CharFormat> a) { if (_length > 0) _m.FormatChars(_start, _length, a); }

		public string FontName { get => GetString(c => c.FontName); set { if (value != null) Set(c => c.FontName = value); } }
		public float? FontSize { get => Get(c => c.FontSize); set { if (value != null) Set(c => c.FontSize = value.Value); } }
		public bool? Bold { get => Get(c => c.Bold); set { if (value != null) Set(c => c.Bold = value.Value); } }
		public bool? Italic { get => Get(c => c.Italic); set { if (value != null) Set(c => c.Italic = value.Value); } }
		/// <summary>
		/// Underline is stored only as on or off, so Double, Dotted, Dashed, Thick or Wave is read
		/// back as Single. Strikeout likewise turns Double into Single. DevExpress keeps the exact
		/// type.
		/// </summary>
		public UnderlineType? Underline { get => Get(c => c.Underline ? UnderlineType.Single : UnderlineType.None); set { if (value != null) Set(c => c.Underline = value != UnderlineType.None); } }
		public StrikeoutType? Strikeout { get => Get(c => c.Strikeout ? StrikeoutType.Single : StrikeoutType.None); set { if (value != null) Set(c => c.Strikeout = value != StrikeoutType.None); } }
		public bool? Superscript { get => Get(c => c.Superscript); set { if (value != null) Set(c => { c.Superscript = value.Value; if (value.Value) c.Subscript = false; }); } }
		public bool? Subscript { get => Get(c => c.Subscript); set { if (value != null) Set(c => { c.Subscript = value.Value; if (value.Value) c.Superscript = false; }); } }
		public bool? Hidden { get => Get(c => c.Hidden); set { if (value != null) Set(c => c.Hidden = value.Value); } }
		public bool? AllCaps { get => Get(c => c.AllCaps); set { if (value != null) Set(c => c.AllCaps = value.Value); } }
		public Color? ForeColor { get => Get(c => c.ForeColor); set { if (value != null) Set(c => c.ForeColor = value.Value); } }
		public Color? BackColor { get => Get(c => c.BackColor); set { if (value != null) Set(c => c.BackColor = value.Value); } }
		public Color? HighlightColor { get => BackColor; set => BackColor = value; }
		/// <summary>
		/// NoProof and Style are held by this object only and never reach the text, so a new
		/// BeginUpdateCharacters over the same range reads them as null again. DevExpress applies
		/// them to the characters.
		/// </summary>
		public bool? NoProof { get; set; }
		public CharacterStyle Style { get; set; }
	}

	/// <summary>Default character formatting of new text.</summary>
	public class DefaultCharacterProperties
	{
		readonly RichModel _m;
		internal DefaultCharacterProperties(RichModel m) { _m = m; }
		public string FontName { get => _m.DefaultChar.FontName; set { _m.DefaultChar.FontName = value; if (_m.Length == 1) _m.FormatChars(0, 1, c => c.FontName = value); } }
		public float? FontSize { get => _m.DefaultChar.FontSize; set { if (value != null) _m.DefaultChar.FontSize = value.Value; } }
		public Color? ForeColor { get => _m.DefaultChar.ForeColor; set { if (value != null) _m.DefaultChar.ForeColor = value.Value; } }
		public bool? Bold { get => _m.DefaultChar.Bold; set { if (value != null) _m.DefaultChar.Bold = value.Value; } }
	}

	public class ParagraphStyle { public string Name { get; set; } public float? FontSize { get; set; } public string FontName { get; set; } public bool? Bold { get; set; } public ParagraphStyle Parent { get; set; } public ParagraphAlignment? Alignment { get; set; } public float? SpacingBefore { get; set; } public float? SpacingAfter { get; set; } public float? LeftIndent { get; set; } public Color? ForeColor { get; set; } public bool? Italic { get; set; } public UnderlineType? Underline { get; set; } public ParagraphLineSpacing? LineSpacingType { get; set; } }
	public class CharacterStyle { public string Name { get; set; } }

	public class ParagraphStyleCollection : List<ParagraphStyle>
	{
		public ParagraphStyleCollection() { Add(new ParagraphStyle { Name = "Normal" }); }
		public ParagraphStyle this[string name] => this.FirstOrDefault(s => s.Name == name);
		public ParagraphStyle CreateNew() => new ParagraphStyle();
	}

	public class CharacterStyleCollection : List<CharacterStyle>
	{
		public CharacterStyle this[string name] => this.FirstOrDefault(s => s.Name == name);
		public CharacterStyle CreateNew() => new CharacterStyle();
	}

	/// <summary>Paragraph formatting of one paragraph or of all paragraphs of a range.</summary>
	public class ParagraphProperties
	{
		internal readonly SubDocument Doc;
		internal readonly List<int> Indexes;
		internal ParagraphProperties(SubDocument doc, IEnumerable<int> indexes) { Doc = doc; Indexes = indexes.ToList(); }
		RichModel M => Doc.Model;

		T? Get<T>(Func<ParaFormat, T> f) where T : struct
		{
			var values = Indexes.Where(i => i < M.Paras.Count).Select(i => f(M.Paras[i])).Distinct().ToList();
			return values.Count == 1 ? values[0] : (T?)null;
		}

		void Set(Action<ParaFormat> a) { foreach (int i in Indexes.Where(i => i < M.Paras.Count)) a(M.Paras[i]); M.OnChanged(); }
		float? GetLen(Func<ParaFormat, float> f) { float? v = Get(f); return v == null ? null : Units.FromDocuments(v.Value, Doc.Unit); }
		float ToDoc(float v) => Units.ToDocuments(v, Doc.Unit);

		public ParagraphAlignment? Alignment { get => (ParagraphAlignment?)Get(p => p.Alignment); set { if (value != null) Set(p => p.Alignment = (int)value.Value); } }
		public float? LeftIndent { get => GetLen(p => p.LeftIndent); set { if (value != null) Set(p => p.LeftIndent = ToDoc(value.Value)); } }
		public float? RightIndent { get => GetLen(p => p.RightIndent); set { if (value != null) Set(p => p.RightIndent = ToDoc(value.Value)); } }
		public float? FirstLineIndent { get => GetLen(p => p.FirstLineIndent); set { if (value != null) Set(p => p.FirstLineIndent = ToDoc(value.Value)); } }
		public ParagraphFirstLineIndent? FirstLineIndentType { get => (ParagraphFirstLineIndent?)Get(p => p.FirstLineIndentType); set { if (value != null) Set(p => p.FirstLineIndentType = (int)value.Value); } }
		public float? SpacingBefore { get => GetLen(p => p.SpacingBefore); set { if (value != null) Set(p => p.SpacingBefore = ToDoc(value.Value)); } }
		public float? SpacingAfter { get => GetLen(p => p.SpacingAfter); set { if (value != null) Set(p => p.SpacingAfter = ToDoc(value.Value)); } }
		public ParagraphLineSpacing? LineSpacingType { get => (ParagraphLineSpacing?)Get(p => p.LineSpacingType); set { if (value != null) Set(p => p.LineSpacingType = (int)value.Value); } }
		/// <summary>
		/// LineSpacing and LineSpacingMultiplier share one stored value, so setting one changes the
		/// other, and LineSpacing is not converted by Unit. DevExpress keeps the multiplier apart
		/// from the spacing in units.
		/// </summary>
		public float? LineSpacing { get => Get(p => p.LineSpacing); set { if (value != null) Set(p => p.LineSpacing = value.Value); } }
		public float? LineSpacingMultiplier { get => Get(p => p.LineSpacing); set { if (value != null) Set(p => p.LineSpacing = value.Value); } }
		public int? OutlineLevel { get => Get(p => p.OutlineLevel); set { if (value != null) Set(p => p.OutlineLevel = value.Value); } }
		public int NumberingListIndex => Get(p => p.ListIndex) ?? -1;
		public int ListLevel => Get(p => p.ListLevel) ?? 0;
		/// <summary>
		/// KeepLinesTogether, KeepWithNext and PageBreakBefore live on this object only and are not
		/// stored with the paragraph, so a later BeginUpdateParagraphs reads them as null.
		/// DevExpress applies them to the paragraphs.
		/// </summary>
		public bool? KeepLinesTogether { get; set; }
		public bool? KeepWithNext { get; set; }
		public bool? PageBreakBefore { get; set; }
		/// <summary>The paragraphs' style from the document's styles ("Normal" when none is set).</summary>
		public ParagraphStyle Style
		{
			get
			{
				string name = Indexes.Select(i => M.Paras[i].StyleName).FirstOrDefault() ?? "Normal";
				var styles = (Doc as Document)?.ParagraphStyles;
				ParagraphStyle st = styles?[name];
				if (st == null) { st = new ParagraphStyle { Name = name }; styles?.Add(st); }
				return st;
			}
			set => Set(p => p.StyleName = value?.Name);
		}
		/// <summary>
		/// Tab stops are not kept: BeginUpdateTabs hands out an empty list and EndUpdateTabs
		/// ignores it. DevExpress reads and stores the paragraph's tab stops.
		/// </summary>
		public TabInfoCollection BeginUpdateTabs(bool onlyOwnTabs) => new TabInfoCollection();
		public void EndUpdateTabs(TabInfoCollection tabs) { }
	}

	public class TabInfoCollection : List<TabInfo> { }
	public class TabInfo { public float Position { get; set; } }

	/// <summary>One paragraph of a document.</summary>
	public class Paragraph : ParagraphProperties
	{
		internal Paragraph(SubDocument doc, int index) : base(doc, new[] { index }) { Index = index; }
		public int Index { get; }
		public DocumentRange Range { get { var (s, mark) = Doc.Model.ParagraphBounds(Index); return Doc.MakeRange(s, mark - s + 1); } }
		public int ListIndex { get => Doc.Model.Paras[Index].ListIndex; set { Doc.Model.Paras[Index].ListIndex = value; Doc.Model.OnChanged(); } }
		public new int ListLevel { get => Doc.Model.Paras[Index].ListLevel; set { Doc.Model.Paras[Index].ListLevel = value; Doc.Model.OnChanged(); } }
		public bool IsInList => ListIndex >= 0;
		public void Reset() { Doc.Model.Paras[Index] = Doc.Model.DefaultPara.Clone(); Doc.Model.OnChanged(); }
		public override bool Equals(object obj) => obj is Paragraph p && p.Index == Index && p.Doc == Doc;
		public override int GetHashCode() => Index;
	}

	public class ParagraphCollection : IEnumerable<Paragraph>
	{
		readonly SubDocument _doc;
		internal ParagraphCollection(SubDocument doc) { _doc = doc; }
		public int Count => _doc.Model.Paras.Count;
		public Paragraph this[int index] => new Paragraph(_doc, index);
		public Paragraph Get(DocumentPosition pos) => new Paragraph(_doc, _doc.Model.ParagraphAt(pos.ToInt()));
		public IList<Paragraph> Get(DocumentRange range) => _doc.Model.ParagraphsIn(range.Start.ToInt(), Math.Max(1, range.Length)).Select(i => new Paragraph(_doc, i)).ToList();
		/// <summary>Inserts a paragraph mark at pos; the new paragraph is the one that then starts at pos... the one before the mark.</summary>
		public Paragraph Insert(DocumentPosition pos)
		{
			int p = pos.ToInt();
			_doc.Model.Insert(p, "\n");
			return new Paragraph(_doc, _doc.Model.ParagraphAt(p + 1));
		}
		public Paragraph Append() => Insert(new DocumentPosition(_doc.Model.Length - 1));
		public void AddParagraphsToList(DocumentRange range, NumberingList list, int level)
		{
			foreach (int i in _doc.Model.ParagraphsIn(range.Start.ToInt(), Math.Max(1, range.Length))) { _doc.Model.Paras[i].ListIndex = list.Index; _doc.Model.Paras[i].ListLevel = level; }
			_doc.Model.OnChanged();
		}
		public void RemoveNumberingFromParagraph(Paragraph p) { p.ListIndex = -1; }
		public IEnumerator<Paragraph> GetEnumerator() { for (int i = 0; i < Count; i++) yield return this[i]; }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	/// <summary>A picture in the text.</summary>
	public class DocumentImage
	{
		readonly SubDocument _doc;
		readonly int _pos;
		internal DocumentImage(SubDocument doc, int pos) { _doc = doc; _pos = pos; }
		CharFormat F => _doc.Model.Chars[_pos];
		public DocumentRange Range => _doc.MakeRange(_pos, 1);
		public DocumentImageSource Image => new DocumentImageSource(F.Image);
		public SizeF OriginalSize => new SizeF(Units.FromDocuments(F.Image.Width * 300f / 96f, _doc.Unit), Units.FromDocuments(F.Image.Height * 300f / 96f, _doc.Unit));
		public SizeF Size
		{
			get => F.ImageSize.IsEmpty ? OriginalSize : new SizeF(Units.FromDocuments(F.ImageSize.Width, _doc.Unit), Units.FromDocuments(F.ImageSize.Height, _doc.Unit));
			set { var s = new SizeF(Units.ToDocuments(value.Width, _doc.Unit), Units.ToDocuments(value.Height, _doc.Unit)); _doc.Model.FormatChars(_pos, 1, c => c.ImageSize = s); }
		}
		public float ScaleX { get => OriginalSize.Width == 0 ? 1f : Size.Width / OriginalSize.Width; set => Size = new SizeF(OriginalSize.Width * value, Size.Height); }
		public float ScaleY { get => OriginalSize.Height == 0 ? 1f : Size.Height / OriginalSize.Height; set => Size = new SizeF(Size.Width, OriginalSize.Height * value); }
		public string Uri { get => F.ImageUri; set => _doc.Model.FormatChars(_pos, 1, c => c.ImageUri = value); }
	}

	public class DocumentImageSource
	{
		internal DocumentImageSource(Image image) { NativeImage = image; }
		public Image NativeImage { get; }
		/// <summary>
		/// Every image format other than Jpeg, Bmp and Gif is reported as Png, Tiff, Emf, Wmf and
		/// Icon among them. GetImageBytes likewise writes PNG bytes for any other requested format,
		/// while DevExpress keeps those formats apart.
		/// </summary>
		public OfficeImageFormat RawFormat => NativeImage == null ? OfficeImageFormat.None
			: NativeImage.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Jpeg) ? OfficeImageFormat.Jpeg
			: NativeImage.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Bmp) ? OfficeImageFormat.Bmp
			: NativeImage.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Gif) ? OfficeImageFormat.Gif : OfficeImageFormat.Png;
		public byte[] GetImageBytes(OfficeImageFormat format)
		{
			if (NativeImage == null) return null;
			using var ms = new MemoryStream();
			using (var bmp = new Bitmap(NativeImage))
				bmp.Save(ms, format == OfficeImageFormat.Jpeg ? System.Drawing.Imaging.ImageFormat.Jpeg : format == OfficeImageFormat.Bmp ? System.Drawing.Imaging.ImageFormat.Bmp : format == OfficeImageFormat.Gif ? System.Drawing.Imaging.ImageFormat.Gif : System.Drawing.Imaging.ImageFormat.Png);
			return ms.ToArray();
		}
		public static DocumentImageSource FromImage(Image image) => new DocumentImageSource(image);
		public static DocumentImageSource FromFile(string path) => new DocumentImageSource(System.Drawing.Image.FromFile(path));
		public static DocumentImageSource FromStream(Stream stream) => new DocumentImageSource(System.Drawing.Image.FromStream(stream));
	}

	public class DocumentImageCollection : IEnumerable<DocumentImage>
	{
		readonly SubDocument _doc;
		internal DocumentImageCollection(SubDocument doc) { _doc = doc; }
		IEnumerable<int> Positions(int start, int end) => Enumerable.Range(start, Math.Max(0, Math.Min(end, _doc.Model.Length) - start)).Where(i => _doc.Model.Text[i] == RichModel.Picture && _doc.Model.Chars[i].Image != null);
		public int Count => Positions(0, _doc.Model.Length).Count();
		public DocumentImage this[int index] => new DocumentImage(_doc, Positions(0, _doc.Model.Length).ElementAt(index));
		public IList<DocumentImage> Get(DocumentRange range) => Positions(range.Start.ToInt(), range.End.ToInt()).Select(i => new DocumentImage(_doc, i)).ToList();
		public DocumentImage Insert(DocumentPosition pos, Image image) => Insert(pos, new DocumentImageSource(image));
		public DocumentImage Insert(DocumentPosition pos, DocumentImageSource source)
		{
			int p = pos.ToInt();
			var cf = (p < _doc.Model.Length ? _doc.Model.Chars[p] : _doc.Model.DefaultChar).Clone();
			cf.Image = source.NativeImage;
			_doc.Model.Insert(p, RichModel.Picture.ToString(), cf);
			return new DocumentImage(_doc, p);
		}
		public DocumentImage Append(Image image) => Insert(new DocumentPosition(_doc.Model.Length - 1), image);
		public DocumentImage Append(DocumentImageSource source) => Insert(new DocumentPosition(_doc.Model.Length - 1), source);
		public IEnumerator<DocumentImage> GetEnumerator() => Positions(0, _doc.Model.Length).Select(i => new DocumentImage(_doc, i)).ToList().GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	/// <summary>Floating shapes: the stand-in keeps none.</summary>
	public class ShapeCollection : List<Shape> { public IList<Shape> Get(DocumentRange range) => new List<Shape>(); }
	public class Shape { public DocumentRange Range { get; internal set; } public ShapeFormat ShapeFormat { get; } = new ShapeFormat(); }
	public class ShapeFormat { public DocumentImageSource Picture { get; internal set; } public bool HasPicture => Picture != null; public SubDocument TextBox { get; internal set; } }

	public class Field
	{
		internal readonly SubDocument Doc;
		internal readonly FieldModel M;
		internal Field(SubDocument doc, FieldModel m) { Doc = doc; M = m; }
		public DocumentRange Range => Doc.MakeRange(M.CodeStart, M.ResultEnd - M.CodeStart);
		public DocumentRange CodeRange => Doc.MakeRange(M.CodeStart, M.CodeEnd - M.CodeStart);
		public DocumentRange ResultRange => Doc.MakeRange(M.CodeEnd, M.ResultEnd - M.CodeEnd);
		public bool ShowCodes { get; set; }
		public bool Locked { get; set; }
		/// <summary>
		/// Parent is always null in this stub, unlike DevExpress, which gives the enclosing field
		/// of a nested field.
		/// </summary>
		public Field Parent => null;
		/// <summary>The result of a field whose code the stand-in doesn't evaluate is its code text.</summary>
		public void Update() { }
		public override bool Equals(object obj) => obj is Field f && f.M == M;
		public override int GetHashCode() => M.GetHashCode();
	}

	public class ReadOnlyFieldCollection : List<Field> { public ReadOnlyFieldCollection(IEnumerable<Field> fields) : base(fields) { } }

	public class FieldCollection : IEnumerable<Field>
	{
		readonly SubDocument _doc;
		internal FieldCollection(SubDocument doc) { _doc = doc; }
		IEnumerable<Field> All => _doc.Model.Fields.OrderBy(f => f.CodeStart).Select(f => new Field(_doc, f));
		public int Count => _doc.Model.Fields.Count;
		public Field this[int index] => All.ElementAt(index);
		public ReadOnlyFieldCollection Get(DocumentRange range) => new ReadOnlyFieldCollection(All.Where(f => f.M.CodeStart >= range.Start.ToInt() && f.M.ResultEnd <= range.End.ToInt() + 1 && f.M.CodeStart <= range.End.ToInt()));
		/// <summary>A field whose code is the text of the range; its result is empty until updated.</summary>
		public Field Create(DocumentRange range)
		{
			var f = new FieldModel { CodeStart = range.Start.ToInt(), CodeEnd = range.End.ToInt(), ResultEnd = range.End.ToInt() };
			_doc.Model.Fields.Add(f);
			_doc.Model.OnChanged();
			return new Field(_doc, f);
		}
		public Field Create(DocumentPosition pos, string code) { var r = _doc.InsertText(pos, code); return Create(r); }
		/// <summary>
		/// Update does nothing here, so field results are never recomputed, unlike DevExpress,
		/// which updates every field of the collection.
		/// </summary>
		public void Update() { }
		public void Remove(Field f) { _doc.Model.Fields.Remove(f.M); _doc.Model.OnChanged(); }
		public IEnumerator<Field> GetEnumerator() => All.ToList().GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class Bookmark
	{
		internal BookmarkModel M; internal SubDocument Doc;
		public string Name => M.Name;
		public DocumentRange Range => Doc.MakeRange(M.Start, M.End - M.Start);
	}

	public class BookmarkCollection : IEnumerable<Bookmark>
	{
		readonly SubDocument _doc;
		internal BookmarkCollection(SubDocument doc) { _doc = doc; }
		public int Count => _doc.Model.Bookmarks.Count;
		public Bookmark this[string name] => _doc.Model.Bookmarks.Where(b => b.Name == name).Select(b => new Bookmark { M = b, Doc = _doc }).FirstOrDefault();
		public Bookmark this[int index] => new Bookmark { M = _doc.Model.Bookmarks[index], Doc = _doc };
		public Bookmark Create(DocumentRange range, string name)
		{
			var b = new BookmarkModel { Name = name, Start = range.Start.ToInt(), End = range.End.ToInt() };
			_doc.Model.Bookmarks.Add(b);
			return new Bookmark { M = b, Doc = _doc };
		}
		public void Remove(Bookmark b) => _doc.Model.Bookmarks.Remove(b.M);
		public IEnumerator<Bookmark> GetEnumerator() => _doc.Model.Bookmarks.Select(b => new Bookmark { M = b, Doc = _doc }).ToList().GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	#region Tables

	/// <summary>
	/// One Borders flag of the table serves every side and inside border, so setting any of them to
	/// None turns all borders off. Double or Dotted reads back as Single, and since TableBorders is
	/// built anew on each access, LineColor and LineThickness are lost. DevExpress keeps each
	/// border apart.
	/// </summary>
	public class TableBorder { internal TableModel T; public BorderLineStyle LineStyle { get => T == null || T.Borders ? BorderLineStyle.Single : BorderLineStyle.None; set { if (T != null) T.Borders = value != BorderLineStyle.None; } } public Color LineColor { get; set; } public float LineThickness { get; set; } }

	public class TableBorders
	{
		internal TableBorders(TableModel t) { Left = new TableBorder { T = t }; Right = new TableBorder { T = t }; Top = new TableBorder { T = t }; Bottom = new TableBorder { T = t }; InsideHorizontalBorder = new TableBorder { T = t }; InsideVerticalBorder = new TableBorder { T = t }; }
		public TableBorder Left { get; } public TableBorder Right { get; } public TableBorder Top { get; } public TableBorder Bottom { get; }
		public TableBorder InsideHorizontalBorder { get; } public TableBorder InsideVerticalBorder { get; }
	}

	public class TableCellBorder { internal TableModel T; public BorderLineStyle LineStyle { get => T.Borders ? BorderLineStyle.Single : BorderLineStyle.None; set => T.Borders = value != BorderLineStyle.None; } public Color LineColor { get; set; } public float LineThickness { get; set; } }

	/// <summary>The borders of a cell follow the borders of its table.</summary>
	public class TableCellBorders
	{
		internal TableCellBorders(TableModel t) { Left = new TableCellBorder { T = t }; Right = new TableCellBorder { T = t }; Top = new TableCellBorder { T = t }; Bottom = new TableCellBorder { T = t }; }
		public TableCellBorder Left { get; } public TableCellBorder Right { get; } public TableCellBorder Top { get; } public TableCellBorder Bottom { get; }
	}

	public class Table
	{
		internal readonly SubDocument Doc;
		internal readonly TableModel M;
		internal Table(SubDocument doc, TableModel m) { Doc = doc; M = m; }
		public TableRowCollection Rows => new TableRowCollection(this);
		public DocumentRange Range => Doc.MakeRange(M.Start, M.End - M.Start);
		public TableBorders Borders => new TableBorders(M);
		public float PreferredWidth { get => M.PreferredWidth; set => M.PreferredWidth = value; }
		public WidthType PreferredWidthType { get => (WidthType)M.PreferredWidthType; set => M.PreferredWidthType = (int)value; }
		/// <summary>
		/// TableAlignment, the paddings, Indent, Style and TableLayout live only on this wrapper.
		/// Tables[i], Cell.Table and Row.Table each make a new wrapper, so a value set through one
		/// access is gone at the next. DevExpress stores these with the table.
		/// </summary>
		public TableRowAlignment TableAlignment { get; set; }
		public float LeftPadding { get; set; }
		public float RightPadding { get; set; }
		public float Indent { get; set; }
		public int NestingLevel => Doc.Model.Tables.Count(t => t != M && t.Start <= M.Start && t.End >= M.End);
		public TableCell this[int row, int column] => Rows[row].Cells[column];
		public TableCell ParentCell => Doc.Model.Tables.Where(t => t != M).SelectMany(t => t.Rows.SelectMany(r => r.Select(c => (t, r, c)))).Where(x => x.c.Start <= M.Start && x.c.Mark >= M.End - 1).Select(x => new TableCell(Doc, x.t, x.r, x.c)).FirstOrDefault();
		public TableStyle Style { get; set; }
		public TableLayoutType TableLayout { get; set; }
		public void BeginUpdate() { }
		public void EndUpdate() { }
		public void ForEachCell(Action<TableCell, int, int> action) { for (int r = 0; r < M.Rows.Count; r++) for (int c = 0; c < M.Rows[r].Count; c++) action(new TableCell(Doc, M, M.Rows[r], M.Rows[r][c]), r, c); }
		public override bool Equals(object obj) => obj is Table t && t.M == M;
		public override int GetHashCode() => M.GetHashCode();
	}

	public enum TableRowAlignment { Left, Center, Right }
	public enum TableLayoutType { Autofit, Fixed }
	public class TableStyle { public string Name { get; set; } }

	public class TableRowCollection : IEnumerable<TableRow>
	{
		readonly Table _t;
		internal TableRowCollection(Table t) { _t = t; }
		public int Count => _t.M.Rows.Count;
		public TableRow this[int i] => new TableRow(_t, _t.M.Rows[i]);
		public TableRow First => this[0];
		public TableRow Last => this[Count - 1];
		public TableRow Append() => new TableRow(_t, _t.Doc.Model.AppendRow(_t.M));
		public IEnumerator<TableRow> GetEnumerator() => _t.M.Rows.Select(r => new TableRow(_t, r)).ToList().GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class TableRow
	{
		internal readonly Table T;
		internal readonly List<CellModel> M;
		internal TableRow(Table t, List<CellModel> m) { T = t; M = m; }
		public TableCellCollection Cells => new TableCellCollection(this);
		public int Index => T.M.Rows.IndexOf(M);
		public Table Table => T;
		public DocumentRange Range => T.Doc.MakeRange(M[0].Start, M[M.Count - 1].Mark + 1 - M[0].Start);
		/// <summary>
		/// Height is held by this wrapper only. Rows[i] builds a new TableRow on each access, so
		/// the value does not last, unlike DevExpress, which stores the row height.
		/// </summary>
		public float Height { get; set; }
		public bool IsFirst => Index == 0;
		public bool IsLast => Index == T.M.Rows.Count - 1;
		public TableCell FirstCell => Cells[0];
		public TableCell LastCell => Cells[Cells.Count - 1];
	}

	public class TableCellCollection : IEnumerable<TableCell>
	{
		readonly TableRow _r;
		internal TableCellCollection(TableRow r) { _r = r; }
		public int Count => _r.M.Count;
		public TableCell this[int i] => new TableCell(_r.T.Doc, _r.T.M, _r.M, _r.M[i]);
		public TableCell Append() => new TableCell(_r.T.Doc, _r.T.M, _r.M, _r.T.Doc.Model.AppendCell(_r.T.M, _r.M, _r.M.Count));
		public TableCell InsertAfter(int index) => new TableCell(_r.T.Doc, _r.T.M, _r.M, _r.T.Doc.Model.AppendCell(_r.T.M, _r.M, index + 1));
		public void RemoveAt(int index) => _r.T.Doc.Model.RemoveCell(_r.M, index);
		public IEnumerator<TableCell> GetEnumerator() => _r.M.Select(c => new TableCell(_r.T.Doc, _r.T.M, _r.M, c)).ToList().GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class TableCell
	{
		readonly SubDocument _doc;
		readonly TableModel _t;
		readonly List<CellModel> _row;
		internal readonly CellModel M;
		internal TableCell(SubDocument doc, TableModel t, List<CellModel> row, CellModel m) { _doc = doc; _t = t; _row = row; M = m; }
		public DocumentRange Range => _doc.MakeRange(M.Start, M.Mark + 1 - M.Start);
		public DocumentRange ContentRange => _doc.MakeRange(M.Start, M.Mark - M.Start);
		public float PreferredWidth { get => M.PreferredWidth; set => M.PreferredWidth = value; }
		public WidthType PreferredWidthType { get => (WidthType)M.PreferredWidthType; set => M.PreferredWidthType = (int)value; }
		public TableCellVerticalAlignment VerticalAlignment { get => (TableCellVerticalAlignment)M.VerticalAlignment; set => M.VerticalAlignment = value == TableCellVerticalAlignment.Center ? 1 : value == TableCellVerticalAlignment.Bottom ? 2 : 0; }
		public Color BackgroundColor { get => M.BackgroundColor; set => M.BackgroundColor = value; }
		public int Index => _row.IndexOf(M);
		public TableRow Row => new TableRow(new Table(_doc, _t), _row);
		public Table Table => new Table(_doc, _t);
		public TableCellBorders Borders => new TableCellBorders(_t);
		/// <summary>
		/// The paddings, ColumnSpan and Height of a cell live on this wrapper only and reset with
		/// each new TableCell, and NestedTableCell is always null. DevExpress stores these with the
		/// cell.
		/// </summary>
		public float LeftPadding { get; set; }
		public float RightPadding { get; set; }
		public float TopPadding { get; set; }
		public float BottomPadding { get; set; }
		public int ColumnSpan { get; set; } = 1;
		public float Height { get; set; }
		public TableCell NestedTableCell => null;
		public override bool Equals(object obj) => obj is TableCell c && c.M == M;
		public override int GetHashCode() => M.GetHashCode();
	}

	public class TableCollection : IEnumerable<Table>
	{
		readonly SubDocument _doc;
		internal TableCollection(SubDocument doc) { _doc = doc; }
		public int Count => _doc.Model.Tables.Count;
		public Table this[int i] => new Table(_doc, _doc.Model.Tables[i]);
		public Table First => Count > 0 ? this[0] : null;
		public Table Create(DocumentPosition pos, int rows, int columns) => Create(pos, rows, columns, AutoFitBehaviorType.AutoFitToWindow);
		/// <summary>
		/// The autoFit argument is ignored, unlike DevExpress, which sizes the table and its
		/// columns by it.
		/// </summary>
		public Table Create(DocumentPosition pos, int rows, int columns, AutoFitBehaviorType autoFit) => new Table(_doc, _doc.Model.CreateTable(pos.ToInt(), rows, columns));
		public IList<Table> Get(DocumentRange range) => this.Where(t => t.M.Start >= range.Start.ToInt() && t.M.Start < range.End.ToInt()).ToList();
		public void Remove(Table t) { _doc.Model.Tables.Remove(t.M); _doc.Model.OnChanged(); }
		public IEnumerator<Table> GetEnumerator() => _doc.Model.Tables.OrderBy(t => t.Start).Select(t => new Table(_doc, t)).ToList().GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	#endregion

	#region Numbering

	public class ListLevel
	{
		public NumberingFormat NumberingFormat { get; set; }
		public string DisplayFormatString { get; set; } = "{0}.";
		public int Start { get; set; } = 1;
		public ParagraphPropertiesValues ParagraphProperties { get; } = new ParagraphPropertiesValues();
		public CharacterPropertiesValues CharacterProperties { get; } = new CharacterPropertiesValues();
		public string BulletCharacter { get; set; }
		public int RelativeRestartLevel { get; set; }
	}

	public class ParagraphPropertiesValues { public float? SpacingBefore { get; set; } public float? SpacingAfter { get; set; } public float? LeftIndent { get; set; } public float? FirstLineIndent { get; set; } public ParagraphFirstLineIndent? FirstLineIndentType { get; set; } public ParagraphAlignment? Alignment { get; set; } }
	public class CharacterPropertiesValues { public string FontName { get; set; } public float? FontSize { get; set; } public bool? Bold { get; set; } public Color? ForeColor { get; set; } }

	public class ListLevelCollection : List<ListLevel> { public ListLevelCollection() { for (int i = 0; i < 9; i++) Add(new ListLevel { DisplayFormatString = "{" + i + "}." }); } }

	public class AbstractNumberingList
	{
		public int Index { get; internal set; }
		public NumberingType NumberingType { get; set; }
		public ListLevelCollection Levels { get; } = new ListLevelCollection();
	}

	public class NumberingList
	{
		public int Index { get; internal set; }
		public int AbstractNumberingListIndex { get; internal set; }
		internal AbstractNumberingList Abstract;
		public ListLevelCollection Levels => Abstract.Levels;
	}

	public class AbstractNumberingListCollection : List<AbstractNumberingList>
	{
		public AbstractNumberingList Add() { var a = new AbstractNumberingList { Index = Count }; base.Add(a); return a; }
	}

	public class NumberingListCollection : List<NumberingList>
	{
		readonly AbstractNumberingListCollection _abstracts;
		internal NumberingListCollection(AbstractNumberingListCollection abstracts) { _abstracts = abstracts; }
		public NumberingList Add(int abstractIndex) { var n = new NumberingList { Index = Count, AbstractNumberingListIndex = abstractIndex, Abstract = _abstracts[abstractIndex] }; base.Add(n); return n; }
	}

	#endregion

	#region Sections

	public class SectionPage
	{
		readonly Document _doc;
		float _w = 2550f, _h = 3300f; // in document units
		internal SectionPage(Document doc) { _doc = doc; }
		/// <summary>
		/// The page starts at 2550 by 3300 document units, that is 8.5 by 11 inches, while
		/// PaperKind starts as A4. PaperKind and Landscape are plain values that never change Width
		/// or Height, whereas in DevExpress setting either resizes or turns the page.
		/// </summary>
		public DevExpress.Drawing.Printing.DXPaperKind PaperKind { get; set; } = DevExpress.Drawing.Printing.DXPaperKind.A4;
		public bool Landscape { get; set; }
		public float Width { get => Units.FromDocuments(_w, _doc.Unit); set => _w = Units.ToDocuments(value, _doc.Unit); }
		public float Height { get => Units.FromDocuments(_h, _doc.Unit); set => _h = Units.ToDocuments(value, _doc.Unit); }
	}

	public class SectionMargins
	{
		readonly Document _doc;
		float _l = 300, _r = 300, _t = 300, _b = 300;
		internal SectionMargins(Document doc) { _doc = doc; }
		public float Left { get => Units.FromDocuments(_l, _doc.Unit); set => _l = Units.ToDocuments(value, _doc.Unit); }
		public float Right { get => Units.FromDocuments(_r, _doc.Unit); set => _r = Units.ToDocuments(value, _doc.Unit); }
		public float Top { get => Units.FromDocuments(_t, _doc.Unit); set => _t = Units.ToDocuments(value, _doc.Unit); }
		public float Bottom { get => Units.FromDocuments(_b, _doc.Unit); set => _b = Units.ToDocuments(value, _doc.Unit); }
		public float HeaderOffset { get; set; }
		public float FooterOffset { get; set; }
	}

	/// <summary>A section: its page, margins and its own header and footer documents.</summary>
	public class Section
	{
		readonly Document _doc;
		readonly Dictionary<(bool, HeaderFooterType), SubDocument> _parts = new Dictionary<(bool, HeaderFooterType), SubDocument>();
		internal Section(Document doc) { _doc = doc; Page = new SectionPage(doc); Margins = new SectionMargins(doc); }
		public SectionPage Page { get; }
		public SectionMargins Margins { get; }
		public bool DifferentFirstPage { get; set; }
		public SectionColumns Columns { get; } = new SectionColumns();
		public SectionLineNumbering LineNumbering { get; } = new SectionLineNumbering();
		/// <summary>
		/// Range is the whole document for every section, and Add makes a section that owns no
		/// text. In DevExpress each section covers its own part of the document.
		/// </summary>
		public DocumentRange Range => _doc.Range;
		SubDocument Part(bool header, HeaderFooterType t) => _parts.TryGetValue((header, t), out var d) ? d : _parts[(header, t)] = new SubDocument(new RichModel(), null) { Unit = _doc.Unit };
		public SubDocument BeginUpdateHeader() => Part(true, HeaderFooterType.Primary);
		public SubDocument BeginUpdateHeader(HeaderFooterType type) => Part(true, type);
		public void EndUpdateHeader(SubDocument doc) { }
		public SubDocument BeginUpdateFooter() => Part(false, HeaderFooterType.Primary);
		public SubDocument BeginUpdateFooter(HeaderFooterType type) => Part(false, type);
		public void EndUpdateFooter(SubDocument doc) { }
		public bool HasHeader(HeaderFooterType type) => _parts.ContainsKey((true, type));
		public bool HasFooter(HeaderFooterType type) => _parts.ContainsKey((false, type));
	}

	public class SectionColumns { public int Count { get; set; } = 1; }
	public class SectionLineNumbering { public int CountBy { get; set; } }

	public class SectionCollection : List<Section>
	{
		readonly Document _doc;
		internal SectionCollection(Document doc) { _doc = doc; base.Add(new Section(doc)); }
		public Section Add() { var s = new Section(_doc); base.Add(s); return s; }
	}

	#endregion

	/// <summary>A text with its formatting: the main document, a header or a footer.</summary>
	public class SubDocument
	{
		internal readonly RichModel Model;
		internal readonly RichEditControl Control;
		int _update;

		internal SubDocument(RichModel model, RichEditControl control)
		{
			Model = model; Control = control;
			Paragraphs = new ParagraphCollection(this);
			Images = new DocumentImageCollection(this);
			Fields = new FieldCollection(this);
			Tables = new TableCollection(this);
			Bookmarks = new BookmarkCollection(this);
		}

		public DocumentUnit Unit { get; set; } = DocumentUnit.Document;
		internal int UpdateLevel => _update;
		public ParagraphCollection Paragraphs { get; }
		public DocumentImageCollection Images { get; }
		public FieldCollection Fields { get; }
		public TableCollection Tables { get; }
		public BookmarkCollection Bookmarks { get; }
		public ShapeCollection Shapes { get; } = new ShapeCollection();
		public int Length => Model.Length;
		public DocumentRange Range => MakeRange(0, Model.Length);
		public bool IsEmpty => Model.Length <= 1;

		internal DocumentRange MakeRange(int start, int length) => new DocumentRange(start, length) { Owner = this };

		public DocumentPosition CreatePosition(int pos) => new DocumentPosition(Math.Max(0, Math.Min(pos, Model.Length)));
		public DocumentRange CreateRange(int start, int length) => MakeRange(start, length);
		public DocumentRange CreateRange(DocumentPosition start, int length) => MakeRange(start.ToInt(), length);
		public DocumentRange CreateRange(DocumentPosition start, DocumentPosition end) => MakeRange(start.ToInt(), end.ToInt() - start.ToInt());

		public string GetText(DocumentRange range) => Model.PlainText(range.Start.ToInt(), range.Length);
		/// <summary>
		/// The options are ignored, as are the options and URI provider of GetRtfText and
		/// GetHtmlText, so hidden text and field markers follow no setting. DevExpress exports by
		/// these options.
		/// </summary>
		public string GetText(DocumentRange range, PlainTextDocumentExporterOptions options) => GetText(range);
		public string GetRtfText(DocumentRange range) => Internal.Rtf.Write(Model.Slice(range.Start.ToInt(), range.Length));
		public string GetRtfText(DocumentRange range, object options) => GetRtfText(range);
		public string GetHtmlText(DocumentRange range, object uriProvider) => Markup.Html(Model.Slice(range.Start.ToInt(), range.Length));
		public string GetHtmlText(DocumentRange range, object uriProvider, object options) => GetHtmlText(range, uriProvider);
		public byte[] GetOpenXmlBytes(DocumentRange range) => Markup.Docx(Model.Slice(range.Start.ToInt(), range.Length));

		public DocumentRange InsertText(DocumentPosition pos, string text) { Control?.Snapshot(); int n = Model.Insert(pos.ToInt(), text); return MakeRange(pos.ToInt(), n); }
		public DocumentRange AppendText(string text) { int p = Model.Length - 1; int n = Model.Insert(p, text); return MakeRange(p, n); }
		public DocumentRange InsertSingleLineText(DocumentPosition pos, string text) => InsertText(pos, text.Replace("\r", "").Replace("\n", " "));
		public DocumentRange InsertRtfText(DocumentPosition pos, string rtf) => InsertRtfText(pos, rtf, InsertOptions.KeepSourceFormatting);
		/// <summary>
		/// The options argument is not read here or by InsertDocumentContent, so
		/// MatchDestinationFormatting and KeepTextOnly change nothing. DevExpress applies them to
		/// the inserted content.
		/// </summary>
		public DocumentRange InsertRtfText(DocumentPosition pos, string rtf, InsertOptions options)
		{
			var m = new RichModel();
			Internal.Rtf.Read(m, rtf);
			int n = Model.InsertModel(pos.ToInt(), m);
			return MakeRange(pos.ToInt(), n);
		}
		public DocumentRange AppendRtfText(string rtf) => InsertRtfText(CreatePosition(Model.Length - 1), rtf);
		public DocumentRange InsertHtmlText(DocumentPosition pos, string html) { var m = new RichModel(); Markup.ReadHtml(m, html); return MakeRange(pos.ToInt(), Model.InsertModel(pos.ToInt(), m)); }
		public DocumentRange AppendHtmlText(string html) => InsertHtmlText(CreatePosition(Model.Length - 1), html);
		public DocumentRange InsertDocumentContent(DocumentPosition pos, DocumentRange range) => InsertDocumentContent(pos, range, InsertOptions.KeepSourceFormatting);
		public DocumentRange InsertDocumentContent(DocumentPosition pos, DocumentRange range, InsertOptions options)
		{
			RichModel src = (range.Owner ?? this).Model.Slice(range.Start.ToInt(), range.Length);
			return MakeRange(pos.ToInt(), Model.InsertModel(pos.ToInt(), src));
		}
		public DocumentRange InsertDocumentContent(DocumentPosition pos, string content, DocumentFormat format)
		{
			var m = new RichModel();
			DocumentIO.Load(m, format == DocumentFormat.Rtf || format == DocumentFormat.Undefined ? Encoding.GetEncoding(1252).GetBytes(content) : Encoding.UTF8.GetBytes(content), format);
			return MakeRange(pos.ToInt(), Model.InsertModel(pos.ToInt(), m));
		}
		public DocumentRange InsertDocumentContent(DocumentPosition pos, string fileName, DocumentFormat format, bool _)
		{
			var m = new RichModel();
			DocumentIO.Load(m, File.ReadAllBytes(fileName), format);
			return MakeRange(pos.ToInt(), Model.InsertModel(pos.ToInt(), m));
		}
		public DocumentRange AppendDocumentContent(DocumentRange range) => InsertDocumentContent(CreatePosition(Model.Length - 1), range);
		public DocumentRange AppendDocumentContent(string fileName, DocumentFormat format) => InsertDocumentContent(CreatePosition(Model.Length - 1), fileName, format, true);
		public Paragraph InsertParagraph(DocumentPosition pos) => Paragraphs.Insert(pos);
		public Paragraph AppendParagraph() => Paragraphs.Append();

		public void Delete(DocumentRange range) { Control?.Snapshot(); Model.Delete(range.Start.ToInt(), range.Length); }
		public DocumentRange Replace(DocumentRange range, string text) { Control?.Snapshot(); int s = range.Start.ToInt(); Model.Delete(s, range.Length); int n = Model.Insert(s, text); return MakeRange(s, n); }

		public DocumentRange[] FindAll(string text, SearchOptions options) => FindAll(text, options, Range);
		public DocumentRange[] FindAll(string text, SearchOptions options, DocumentRange range)
		{
			var result = new List<DocumentRange>();
			if (string.IsNullOrEmpty(text)) return result.ToArray();
			string hay = Model.Text.ToString().Replace(RichModel.ParagraphMark, '\r');
			var cmp = (options & SearchOptions.CaseSensitive) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			int end = Math.Min(hay.Length, range.End.ToInt());
			for (int i = hay.IndexOf(text, range.Start.ToInt(), cmp); i >= 0 && i + text.Length <= end; i = hay.IndexOf(text, i + text.Length, cmp))
			{
				if ((options & SearchOptions.WholeWord) != 0 && (i > 0 && char.IsLetterOrDigit(hay[i - 1]) || i + text.Length < hay.Length && char.IsLetterOrDigit(hay[i + text.Length]))) continue;
				result.Add(MakeRange(i, text.Length));
				if (i + text.Length >= hay.Length) break;
			}
			return result.ToArray();
		}
		public DocumentRange[] FindAll(System.Text.RegularExpressions.Regex regex) => FindAll(regex, Range);
		public DocumentRange[] FindAll(System.Text.RegularExpressions.Regex regex, DocumentRange range)
		{
			string hay = Model.Text.ToString().Replace(RichModel.ParagraphMark, '\r');
			return regex.Matches(hay).Cast<System.Text.RegularExpressions.Match>().Where(m => m.Index >= range.Start.ToInt() && m.Index + m.Length <= range.End.ToInt())
				.Select(m => MakeRange(m.Index, m.Length)).ToArray();
		}

		/// <summary>Replaces every occurrence; the replacement keeps the format of the text it replaces.</summary>
		public int ReplaceAll(string find, string replace, SearchOptions options) => ReplaceAll(find, replace, options, Range);
		public int ReplaceAll(string find, string replace, SearchOptions options, DocumentRange range)
		{
			var hits = FindAll(find, options, range);
			if (hits.Length > 0) Control?.Snapshot();
			for (int k = hits.Length - 1; k >= 0; k--)
			{
				int s = hits[k].Start.ToInt();
				CharFormat cf = Model.Chars[s];
				Model.Delete(s, hits[k].Length);
				Model.Insert(s, replace ?? "", cf);
			}
			return hits.Length;
		}
		public int ReplaceAll(System.Text.RegularExpressions.Regex regex, string replace) => ReplaceAll(regex, replace, Range);
		public int ReplaceAll(System.Text.RegularExpressions.Regex regex, string replace, DocumentRange range)
		{
			var hits = FindAll(regex, range);
			for (int k = hits.Length - 1; k >= 0; k--) { int s = hits[k].Start.ToInt(); CharFormat cf = Model.Chars[s]; Model.Delete(s, hits[k].Length); Model.Insert(s, replace ?? "", cf); }
			return hits.Length;
		}

		public CharacterProperties BeginUpdateCharacters(DocumentRange range) => new CharacterProperties(Model, range.Start.ToInt(), range.Length);
		public CharacterProperties BeginUpdateCharacters(int start, int length) => new CharacterProperties(Model, start, length);
		public void EndUpdateCharacters(CharacterProperties cp) { }
		public ParagraphProperties BeginUpdateParagraphs(DocumentRange range) => new ParagraphProperties(this, Model.ParagraphsIn(range.Start.ToInt(), Math.Max(1, range.Length)));
		public void EndUpdateParagraphs(ParagraphProperties pp) { }

		public void BeginUpdate() => _update++;
		public void EndUpdate() { if (_update > 0) _update--; if (_update == 0) Control?.EndUpdateFromDocument(); }

		public void Paste() => Paste(DocumentFormat.Undefined);
		/// <summary>Inserts the clipboard's RTF or text at the caret, replacing the selection.</summary>
		public void Paste(DocumentFormat format)
		{
			var data = Clipboard.GetDataObject();
			if (data == null) return;
			var doc = this as Document;
			DocumentRange sel = doc?.Selection ?? MakeRange(Model.Length - 1, 0);
			if (sel.Length > 0) Delete(sel);
			var pos = CreatePosition(sel.Start.ToInt());
			DocumentRange ins;
			if (format != DocumentFormat.PlainText && data.GetDataPresent(DataFormats.Rtf)) ins = InsertRtfText(pos, (string)data.GetData(DataFormats.Rtf));
			else ins = InsertText(pos, (string)data.GetData(DataFormats.UnicodeText) ?? (string)data.GetData(DataFormats.Text) ?? "");
			if (doc != null) doc.CaretPosition = ins.End;
		}

		public void Copy(DocumentRange range)
		{
			var data = new DataObject();
			data.SetData(DataFormats.Rtf, GetRtfText(range));
			data.SetData(DataFormats.UnicodeText, GetText(range));
			Clipboard.SetDataObject(data, true);
		}

		public void Cut(DocumentRange range) { Copy(range); Delete(range); }
	}

	/// <summary>The main document of a server or editor.</summary>
	public class Document : SubDocument
	{
		DocumentRange _selection;

		internal Document(RichModel model, RichEditControl control) : base(model, control)
		{
			Sections = new SectionCollection(this);
			DefaultCharacterProperties = new DefaultCharacterProperties(model);
			NumberingLists = new NumberingListCollection(AbstractNumberingLists);
		}

		public SectionCollection Sections { get; }
		public DefaultCharacterProperties DefaultCharacterProperties { get; }
		public ParagraphPropertiesValues DefaultParagraphProperties { get; } = new ParagraphPropertiesValues();
		public ParagraphStyleCollection ParagraphStyles { get; } = new ParagraphStyleCollection();
		public CharacterStyleCollection CharacterStyles { get; } = new CharacterStyleCollection();
		public AbstractNumberingListCollection AbstractNumberingLists { get; } = new AbstractNumberingListCollection();
		public NumberingListCollection NumberingLists { get; }
		public string Text => Model.PlainText(0, Model.Length - 1);
		public string RtfText { get => Internal.Rtf.Write(Model); set => Internal.Rtf.Read(Model, value); }
		public string HtmlText { get => Markup.Html(Model); set => Markup.ReadHtml(Model, value ?? ""); }
		/// <summary>
		/// PageCount is always 1, since no pages are laid out, unlike DevExpress, which counts the
		/// laid-out pages.
		/// </summary>
		public int PageCount => 1;
		public bool Modified { get; set; }
		public DocumentProperties DocumentProperties { get; } = new DocumentProperties();

		/// <summary>In an editor the selection is the box's; in a server it is kept here.</summary>
		public DocumentRange Selection
		{
			get
			{
				if (Control != null) { Control.Flush(); return MakeRange(Control.ViewSelectionStart, Control.ViewSelectionLength); }
				return _selection ?? MakeRange(0, 0);
			}
			set
			{
				if (Control != null) { Control.Flush(); Control.ViewSelectionStart = value.Start.ToInt(); Control.ViewSelectionLength = value.Length; }
				else _selection = value;
			}
		}

		public DocumentPosition CaretPosition
		{
			get => Control != null ? CreatePosition(Control.ViewSelectionStart + Control.ViewSelectionLength) : (_selection?.End ?? CreatePosition(0));
			set { if (Control != null) { Control.Flush(); Control.ViewSelectionStart = value.ToInt(); Control.ViewSelectionLength = 0; } else _selection = MakeRange(value.ToInt(), 0); }
		}

		public void SetSelection(DocumentRange range) => Selection = range;
		public void Unprotect() { }
		public void LoadDocument(string fileName, DocumentFormat format) => DocumentIO.Load(Model, File.ReadAllBytes(fileName), format);
		public void SaveDocument(string fileName, DocumentFormat format) => File.WriteAllBytes(fileName, DocumentIO.Save(Model, format));
	}

	public class DocumentProperties { public string Title { get; set; } public string Author { get; set; } public string Subject { get; set; } }
	public class PlainTextDocumentExporterOptions { }

	#region Document walking

	public interface IDocumentVisitor
	{
		void Visit(DocumentBookmarkEnd bookmarkEnd);
		void Visit(DocumentBookmarkStart bookmarkStart);
		void Visit(DocumentCommentEnd commentEnd);
		void Visit(DocumentCommentStart commentStart);
		void Visit(DocumentFieldCodeEnd fieldCodeEnd);
		void Visit(DocumentFieldCodeStart fieldCodeStart);
		void Visit(DocumentFieldResultEnd fieldResultEnd);
		void Visit(DocumentHyperlinkStart hyperlinkStart);
		void Visit(DocumentHyperlinkEnd hyperlinkEnd);
		void Visit(DocumentInlinePicture inlinePicture);
		void Visit(DocumentParagraphEnd paragraphEnd);
		void Visit(DocumentParagraphStart paragraphStart);
		void Visit(DocumentPicture picture);
		void Visit(DocumentRangePermissionEnd rangePermissionEnd);
		void Visit(DocumentRangePermissionStart rangePermissionStart);
		void Visit(DocumentSectionEnd sectionEnd);
		void Visit(DocumentSectionStart sectionStart);
		void Visit(DocumentTableCellBorder cellBorder);
		void Visit(DocumentText text);
		void Visit(DocumentTextBox textBox);
		void Visit(DocumentCheckBox checkBox);
		void Visit(DocumentFootnoteReference footnoteReference);
		void Visit(DocumentEndnoteReference endnoteReference);
		void Visit(DocumentFootnoteEmptyReference footnoteEmptyReference);
		void Visit(DocumentEndnoteEmptyReference endnoteEmptyReference);
		void Visit(DocumentFootnoteCustomMark footnoteCustomMark);
		void Visit(DocumentEndnoteCustomMark endnoteCustomMark);
	}

	public abstract class DocumentElementBase
	{
		public int Position { get; internal set; }
		public abstract void Accept(IDocumentVisitor visitor);
	}

	/// <summary>Formatting of a run as the visitor sees it; lengths in document units, font size in points.</summary>
	public class ReadOnlyTextProperties
	{
		internal ReadOnlyTextProperties(CharFormat f) { F = f; }
		internal readonly CharFormat F;
		public string FontName => F.FontName;
		public float FontSize => F.FontSize;
		public int DoubleFontSize => (int)Math.Round(F.FontSize * 2);
		public bool FontBold => F.Bold;
		public bool FontItalic => F.Italic;
		public UnderlineType UnderlineType => F.Underline ? UnderlineType.Single : UnderlineType.None;
		public StrikeoutType StrikeoutType => F.Strikeout ? StrikeoutType.Single : StrikeoutType.None;
		public Color ForeColor => F.ForeColor.IsEmpty ? Color.Black : F.ForeColor;
		public Color BackColor => F.BackColor;
		public Color HighlightColor => F.BackColor;
		public CharacterFormattingScript Script => F.Superscript ? CharacterFormattingScript.Superscript : F.Subscript ? CharacterFormattingScript.Subscript : CharacterFormattingScript.Normal;
		public bool Hidden => F.Hidden;
		public bool AllCaps => F.AllCaps;
	}

	public enum CharacterFormattingScript { Normal, Subscript, Superscript }
	public class ParagraphStyleInfo { public string Name { get; internal set; } public int? OutlineLevel { get; internal set; } }

	public class ReadOnlyParagraphProperties
	{
		readonly ParaFormat _p;
		internal ReadOnlyParagraphProperties(ParaFormat p) { _p = p; }
		public ParagraphAlignment Alignment => (ParagraphAlignment)_p.Alignment;
		public float LeftIndent => _p.LeftIndent;
		public float RightIndent => _p.RightIndent;
		public float FirstLineIndent => _p.FirstLineIndent;
		public ParagraphFirstLineIndent FirstLineIndentType => (ParagraphFirstLineIndent)_p.FirstLineIndentType;
		public float SpacingBefore => _p.SpacingBefore;
		public float SpacingAfter => _p.SpacingAfter;
		public ParagraphLineSpacing LineSpacingType => (ParagraphLineSpacing)_p.LineSpacingType;
		public int NumberingListIndex => _p.ListIndex;
		public int ListLevelIndex => _p.ListLevel;
		public int ListLevel => _p.ListLevel;
		/// <summary>The stand-in keeps no paragraph styles with own outline levels.</summary>
		public ParagraphStyleInfo ParagraphStyle => null;
		public int OutlineLevel => _p.OutlineLevel;
		public string Style => _p.StyleName;
	}

	public class ReadOnlyTableCellBorderProperties
	{
		public bool IsFirstInTable { get; internal set; }
		public bool IsLastInTable { get; internal set; }
		public bool IsFirstInRow { get; internal set; }
		public bool IsLastInRow { get; internal set; }
		public int NestingLevel { get; internal set; }
		public int ColumnIndex { get; internal set; }
		public int RowIndex { get; internal set; }
		public float PreferredWidth { get; internal set; }
		public WidthType PreferredWidthType { get; internal set; }
		public TableCellVerticalAlignment? VerticalAlignment { get; internal set; }
	}

	public class DocumentText : DocumentElementBase
	{
		public string Text { get; internal set; }
		public int Length => Text?.Length ?? 0;
		public ReadOnlyTextProperties TextProperties { get; internal set; }
		public override void Accept(IDocumentVisitor v) => v.Visit(this);
	}

	public class DocumentParagraphStart : DocumentElementBase
	{
		public ReadOnlyParagraphProperties ParagraphProperties { get; internal set; }
		public int ParagraphIndex { get; internal set; }
		public override void Accept(IDocumentVisitor v) => v.Visit(this);
	}

	public class DocumentParagraphEnd : DocumentElementBase
	{
		public ReadOnlyTextProperties TextProperties { get; internal set; }
		public override void Accept(IDocumentVisitor v) => v.Visit(this);
	}

	public class DocumentInlinePicture : DocumentElementBase
	{
		internal CharFormat F;
		public Image Image => F.Image;
		public DocumentImageSource ImageSource => new DocumentImageSource(F.Image);
		public float ScaleX => F.ImageSize.IsEmpty ? 1f : F.ImageSize.Width / (F.Image.Width * 300f / 96f);
		public float ScaleY => F.ImageSize.IsEmpty ? 1f : F.ImageSize.Height / (F.Image.Height * 300f / 96f);
		public SizeF OriginalSize => new SizeF(F.Image.Width * 300f / 96f, F.Image.Height * 300f / 96f);
		public SizeF Size => F.ImageSize.IsEmpty ? OriginalSize : F.ImageSize;
		public string Uri => F.ImageUri;
		public ReadOnlyTextProperties TextProperties => new ReadOnlyTextProperties(F);
		public override void Accept(IDocumentVisitor v) => v.Visit(this);
	}

	public class DocumentPicture : DocumentInlinePicture { public override void Accept(IDocumentVisitor v) => v.Visit(this); }
	public class DocumentFieldCodeStart : DocumentElementBase { public override void Accept(IDocumentVisitor v) => v.Visit(this); }
	public class DocumentFieldCodeEnd : DocumentElementBase { public override void Accept(IDocumentVisitor v) => v.Visit(this); }
	public class DocumentFieldResultEnd : DocumentElementBase { public override void Accept(IDocumentVisitor v) => v.Visit(this); }
	public class DocumentTableCellBorder : DocumentElementBase
	{
		public ReadOnlyTableCellBorderProperties TableCellBorderProperties { get; internal set; } = new ReadOnlyTableCellBorderProperties();
		public override void Accept(IDocumentVisitor v) => v.Visit(this);
	}
	public class DocumentBookmarkStart : DocumentElementBase { public string Name { get; internal set; } public override void Accept(IDocumentVisitor v) => v.Visit(this); }
	public class DocumentBookmarkEnd : DocumentElementBase { public string Name { get; internal set; } public override void Accept(IDocumentVisitor v) => v.Visit(this); }
	public class DocumentCommentStart : DocumentElementBase { public override void Accept(IDocumentVisitor v) => v.Visit(this); }
	public class DocumentCommentEnd : DocumentElementBase { public override void Accept(IDocumentVisitor v) => v.Visit(this); }
	public class DocumentHyperlinkStart : DocumentElementBase { public override void Accept(IDocumentVisitor v) => v.Visit(this); }
	public class DocumentHyperlinkEnd : DocumentElementBase { public override void Accept(IDocumentVisitor v) => v.Visit(this); }
	public class DocumentRangePermissionStart : DocumentElementBase { public override void Accept(IDocumentVisitor v) => v.Visit(this); }
	public class DocumentRangePermissionEnd : DocumentElementBase { public override void Accept(IDocumentVisitor v) => v.Visit(this); }
	public class DocumentSectionStart : DocumentElementBase { public override void Accept(IDocumentVisitor v) => v.Visit(this); }
	public class DocumentSectionEnd : DocumentElementBase { public override void Accept(IDocumentVisitor v) => v.Visit(this); }
	public class DocumentTextBox : DocumentElementBase { public override void Accept(IDocumentVisitor v) => v.Visit(this); }
	public class DocumentCheckBox : DocumentElementBase { public override void Accept(IDocumentVisitor v) => v.Visit(this); }
	public class DocumentFootnoteReference : DocumentElementBase { public override void Accept(IDocumentVisitor v) => v.Visit(this); }
	public class DocumentEndnoteReference : DocumentElementBase { public override void Accept(IDocumentVisitor v) => v.Visit(this); }
	public class DocumentFootnoteEmptyReference : DocumentElementBase { public override void Accept(IDocumentVisitor v) => v.Visit(this); }
	public class DocumentEndnoteEmptyReference : DocumentElementBase { public override void Accept(IDocumentVisitor v) => v.Visit(this); }
	public class DocumentFootnoteCustomMark : DocumentElementBase { public override void Accept(IDocumentVisitor v) => v.Visit(this); }
	public class DocumentEndnoteCustomMark : DocumentElementBase { public override void Accept(IDocumentVisitor v) => v.Visit(this); }

	/// <summary>
	/// Walks a document element by element: for each paragraph its start, the cell borders where
	/// table cells begin and tables end, texts of one format, pictures, field code starts and ends
	/// and result ends, then its end.
	/// </summary>
	public class DocumentIterator
	{
		readonly List<DocumentElementBase> _elements = new List<DocumentElementBase>();
		int _index = -1;

		/// <summary>
		/// visitFieldResults is not read. The walk yields no bookmark, hyperlink, comment, section,
		/// text box or note elements, unlike DevExpress, whose iterator reports those as well.
		/// </summary>
		public DocumentIterator(SubDocument document, bool visitFieldResults)
		{
			RichModel m = document.Model;
			// after the start of a paragraph, a border where each cell starts and one where its table
			// ends (IsLastInTable); at one place the ends of inner tables come first, then the starts
			// of outer cells
			var borders = new List<(int pos, int order, ReadOnlyTableCellBorderProperties p)>();
			foreach (TableModel t in m.Tables)
			{
				int nesting = m.Tables.Count(o => o != t && o.Start <= t.Start && o.End >= t.End);
				for (int r = 0; r < t.Rows.Count; r++)
					for (int c = 0; c < t.Rows[r].Count; c++)
						borders.Add((t.Rows[r][c].Start, nesting, new ReadOnlyTableCellBorderProperties
						{
							IsFirstInTable = r == 0 && c == 0, IsFirstInRow = c == 0, IsLastInRow = c == t.Rows[r].Count - 1, NestingLevel = nesting, ColumnIndex = c, RowIndex = r,
							PreferredWidth = t.Rows[r][c].PreferredWidth, PreferredWidthType = (WidthType)t.Rows[r][c].PreferredWidthType, VerticalAlignment = (TableCellVerticalAlignment)t.Rows[r][c].VerticalAlignment
						}));
				borders.Add((t.End, -1 - nesting, new ReadOnlyTableCellBorderProperties { IsLastInTable = true, NestingLevel = nesting, RowIndex = t.Rows.Count - 1 }));
			}
			var cellBorders = borders.OrderBy(b => b.order).ToLookup(b => b.pos, b => b.p);
			int para = 0, i = 0;
			while (i < m.Length)
			{
				_elements.Add(new DocumentParagraphStart { Position = i, ParagraphIndex = para, ParagraphProperties = new ReadOnlyParagraphProperties(m.Paras[Math.Min(para, m.Paras.Count - 1)]) });
				foreach (var cb in cellBorders[i]) _elements.Add(new DocumentTableCellBorder { Position = i, TableCellBorderProperties = cb });
				while (i < m.Length && m.Text[i] != RichModel.ParagraphMark)
				{
					foreach (FieldModel f in m.Fields.Where(f => f.CodeStart == i)) _elements.Add(new DocumentFieldCodeStart { Position = i });
					if (m.Text[i] == RichModel.Picture && m.Chars[i].Image != null)
					{
						_elements.Add(new DocumentInlinePicture { Position = i, F = m.Chars[i] });
						i++;
					}
					else
					{
						int s = i;
						CharFormat f0 = m.Chars[i];
						do i++;
						while (i < m.Length && m.Text[i] != RichModel.ParagraphMark && m.Text[i] != RichModel.Picture && m.Chars[i].SameText(f0)
							&& !m.Fields.Any(f => f.CodeStart == i || f.CodeEnd == i || f.ResultEnd == i));
						_elements.Add(new DocumentText { Position = s, Text = m.Text.ToString(s, i - s), TextProperties = new ReadOnlyTextProperties(f0) });
					}
					foreach (FieldModel f in m.Fields.Where(f => f.CodeEnd == i)) _elements.Add(new DocumentFieldCodeEnd { Position = i });
					foreach (FieldModel f in m.Fields.Where(f => f.ResultEnd == i)) _elements.Add(new DocumentFieldResultEnd { Position = i });
				}
				_elements.Add(new DocumentParagraphEnd { Position = i, TextProperties = new ReadOnlyTextProperties(i < m.Length ? m.Chars[i] : m.DefaultChar) });
				para++;
				i++;
			}
		}

		public DocumentElementBase Current => _index >= 0 && _index < _elements.Count ? _elements[_index] : null;
		public bool MoveNext() => ++_index < _elements.Count;
	}

	#endregion
}

namespace DevExpress.XtraRichEdit.API.Layout
{
	/// <summary>The stand-in lays no pages out; elements are not found.</summary>
	public class DocumentLayout
	{
		public T GetElement<T>(DocumentPosition pos) where T : LayoutElement => null;
		public int GetPageCount() => 1;
	}

	public abstract class LayoutElement
	{
		public T GetParentByType<T>() where T : LayoutElement => null;
		public Rectangle Bounds => Rectangle.Empty;
		public Rectangle GetRelativeBounds(LayoutElement element) => Rectangle.Empty;
	}

	public class InlinePictureBox : LayoutElement { }
	public class LayoutColumn : LayoutElement { }
	public class LayoutPage : LayoutElement { }
}

namespace DevExpress.XtraRichEdit.Export
{
	public class HtmlDocumentExporterOptions { public bool EmbedImages { get; set; } public System.Text.Encoding Encoding { get; set; } public string CssPropertiesExportType { get; set; } public ExportRootTag ExportRootTag { get; set; } public bool DefaultCharacterPropertiesExportToCss { get; set; } }
	public enum ExportRootTag { Html, Body }
	[Flags] public enum DocumentPropertyNames { None = 0, Title = 1, Subject = 2, Author = 4, Keywords = 8, All = 15 }
	public class RtfDocumentExporterOptions { public bool ExportTheme { get; set; } = true; public DocumentPropertyNames ExportedDocumentProperties { get; set; } = DocumentPropertyNames.All; public bool WrapContentInGroup { get; set; } public ExportFinalParagraphMark ExportFinalParagraphMark { get; set; } }
	public enum ExportFinalParagraphMark { Always, Never, SelectedOnly }
	public class PlainTextDocumentExporterOptions { public bool ExportHiddenText { get; set; } public string FieldCodeStartMarker { get; set; } public string FieldCodeEndMarker { get; set; } public string FieldResultEndMarker { get; set; } }
}

namespace DevExpress.XtraRichEdit.Import
{
	public class HtmlDocumentImporterOptions { public bool IgnoreMetaCharset { get; set; } public System.Text.Encoding Encoding { get; set; } }
	public class RtfDocumentImporterOptions { }
}

namespace DevExpress.XtraRichEdit.Model
{
	/// <summary>The document of a server as handed to a document printer.</summary>
	public class DocumentModel
	{
		internal DocumentModel(RichModel m) { Rich = m; }
		internal RichModel Rich { get; }
		public string Text => Rich.PlainText(0, Rich.Length - 1);
	}

	public enum BorderLineStyle { None, Single, Double, Dotted, Dashed, Thick }
	public class BorderInfo { public bool Frame { get; set; } public int Offset { get; set; } public bool Shadow { get; set; } public BorderLineStyle Style { get; set; } public int Width { get; set; } public Color Color { get; set; } }
}
