/*
 * Shows the long text of a position or text index in a read-only window: the short text and unit
 * go in two text boxes, and the long text with its gap contents goes in a rich editor, with
 * optional pre and post comments. A caller hands over a text index through SetLangtextView.
 * SetCurrentObjects then resolves the shared current position, text, content, gaps and printed
 * number. After that the controls are filled, or Clear puts an error in the caption. These fields
 * are read again by the comments checkbox, the print preview and EnableEdit. F2, F3 and the
 * navigation keys are not handled here but passed on to the owner as events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using AVALibrary.RichTextEdit;

namespace AVALibrary.General
{
    public class FormLangtextView : AvaForm
    {
        /// <summary>
        /// Only EnableEdit reads this; EnablePosEdit alone does not enable the edit button.
        /// </summary>
        public enum FormMode
        {
            ViewOnly,
            EnablePosEdit
        }

        public readonly Control ParentControl;
        public readonly FormMode Mode;
        /// <summary>
        /// Optional collection that is checked before the regular lookup; a hit is used as it
        /// stands and does not get RecentSelectedContentId set.
        /// </summary>
        private readonly PositionstextCollection _ptColSpecial;

        #region Vars, Cons

        private ILvManagement _lvm;
        private Position _currentPos;
        private PositionslueckenList _currentLuecken;
        private Positionstext _currentPt;
        private PositionstextContent _currentPtc;
        private string _printPosNumber;
        private bool _showComments;
        /// <summary>
        /// Origin of the last call, passed on to the editor when gap contents are rendered.
        /// </summary>
        private ContentOrigin _contentOrigin;

        /// <summary>
        /// Collects errors during loading and printing, which ShowReportWhenError then shows under
        /// the given message.
        /// </summary>
        private readonly LanbeVio.DataTypes.Error.AvaError _ae = new(AVALibrary.Properties.Resources.FormLangtextView_ErrorTitle);

        #endregion Vars, Cons

        #region Main

        /// <summary>
        /// Vorsicht, nur für Designer nutzen!
        /// </summary>
        public FormLangtextView(DataControl dc) : base(dc, null, false)
        {
            // _lvm stays null here; the lvm argument of SetLangtextView is the only other way to
            // set it.
            InitializeComponent();
        }

        public FormLangtextView(DataControl dc, ILvManagement lvm, Control parentControl, FormMode mode = FormMode.ViewOnly, PositionstextCollection ptColSpecial = null) : base(dc, "WsFormLangtext", "25", false)
        {
            _lvm = lvm;
            ParentControl = parentControl;
            _showComments = true;
            _ptColSpecial = ptColSpecial;
            Mode = mode;

            InitializeComponent();

            // Runs after InitializeComponent, so it replaces the ReadOnly mode set there with
            // ReadOnlyNumbers.
            devXEditor.Mode = LanbeVio.UiControls.RichEdit.RichEditMode.ReadOnlyNumbers;
        }

        /// <summary>
        /// True only in EnablePosEdit mode with a loaded text; a standard position also needs
        /// EnableEditStandardPos in the program config.
        /// </summary>
        private bool EnableEdit => Mode == FormMode.EnablePosEdit && _currentPt != null && (!_currentPt.IsStandardPos || Dc.ConfigPrg.EnableEditStandardPos);

        #endregion Main

        #region Public

        /// <summary>
        /// Sets textposition to form, where available detailed position information, else with general position information
        /// </summary>
        public void SetLangtextView(TextIndexClass textIndex, bool prioritizeZusatz, PositionsLueckenDictionary alternateLueckenDictionary, int altId, ContentOrigin ct, ILvManagement lvm = null)
        {
            // An empty message means success; each check below only fills it in.
            var errorMessage = "";
            if (lvm != null)
                _lvm = lvm;

            _contentOrigin = ct;

            SetCurrentObjects(textIndex, alternateLueckenDictionary, altId, ct, prioritizeZusatz);

            // The checks run in order: nothing found, then structural types Hg or Og that have no
            // long text, then a position whose text is missing. So an Hg with no text gets the
            // structure message.
            if (_currentPt == null && _currentPos == null)
                errorMessage = AVALibrary.Properties.Resources.FormLangtextView_ErrorNoPositionSelected;
            else if (_currentPos != null && (_currentPos.Typ == PosTyp.Hg || _currentPos.Typ == PosTyp.Og))
                errorMessage = String.Format(AVALibrary.Properties.Resources.FormLangtextView_ErrorStructureNoLt, _currentPos.Typ.FullDisplay);
            else if (_currentPt == null)
                errorMessage = String.Format(AVALibrary.Properties.Resources.FormLangtextView_ErrorTextNotFound, _printPosNumber);

            if (String.IsNullOrEmpty(errorMessage))
            {
                SetPositionContent();
                Text = String.Format(AVALibrary.Properties.Resources.FormLangtextView_FormTitle, _printPosNumber);
                ShowLangtext();
            }
            else
                Clear(errorMessage);

            // Also evaluated after Clear, which has nulled _currentPt, so the button is disabled
            // on every error path.
            buttonEdit.Enabled = EnableEdit;
        }

        /// <summary>
        /// Clears form and shows text with errormessage in Caption. If no errormessage is set, a standard text will be shown
        /// </summary>
        public void Clear(string errorMessage = "")
        {
            if (String.IsNullOrEmpty(errorMessage))
                errorMessage = AVALibrary.Properties.Resources.FormLangtextView_ErrorNoPositionSelected;

            Text = String.Format(AVALibrary.Properties.Resources.FormLangtextView_FormTitleError, errorMessage);

            // A null index makes SetCurrentObjects return right after resetting, and 0 converts to
            // the ContentOrigin default.
            SetCurrentObjects(null, null, 0, 0, false);

            textBoxStichwort.Text = "";
            textBoxEinheit.Text = "";
            devXEditor.Clear();
        }

        #endregion Public

        #region Methods

        private void SetCurrentObjects(TextIndexClass textIndex, PositionsLueckenDictionary alternateLueckenDictionary, int altId, ContentOrigin ct, bool prioritizeZusatz)
        {
            // Reset first so that values from an earlier position never survive the early return
            // or a failed lookup.
            _currentPt = null;
            _currentPos = null;
            _currentPtc = null;
            _currentLuecken = null;
            _printPosNumber = "";

            if (textIndex == null)
                return;

            if (_ptColSpecial != null && _ptColSpecial.Contains(textIndex.TextIndex))
            {
                _currentPt = _ptColSpecial[textIndex.TextIndex];
            }
            else
            {
                // The Template origin forces the prioritize flag to true, whatever
                // prioritizeZusatz says.
                _currentPt = Positionstext.GetContentFromOrigin(Dc.Ptm, _lvm, textIndex, textIndex.Leistungsbuch, ct, _ae, ct == ContentOrigin.Template || prioritizeZusatz);
                if (_currentPt != null)
                    _currentPt.RecentSelectedContentId = altId;
            }

            // Null when the index is a plain text index, which selects the else branch below.
            _currentPos = textIndex as Position;

            if (_currentPos != null)
            {
                _printPosNumber = _currentPos.PrintPosNumber(_lvm.GetUnitedOg(_currentPos.Hauptgruppe), "Z");
                // Gaps come from the position itself unless an alternate dictionary is given. For
                // a united OG, the index of the first position in the united group is passed
                // along, otherwise null.
                _currentLuecken = alternateLueckenDictionary == null ? _currentPos.Positionsluecken : alternateLueckenDictionary.GetLueckenForPosition(_currentPos,
                    _lvm.GetUnitedOg(_currentPos.Hauptgruppe) ? _lvm.Positions.GetUnitedOgPosDictionary()[_currentPos.UnitedPosIndex].FirstOrDefault()?.Index : null);
                _printPosNumber += AVALibrary.Properties.Resources.FormLangtextView_SuffixLv;
            }
            else
            {
                // A non-position index gets a suffix by origin: Normal gets the LV suffix,
                // Template gets the template LV suffix, and any other origin gets the book suffix
                // with Leistungsbuch.Nummer.
                _printPosNumber = TextIndexClass.PrintTextIndex(textIndex.TextIndex);
                if (ct == ContentOrigin.Normal)
                    _printPosNumber += AVALibrary.Properties.Resources.FormLangtextView_SuffixLv;
                else if (ct == ContentOrigin.Template)
                    _printPosNumber += AVALibrary.Properties.Resources.FormLangtextView_SuffixTemplateLv;
                else
                    _printPosNumber += string.Format(AVALibrary.Properties.Resources.FormLangtextView_SuffixLb, textIndex.Leistungsbuch.Nummer);
            }

            // Picks the content variant by altId; stays null when no text was found.
            _currentPtc = _currentPt?.GetContentObject(altId);
            // Errors collected by the lookups above are reported once, here.
            _ae.ShowReportWhenError(Dc, AVALibrary.Properties.Resources.FormLangtextView_ErrorLoadingPosition);
        }

        private void SetPositionContent()
        {
            // Kurztext vorhanden oder aus Positionskonstellation
            var ktn = _currentPtc == null || _currentPos != null ? LogicItemLoad.GetKurztext(_currentPos, _currentPt) : _currentPtc.Kurztext;

            textBoxStichwort.Text = ktn;
            // The position's unit takes priority over the content's unit.
            if(_currentPos != null)
                textBoxEinheit.Text = EinheitClass.ToString(_currentPos.Einheit, Dc.ConfigPrg.EhAntiSuperscript);
            else if (_currentPtc != null)
                textBoxEinheit.Text = EinheitClass.ToString(_currentPtc.Einheit, Dc.ConfigPrg.EhAntiSuperscript);
        }

        private void ShowLangtext()
        {
            // Clears the editor and then fills it in display order: pre comment, long text, post
            // comment.
            devXEditor.Clear();
            if (_currentPtc == null)
                return;

            if (_showComments && !LargeString.IsEmpty(_currentPtc.Kommentar.GetKommentar(Kommentar.Mode.Pre)))
                ShowComment(_currentPtc.Kommentar.GetKommentar(Kommentar.Mode.Pre));


            // The reference item is the position when there is one, else the text itself.
            devXEditor.SetTextWithLueckenContent(Dc, _currentPtc.Langtext, Dc.ConfigPrg.UiP.FLangtext, _currentLuecken, true, _ae, _currentPos != null ? new IRefItem(_currentPos) : new IRefItem(_currentPt), _contentOrigin);

            if (_showComments && !LargeString.IsEmpty(_currentPtc.Kommentar.GetKommentar(Kommentar.Mode.Post)))
                ShowComment(_currentPtc.Kommentar.GetKommentar(Kommentar.Mode.Post));
        }

        private void ShowComment(LargeString comment)
        {
            devXEditor.SetText(Dc, comment, Dc.ConfigPrg.UiP.FKommentar, true, _ae, new IRefItem(_currentPt));
        }

        private void checkBoxKommentar_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling rebuilds the whole editor content, so comments are added or removed around
            // the long text.
            _showComments = checkBoxComments.Checked;
            ShowLangtext();
        }

        private void buttonPrintPreview_Click(object sender, EventArgs e)
        {
            // Nothing loaded, so there is nothing to preview.
            if (_currentPos == null && _currentPt == null)
                return;

            bool successful;

            var rh = new ReportHandler(Dc);
            if (_currentPos != null)
            {
                // Starts from the offer print parameters, or the tendering ones in the BVA module;
                // the settings below change only the object that Copy returns.
                var dpLv = (LanbeVio.Config.Output.DruckParamsPositionLv)Dc.Config.DpAngebot.Copy();
                if (Dc.CurrentModule == ProgramModule.BVA)
                    dpLv = (LanbeVio.Config.Output.DruckParamsPositionLv)Dc.Config.DpAusschreibung.Copy();

                // If the position's main group is united, OGs are printed together with single
                // quantities; otherwise they are printed separately.
                dpLv.PrintModeOg = !_lvm.GetUnitedOg(_currentPos.Hauptgruppe) ? LanbeVio.Config.Datatypes.PrintEnums.PrintContentOGs.OgGetrennt : LanbeVio.Config.Datatypes.PrintEnums.PrintContentOGs.OgZusammengefasstWithEinzelmengen;
                // Restricting to the position's main group matters only when there is more than
                // one.
                if (_lvm.Hauptgruppen.Count > 1)
                {
                    dpLv.PosRestrictionEnabled = true;
                    dpLv.PosRestrictionGroupIndex = new PositionsIndexClass(_currentPos.Hauptgruppe, null, null).PosIndex;
                }

                // A bidder is passed only in the VPM module, and only if Spiegel is set.
                successful = rh.PrintSinglePosition(_lvm, Dc.Config, null, _currentPos, true, Dc.CurrentModule == ProgramModule.VPM ? Dc.Project.Spiegel?.CurrentBieter : null, dpLv, _ae);
                if (successful)
                    rh.LaunchReportPreview(_currentPos.PrintPosNumber());
            }
            else
            {
                // A text without a position is printed with the project's current variant group.
                successful = rh.PrintSinglePosition(_lvm, Dc.Config, Dc.Project.CurrentVariantengruppe, _currentPt, _ae);
                if (successful)
                    rh.LaunchReportPreview(_currentPt.PrintPosNumber());
            }

            // Either branch can fail; the collected errors are shown under the print preview
            // message.
            if (!successful)
                _ae.ShowReportWhenError(Dc, AVALibrary.Properties.Resources.FormLangtextView_ErrorPrintPreview);
        }

        #endregion Methods

        #region Events

        public event EventHandler EditPressed;
        public event EventHandler DeletePressed;
        public event EventHandler<EventArgsTyped<Keys>> SendNavKey;

        private void FormLangtextView_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 and F3 are raised even while the editor has focus, because that check comes after
            // them.
            if (e.KeyData == Keys.F2)
                EditPressed?.Invoke(this, EventArgs.Empty);

            if (e.KeyData == Keys.F3)
                DeletePressed?.Invoke(this, EventArgs.Empty);

            // Inside the editor, arrows and Enter stay with the editor and are not forwarded.
            if (ActiveControl == devXEditor)
                return;

            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up || e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                SendNavKey?.Invoke(this, new EventArgsTyped<Keys>(e.KeyCode));
                // The form takes focus back after the owner has handled the navigation key.
                Focus();
            }
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            EditPressed?.Invoke(this, EventArgs.Empty);
        }

        #endregion Events

        #region Designer

        private IContainer components;
        private CheckBox checkBoxComments;
        private AbisTextBox textBoxStichwort;
        private AvaButton buttonPrintPreview;
        private DevXEditor devXEditor;
        private AbisTextBox textBoxEinheit;
        private TableLayoutPanel tableLayoutPanel1;
        private AvaButton buttonEdit;

        /// <summary>
        /// Disposes the designer container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// The first row holds five columns: the stretching short text, then unit, comments
        /// checkbox, edit and print preview. The editor fills the second row across all five
        /// columns, and KeyPreview lets the form see keys before its child controls.
        /// </summary>
        private void InitializeComponent()
        {
            checkBoxComments = new CheckBox();
            textBoxStichwort = new AbisTextBox();
            buttonPrintPreview = new AvaButton();
            textBoxEinheit = new AbisTextBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            devXEditor = new DevXEditor();
            buttonEdit = new AvaButton();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // checkBoxComments
            // 
            checkBoxComments.AutoSize = true;
            checkBoxComments.Checked = true;
            checkBoxComments.CheckState = CheckState.Checked;
            checkBoxComments.Anchor = AnchorStyles.Left;
            checkBoxComments.Location = new Point(372, 3);
            checkBoxComments.Margin = new Padding(3, 2, 3, 2);
            checkBoxComments.Name = "checkBoxComments";
            checkBoxComments.Size = new Size(169, 25);
            checkBoxComments.TabIndex = 12;
            checkBoxComments.Text = "Kommentare anzeigen";
            checkBoxComments.UseVisualStyleBackColor = true;
            checkBoxComments.CheckedChanged += checkBoxKommentar_CheckedChanged;
            // 
            // textBoxStichwort
            // 
            textBoxStichwort.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxStichwort.Location = new Point(3, 3);
            textBoxStichwort.Name = "textBoxStichwort";
            textBoxStichwort.ReadOnly = true;
            textBoxStichwort.TabIndex = 13;
            // 
            // buttonPrintPreview
            // 
            buttonPrintPreview.Image = AVALibrary.Properties.Resources.ava_druckvorschau_16;
            buttonPrintPreview.Location = new Point(572, 1);
            buttonPrintPreview.Margin = new Padding(1);
            buttonPrintPreview.Name = "buttonPrintPreview";
            buttonPrintPreview.Role = ButtonRole.Icon;
            buttonPrintPreview.Anchor = AnchorStyles.Left;
            buttonPrintPreview.TabIndex = 15;
            buttonPrintPreview.UseVisualStyleBackColor = true;
            buttonPrintPreview.Click += buttonPrintPreview_Click;
            // 
            // textBoxEinheit
            // 
            textBoxEinheit.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxEinheit.Location = new Point(314, 3);
            textBoxEinheit.Name = "textBoxEinheit";
            textBoxEinheit.ReadOnly = true;
            textBoxEinheit.TabIndex = 14;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 58F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 175F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 38F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 38F));
            tableLayoutPanel1.Controls.Add(textBoxEinheit, 1, 0);
            tableLayoutPanel1.Controls.Add(devXEditor, 0, 1);
            tableLayoutPanel1.Controls.Add(textBoxStichwort, 0, 0);
            tableLayoutPanel1.Controls.Add(buttonPrintPreview, 4, 0);
            tableLayoutPanel1.Controls.Add(checkBoxComments, 2, 0);
            tableLayoutPanel1.Controls.Add(buttonEdit, 3, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new Size(598, 292);
            tableLayoutPanel1.TabIndex = 17;
            // 
            // devXEditor
            // 
            devXEditor.AcceptsEscape = true;
            tableLayoutPanel1.SetColumnSpan(devXEditor, 5);
            devXEditor.Dock = DockStyle.Fill;
            devXEditor.Location = new Point(5, 34);
            devXEditor.Margin = new Padding(5, 3, 5, 3);
            devXEditor.Mode = LanbeVio.UiControls.RichEdit.RichEditMode.ReadOnly;
            devXEditor.Name = "devXEditor";
            devXEditor.Size = new Size(588, 255);
            devXEditor.TabIndex = 16;
            // 
            // buttonEdit
            // 
            buttonEdit.Image = AVALibrary.Properties.Resources.ava_textedit_16;
            buttonEdit.Location = new Point(545, 1);
            buttonEdit.Margin = new Padding(1);
            buttonEdit.Name = "buttonEdit";
            buttonEdit.Role = ButtonRole.Icon;
            buttonEdit.Anchor = AnchorStyles.Left;
            buttonEdit.TabIndex = 17;
            buttonEdit.UseVisualStyleBackColor = true;
            buttonEdit.Click += buttonEdit_Click;
            // 
            // FormLangtextView
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(598, 292);
            Controls.Add(tableLayoutPanel1);
            KeyPreview = true;
            MinimumSize = new Size(614, 331);
            Name = "FormLangtextView";
            Text = "FormLangtext";
            KeyDown += FormLangtextView_KeyDown;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion Designer
    }
}
