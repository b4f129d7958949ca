/*
 * Extends the DevExpress rich edit control with two attribute stores that must follow the
 * document's images and fields in document order, with TextBox-style selection properties, a
 * custom symbol dialog and post-processing of dropped content. InitDocument has to run before use.
 * It sets millimetre units, derives AllowFormat and AllowImages from the mode, swaps in an
 * embedded or a full command factory, and attaches or drops the spell checker. The spell check
 * mode is only changed while the control holds focus, so OnEnter reapplies it whenever focus
 * arrives.
 */
using LanbeVio.AvaText.DevX;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Image;
using DevExpress.Drawing.Printing;
using DevExpress.Office.Forms;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Services;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace LanbeVio.UiControls.RichEdit;

public class AvaRichEditControl : RichEditControl
{
    /// <summary>
    /// Image attributes whose Id is the image's ordinal among Document.Images; the insert and
    /// remove methods keep the Ids and the order in step.
    /// </summary>
    public ImageAttributesCollection ImageDictionary;
    /// <summary>
    /// Keyed by the field's ordinal among Document.Fields; the rebuild methods rely on the keys
    /// running from 0 to Count-1 without gaps.
    /// </summary>
    public Dictionary<int, TextFieldAttributes> TextFieldDictionary;
    public ProgramConfig PrgConfig;
    public PrintFormatObject TextFormat;
    public bool AllowFormat;
    public bool AllowImages;
    public LueckenParseMode Lpm;
    public bool SpellCheckAsYouType
    {
        get
        {
            return _spellCheckAsYouType;
        }
        set
        {
            // Takes effect at once only when the control has focus; otherwise OnEnter applies it
            // later.
            _spellCheckAsYouType = value;
            ResumeSpellChecker();
        }
    }
    protected override void OnEnter(EventArgs e)
    {
        if (SpellChecker != null)
        {
            SpellChecker.SpellCheckMode = SpellCheckAsYouType ? DevExpress.XtraSpellChecker.SpellCheckMode.AsYouType : DevExpress.XtraSpellChecker.SpellCheckMode.OnDemand;
        }
        base.OnEnter(e);
    }

    bool _spellCheckAsYouType = true;
    public AvaRichEditControl()
    {
        ImageDictionary = new ImageAttributesCollection();
        TextFieldDictionary = new Dictionary<int, TextFieldAttributes>();
        this.DragEnter += OnDragEnter;
        this.DragDrop += OnDragDrop;
        this.SymbolFormShowing += OnSymbolFormShowing;
        Options.HorizontalScrollbar.Visibility = RichEditScrollbarVisibility.Hidden;
        _ae = new AvaError("RichEditControl");
    }

    /// <summary>
    /// Shows AvaSymbolDialog instead of the built-in form. Handled is set so the default form stays
    /// closed, and on cancel or with no chosen character the view model is left unchanged.
    /// </summary>
    private void OnSymbolFormShowing(object sender, SymbolFormShowingEventArgs e)
    {
        using (var form = new AvaSymbolDialog(e.ViewModel.FontName, e.ViewModel.UnicodeChar))
        {
            e.Handled = true;
            e.DialogResult = form.ShowDialog(FindForm());
            if (e.DialogResult != DialogResult.OK || !form.SelectedCharacter.HasValue)
            {
                return;
            }

            e.ViewModel.FontName = form.SelectedFontName;
            e.ViewModel.UnicodeChar = form.SelectedCharacter.Value;
            e.ViewModel.ApplyChanges();
        }
    }

    private ReadOnlyFieldCollection _beforeDropTextFields;
    private int _lengthBeforeDrop;
    private readonly AvaError _ae;

    private void OnDragEnter(object sender, DragEventArgs e)
    {
        // Snapshot taken at drag start, so the drop handler can tell inserted content and new
        // fields from what was already there.
        _beforeDropTextFields = Document.Fields.Get(Document.Range);
        _lengthBeforeDrop = Document.Length;
    }

    private void OnDragDrop(object sender, DragEventArgs e)
    {
        // Size of the dropped content: for example, 100 characters before and 112 after gives 12.
        // Zero or less means nothing was added.
        var insertedLength = Document.Length - _lengthBeforeDrop;
        if (insertedLength <= 0)
        {
            return;
        }

        // Assumes the caret sits right after the dropped text: a caret at 50 with 12 characters
        // inserted gives the range 38 to 50.
        var startPos = Document.CaretPosition.ToInt() - insertedLength;
        if (startPos < 0)
        {
            return;
        }

        CustomCommandHelper.ProcessInsertedContent(this, Document.CreateRange(startPos, insertedLength), _beforeDropTextFields, _ae);
    }

    #region ReadOnly

    public long StoredScrollingPosition;

    public bool HideSelection
    {
        get => ReadOnly;
        set => ReadOnly = value;
    }

    private int _selectionStart = 0;

    /// <summary>
    /// Takes an offset into Text and subtracts one for each '\n' before it. With Text "ab\r\ncd",
    /// value 5 points at 'd' and becomes 4. Values past Text.Length are used without correction.
    /// Setting this clears the length, so set SelectionStart before SelectionLength.
    /// </summary>
    public int SelectionStart
    {
        get => _selectionStart;
        set
        {
            var anzahlNewlinesVorValue = 0;
            if (value <= Text.Length)
            {
                anzahlNewlinesVorValue = Text.Substring(0, value).Split('\n').Length - 1;
            }

            if (anzahlNewlinesVorValue < 0)
            {
                anzahlNewlinesVorValue = 0;
            }

            _selectionStart = value - anzahlNewlinesVorValue;
            _selectionLength = 0;
            SetSelection();
        }
    }
    private int _selectionLength = 0;

    public int SelectionLength
    {
        get => _selectionLength;
        set
        {
            _selectionLength = value;
            SetSelection();
        }
    }

    public string SelectedText
    {
        get => GetSelectedText();
        // Replaces the range given by SelectionStart and SelectionLength, which
        // ReplaceSelectedText reapplies before replacing.
        set => ReplaceSelectedText(value);
    }

    /// <summary>
    /// Finds the new image's ordinal among the document's images by matching range start and end,
    /// and records attributes there. If none are given, width and height come from the image size
    /// in millimetres rounded to the nearest whole number, so 42.6 gives 43. Every later entry's Id
    /// moves up by one.
    /// </summary>
    public void InsertImageIntoImageDictionary(DocumentImage currentImage, ImageAttributes ia)
    {
        var newImages = Document.Images.Get(Document.Range);
        var i = -1;

        for (var j = 0; j < newImages.Count; j++)
        {
            if (newImages[j].Range.Start == currentImage.Range.Start && newImages[j].Range.End == currentImage.Range.End)
            {
                i = j;
                break;
            }
        }

        if (i == -1)  // Bild nicht gefunden
        {
            return;
        }

        if (ia == null)
        {
            ia = new ImageAttributes
            {
                Width = (int)(DevXToTree.FromDocumentToMm(Document.Unit, currentImage.Size.Width) + 0.5),
                Height = (int)(DevXToTree.FromDocumentToMm(Document.Unit, currentImage.Size.Height) + 0.5),
                Alignment = ImageAlignment.Left,
                Source = currentImage.Uri
            };
        }

        ia.Id = i;
        var images = ImageDictionary.ToList<ImageAttributes>();
        // The ordinal must not exceed the number of stored entries, otherwise Insert throws.
        images.Insert(i, ia);

        for (var j = i + 1; j < images.Count; j++)
        {
            images[j].Id = j;
        }

        ImageDictionary.Clear();
        foreach (var ia2 in images)
        {
            ImageDictionary.Add(ia2);
        }
    }
    public void RemoveImageFromImageDictionary(ImageAttributesCollection removedImages)
    {
        var haveremoved = false;
        // Each entry is removed by value or, failing that, by the index derived from its Id. Ids
        // are renumbered once afterwards, and only if something was removed.
        foreach (var removedItem in removedImages)
        {
            var removed = ImageDictionary.Remove(removedItem);
            if (removed)
            {
                haveremoved = true;
                continue;
            }

            var index = ImageAttributes.IdToIndex(removedItem.Id);
            var removedAtIndex = ImageDictionary.Remove(index);
            if (removedAtIndex)
            {
                haveremoved = true;
            }
        }

        if (haveremoved)
        {
            ImageDictionary.RenumberImageIds();
        }
    }

    /// <summary>
    /// Gives the new fields consecutive Ids, starting at the ordinal of field among the document's
    /// fields, then rebuilds the dictionary. Earlier entries keep their keys and later ones move up
    /// by list.Count. With three stored fields and two new ones at ordinal 1 in a five-field
    /// document, key 0 is old 0, keys 1 and 2 are new, and keys 3 and 4 are old 1 and 2.
    /// </summary>
    public void InsertTextFieldIntoTextFieldDictionary(Field field, List<TextFieldAttributes> list)
    {
        var newfields = Document.Fields.Get(Document.Range);

        for (var i2 = 0; i2 < newfields.Count; i2++)
        {
            if (field != newfields[i2])
            {
                continue;
            }

            for (var j = 0; j < list.Count; j++)
            {
                list[j].Id = i2 + j;
            }

            break;
        }

        var totalList = new Dictionary<int, TextFieldAttributes>();
        if (list.Count > 0)
        {
            // Every key below the first new Id must already exist, or the indexer throws.
            for (var j = 0; j < list[0].Id; j++)
            {
                totalList.Add(j, TextFieldDictionary[j]);
                totalList[j].Id = j;
            }

            foreach (var item in list)
            {
                totalList[item.Id] = item;
            }

            for (var j = list[list.Count - 1].Id + 1; j < newfields.Count; j++)
            {
                var index = j - list.Count;
                if (TextFieldDictionary.Count > index && index > -1 && TextFieldDictionary.TryGetValue(index, out var textField))
                {
                    totalList.Add(j, textField);
                    totalList[j].Id = j;
                }
            }
        }

        TextFieldDictionary = totalList;
    }
    /// <summary>
    /// Drops the keys named in removedTextFields and renumbers the rest in order without gaps: with
    /// keys 0 to 3 and key 1 removed, old 0, 2 and 3 become 0, 1 and 2.
    /// </summary>
    public void RemoveTextFieldFromTextFieldDictionary(Dictionary<int, TextFieldAttributes> removedTextFields)
    {
        var newDictionary = new Dictionary<int, TextFieldAttributes>();
        var newId = 0;
        for (var i = 0; i < TextFieldDictionary.Count; i++)
        {
            if (!removedTextFields.ContainsKey(i))
            {
                TextFieldDictionary[i].Id = newId;
                newDictionary.Add(newId, TextFieldDictionary[i]);
                newId++;
            }
        }

        TextFieldDictionary = newDictionary;
    }
    #endregion

    /// <summary>
    /// Only an InvalidOperationException wrapping a ThreadStateException is swallowed; every other
    /// exception still propagates.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
        try
        {
            base.WndProc(ref m);
        }
        catch (InvalidOperationException ex) when (ex.InnerException is ThreadStateException)
        {
            // ignore
        }
    }

    /// <summary>
    /// Any failure, such as a position outside the document, is swallowed and the previous
    /// selection stays.
    /// </summary>
    private void SetSelection()
    {
        try
        {
            var p = Document.CreatePosition(_selectionStart);
            var dr = Document.CreateRange(p, _selectionLength);
            Document.Selection = dr;
        }
        catch (Exception)
        {
        }
    }

    private string GetSelectedText()
    {
        var dr = Document.Selection;
        return Document.GetText(dr);
    }

    private void ReplaceSelectedText(string replacement)
    {
        // EndUpdate sits in finally so the update block is closed even when Replace throws.
        Document.BeginUpdate();
        try
        {
            SetSelection();
            var dr = Document.Selection;
            Document.Replace(dr, replacement);
            Document.Selection = dr;
        }
        finally
        {
            Document.EndUpdate();
        }
    }

    /// <summary>
    /// Returns before touching any setting if no document can be created. Print and any mode
    /// missing from the switch keep both AllowFormat and AllowImages true. Print also forces A4
    /// paper and is the only mode given the full command factory. ReadOnly disables dropping and
    /// gets no spell checker.
    /// </summary>
    public void InitDocument(ProgramConfig prgConfig, RichEditMode mode, DevExpress.XtraSpellChecker.SpellChecker spellChecker)
    {
        if (Document == null)
        {
            CreateNewDocument();
        }

        if (Document == null)
        {
            return;
        }

        Document.Unit = DevExpress.Office.DocumentUnit.Millimeter;
        LayoutUnit = DocumentLayoutUnit.Document;

        AllowFormat = true;
        AllowImages = true;

        AllowDrop = mode != RichEditMode.ReadOnly;

        switch (mode)
        {
            case RichEditMode.Print:
                {
                    Document.Sections[0].Page.PaperKind = DXPaperKind.A4;
                    break;
                }

            case RichEditMode.PrintF or RichEditMode.ManagementF or RichEditMode.ReadOnly:
                {
                    AllowFormat = true;
                    AllowImages = true;
                    break;
                }

            case RichEditMode.PrintI or RichEditMode.ManagementI:
                {
                    AllowFormat = false;
                    AllowImages = true;
                    break;
                }

            case RichEditMode.PrintFNoImage or RichEditMode.ManagementFNoImage:
                {
                    AllowFormat = true;
                    AllowImages = false;
                    break;
                }
        }

        InitCommandFactory(mode != RichEditMode.Print);

        PrgConfig = prgConfig;
        SpellChecker = mode == RichEditMode.ReadOnly ? null : spellChecker;
        ResumeSpellChecker();
    }

    private void InitCommandFactory(bool embedded)
    {
        IRichEditCommandFactoryService service;

        if (embedded)
        {
            service = new EmbeddedAvaRichEditCommandFactoryService(this, GetService<IRichEditCommandFactoryService>());
        }
        else
        {
            service = new FullAvaRichEditCommandFactoryService(this, GetService<IRichEditCommandFactoryService>(), Globals.Tv);
        }

        // The existing factory is handed to the new wrapper first, then unregistered so that the
        // wrapper takes its place.
        RemoveService(typeof(IRichEditCommandFactoryService));
        AddService(typeof(IRichEditCommandFactoryService), service);
    }

    /// <summary>
    /// Errors from the spell checker while a new empty document is set up are shown in a message
    /// box instead of propagating.
    /// </summary>
    protected override void OnEmptyDocumentCreated(object sender, EventArgs e)
    {
        try
        {
            ResetSpellChecker();
        }
        catch (Exception ex)
        {
            FormUtils.ShowMessageBoxError("Initialisierung der Rechtschreibprüfung fehlgeschlagen!\r\n" + ex.Message);
        }
    }
    private void ResetSpellChecker()
    {
        StopSpellChecker();
        ResumeSpellChecker();
    }

    /// <summary>
    /// Both this and ResumeSpellChecker act only while the control or one of its children has
    /// focus.
    /// </summary>
    public void StopSpellChecker()
    {
        if (SpellChecker != null && ContainsFocus)
        {
            SpellChecker.SpellCheckMode = DevExpress.XtraSpellChecker.SpellCheckMode.OnDemand;
        }
    }

    public void ResumeSpellChecker()
    {
        if (SpellChecker != null && ContainsFocus)
        {
            SpellChecker.SpellCheckMode = SpellCheckAsYouType ? DevExpress.XtraSpellChecker.SpellCheckMode.AsYouType : DevExpress.XtraSpellChecker.SpellCheckMode.OnDemand;
        }
    }
}
