using System.Text.RegularExpressions;
using DevExpress.XtraRichEdit.API.Native;
using LanbeVio;
using LanbeVio.AvaText;
using LanbeVio.AvaText.DevX;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.Logics.Parser;
using LanbeVio.UiControls;
using LanbeVio.UiControls.RichEdit;

namespace AVALibrary.RichTextEdit
{
    /// <summary>
    /// The text editor of the screens (long texts, comments, notes, descriptions): shows a text of
    /// the program's internal format in the rich edit control and gives the edited text back in that
    /// format. Gaps (Lücken) are shown as fields ("AL01", "BL02" ...), or with their contents; a gap
    /// field can be selected, filled and double-clicked.
    /// </summary>
    public class DevXEditor : AvaUserControl
    {
        /// <summary>
        /// What Save hands back: the text in the internal format and, for each gap field now in the
        /// text (numbered from 1 in text order), the number it had when the text was set (0 for a
        /// new one).
        /// </summary>
        public class RichEditReturnValues
        {
            public string LangtextInternal;
            public Dictionary<int, int> LueckenNewOldMap = new();
        }

        private static readonly Regex LueckenCode = new(@"^[A-Za-z]{2}\d+$");

        private AvaRichEditControl _richEdit;
        private RichEditMode _mode;
        private RichEditMode _initialMode;
        private bool _initialModeSet;
        private DataControl _dc;
        private AvaError _ae;
        private IRefItem _refItem;
        private List<string> _lueckenAtSet = new();
        private DevXEditorSettings _settings = new();

        /// <summary>Raised with the gap code when a gap field is double-clicked.</summary>
        public event EventHandler<EventArgsTyped<string>> LueckenMouseDoubleClick;

        public DevXEditor()
        {
            _richEdit = new AvaRichEditControl { Dock = DockStyle.Fill, Name = "richEditControl" };
            _richEdit.MouseDoubleClick += RichEdit_MouseDoubleClick;
            Controls.Add(_richEdit);
            Name = "DevXEditor";
            Size = new Size(400, 200);
        }

        public AvaRichEditControl RichEditControl => _richEdit;

        /// <summary>
        /// The editing mode; the read-only modes do not allow changes. The first mode set
        /// is the one ResetFormMode returns to.
        /// </summary>
        public RichEditMode Mode
        {
            get => _mode;
            set
            {
                _mode = value;
                if (!_initialModeSet)
                {
                    _initialMode = value;
                    _initialModeSet = true;
                }

                _richEdit.ReadOnly = IsViewMode(value);
            }
        }

        private static bool IsViewMode(RichEditMode mode) => mode == RichEditMode.ReadOnly;

        public void ResetFormMode() => Mode = _initialMode;

        /// <summary>Whether Escape is handled by the editor instead of the form.</summary>
        public bool AcceptsEscape { get; set; }

        public bool IsDirty => _richEdit.Modified;

        public DocumentPosition CaretPosition
        {
            get => _richEdit.Document.CaretPosition;
            set => _richEdit.Document.CaretPosition = value;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Escape stays in the editor when it accepts it, so the dialog is not closed.
            if (keyData == Keys.Escape && AcceptsEscape)
                return true;
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Shows a text; gaps are shown as their text.
        /// </summary>
        public void SetText(DataControl dc, LargeString text, PrintFormatObject font, bool allowImages, AvaError ae, IRefItem refItem,
            TextIndexClass textIndex = null)
        {
            var pp = InitText(dc, font, ae, refItem);
            pp.Lpm = LueckenParseMode.Text;
            Fill(text, pp);
            _richEdit.AllowImages = allowImages;
        }

        /// <summary>
        /// Shows a long text with its gaps as fields, which can be selected and filled.
        /// </summary>
        public void SetTextWithLueckenFields(DataControl dc, LargeString text, PrintFormatObject font, AvaError ae, IRefItem refItem, object positionstext)
        {
            var pp = InitText(dc, font, ae, refItem);
            pp.Lpm = LueckenParseMode.TextField;
            Fill(text, pp);
        }

        /// <summary>
        /// Shows a long text with the contents of its gaps.
        /// </summary>
        public void SetTextWithLueckenContent(DataControl dc, LargeString text, PrintFormatObject font, PositionslueckenList luecken,
            bool showContent, AvaError ae, IRefItem refItem, ContentOrigin contentOrigin)
        {
            var pp = InitText(dc, font, ae, refItem);
            pp.Lpm = showContent ? LueckenParseMode.Text : LueckenParseMode.TextField;
            pp.ListLuecken = luecken;
            Fill(text, pp);
        }

        /// <summary>
        /// Shows a long text with its gaps as fields filled with the given contents; only the gaps
        /// of the given access (tenderer's, bidder's or all) are fields.
        /// </summary>
        public void SetTextWithLueckenFieldsMixed(DataControl dc, LargeString text, PrintFormatObject font, AvaError ae, IRefItem refItem,
            PositionslueckenList luecken, Positionsluecke.Access access)
        {
            var pp = InitText(dc, font, ae, refItem);
            pp.Lpm = LueckenParseMode.TextField;
            pp.ListLuecken = luecken;
            pp.AllowMixedContent = true;
            pp.LAccess = access;
            Fill(text, pp);
        }

        private ParseParamsDevX InitText(DataControl dc, PrintFormatObject font, AvaError ae, IRefItem refItem)
        {
            _dc = dc;
            _ae = ae;
            _refItem = refItem;
            _richEdit.InitDocument(dc.ConfigPrg, _mode, dc.SpellChecker);
            _richEdit.TextFormat = font;
            return new ParseParamsDevX(dc.ConfigPrg.UiP, font, refItem, ae);
        }

        private void Fill(LargeString text, ParseParamsDevX pp)
        {
            var readOnly = _richEdit.ReadOnly;
            _richEdit.ReadOnly = false;
            _richEdit.Document.Delete(_richEdit.Document.Range);
            _richEdit.Lpm = pp.Lpm;
            if (!LargeString.IsEmpty(text))
                Global.InternalToDevXControl(_richEdit, text, pp);
            _richEdit.ReadOnly = readOnly;
            _richEdit.Modified = false;
            _lueckenAtSet = GetLueckenNumber();
        }

        /// <summary>
        /// The text in the internal format, with the map of the gap fields.
        /// </summary>
        public RichEditReturnValues Save()
        {
            var ae = _ae ?? new AvaError("Text speichern");
            var toTree = new DevXToTree(_richEdit.Document, _richEdit.ImageDictionary, ae, null);
            var result = new RichEditReturnValues { LangtextInternal = toTree.GetInternal(true, _refItem ?? new IRefItem("Text")) };
            var now = GetLueckenNumber();
            for (var i = 0; i < now.Count; i++)
                result.LueckenNewOldMap[i + 1] = _lueckenAtSet.IndexOf(now[i]) + 1;
            return result;
        }

        /// <summary>The text in the internal format.</summary>
        public string GetText() => Save().LangtextInternal;

        public void Clear()
        {
            var readOnly = _richEdit.ReadOnly;
            _richEdit.ReadOnly = false;
            _richEdit.Document.Delete(_richEdit.Document.Range);
            _richEdit.ReadOnly = readOnly;
            _richEdit.Modified = false;
            _lueckenAtSet = new List<string>();
        }

        private List<Field> LueckenFields()
        {
            var doc = _richEdit.Document;
            var fields = new List<Field>();
            foreach (var field in doc.Fields)
                if (LueckenCode.IsMatch(doc.GetText(field.CodeRange).Trim()))
                    fields.Add(field);
            return fields;
        }

        /// <summary>The codes of the gap fields ("AL01" ...) in text order.</summary>
        public List<string> GetLueckenNumber()
        {
            var doc = _richEdit.Document;
            return LueckenFields().Select(f => doc.GetText(f.CodeRange).Trim()).ToList();
        }

        /// <summary>
        /// Selects the gap field with this index in text order and returns its code; -1 (or an
        /// index out of range) clears the selection and returns null.
        /// </summary>
        public string SelectTextField(int index)
        {
            var fields = LueckenFields();
            var doc = _richEdit.Document;
            if (index < 0 || index >= fields.Count)
            {
                doc.Selection = doc.CreateRange(doc.CaretPosition, 0);
                return null;
            }

            doc.Selection = fields[index].ResultRange;
            return doc.GetText(fields[index].CodeRange).Trim();
        }

        /// <summary>Selects the gap field with this code; returns its index, -1 when missing.</summary>
        public int SelectTextField(string code)
        {
            var index = GetLueckenNumber().IndexOf(code);
            SelectTextField(index);
            return index;
        }

        /// <summary>Writes the text into the gap field with this code.</summary>
        public void UpdateLueckenContent(string code, string text)
        {
            var index = GetLueckenNumber().IndexOf(code);
            if (index < 0)
                return;
            var field = LueckenFields()[index];
            var readOnly = _richEdit.ReadOnly;
            _richEdit.ReadOnly = false;
            _richEdit.Document.Replace(field.ResultRange, text ?? "");
            _richEdit.ReadOnly = readOnly;
        }

        /// <summary>
        /// Inserts a gap at the caret: the gap is written in the internal format and parsed in as a
        /// field.
        /// </summary>
        public void CreatePositionsluecke(object sender, PositionslueckeEventArgs e)
        {
            if (e?.Pl == null || _dc == null)
                return;
            var pp = new ParseParamsDevX(_dc.ConfigPrg.UiP, _richEdit.TextFormat ?? _dc.ConfigPrg.UiP.FLangtext, _refItem, _ae ?? new AvaError("Lücke einfügen"))
            {
                Lpm = LueckenParseMode.TextField,
                Append = true
            };
            var caret = _richEdit.Document.CaretPosition;
            var before = GetText();
            _richEdit.Document.CaretPosition = caret;
            Global.InternalToDevXControl(_richEdit, LueckeToInternal(e.Pl), pp);
            if (GetText() != before)
                _richEdit.Modified = true;
        }

        /// <summary>
        /// A gap in the internal format: its type tag with the parameter as "kennung" and the text.
        /// </summary>
        private static string LueckeToInternal(Positionsluecke luecke)
        {
            var tag = WriterInternal.LueckenTypeToTag(luecke.Typ);
            if (string.IsNullOrEmpty(tag))
                return "";
            var kennung = string.IsNullOrEmpty(luecke.ParKennung) ? "" : $" kennung=\"{luecke.ParIndex}\"";
            return $"<{tag}{kennung}>{luecke.Text}</{tag}>";
        }

        /// <summary>
        /// For a text of the project, the pictures of the text are taken from the project folder
        /// where a picture of the same name is stored there.
        /// </summary>
        public void UpdateImagePath(bool project, ContentOrigin origin)
        {
            var folder = _dc?.Project?.ProjektDirectoryPath;
            if (!project || _richEdit.ImageDictionary == null || string.IsNullOrEmpty(folder))
                return;
            foreach (var image in _richEdit.ImageDictionary)
            {
                if (string.IsNullOrEmpty(image.Source))
                    continue;
                var inProject = Path.Combine(folder, Path.GetFileName(image.Source));
                if (File.Exists(inProject))
                    image.Source = inProject;
            }
        }

        /// <summary>Takes the editor settings kept in the machine configuration.</summary>
        public void RestoreSettings(DevXEditorSettings settings)
        {
            _settings = settings ?? new DevXEditorSettings();
        }

        public void SaveSettings(DevXEditorSettings settings)
        {
            if (settings != null)
                settings.ShowWhiteSpace = _settings.ShowWhiteSpace;
        }

        private void RichEdit_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var doc = _richEdit.Document;
            var caret = doc.CaretPosition.ToInt();
            foreach (var field in LueckenFields())
                if (field.Range.Start.ToInt() <= caret && caret <= field.Range.End.ToInt())
                {
                    LueckenMouseDoubleClick?.Invoke(this, new EventArgsTyped<string>(doc.GetText(field.CodeRange).Trim()));
                    return;
                }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _richEdit?.Dispose();
            base.Dispose(disposing);
        }
    }
}
