/*
 * Replacement command factories hand out custom command objects for a few DevExpress rich edit
 * command ids and pass every other id to the wrapped factory service. The paste and drag-copy
 * commands save the control's vertical scroll value and then leave the insert to
 * CustomCommandHelper.PasteText. The print preview command writes text variable values into the
 * body, headers and footers. It then shows the base preview, undoes one step for each counted
 * replacement and restores the modified flag. A symbol dialog asks GDI for the Unicode ranges that
 * a font covers and shows those characters in a ten-column virtual grid. After OK, it exposes the
 * chosen font name and character.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LanbeVio.Logics.Parser;
using LanbeVio.Properties;
using LanbeVio.UiControls.RichEdit;
using DevExpress.Office.Commands.Internal;
using DevExpress.Utils.Commands;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Commands.Internal;
using DevExpress.XtraRichEdit.Export;
using DevExpress.XtraRichEdit.Localization;
using DevExpress.XtraRichEdit.Services;

namespace LanbeVio.UiControls.RichEdit
{
    /// <summary>
    ///     Ersatzdienst, um beim Einfügen eines Textes den Rich-Edit-Controler wieder scrollen lassen zu können.
    /// </summary>
    internal class EmbeddedAvaRichEditCommandFactoryService : IRichEditCommandFactoryService
    {
        /// <summary>
        /// The wrapped factory, which creates the command for every id that the switch below does
        /// not replace.
        /// </summary>
        private readonly IRichEditCommandFactoryService _service;
        private readonly AvaRichEditControl _control;

        /// <summary>
        /// Both arguments are required, and the guards reject null before any field is set.
        /// </summary>
        public EmbeddedAvaRichEditCommandFactoryService(AvaRichEditControl control,
            IRichEditCommandFactoryService service)
        {
            DevExpress.Utils.Guard.ArgumentNotNull(control, nameof(control));
            DevExpress.Utils.Guard.ArgumentNotNull(service, nameof(service));

            _control = control;
            _service = service;
        }

        /// <summary>Gets the Ava Command factory.</summary>
        /// <param name="id">The command identifier.</param>
        /// <returns></returns>
        public RichEditCommand CreateCommand(RichEditCommandId id)
        {
            // Only four ids are replaced here. CustomCopySelectionCommand has just a constructor,
            // so a copy behaves like the base CopySelectionCommand.
            switch (id)
            {
                case RichEditCommandId.CopySelection: return new CustomCopySelectionCommand(_control);
                case RichEditCommandId.PasteSelection: return new CustomPasteSelectionCommand(_control);
                case RichEditCommandId.DragCopyContent: return new CustomDragCopy(_control);
                case RichEditCommandId.CheckSpelling: return new CustomSpellCheckDialogCommand(_control);

                default: return _service.CreateCommand(id);
            }
        }
    }

    /// <summary>
    ///     Ersatzdienst, um die Druckvorschau mit ersetzten Textvariablen anzeigen zu können.
    /// </summary>
    internal class FullAvaRichEditCommandFactoryService : IRichEditCommandFactoryService
    {
        private readonly TextVariables _textVariables;
        private readonly IRichEditCommandFactoryService _service;
        private readonly AvaRichEditControl _control;

        /// <summary>
        /// tv is optional. Without it, print preview is not replaced and the wrapped service's
        /// default command is returned.
        /// </summary>
        public FullAvaRichEditCommandFactoryService(AvaRichEditControl control,
            IRichEditCommandFactoryService service, TextVariables tv = null)
        {
            DevExpress.Utils.Guard.ArgumentNotNull(control, nameof(control));
            DevExpress.Utils.Guard.ArgumentNotNull(service, nameof(service));

            _control = control;
            _service = service;
            _textVariables = tv;
        }

        /// <summary>Gets the Ava Command factory.</summary>
        /// <param name="id">The command identifier.</param>
        /// <returns></returns>
        public RichEditCommand CreateCommand(RichEditCommandId id)
        {
            switch (id)
            {
                // Without text variables the case breaks out to the delegation below, so the
                // preview shows the document unchanged.
                case RichEditCommandId.PrintPreview:
                    if (_textVariables != null) return new CustomPrintPreviewCommand(_control, _textVariables);
                    break;
            }

            return _service.CreateCommand(id);
        }
    }

    /// <summary>
    ///     Delivers the symbol dialog..
    /// </summary>
    internal sealed class AvaSymbolDialog : AvaForm
    {
        /// <summary>
        /// A character's list index maps to its cell as row = index / 10 and column = index % 10.
        /// For example, index 23 sits in row 2, column 3.
        /// </summary>
        private const int ColumnCount = 10;

        /// <summary>
        /// The flags draw one centered glyph per cell. NoPrefix keeps '&amp;' from being treated as
        /// a mnemonic marker and dropped.
        /// </summary>
        private const TextFormatFlags GlyphTextFlags = TextFormatFlags.HorizontalCenter |
                                                       TextFormatFlags.VerticalCenter |
                                                       TextFormatFlags.SingleLine |
                                                       TextFormatFlags.NoPrefix |
                                                       TextFormatFlags.NoPadding;

        private readonly ComboBox _fonts;
        private readonly DataGridView _symbols;
        private readonly AvaButton _insert;

        /// <summary>
        /// The selected font's characters in grid order. The list is replaced whenever
        /// LoadCharacters runs for another font.
        /// </summary>
        private List<char> _characters = new List<char>();
        /// <summary>
        /// The font used to paint glyphs. It is owned by the dialog, replaced in
        /// ApplyCustomDpiLayout and disposed in Dispose.
        /// </summary>
        private Font? _symbolFont;

        internal string SelectedFontName => _fonts.Text;


        /// <summary>
        /// This maps the current cell back to a list index. Empty cells at the end of the last row,
        /// or no current cell, yield null.
        /// </summary>
        internal char? SelectedCharacter
        {
            get
            {
                var currentCell = _symbols.CurrentCell;
                var index = currentCell == null ? -1 : currentCell.RowIndex * ColumnCount + currentCell.ColumnIndex;
                return index >= 0 && index < _characters.Count ? _characters[index] : null;
            }
        }


        /// <summary>
        /// The constructor builds the layout, fills the font list, selects fontName or a fallback,
        /// wires the events and finally loads the characters positioned on the character argument.
        /// </summary>
        internal AvaSymbolDialog(string fontName, char character) : base(false)
        {
            SuspendLayout();

            var loc = new ComponentResourceManager(typeof(AvaSymbolDialog));

            AutoScaleMode = AutoScaleMode.Font;
            AutoScaleDimensions = new SizeF(7F, 15F);
            Font = new Font("Segoe UI", 9.5F);

            Text = loc.GetString("Title");
            ClientSize = new Size(560, 370);
            MinimumSize = new Size(450, 300);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = MaximizeBox = false;

            var layout = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(8),
                ColumnCount = 1,
                RowCount = 3
            };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            var fontRow = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                AutoSize = true,
                Margin = new Padding(0, 0, 0, 8)
            };
            fontRow.Controls.Add(new Label
            {
                Text = loc.GetString("FontCaption"),
                AutoSize = true,
                Anchor = AnchorStyles.Left,
                Margin = new Padding(0, 0, 8, 0)
            });

            _fonts = new ComboBox
            {
                Name = "fonts",
                DropDownStyle = ComboBoxStyle.DropDownList,
                Width = 280,
                Margin = Padding.Empty
            };
            // The names are copied into the combo box before the families are disposed in finally,
            // so the list holds only strings.
            var families = FontFamily.Families;
            try
            {
                _fonts.Items.AddRange(families
                    .Select(f => f.Name)
                    .OrderBy(n => n)
                    .Cast<object>()
                    .ToArray());
            }
            finally
            {
                foreach (var family in families)
                {
                    family.Dispose();
                }
            }

            // A name that is not in the list leaves no selection (SelectedIndex stays -1). The
            // dialog then falls back to the generic sans serif family.
            _fonts.SelectedItem = fontName;
            if (_fonts.SelectedIndex < 0)
            {
                _fonts.SelectedItem = FontFamily.GenericSansSerif.Name;
            }

            fontRow.Controls.Add(_fonts);

            // In virtual mode the cells store no values. OnCellValueNeeded supplies each value
            // from _characters, so large fonts need no per-cell data.
            _symbols = new DataGridView
            {
                Name = "symbols",
                Dock = DockStyle.Fill,
                Margin = Padding.Empty,
                VirtualMode = true,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                AllowUserToResizeColumns = false,
                RowHeadersVisible = false,
                ColumnHeadersVisible = false,
                MultiSelect = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = SystemColors.Window
            };
            _symbols.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            _symbols.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            for (int i = 0; i < ColumnCount; i++)
            {
                _symbols.Columns.Add(new DataGridViewTextBoxColumn
                {
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
            }

            // PaintSymbol replaces the default text drawing so that large glyphs are shrunk to fit
            // their cell.
            _symbols.CellValueNeeded += OnCellValueNeeded;
            _symbols.CellPainting += PaintSymbol;

            var buttons = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                AutoSize = true,
                FlowDirection = FlowDirection.RightToLeft,
                WrapContents = false,
                Margin = new Padding(0, 8, 0, 0)
            };
            var cancel = new AvaButton
            {
                Text = loc.GetString("CancelCaption"),
                DialogResult = DialogResult.Cancel,
                Margin = Padding.Empty
            };
            _insert = new AvaButton
            {
                Name = "insert",
                Text = loc.GetString("InsertCaption"),
                Margin = new Padding(0, 0, 6, 0)
            };
            _insert.Click += OnInsertClick;
            // Enter and double-click both go through _insert.PerformClick. This way OnInsertClick
            // alone decides whether the dialog closes with OK.
            _symbols.CurrentCellChanged += OnCurrentCellChanged;
            _symbols.CellDoubleClick += OnCellDoubleClick;
            _symbols.KeyDown += OnSymbolsKeyDown;

            buttons.Controls.Add(cancel);
            buttons.Controls.Add(_insert);

            layout.Controls.Add(fontRow, 0, 0);
            layout.Controls.Add(_symbols, 0, 1);
            layout.Controls.Add(buttons, 0, 2);
            Controls.Add(layout);

            // The insert button has no DialogResult of its own. Enter therefore closes the dialog
            // only when OnInsertClick finds a selected character.
            AcceptButton = _insert;
            CancelButton = cancel;

            // This handler is attached only after the grid exists. Otherwise the font selection
            // above would call LoadCharacters while _symbols is still null.
            _fonts.SelectedIndexChanged += OnSelectedFontChanged;
            LoadCharacters(character);
            ResumeLayout(false);
        }


        private void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Cells past the end of the list stay empty. For example, 95 characters fill 10 rows,
            // and cells 95 to 99 show nothing.
            var index = e.RowIndex * ColumnCount + e.ColumnIndex;
            e.Value = index < _characters.Count ? _characters[index].ToString() : string.Empty;
        }


        /// <summary>
        /// Without a selected character the click does nothing, and the dialog stays open.
        /// </summary>
        private void OnInsertClick(object sender, EventArgs e)
        {
            if (SelectedCharacter.HasValue)
            {
                DialogResult = DialogResult.OK;
            }
        }


        private void OnCurrentCellChanged(object sender, EventArgs e)
        {
            _insert.Enabled = SelectedCharacter.HasValue;
        }


        private void OnCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 belongs to the header row, so clicks there insert nothing.
            if (e.RowIndex >= 0)
            {
                _insert.PerformClick();
            }
        }


        private void OnSymbolsKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }

            _insert.PerformClick();
            // SuppressKeyPress stops the grid from also handling Enter itself by moving to the
            // next row.
            e.SuppressKeyPress = true;
        }


        private void OnSelectedFontChanged(object sender, EventArgs e)
        {
            // The current character is kept if the new font contains it. Otherwise LoadCharacters
            // selects the first character, and a space is used when nothing was selected.
            LoadCharacters(SelectedCharacter.GetValueOrDefault(' '));
        }


        private void PaintSymbol(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells and empty trailing cells keep the default painting.
            if (e.RowIndex < 0 || !(e.FormattedValue is string text) || string.IsNullOrEmpty(text))
            {
                return;
            }

            // Background, border and selection are painted, but not the content. The glyph is
            // drawn below, so the text is not drawn twice.
            e.Paint(e.ClipBounds,
                DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);

            var bounds = Rectangle.Inflate(e.CellBounds, -4, -2);
            var measured = TextRenderer.MeasureText(e.Graphics, text, _symbolFont, Size.Empty, GlyphTextFlags);
            // The scale only shrinks and never enlarges. For example, bounds 40 wide and a
            // measured width of 80 give 0.5, which halves the font size. Math.Max(1, …) avoids
            // division by zero for an empty measurement.
            var scale = Math.Min(1F, Math.Min(
                (float) bounds.Width / Math.Max(1, measured.Width),
                (float) bounds.Height / Math.Max(1, measured.Height)));
            // scaledFont is null when no shrinking is needed. A null using resource is allowed,
            // and only the temporary font is disposed, never _symbolFont.
            using (var scaledFont = scale < 1F
                       ? new Font(_symbolFont.FontFamily, _symbolFont.Size * scale, _symbolFont.Style,
                           _symbolFont.Unit)
                       : null)
            {
                var color = (e.State & DataGridViewElementStates.Selected) != 0
                    ? e.CellStyle.SelectionForeColor
                    : e.CellStyle.ForeColor;
                TextRenderer.DrawText(e.Graphics, text, scaledFont ?? _symbolFont, bounds, color, GlyphTextFlags);
                e.Handled = true;
            }
        }

        private void LoadCharacters(char character)
        {
            _characters = GetFontCharacters(SelectedFontName);
            // This is a ceiling division. For example, 95 characters give (95 + 9) / 10 = 10 rows,
            // and an empty list gives 0 rows.
            _symbols.RowCount = (_characters.Count + ColumnCount - 1) / ColumnCount;

            // A character that is missing gives IndexOf -1, which becomes 0, the first cell. With
            // no rows, no current cell is set.
            var index = Math.Max(0, _characters.IndexOf(character));
            if (_symbols.RowCount > 0)
            {
                _symbols.CurrentCell = _symbols[index % ColumnCount, index / ColumnCount];
            }

            // The glyph font is rebuilt for the new family here, and the row heights are applied
            // to the rows just created.
            ApplyCustomDpiLayout();
            _symbols.Invalidate();
        }


        protected override void ApplyCustomDpiLayout()
        {
            // Until the grid has been created there is nothing to lay out.
            if (_symbols == null)
            {
                return;
            }

            // Glyphs use 14 points scaled by the current height factor. The new font is assigned
            // to the cell style before the old one is disposed, so the style never holds a
            // disposed font.
            var symbolFont = new Font(SelectedFontName, 14F * CurrentScaleFactor.Height);
            _symbols.DefaultCellStyle.Font = symbolFont;
            _symbolFont?.Dispose();
            _symbolFont = symbolFont;

            var rowHeight = AvaLayout.Scale(42, this);
            _symbols.RowTemplate.Height = rowHeight;
            foreach (DataGridViewRow row in _symbols.Rows)
            {
                row.Height = rowHeight;
            }

            // The scroll is queued on the message loop so that it runs after the pending layout.
            // The queued call checks IsDisposed because the dialog may close first.
            if (IsHandleCreated)
            {
                BeginInvoke((Action) (() =>
                {
                    if (IsDisposed || _symbols.CurrentCell == null)
                    {
                        return;
                    }

                    _symbols.FirstDisplayedScrollingRowIndex = _symbols.CurrentCell.RowIndex;
                    _symbols.CurrentCell.Selected = true;
                }));
            }
        }


        /// <summary>
        /// _symbolFont is disposed only on explicit disposal, after the base form has released its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                _symbolFont?.Dispose();
            }
        }


        /// <summary>
        ///     Collects the supported characters from font.
        /// </summary>
        /// <param name="fontName">Name of the font.</param>
        private static List<char> GetFontCharacters(string? fontName)
        {
            // The font exists only so that it can be selected into a device context for the range
            // query. The 1×1 bitmap supplies that context.
            using var font = new Font(fontName, 18F);
            using var bitmap = new Bitmap(1, 1);
            using var g = Graphics.FromImage(bitmap);

            // The previous font of the context is kept so that it can be selected back in before
            // hFont is deleted in finally.
            var dc = g.GetHdc();
            var hFont = font.ToHfont();
            var oldFont = SelectObject(dc, hFont);
            var ranges = IntPtr.Zero;
            int rangeCount;

            try
            {
                // Determine the size of the buffer we need
                var size = GetFontUnicodeRanges(dc, IntPtr.Zero);
                if (size == 0)
                {
                    // When the font doesn't provide any ranges, fall back to the printable ASCII characters.
                    return Enumerable.Range(' ', 95).Select(c => (char) c).ToList();
                }

                // Allocate memory that will contain the data
                ranges = Marshal.AllocHGlobal(checked((int) size));

                // Fill in the buffer with the data ranges
                if (GetFontUnicodeRanges(dc, ranges) == 0)
                {
                    // If the second query fails, the list is empty, and the grid gets no rows.
                    return new List<char>();
                }

                // Read the number of ranges in the data
                rangeCount = Marshal.ReadInt32(ranges, 12);
                var characters = new List<char>();

                // Go through each range, first is startCodePoint, second is the number of code points subsequent to the starting code point
                for (var i = 0; i < rangeCount; i++)
                {
                    // Both fields are read as ushort so that code points above 0x7FFF do not turn
                    // negative. For example, start 0x41 with length 26 yields A to Z.
                    var start = (ushort) Marshal.ReadInt16(ranges, 16 + i * 4);
                    var length = (ushort) Marshal.ReadInt16(ranges, 18 + i * 4);

                    // The ushort.MaxValue bound keeps the (char) cast from wrapping when a range
                    // ends at the top of the plane.
                    for (int c = start; c < start + length && c <= ushort.MaxValue; c++)
                    {
                        var character = (char) c;
                        // Control characters and lone surrogate halves have no glyph of their own
                        // to show in a cell.
                        if (!char.IsControl(character) && !char.IsSurrogate(character))
                        {
                            characters.Add(character);
                        }
                    }
                }

                return characters;
            }
            finally
            {
                // Cleanup runs on every return path. The old font is restored before hFont is
                // deleted, because GDI objects should not be deleted while they are selected into
                // a context.
                if (ranges != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ranges);
                }

                SelectObject(dc, oldFont);
                DeleteObject(hFont);
                g.ReleaseHdc(dc);
            }
        }


        [DllImport("gdi32.dll")]
        private static extern uint GetFontUnicodeRanges(IntPtr hdc, IntPtr glyphSet);


        [DllImport("gdi32.dll")]
        private static extern IntPtr SelectObject(IntPtr hdc, IntPtr value);


        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr value);

    }

    /// <summary>
    ///     Derived Command class to enable the core with specific functionality to overwrite core functionality.
    /// </summary>
    public class CustomPrintPreviewCommand : PrintPreviewCommand
    {
        /// <summary>
        /// The variable container whose public properties supply the values written into the
        /// document before the preview.
        /// </summary>
        private TextVariables textVariablen;

        public CustomPrintPreviewCommand(IRichEditControl control, TextVariables textVariablen) : base(control)
        {
            this.textVariablen = textVariablen;
        }

        /// <summary>
        /// The document is changed in place, the preview is shown, and then the substitutions are
        /// undone, so the user's text and modified state return to where they were.
        /// </summary>
        protected override void ExecuteCore()
        {
            var rich = (RichEditControl) Control;
            var dirtyFlag = rich.Modified; //sonst wird der Text als geändert gesehen
            using (var mem = new MemoryStream())
            {
                var undoStackSize = 0;
                // Every public property is read through reflection. A VariableItem is replaced
                // only when its Value is not null. Each item of a VariableCollection is passed on
                // without that check.
                foreach (PropertyInfo pi in textVariablen.GetType().GetProperties())
                {
                    if (pi.GetValue(textVariablen, null) is object val)
                    {
                        if (val is VariableItem pfVi && pfVi.Value != null)
                        {
                            ParseVariables(rich, pfVi, ref undoStackSize);
                        }

                        if (val is VariableCollection pfVc)
                        {
                            foreach (VariableItem item in pfVc)
                            {
                                ParseVariables(rich, item, ref undoStackSize);
                            }
                        }
                    }
                }

                // The base preview runs while the substituted text is in the document.
                base.ExecuteCore();

                // One Undo is issued per counted ReplaceAll that found matches, which rolls the
                // replacements back in reverse order.
                for (var x = 0; x < undoStackSize; x++)
                {
                    rich.Undo();
                }

                // Clearing the undo history removes the substitution steps. Restoring Modified
                // hides the temporary change from the user.
                rich.ClearUndo();
                rich.Modified = dirtyFlag;
            }
        }


        /// <summary>
        ///     Parse vairables in RichEdit.
        /// </summary>
        /// <param name="richEditControl">RichEditControl.</param>
        /// <param name="vi">VariableItem.</param>
        /// <param name="undoStack">Undo stack.</param>
        private static void ParseVariables(RichEditControl richEditControl, VariableItem vi, ref int undoStack)
        {
            // The value is formatted once and reused for every section and for the body.
            var formattedValue = TextVariables.FormatVariableValue(vi.Value, vi.DataType);

            // Each section is checked for three header and footer types: first, even and primary.
            foreach (Section se in richEditControl.Document.Sections)
            {
                ChangeSectionHeader(se, HeaderFooterType.First, vi, formattedValue, ref undoStack);
                ChangeSectionHeader(se, HeaderFooterType.Even, vi, formattedValue, ref undoStack);
                ChangeSectionHeader(se, HeaderFooterType.Primary, vi, formattedValue, ref undoStack);
            }

            // Change Document body
            if (0 <
                richEditControl.Document.ReplaceAll(TextVariables.CleanVariableKey(vi.Kennung, true),
                    formattedValue,
                    SearchOptions.CaseSensitive))
            {
                undoStack++;
            }
        }


        /// <summary>
        ///     Parse <paramref name="vi" />'s variables in <paramref name="section" /> header or footer (based on
        ///     <paramref name="headerFooterType" />).
        /// </summary>
        /// <param name="section">Section containing the header/footer.</param>
        /// <param name="headerFooterType">Type of the header/footer.</param>
        /// <param name="vi">Variable item.</param>
        /// <param name="formattedValue">Variable value.</param>
        /// <param name="undoStack">Undo stack.</param>
        private static void ChangeSectionHeader(Section section, HeaderFooterType headerFooterType, VariableItem vi,
            string formattedValue, ref int undoStack)
        {
            // Update header
            var header = section.BeginUpdateHeader(headerFooterType);
            // The header edit is bracketed by BeginUpdateHeader and EndUpdateHeader, and the
            // footer edit by BeginUpdateFooter and EndUpdateFooter. A replacement in each is
            // counted separately for the later undo.
            if (0 <
                header.ReplaceAll(TextVariables.CleanVariableKey(vi.Kennung, true), formattedValue,
                    SearchOptions.CaseSensitive))
            {
                undoStack++;
            }

            section.EndUpdateHeader(header);

            // Update footer
            var footer = section.BeginUpdateFooter(headerFooterType);
            if (0 <
                footer.ReplaceAll(TextVariables.CleanVariableKey(vi.Kennung, true), formattedValue,
                    SearchOptions.CaseSensitive))
            {
                undoStack++;
            }

            section.EndUpdateFooter(footer);
        }
    }

    /// <summary>
    ///     Copy Text Dialog command.
    /// </summary>
    public class CustomCopySelectionCommand : CopySelectionCommand
    {
        public CustomCopySelectionCommand(IRichEditControl control) : base(control)
        {
        }
    }

    /// <summary>
    ///     Past Text Dialog command.
    /// </summary>
    public class CustomPasteSelectionCommand : PasteSelectionCommand
    {
        public CustomPasteSelectionCommand(IRichEditControl control) : base(control)
        {
        }

        /// <summary>
        /// This makes the inner insert use CustomPasteSelectionCoreCommand, fed from the clipboard,
        /// in place of the base insert command.
        /// </summary>
        protected override RichEditCommand CreateInsertObjectCommand() =>
            new CustomPasteSelectionCoreCommand(Control, new ClipboardPasteSource());
    }

    /// <summary>
    ///     Used to handle Drag and Drop text into RichTextView.
    /// </summary>
    public class CustomDragCopy : DragCopyContentCommand
    {
        /// <summary>
        /// This is null when the control is not an AvaRichEditControl. In that case no scroll value
        /// is stored.
        /// </summary>
        private readonly AvaRichEditControl? _richEdit;

        public CustomDragCopy(IRichEditControl control) : base(control)
        {
            _richEdit = control as AvaRichEditControl;
        }

        /// <summary>Force to execute the command.</summary>
        /// <param name="state">The commands UI state.</param>
        public override void ForceExecute(ICommandUIState state)
        {
            // The vertical scroll value is saved on the control before pasting. base.ForceExecute
            // is not called, so CustomCommandHelper.PasteText performs the whole insert.
            if (_richEdit != null)
            {
                _richEdit.StoredScrollingPosition = _richEdit.VerticalScrollValue;
            }

            CustomCommandHelper.PasteText(Control);
        }
    }

    /// <summary>
    ///     Used to handle Text paste into RichTextView.
    /// </summary>
    public class CustomPasteSelectionCoreCommand : PasteSelectionCoreCommand
    {
        private readonly AvaRichEditControl? _richEdit;

        public CustomPasteSelectionCoreCommand(IRichEditControl control, PasteSource pasteSource) : base(control,
            pasteSource)
        {
            _richEdit = control as AvaRichEditControl;
        }

        /// <summary>Force to execute the command.</summary>
        /// <param name="state">The commands UI state.</param>
        public override void ForceExecute(ICommandUIState state)
        {
            // This mirrors CustomDragCopy: the scroll value is saved first, and the helper then
            // does the paste in place of the base command.
            if (_richEdit != null)
            {
                _richEdit.StoredScrollingPosition = _richEdit.VerticalScrollValue;
            }

            CustomCommandHelper.PasteText(Control);
        }
    }

    /// <summary>
    ///     Spell Check Dialog Command.
    /// </summary>
    public class CustomSpellCheckDialogCommand : RichEditCommand
    {
        public CustomSpellCheckDialogCommand(RichEditControl control) : base(control)
        {
        }

        /// <summary>Executes the command with specified arguments.</summary>
        public override void Execute()
        {
            // The work is delegated to the built-in CheckSpellingCommand on the same control.
            new CheckSpellingCommand(Control).Execute();
        }

        /// <summary>Forces the command execution with specified arguments.</summary>
        /// <param name="state">The commands UI state.</param>
        public override void ForceExecute(ICommandUIState state)
        {
            Execute();
        }

        /// <summary>Updates information about command state.</summary>
        /// <param name="state">UI state.</param>
        protected override void UpdateUIStateCore(ICommandUIState state)
        {
            // The command is reported as enabled unconditionally, whatever the selection or
            // document state.
            state.Enabled = true;
        }

        /// <summary>Gets a string identifier of the command menu caption.</summary>
        public override XtraRichEditStringId MenuCaptionStringId => XtraRichEditStringId.MenuCmd_CheckSpelling;

        /// <summary>Gets a string identifier of the command description.</summary>
        public override XtraRichEditStringId DescriptionStringId => XtraRichEditStringId.MenuCmd_CheckSpellingDescription;
    }
}
