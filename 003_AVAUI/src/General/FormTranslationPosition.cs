/*
 * Runs a dialog that edits one language's translation of a position text: its short text
 * (Stichwort), unit, long text with its gaps (Lücken) and the comments shown before or after the
 * long text. Original values sit read-only next to editable translation fields. The constructor
 * builds the working copies; Load fills the editors and gap dictionaries; SetForm lays out the
 * controls. The gap selector, text box and radio buttons change those copies as the user edits
 * them. On closing, SaveForm reads the controls back, IsDirty decides whether a prompt is needed,
 * ValidateTranslation checks the gaps, and CommitData writes into the data control and the project
 * translation store.
 */
using DevExpress.XtraRichEdit.API.Native;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Localization.PosTranslation;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using static LanbeVio.DataTypes.Pos.Text.Kommentar;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.Logics;
using static LanbeVio.Logics.LogicLuecken;
using LanbeVio.Logics.Parser;
using LanbeVio.UiControls;
using LanbeVio.UiControls.RichEdit;
using AVALibrary.RichTextEdit;
using AVAUI.Properties;

namespace AVAUI.General
{
    public class FormTranslationPosition : AvaForm
    {
        private readonly AvaError _ae;
        private readonly Positionstext _ptCurrent;
        private readonly PositionstextContent _ptc;
        private readonly string _languageId;
        private readonly TranslationPostext _currentTranslation;
        private readonly TranslationPostext _originalTranslation;
        private readonly PositionCollection _posCol;
        private readonly Position? _pos;
        private readonly ProjectPositionTranslation _ppTranslation;
        /// <summary>
        /// Gap translations as first loaded, keyed "PosIndex|typeNumber"; IsDirty compares them
        /// with _lueckenListTranslation, so both must keep the same keys in the same order.
        /// </summary>
        private readonly Dictionary<string,string> _lueckenListTranslationOriginal;
        /// <summary>
        /// Working gap translations with the same keys as the original dictionary; only values are
        /// replaced after Load, which keeps the order-sensitive SequenceEqual in IsDirty
        /// meaningful.
        /// </summary>
        private readonly Dictionary<string, string> _lueckenListTranslation;
        /// <summary>
        /// Gap controls removed from the long-text layout when the original long text has no gaps.
        /// </summary>
        private readonly List<Control> _lueckenControls;
        private readonly PositionsLueckenDictionary _plDic;
        private List<string> _lueckenTypNameList;
        /// <summary>
        /// Short-text gap translation per position index of each LeistungsPosition, filled in Load
        /// and edited while the selected gap is not a four-character type number.
        /// </summary>
        private Dictionary<string, string> _currentKurztextLueckenTranslation;
        private Dictionary<string, string> _originalKurztextLueckenTranslation;
        /// <summary>
        /// Type number of the gap last picked in the selector; four characters mark a long-text
        /// gap, anything else is treated as the short-text gap.
        /// </summary>
        private string _currentLueckeTypNum;
        /// <summary>
        /// Comment slot whose text the comment editors currently show; SaveKommentar stores into
        /// this slot before switching to the radio button selection.
        /// </summary>
        private Mode _currentCommentMode;
        /// <summary>
        /// Set while SetForm checks the radio buttons in code, so the change handler does not save
        /// and reload comments during setup.
        /// </summary>
        private bool _suspendRadioButton;

        /// <summary>
        /// Gets a value indicating whether the translation has been changed.
        /// True if either <see cref="_currentTranslation"/>, the luecken translations or the kurztext luecken
        /// translations differ from their original values, false otherwise.
        /// </summary>
        private bool IsDirty => !_originalTranslation.IsEqual(_currentTranslation) ||
                                !_lueckenListTranslationOriginal.SequenceEqual(_lueckenListTranslation)||
                                !_originalKurztextLueckenTranslation.SequenceEqual(_currentKurztextLueckenTranslation);

        public FormTranslationPosition(DataControl dc, Positionstext pt, string languageId, PositionCollection posCol, ProjectPositionTranslation ppTranslation)
            : base(dc, "WsFormNeuePositionTranslation")
        {
            // Designer setup must run first, because every later line touches controls it creates.
            InitializeComponent();
            _ptCurrent = pt;
            _ptc = pt.GetContentObject(0);
            _posCol = posCol;
            _plDic = new PositionsLueckenDictionary(posCol, false);
            if(_posCol.Count > 0)
                _pos = posCol[0];
            _ppTranslation = ppTranslation;
            _lueckenTypNameList = [];
            _lueckenListTranslation = [];
            _lueckenListTranslationOriginal = [];
            _ae = new AvaError("Positionsübersetzung");
            _languageId = languageId;
            // Working and original translations are separate objects, so editing
            // _currentTranslation leaves _originalTranslation as the baseline for IsDirty. A
            // language with no stored translation starts from an empty one tagged with the
            // language id.
            _originalTranslation = _ptc.Translations.Contains(_languageId)
                ? new TranslationPostext((TranslationPostext)_ptc.Translations[_languageId])
                : new TranslationPostext(){SprachId = _languageId};
            _currentTranslation = new TranslationPostext(_originalTranslation);
            _currentCommentMode = 0;
            _suspendRadioButton = false;
            devXEditorLangtextOriginal.Mode = RichEditMode.HideLuecken;
            devXEditorLangtextTranslation.Mode = RichEditMode.ShowLueckenTextOnly;
            devXEditorKommentarOriginal.Mode = RichEditMode.HideLuecken;
            devXEditorKommentarTranslation.Mode = RichEditMode.Edit;
            textBoxLanguageTranslation.Text = LocalizationManager.Languages[_languageId].ToString();
            textBoxLueckenTranslation.UserInputChanged += textBoxLueckenTranslation_UserInputChanged;
            _lueckenControls = [buttonAddLuecke, lueckenSelector];
        }

        /// <summary>
        /// Fills both long-text editors and builds the gap dictionaries, then calls SetForm; the
        /// dictionaries must exist before SetForm because IsDirty and the selector handler read
        /// them.
        /// </summary>
        private void FormPositionTranslation_Load(object sender, EventArgs e)
        {
            // Selects every tab from last to first and ends on the first one, so each page has
            // been shown once before its editors are filled.
            for (int i = tabControl.TabPages.Count - 1; i >= 0; i--)
                tabControl.SelectedIndex = i;
            lueckenSelector.InitializeControl(Dc, devXEditorLangtextOriginal, textBoxLueckeOriginal, _ae);
            devXEditorLangtextOriginal.SetTextWithLueckenFields(Dc, _ptc.Langtext, Dc.ConfigPrg.UiP.FLangtext, _ae, new IRefItem(_ptCurrent), _ptCurrent);
            devXEditorLangtextTranslation.SetTextWithLueckenFields(Dc, _currentTranslation.Langtext, Dc.ConfigPrg.UiP.FLangtext, _ae, new IRefItem(_ptCurrent), _ptCurrent);
            // Gap type numbers of the original long text; field i in the editor pairs with
            // Positionsluecken[i] of each position below.
            _lueckenTypNameList = devXEditorLangtextOriginal.GetLueckenNumber();
            _originalKurztextLueckenTranslation = [];
            _currentKurztextLueckenTranslation = [];
            // Only LeistungsPosition entries get gap entries. For two such positions with two gaps
            // each, four keys are added, one per position and type number.
            foreach (Position pos in _posCol)
            {
                if(pos is not LeistungsPosition legPos)
                    continue;

                _originalKurztextLueckenTranslation.Add(legPos.PosIndex, _ppTranslation.GetKurztextLueckeTranslation(legPos, _languageId));
                _currentKurztextLueckenTranslation.Add(legPos.PosIndex, _ppTranslation.GetKurztextLueckeTranslation(legPos, _languageId));

                for (int i = 0; i < _lueckenTypNameList.Count; i++)
                {
                    // Relies on each position's Positionsluecken list following the original
                    // editor's field order and having at least as many entries as that editor has
                    // gaps.
                    string? typNum = devXEditorLangtextOriginal.SelectTextField(i);
                    string fillText = pos.Positionsluecken[i].Text;
                    string key = legPos.PosIndex + "|" + typNum;
                    // Writes this position's fill text into the original editor; with several
                    // positions, the last one's texts are what stays visible.
                    devXEditorLangtextOriginal.UpdateLueckenContent(typNum!, fillText);
                    string lueckeTranslation = _ppTranslation.GetLueckeTranslation(legPos, _languageId, typNum);
                    _lueckenListTranslation.Add(key, lueckeTranslation);
                    _lueckenListTranslationOriginal.Add(key, lueckeTranslation);
                }
            }
            SetForm();
        }

        /// <summary>
        /// Executed once after <see cref="Load">Form.Load</see> happens.
        /// </summary>
        private void SetForm()
        {
            //original language
            textBoxStichwortOriginal.Text = _ptc.Kurztext;
            // The translated unit box is writable only when the original has a unit set.
            textBoxEinheitOriginal.Text = EinheitClass.ToString(_ptc.Einheit, Norm.A2063);
            textBoxEinheitTranslation.ReadOnly = !EinheitClass.IsSet(_ptc.Einheit);
            bool lueckenAvailable = _lueckenTypNameList.Count > 0;
            bool lueckenErstanlage = lueckenAvailable && _posCol.Count > 0;
            // Without gaps, rows 2 and 3 of the long-text layout (selector, add button and gap
            // text boxes) collapse to zero height. With gaps but no positions, only row 3 with the
            // gap text boxes collapses.
            if (!lueckenAvailable)
            {
                lueckenSelector.Visible = false;
                tableLayoutPanelLangtext.RowStyles[2].Height = 0;
                tableLayoutPanelLangtext.RowStyles[3].Height = 0;
                foreach (Control control in _lueckenControls)
                    tableLayoutPanelLangtext.Controls.Remove(control);
            }
            else if (!lueckenErstanlage)
                tableLayoutPanelLangtext.RowStyles[3].Height = 0;

            if(_languageId == null)
                return;

            //translation language
            textBoxStichwortTranslation.Text = _currentTranslation.Kurztext;
            textBoxEinheitTranslation.Text = EinheitClass.ToString(_currentTranslation.Einheit, Norm.A2063);
            List<LueckenPosition> fundLueckenInfo = [];
            // With positions, gap info is gathered from the whole position collection; with gaps
            // but no positions, it comes from the position text alone.
            if (lueckenErstanlage)
                fundLueckenInfo = LogicLuecken.InitLuecken(Dc, _posCol, null,null, Positionsluecke.Access.All, _ae);
            else if (lueckenAvailable)
                fundLueckenInfo = LogicLuecken.InitLuecken(Dc, _ptCurrent, 0);

            lueckenSelector.SetControl(fundLueckenInfo, _plDic);
            lueckenSelector.LueckeValueChanged += LueckenSelectorOnLueckeValueChanged;
            lueckenSelector.SetPosition();

            // The comment side defaults to "before long text" and switches to "after" only when
            // the original has no pre comment but does have a post comment.
            _suspendRadioButton = true;
            radioButtonBeforeLt.Checked = true;
            radioButtonAfterLt.Checked = false;
            _currentCommentMode = Mode.Pre;
            if (_ptc.Kommentar.IsEmpty(Mode.Pre) && !_ptc.Kommentar.IsEmpty(Mode.Post))
            {
                radioButtonAfterLt.Checked = true;
                radioButtonBeforeLt.Checked = false;
                _currentCommentMode = Mode.Post;
            }
            SetKommentar();
            _suspendRadioButton = false;
        }

        /// <summary>
        /// Shows the chosen gap's translation in the gap text box and marks the matching field in
        /// the translation editor. The short-text gap reads the first position's entry and needs
        /// _pos to be set.
        /// </summary>
        private void LueckenSelectorOnLueckeValueChanged(object sender, EventArgsTyped<LueckenFillInfo> e)
        {
            _currentLueckeTypNum = e.Value.TypeNum;
            if (e.Value.IsKurztextLuecke)
            {
                textBoxLueckenTranslation.Text = _currentKurztextLueckenTranslation[((PositionsIndexClass)_pos!).PosIndex];
                devXEditorLangtextTranslation.SelectTextField(-1);
            }
            else
            {
                string key = (_pos != null ? _pos.PosIndex : _ptCurrent.TextIndex) + "|" + _currentLueckeTypNum;
                // Stored text uses "<br />" for line breaks; it is turned back into CRLF for the
                // multiline text box. A key not in the dictionary shows an empty box.
                textBoxLueckenTranslation.Text = _lueckenListTranslation.TryGetValue(key, out var lueckeTranslation) ? lueckeTranslation.Replace("<br />", "\r\n") : "";
                // If the gap has not yet been inserted into the translation, the selection is
                // cleared while the caret is put back where it was.
                if (devXEditorLangtextTranslation.GetLueckenNumber().Contains(_currentLueckeTypNum))
                    devXEditorLangtextTranslation.SelectTextField(_currentLueckeTypNum);
                else
                {
                    DocumentPosition caretPosition = devXEditorLangtextTranslation.CaretPosition;
                    devXEditorLangtextTranslation.SelectTextField(-1);
                    devXEditorLangtextTranslation.CaretPosition = caretPosition;
                }
            }

            // Only long-text gaps, whose type numbers are four characters, can be inserted into
            // the translation text.
            buttonAddLuecke.Enabled = _currentLueckeTypNum.Length == 4 && !string.IsNullOrEmpty(_currentLueckeTypNum);
        }

        /// <summary>
        /// Gets all values from the text fields and save them to the <see cref="_currentTranslation"/> object.
        /// Executed always before <see cref="CommitData">CommitData</see> happens to make sure the object is filled.
        /// </summary>
        private void SaveForm()
        {
            _currentTranslation.Kurztext = textBoxStichwortTranslation.Text;
            _currentTranslation.Einheit = new EinheitClass(textBoxEinheitTranslation.Text);
            // Focus moves to the Okay button before the translation editor is saved.
            buttonOkay.Focus();
            try
            {
                // If saving the long-text editor throws, the error is shown and SaveKommentar is
                // skipped, so comment edits are not read back on that pass.
                _currentTranslation.Langtext = devXEditorLangtextTranslation.Save().LangtextInternal;
            }
            catch (Exception ex)
            {
                FormUtils.ShowMessageBoxError(ex.Message);
                return;
            }
            SaveKommentar();
        }

        private void SaveKommentar()
        {
            if (Dc == null)
                return;
            DevXEditor.RichEditReturnValues rseka;
            try
            {
                // Save errors are shown and stop here, leaving the comment mode and editors
                // untouched.
                rseka = devXEditorKommentarTranslation.Save();
            }
            catch (Exception ex)
            {
                FormUtils.ShowMessageBoxError(ex.Message);
                return;
            }

            // Stores the editor text into the slot that was being shown; the mode is updated
            // afterwards, or the text would land in the newly chosen slot.
            if (rseka != null)
                _currentTranslation.Kommentar.SetKommentar(rseka.LangtextInternal, _currentCommentMode);

            // After the save, the mode follows the radio buttons and both comment editors are
            // reloaded for it; when called from SaveForm the mode usually stays the same and the
            // reload shows the same slot again.
            _currentCommentMode = radioButtonBeforeLt.Checked ? Mode.Pre : Mode.Post;
            SetKommentar();
        }

        /// <summary>
        /// Sets the rich edit controls with the correct kommentar.
        /// </summary>
        private void SetKommentar()
        {
            // Both editors are cleared before loading, so switching between pre and post comment
            // leaves no text from the other slot.
            devXEditorKommentarOriginal.Clear();
            devXEditorKommentarOriginal.SetText(Dc, _ptc.Kommentar.GetKommentar(_currentCommentMode), Dc.ConfigPrg.UiP.FKommentar, false, _ae, new IRefItem(_ptCurrent));
            devXEditorKommentarTranslation.Clear();
            devXEditorKommentarTranslation.SetText(Dc, _currentTranslation.Kommentar.GetKommentar(_currentCommentMode), Dc.ConfigPrg.UiP.FKommentar, false, _ae, new IRefItem(_ptCurrent));
        }

        /// <summary>
        /// Gets called while the form is closing to commit the changes. Here changes are put into the Dc.
        /// </summary>
        private void CommitData()
        {
            // The translation is written into the content object, the position text manager is
            // told about the change, and any additional position with the same text index gets the
            // same translation.
            _ptc.UpdateTranslation(_currentTranslation);
            Dc.Ptm.UpdatePos(_ptCurrent);
            if(Dc.Project.Zusatzpositionen.Contains(_ptCurrent.TextIndex))
                Dc.Project.Zusatzpositionen[_ptCurrent.TextIndex].GetContentObject(0).UpdateTranslation(_currentTranslation);

            // Store entries are overwritten only where the edited value differs from the stored
            // one, so unchanged entries are not set again.
            foreach (Position pos in _posCol)
            {
                if (pos is not LeistungsPosition)
                    continue;
                if (_ppTranslation.GetKurztextLueckeTranslation(pos, _languageId) != _currentKurztextLueckenTranslation[pos.PosIndex])
                    _ppTranslation.SetKurztextLueckeTranslation(pos, _languageId, _currentKurztextLueckenTranslation[pos.PosIndex]);
            }

            foreach (KeyValuePair<string, string> kvp in _lueckenListTranslation)
            {
                // string split will always result in
                // Result[0] = "Position.Id"
                // Result[1] = Type of Luecke
                string[] returnStrings = kvp.Key.Split('|');
                // The key is split back into position index and gap type number; the position is
                // looked up by index in the same collection that produced the key in Load.
                Position pos = _posCol[returnStrings[0]];
                string numberOfLuecke = returnStrings[1];
                if (_ppTranslation.GetLueckeTranslation(pos, _languageId, numberOfLuecke) != kvp.Value)
                    _ppTranslation.SetLueckeTranslation(pos, _languageId, numberOfLuecke, kvp.Value);
            }
        }

        /// <summary>
        /// Validates that the translation has the correct number of Positionsluecken, by
        /// comparing the translation to the original text.
        /// </summary>
        private bool ValidateTranslation()
        {
            // Passes when the translation has no gaps at all, or lists exactly the original's gap
            // numbers in the same order. For an original with [A, B], the translations [] and [A,
            // B] pass, while [B, A] and [A] fail.
            List<string> lueckenNumbersTranslation = devXEditorLangtextTranslation.GetLueckenNumber();
            bool result = lueckenNumbersTranslation.Count == 0 ||
                          devXEditorLangtextOriginal.GetLueckenNumber().SequenceEqual(lueckenNumbersTranslation);
            if(!result)
                _ae.OnError("Position übersetzen", ErrorType.Fatal,
                    "Die Anzahl der Positionslücken müssen im Übersetzungstext und im Originaltext gleich sein!");
            return result;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonOkay_Click(object sender, EventArgs e)
        {
            // An explicit click on okay triggers a commit where no additional prompt will be needed.

            DialogResult = DialogResult.OK;
            // DialogResult is already OK when FormClosing runs, which skips the save prompt there.
            Close();
        }

        private void buttonCopyOriginalText_Click(object sender, EventArgs e)
        {
            // Overwriting asks for confirmation only when the translation editor holds text after
            // XML decoding; an empty translation is replaced without asking.
            if (!string.IsNullOrEmpty(ConvertUtils.XmlDecode(devXEditorLangtextTranslation.GetText()))
                && AvaMessageBox.Show(Resources.FormTranslationPosition_QConfirmOverwriteTranslation, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            devXEditorLangtextTranslation.SetTextWithLueckenFields(Dc, _ptc.Langtext, Dc.ConfigPrg.UiP.FLangtext, _ae, new IRefItem(_ptCurrent), _ptCurrent);
        }

        private void FormPositionTranslation_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Reads the controls into _currentTranslation first, so IsDirty also sees unsaved
            // editor content. An unchanged translation closes without a prompt or commit.
            SaveForm();
            if (!IsDirty)
                return;

            // Without OK, the user is asked: Cancel keeps the dialog open, No closes and discards
            // the edits, and Yes goes on to validation and commit.
            if (DialogResult != DialogResult.OK)
                switch (AvaMessageBox.Show(Resources.DefaultQSaveChanges, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        return;
                    case DialogResult.No: return;
                }


            // since we do not want to support creating new luecken in the translation,
            // we check here and show a warning if the translation does not contain the same amount
            // of luecken tags as the original text
            if (!ValidateTranslation())
            {
                _ae.ShowReportWhenError(Dc, Resources.FixErrorsInOrderToContinue, true);
                e.Cancel = true;
                return;
            }
            // do what needs to be done
            CommitData();
        }


        /// <summary>
        /// Only radioButtonBeforeLt is wired to this handler; because both buttons share the group
        /// box, checking either one changes it, so switching in either direction saves and reloads
        /// the comments.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (_suspendRadioButton)
                return;
            SaveKommentar();
        }

        private void buttonAddLuecke_Click(object sender, EventArgs e)
        {
            // Splits a type number into its first two characters, looked up as the gap type's
            // short display name, and the remaining characters parsed as the order; for "XX07" the
            // order is 7. A non-numeric tail aborts.
            if (_currentLueckeTypNum.Length < 4)
                return;

            string lueckeTypeShort = _currentLueckeTypNum.Substring(0, 2);
            if (!int.TryParse(_currentLueckeTypNum.AsSpan(2), out int order))
                return;
            Positionsluecke pl = new((LueckenType)AvaEnumType.InitFromShortDisplay(LueckenType.None, lueckeTypeShort, out _), order);

            // Each gap number may appear only once in the translation text.
            if (devXEditorLangtextTranslation.GetLueckenNumber().Contains(_currentLueckeTypNum))
            {
                FormUtils.ShowMessageBoxError($"Positionslücke {_currentLueckeTypNum} ist im Übersetzungstext bereits vorhanden und kann nicht nochmal eingefügt werden!");
                return;
            }

            // CRLF from the multiline box is stored as "<br />", matching how gap translations are
            // kept in the dictionary.
            pl.Text = textBoxLueckenTranslation.Text.Replace("\r\n", "<br />");

            var posEventArgs = new PositionslueckeEventArgs(pl, order);
            devXEditorLangtextTranslation.CreatePositionsluecke(this, posEventArgs);
        }

        private void textBoxLueckenTranslation_UserInputChanged(object? sender, EventArgs e)
        {
            if (_pos == null) return;
            // A selection that is not four characters is treated as the short-text gap and written
            // to the first position's short-text entry.
            if (_currentLueckeTypNum.Length != 4)
            {
                _currentKurztextLueckenTranslation[_pos.PosIndex] =
                    textBoxLueckenTranslation.Text;
                return;
            }

            if (string.IsNullOrEmpty(_currentLueckeTypNum) || _currentLueckeTypNum.Length != 4) return;
            string key = _pos.PosIndex + "|" + _currentLueckeTypNum;
            // Only keys created in Load are updated, and always under the first position's index,
            // so new keys never appear and IsDirty's dictionary comparison stays aligned.
            if (!_lueckenListTranslation.ContainsKey(key)) return;
            _lueckenListTranslation[key] =
                textBoxLueckenTranslation.Text.Replace("\r\n", "<br />");
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Container for designer components; Dispose releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel = new TableLayoutPanel();
            labelTranslationLanguage = new Label();
            labelStichwort = new Label();
            labelOriginalLanguage = new Label();
            labelEinheit = new Label();
            labelSprache = new Label();
            tabControl = new TabControl();
            tabPageLangtext = new TabPage();
            tableLayoutPanelLangtext = new TableLayoutPanel();
            textBoxLueckeOriginal = new AbisTextBox();
            devXEditorLangtextOriginal = new DevXEditor();
            devXEditorLangtextTranslation = new DevXEditor();
            buttonAddLuecke = new AvaButton();
            textBoxLueckenTranslation = new AbisTextBox();
            buttonCopyOriginalText = new AvaButton();
            lueckenSelector = new AVALibrary.Selectors.LueckenSelector();
            tabPageKommentar = new TabPage();
            tableLayoutPanelKommentar = new TableLayoutPanel();
            devXEditorKommentarOriginal = new DevXEditor();
            devXEditorKommentarTranslation = new DevXEditor();
            groupBoxKommentarMode = new GroupBox();
            radioButtonAfterLt = new RadioButton();
            radioButtonBeforeLt = new RadioButton();
            tableLayoutPanel3 = new TableLayoutPanel();
            buttonOkay = new AvaButton();
            buttonCancel = new AvaButton();
            textBoxStichwortOriginal = new AbisTextBox();
            textBoxEinheitOriginal = new AbisTextBox();
            textBoxLanguageOriginal = new AbisTextBox();
            textBoxStichwortTranslation = new AbisTextBox();
            textBoxEinheitTranslation = new AbisTextBox();
            textBoxLanguageTranslation = new AbisTextBox();
            tableLayoutPanel.SuspendLayout();
            tabControl.SuspendLayout();
            tabPageLangtext.SuspendLayout();
            tableLayoutPanelLangtext.SuspendLayout();
            tabPageKommentar.SuspendLayout();
            tableLayoutPanelKommentar.SuspendLayout();
            groupBoxKommentarMode.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 5;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 93F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel.Controls.Add(labelTranslationLanguage, 3, 0);
            tableLayoutPanel.Controls.Add(labelStichwort, 0, 1);
            tableLayoutPanel.Controls.Add(labelOriginalLanguage, 1, 0);
            tableLayoutPanel.Controls.Add(labelEinheit, 0, 2);
            tableLayoutPanel.Controls.Add(labelSprache, 0, 0);
            tableLayoutPanel.Controls.Add(tabControl, 0, 3);
            tableLayoutPanel.Controls.Add(tableLayoutPanel3, 0, 4);
            tableLayoutPanel.Controls.Add(textBoxStichwortOriginal, 1, 1);
            tableLayoutPanel.Controls.Add(textBoxEinheitOriginal, 1, 2);
            tableLayoutPanel.Controls.Add(textBoxLanguageOriginal, 2, 0);
            tableLayoutPanel.Controls.Add(textBoxStichwortTranslation, 3, 1);
            tableLayoutPanel.Controls.Add(textBoxEinheitTranslation, 3, 2);
            tableLayoutPanel.Controls.Add(textBoxLanguageTranslation, 4, 0);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Margin = new Padding(3);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 5;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new System.Drawing.Size(1194, 756);
            tableLayoutPanel.TabIndex = 1;
            // 
            // labelTranslationLanguage
            // 
            labelTranslationLanguage.AutoSize = true;
            labelTranslationLanguage.Dock = DockStyle.Fill;
            labelTranslationLanguage.Location = new System.Drawing.Point(624, 3);
            labelTranslationLanguage.Margin = new Padding(3);
            labelTranslationLanguage.Name = "labelTranslationLanguage";
            labelTranslationLanguage.Size = new System.Drawing.Size(85, 24);
            labelTranslationLanguage.TabIndex = 0;
            labelTranslationLanguage.Text = "Übersetzung";
            labelTranslationLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelStichwort
            // 
            labelStichwort.AutoSize = true;
            labelStichwort.Dock = DockStyle.Fill;
            labelStichwort.Location = new System.Drawing.Point(4, 33);
            labelStichwort.Margin = new Padding(3);
            labelStichwort.Name = "labelStichwort";
            labelStichwort.Size = new System.Drawing.Size(62, 24);
            labelStichwort.TabIndex = 54;
            labelStichwort.Text = "Stichwort";
            labelStichwort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelOriginalLanguage
            // 
            labelOriginalLanguage.AutoSize = true;
            labelOriginalLanguage.Dock = DockStyle.Fill;
            labelOriginalLanguage.Location = new System.Drawing.Point(74, 3);
            labelOriginalLanguage.Margin = new Padding(3);
            labelOriginalLanguage.Name = "labelOriginalLanguage";
            labelOriginalLanguage.Size = new System.Drawing.Size(62, 24);
            labelOriginalLanguage.TabIndex = 0;
            labelOriginalLanguage.Text = "Original";
            labelOriginalLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelEinheit
            // 
            labelEinheit.AutoSize = true;
            labelEinheit.Dock = DockStyle.Fill;
            labelEinheit.Location = new System.Drawing.Point(4, 63);
            labelEinheit.Margin = new Padding(3);
            labelEinheit.Name = "labelEinheit";
            labelEinheit.Size = new System.Drawing.Size(62, 24);
            labelEinheit.TabIndex = 55;
            labelEinheit.Text = "Einheit";
            labelEinheit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSprache
            // 
            labelSprache.AutoSize = true;
            labelSprache.Dock = DockStyle.Fill;
            labelSprache.Location = new System.Drawing.Point(4, 3);
            labelSprache.Margin = new Padding(3);
            labelSprache.Name = "labelSprache";
            labelSprache.Size = new System.Drawing.Size(62, 24);
            labelSprache.TabIndex = 53;
            labelSprache.Text = "Sprache";
            labelSprache.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabControl
            // 
            tableLayoutPanel.SetColumnSpan(tabControl, 5);
            tabControl.Controls.Add(tabPageLangtext);
            tabControl.Controls.Add(tabPageKommentar);
            tabControl.Dock = DockStyle.Fill;
            tabControl.Location = new System.Drawing.Point(4, 93);
            tabControl.Margin = new Padding(3);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(1186, 630);
            tabControl.TabIndex = 69;
            // 
            // tabPageLangtext
            // 
            tabPageLangtext.Controls.Add(tableLayoutPanelLangtext);
            tabPageLangtext.Location = new System.Drawing.Point(4, 24);
            tabPageLangtext.Margin = new Padding(3);
            tabPageLangtext.Name = "tabPageLangtext";
            tabPageLangtext.Padding = new Padding(4, 3, 4, 3);
            tabPageLangtext.Size = new System.Drawing.Size(1178, 602);
            tabPageLangtext.TabIndex = 0;
            tabPageLangtext.Text = "Langtext";
            tabPageLangtext.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelLangtext
            // 
            tableLayoutPanelLangtext.ColumnCount = 2;
            tableLayoutPanelLangtext.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelLangtext.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelLangtext.Controls.Add(textBoxLueckeOriginal, 0, 3);
            tableLayoutPanelLangtext.Controls.Add(devXEditorLangtextOriginal, 0, 1);
            tableLayoutPanelLangtext.Controls.Add(devXEditorLangtextTranslation, 1, 0);
            tableLayoutPanelLangtext.Controls.Add(buttonAddLuecke, 1, 2);
            tableLayoutPanelLangtext.Controls.Add(textBoxLueckenTranslation, 1, 3);
            tableLayoutPanelLangtext.Controls.Add(buttonCopyOriginalText, 0, 0);
            tableLayoutPanelLangtext.Controls.Add(lueckenSelector, 0, 2);
            tableLayoutPanelLangtext.Dock = DockStyle.Fill;
            tableLayoutPanelLangtext.Location = new System.Drawing.Point(4, 3);
            tableLayoutPanelLangtext.Margin = new Padding(3);
            tableLayoutPanelLangtext.Name = "tableLayoutPanelLangtext";
            tableLayoutPanelLangtext.RowCount = 4;
            tableLayoutPanelLangtext.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelLangtext.RowStyles.Add(new RowStyle(SizeType.Percent, 66.66667F));
            tableLayoutPanelLangtext.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelLangtext.RowStyles.Add(new RowStyle(SizeType.Percent, 33.3333321F));
            tableLayoutPanelLangtext.Size = new System.Drawing.Size(1170, 596);
            tableLayoutPanelLangtext.TabIndex = 0;
            // 
            // textBoxLueckeOriginal
            // 
            textBoxLueckeOriginal.DelayedTextChangedTimeout = 3000;
            textBoxLueckeOriginal.Dock = DockStyle.Fill;
            textBoxLueckeOriginal.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxLueckeOriginal.Location = new System.Drawing.Point(4, 420);
            textBoxLueckeOriginal.Margin = new Padding(3);
            textBoxLueckeOriginal.Multiline = true;
            textBoxLueckeOriginal.Name = "textBoxLueckeOriginal";
            textBoxLueckeOriginal.ReadOnly = true;
            textBoxLueckeOriginal.TabIndex = 84;
            // 
            // devXEditorLangtextOriginal
            // 
            devXEditorLangtextOriginal.AcceptsEscape = true;
            devXEditorLangtextOriginal.Dock = DockStyle.Fill;
            devXEditorLangtextOriginal.Location = new System.Drawing.Point(5, 33);
            devXEditorLangtextOriginal.Margin = new Padding(5, 3, 5, 3);
            devXEditorLangtextOriginal.Mode = LanbeVio.UiControls.RichEdit.RichEditMode.HideLuecken;
            devXEditorLangtextOriginal.Name = "devXEditorLangtextOriginal";
            devXEditorLangtextOriginal.Size = new System.Drawing.Size(575, 351);
            devXEditorLangtextOriginal.TabIndex = 78;
            devXEditorLangtextOriginal.TabStop = false;
            // 
            // devXEditorLangtextTranslation
            // 
            devXEditorLangtextTranslation.AcceptsEscape = true;
            devXEditorLangtextTranslation.Dock = DockStyle.Fill;
            devXEditorLangtextTranslation.Location = new System.Drawing.Point(590, 3);
            devXEditorLangtextTranslation.Margin = new Padding(5, 3, 5, 3);
            devXEditorLangtextTranslation.Mode = LanbeVio.UiControls.RichEdit.RichEditMode.ShowLueckenTextOnly;
            devXEditorLangtextTranslation.Name = "devXEditorLangtextTranslation";
            tableLayoutPanelLangtext.SetRowSpan(devXEditorLangtextTranslation, 2);
            devXEditorLangtextTranslation.Size = new System.Drawing.Size(575, 381);
            devXEditorLangtextTranslation.TabIndex = 77;
            devXEditorLangtextTranslation.TabStop = false;
            // 
            // buttonAddLuecke
            // 
            buttonAddLuecke.Location = new System.Drawing.Point(588, 390);
            buttonAddLuecke.Name = "buttonAddLuecke";
            buttonAddLuecke.TabIndex = 76;
            buttonAddLuecke.Text = "Lücke einfügen";
            buttonAddLuecke.UseVisualStyleBackColor = true;
            buttonAddLuecke.Click += buttonAddLuecke_Click;
            // 
            // textBoxLueckenTranslation
            // 
            textBoxLueckenTranslation.DelayedTextChangedTimeout = 3000;
            textBoxLueckenTranslation.Dock = DockStyle.Fill;
            textBoxLueckenTranslation.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxLueckenTranslation.Location = new System.Drawing.Point(589, 420);
            textBoxLueckenTranslation.Margin = new Padding(3);
            textBoxLueckenTranslation.Multiline = true;
            textBoxLueckenTranslation.Name = "textBoxLueckenTranslation";
            textBoxLueckenTranslation.TabIndex = 80;
            // 
            // buttonCopyOriginalText
            // 
            buttonCopyOriginalText.Anchor = AnchorStyles.Right;
            buttonCopyOriginalText.Location = new System.Drawing.Point(445, 3);
            buttonCopyOriginalText.Margin = new Padding(3);
            buttonCopyOriginalText.Name = "buttonCopyOriginalText";
            buttonCopyOriginalText.Role = LanbeVio.UiControls.ButtonRole.Cancel;
            buttonCopyOriginalText.TabIndex = 82;
            buttonCopyOriginalText.Text = "Text Kopieren ->";
            buttonCopyOriginalText.UseVisualStyleBackColor = true;
            buttonCopyOriginalText.Click += buttonCopyOriginalText_Click;
            // 
            // lueckenSelector
            // 
            lueckenSelector.Dock = DockStyle.Fill;
            lueckenSelector.Location = new System.Drawing.Point(5, 390);
            lueckenSelector.Margin = new Padding(5, 3, 5, 3);
            lueckenSelector.MinimumSize = new System.Drawing.Size(0, 0);
            lueckenSelector.Name = "lueckenSelector";
            lueckenSelector.Size = new System.Drawing.Size(575, 31);
            lueckenSelector.TabIndex = 83;
            // 
            // tabPageKommentar
            // 
            tabPageKommentar.Controls.Add(tableLayoutPanelKommentar);
            tabPageKommentar.Location = new System.Drawing.Point(4, 24);
            tabPageKommentar.Margin = new Padding(3);
            tabPageKommentar.Name = "tabPageKommentar";
            tabPageKommentar.Padding = new Padding(4, 3, 4, 3);
            tabPageKommentar.Size = new System.Drawing.Size(1178, 602);
            tabPageKommentar.TabIndex = 1;
            tabPageKommentar.Text = "Kommentar";
            tabPageKommentar.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelKommentar
            // 
            tableLayoutPanelKommentar.ColumnCount = 2;
            tableLayoutPanelKommentar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelKommentar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelKommentar.Controls.Add(devXEditorKommentarOriginal, 0, 1);
            tableLayoutPanelKommentar.Controls.Add(devXEditorKommentarTranslation, 1, 0);
            tableLayoutPanelKommentar.Controls.Add(groupBoxKommentarMode, 0, 0);
            tableLayoutPanelKommentar.Dock = DockStyle.Fill;
            tableLayoutPanelKommentar.Location = new System.Drawing.Point(4, 3);
            tableLayoutPanelKommentar.Margin = new Padding(3);
            tableLayoutPanelKommentar.Name = "tableLayoutPanelKommentar";
            tableLayoutPanelKommentar.RowCount = 2;
            tableLayoutPanelKommentar.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
            tableLayoutPanelKommentar.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelKommentar.Size = new System.Drawing.Size(1170, 596);
            tableLayoutPanelKommentar.TabIndex = 0;
            // 
            // devXEditorKommentarOriginal
            // 
            devXEditorKommentarOriginal.AcceptsEscape = true;
            devXEditorKommentarOriginal.Dock = DockStyle.Fill;
            devXEditorKommentarOriginal.Location = new System.Drawing.Point(5, 40);
            devXEditorKommentarOriginal.Margin = new Padding(5, 3, 5, 3);
            devXEditorKommentarOriginal.Mode = LanbeVio.UiControls.RichEdit.RichEditMode.HideLuecken;
            devXEditorKommentarOriginal.Name = "devXEditorKommentarOriginal";
            devXEditorKommentarOriginal.Size = new System.Drawing.Size(575, 553);
            devXEditorKommentarOriginal.TabIndex = 84;
            devXEditorKommentarOriginal.TabStop = false;
            // 
            // devXEditorKommentarTranslation
            // 
            devXEditorKommentarTranslation.AcceptsEscape = true;
            devXEditorKommentarTranslation.Dock = DockStyle.Fill;
            devXEditorKommentarTranslation.Location = new System.Drawing.Point(590, 3);
            devXEditorKommentarTranslation.Margin = new Padding(5, 3, 5, 3);
            devXEditorKommentarTranslation.Mode = LanbeVio.UiControls.RichEdit.RichEditMode.ShowLueckenTextOnly;
            devXEditorKommentarTranslation.Name = "devXEditorKommentarTranslation";
            tableLayoutPanelKommentar.SetRowSpan(devXEditorKommentarTranslation, 2);
            devXEditorKommentarTranslation.Size = new System.Drawing.Size(575, 590);
            devXEditorKommentarTranslation.TabIndex = 78;
            devXEditorKommentarTranslation.TabStop = false;
            // 
            // groupBoxKommentarMode
            // 
            groupBoxKommentarMode.Anchor = AnchorStyles.Left;
            groupBoxKommentarMode.Controls.Add(radioButtonAfterLt);
            groupBoxKommentarMode.Controls.Add(radioButtonBeforeLt);
            groupBoxKommentarMode.Location = new System.Drawing.Point(4, 4);
            groupBoxKommentarMode.Margin = new Padding(3);
            groupBoxKommentarMode.Name = "groupBoxKommentarMode";
            groupBoxKommentarMode.Padding = new Padding(0);
            groupBoxKommentarMode.Size = new System.Drawing.Size(317, 28);
            groupBoxKommentarMode.TabIndex = 86;
            groupBoxKommentarMode.TabStop = false;
            // 
            // radioButtonAfterLt
            // 
            radioButtonAfterLt.AutoSize = true;
            radioButtonAfterLt.Location = new System.Drawing.Point(108, 5);
            radioButtonAfterLt.Margin = new Padding(3);
            radioButtonAfterLt.Name = "radioButtonAfterLt";
            radioButtonAfterLt.Size = new System.Drawing.Size(99, 19);
            radioButtonAfterLt.TabIndex = 86;
            radioButtonAfterLt.TabStop = true;
            radioButtonAfterLt.Text = "nach Langtext";
            radioButtonAfterLt.UseVisualStyleBackColor = true;
            // 
            // radioButtonBeforeLt
            // 
            radioButtonBeforeLt.Anchor = AnchorStyles.Left;
            radioButtonBeforeLt.AutoSize = true;
            radioButtonBeforeLt.Location = new System.Drawing.Point(4, 5);
            radioButtonBeforeLt.Margin = new Padding(3);
            radioButtonBeforeLt.Name = "radioButtonBeforeLt";
            radioButtonBeforeLt.Size = new System.Drawing.Size(90, 19);
            radioButtonBeforeLt.TabIndex = 85;
            radioButtonBeforeLt.TabStop = true;
            radioButtonBeforeLt.Text = "vor Langtext";
            radioButtonBeforeLt.UseVisualStyleBackColor = true;
            radioButtonBeforeLt.CheckedChanged += radioButton_CheckedChanged;
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 2;
            tableLayoutPanel.SetColumnSpan(tableLayoutPanel3, 5);
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel3.Controls.Add(buttonOkay, 0, 0);
            tableLayoutPanel3.Controls.Add(buttonCancel, 1, 0);
            tableLayoutPanel3.Dock = DockStyle.Fill;
            tableLayoutPanel3.Location = new System.Drawing.Point(0, 726);
            tableLayoutPanel3.Margin = new Padding(0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.Size = new System.Drawing.Size(1194, 30);
            tableLayoutPanel3.TabIndex = 70;
            // 
            // buttonOkay
            // 
            buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOkay.Location = new System.Drawing.Point(985, 3);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 63;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(1091, 3);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 64;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // textBoxStichwortOriginal
            // 
            tableLayoutPanel.SetColumnSpan(textBoxStichwortOriginal, 2);
            textBoxStichwortOriginal.DelayedTextChangedTimeout = 3000;
            textBoxStichwortOriginal.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxStichwortOriginal.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxStichwortOriginal.Location = new System.Drawing.Point(74, 33);
            textBoxStichwortOriginal.Margin = new Padding(3);
            textBoxStichwortOriginal.Name = "textBoxStichwortOriginal";
            textBoxStichwortOriginal.ReadOnly = true;
            textBoxStichwortOriginal.TabIndex = 60;
            // 
            // textBoxEinheitOriginal
            // 
            tableLayoutPanel.SetColumnSpan(textBoxEinheitOriginal, 2);
            textBoxEinheitOriginal.DelayedTextChangedTimeout = 3000;
            textBoxEinheitOriginal.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxEinheitOriginal.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxEinheitOriginal.Location = new System.Drawing.Point(74, 63);
            textBoxEinheitOriginal.Margin = new Padding(3);
            textBoxEinheitOriginal.Name = "textBoxEinheitOriginal";
            textBoxEinheitOriginal.ReadOnly = true;
            textBoxEinheitOriginal.TabIndex = 61;
            // 
            // textBoxLanguageOriginal
            // 
            textBoxLanguageOriginal.DelayedTextChangedTimeout = 3000;
            textBoxLanguageOriginal.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxLanguageOriginal.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxLanguageOriginal.Location = new System.Drawing.Point(144, 3);
            textBoxLanguageOriginal.Margin = new Padding(3);
            textBoxLanguageOriginal.Name = "textBoxLanguageOriginal";
            textBoxLanguageOriginal.ReadOnly = true;
            textBoxLanguageOriginal.TabIndex = 1;
            // 
            // textBoxStichwortTranslation
            // 
            tableLayoutPanel.SetColumnSpan(textBoxStichwortTranslation, 2);
            textBoxStichwortTranslation.DelayedTextChangedTimeout = 3000;
            textBoxStichwortTranslation.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxStichwortTranslation.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxStichwortTranslation.Location = new System.Drawing.Point(624, 33);
            textBoxStichwortTranslation.Margin = new Padding(3);
            textBoxStichwortTranslation.Name = "textBoxStichwortTranslation";
            textBoxStichwortTranslation.TabIndex = 57;
            // 
            // textBoxEinheitTranslation
            // 
            tableLayoutPanel.SetColumnSpan(textBoxEinheitTranslation, 2);
            textBoxEinheitTranslation.DelayedTextChangedTimeout = 3000;
            textBoxEinheitTranslation.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxEinheitTranslation.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxEinheitTranslation.Location = new System.Drawing.Point(624, 63);
            textBoxEinheitTranslation.Margin = new Padding(3);
            textBoxEinheitTranslation.Name = "textBoxEinheitTranslation";
            textBoxEinheitTranslation.TabIndex = 58;
            // 
            // textBoxLanguageTranslation
            // 
            textBoxLanguageTranslation.DelayedTextChangedTimeout = 3000;
            textBoxLanguageTranslation.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxLanguageTranslation.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxLanguageTranslation.Location = new System.Drawing.Point(717, 3);
            textBoxLanguageTranslation.Margin = new Padding(3);
            textBoxLanguageTranslation.Name = "textBoxLanguageTranslation";
            textBoxLanguageTranslation.ReadOnly = true;
            textBoxLanguageTranslation.TabIndex = 1;
            // 
            // FormTranslationPosition
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(1194, 756);
            Controls.Add(tableLayoutPanel);
            Margin = new Padding(3);
            MinimumSize = new System.Drawing.Size(554, 640);
            Name = "FormTranslationPosition";
            Text = "Position übersetzen";
            FormClosing += FormPositionTranslation_FormClosing;
            Load += FormPositionTranslation_Load;
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            tabControl.ResumeLayout(false);
            tabPageLangtext.ResumeLayout(false);
            tableLayoutPanelLangtext.ResumeLayout(false);
            tableLayoutPanelLangtext.PerformLayout();
            tabPageKommentar.ResumeLayout(false);
            tableLayoutPanelKommentar.ResumeLayout(false);
            groupBoxKommentarMode.ResumeLayout(false);
            groupBoxKommentarMode.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Designer-created controls; the constructor, Load and SetForm expect them to exist, so
        /// InitializeComponent must run before any of those.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel;
        private Label labelSprache;
        private Label labelStichwort;
        private Label labelEinheit;
        private AbisTextBox textBoxStichwortTranslation;
        private AbisTextBox textBoxEinheitTranslation;
        private AbisTextBox textBoxStichwortOriginal;
        private AbisTextBox textBoxEinheitOriginal;
        private AvaButton buttonOkay;
        private AvaButton buttonCancel;
        private Label labelOriginalLanguage;
        private AbisTextBox textBoxLanguageOriginal;
        private Label labelTranslationLanguage;
        private AbisTextBox textBoxLanguageTranslation;
        private TabControl tabControl;
        private TabPage tabPageLangtext;
        private TableLayoutPanel tableLayoutPanelLangtext;
        private TabPage tabPageKommentar;
        private AvaButton buttonAddLuecke;
        private TableLayoutPanel tableLayoutPanelKommentar;
        private DevXEditor devXEditorLangtextTranslation;
        private DevXEditor devXEditorLangtextOriginal;
        private AbisTextBox textBoxLueckenTranslation;
        private AvaButton buttonCopyOriginalText;
        private DevXEditor devXEditorKommentarTranslation;
        private DevXEditor devXEditorKommentarOriginal;
        private RadioButton radioButtonBeforeLt;
        private GroupBox groupBoxKommentarMode;
        private RadioButton radioButtonAfterLt;
        private TableLayoutPanel tableLayoutPanel3;
        private AVALibrary.Selectors.LueckenSelector lueckenSelector;
        private AbisTextBox textBoxLueckeOriginal;
    }
}
