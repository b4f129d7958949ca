/*
 * Hosts a tabbed control for editing a long text and a two-slot comment (before or after the long
 * text) in rich-text editors; the parameter tab is removed on construction. InitControl must run
 * before SetForm, because loading, saving and comment switching all read the DataControl and
 * position text it stores. The comment editor holds one slot at a time: the radio buttons pick the
 * slot, _currentCommentMode records which slot the editor holds, and SaveKommentar writes the
 * editor back into that slot before loading the newly chosen one. Leaving the comment tab also
 * saves, and SaveChanges collects both editors' results.
 */
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.Logics.Parser;
using LanbeVio.UiControls;
using LanbeVio.UiControls.RichEdit;

namespace AVALibrary.RichTextEdit;

public partial class AvaLangtextEingabe : AvaUserControl
    {
        private DataControl _dc;
 private Positionstext _ptNew;
        private AvaError _ae;
        public LargeString Langtext;
        public Kommentar Kommentar = new Kommentar ();
        /// <summary>
        /// Mapping returned by the editor's save; it stays null until SaveChanges succeeds once.
        /// </summary>
        public Dictionary<int, int> LueckenMap;
        /// <summary>
        /// Set while SetForm checks a radio button, so CheckedChanged does not write the editor's
        /// old text into the new comment.
        /// </summary>
        private bool _suspendKommentarRadioButton;
        /// <summary>
        /// Slot whose text the comment editor holds; during a switch it trails the radio buttons
        /// until SaveKommentar has written the old slot.
        /// </summary>
        private Kommentar.Mode _currentCommentMode;
        private bool _readOnly;
        private TabPage _lastSelectedTabPage;

        public AvaLangtextEingabe ()
        {
            InitializeComponent ();
            tabControl.TabPages.Remove(tabPageParameter);
            ApplyTabHeaderLayout();
        }

        protected override void ApplyCustomDpiLayout()
        {
            ApplyTabHeaderLayout();
        }

        private void ApplyTabHeaderLayout()
        {
            // The tabs are owner-drawn with a fixed size, so the header size is scaled here and
            // again on every DPI layout pass.
            tabControl.ItemSize = new Size(AvaLayout.Scale(100, this), AvaLayout.Scale(26, this));
            tabControl.Invalidate();
        }

        public void InitControl(DataControl dc, Positionstext ptNew, bool readOnly)
        {
            _dc = dc;
            _ptNew = ptNew;
            ReadOnly = readOnly;
        }

        public bool IsDirty => avaTextControlKommentar.IsDirty || avaTextControlLangtext.IsDirty;

        public bool ReadOnly
        {
            get => _readOnly;
            set
            {
                _readOnly = value;
                if (_readOnly)
                {
                    avaTextControlLangtext.Mode = RichEditMode.ViewText;
                    avaTextControlKommentar.Mode = RichEditMode.ViewText;
                }
                else
                {
                    // Only the comment editor gets the extended edit mode.
                    avaTextControlKommentar.Mode = RichEditMode.EditTextExt;
                    avaTextControlLangtext.Mode = RichEditMode.EditText;
                }
            }
        }

        public void SetForm (LargeString langtext, Kommentar kommentar, AvaError ae)
        {
            Langtext = langtext;
            Kommentar = kommentar;
            _ae = ae;

            avaTextControlLangtext.Clear();
            avaTextControlLangtext.SetTextWithLueckenFields (_dc, langtext, _dc.ConfigPrg.UiP.FLangtext, ae, new IRefItem(_ptNew), _ptNew);

            // Showing the comment tab first makes the final switch to the long-text tab pass
            // through tabControl_SelectedIndexChanged, which runs SaveKommentar once on the
            // just-loaded comment.
            tabControl.SelectedTab = tabPageKommentar;

            _suspendKommentarRadioButton = true;
            // The before slot is shown only when it has text; otherwise the after slot is shown.
            if (!string.IsNullOrEmpty (kommentar.GetKommentar (Kommentar.Mode.Pre)))
            {
                radioButtonBeforeLt.Checked = true;
                _currentCommentMode = Kommentar.Mode.Pre;
            }
            else
            {
                radioButtonAfterLt.Checked = true;
                _currentCommentMode = Kommentar.Mode.Post;
            }
            avaTextControlLangtext.RestoreSettings(_dc.ConfigMch.LangtextEditorSettings);

            SetKommentar (Kommentar);

            _suspendKommentarRadioButton = false;

            tabControl.SelectedTab = tabPageLangtext;
        }

        public void UpdateImagePath(bool project)
        {
            avaTextControlLangtext.UpdateImagePath(project, ContentOrigin.Element);
            avaTextControlKommentar.UpdateImagePath(project, ContentOrigin.Element);
        }

        /// <summary>
        /// If saving the long text throws, a message is shown and Langtext, LueckenMap and the
        /// comment all keep their earlier values.
        /// </summary>
        public void SaveChanges()
        {
            DevXEditor.RichEditReturnValues rrv;
            try
            {
                rrv = avaTextControlLangtext.Save();
            }
            catch (Exception ex)
            {
                FormUtils.ShowMessageBoxError(ex.Message);
                return;
            }

            Langtext = rrv.LangtextInternal;
            LueckenMap = rrv.LueckenNewOldMap;
            SaveKommentar();
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (_suspendKommentarRadioButton)
                return;
            var rb = sender as RadioButton;
            // CheckedChanged fires for the button being unchecked and for the one being checked;
            // only the checked one saves, so the comment is saved once per switch.
            if (rb is not { Checked: true }) return;
            SaveKommentar();
        }

        private void SaveKommentar()
        {
            if (_dc == null)
                return;
            
            DevXEditor.RichEditReturnValues richEditReturnValues;
            try
            {
                richEditReturnValues = avaTextControlKommentar.Save();
            }
            catch (Exception ex)
            {
                FormUtils.ShowMessageBoxError(ex.Message);
                return;
            }

            // A null result leaves the comment slot unchanged, but the mode still switches below.
            if (richEditReturnValues != null)
            {
                if (_currentCommentMode == Kommentar.Mode.Pre)
                    Kommentar.SetKommentar(richEditReturnValues.LangtextInternal, Kommentar.Mode.Pre);
                else if (_currentCommentMode == Kommentar.Mode.Post)
                    Kommentar.SetKommentar(richEditReturnValues.LangtextInternal, Kommentar.Mode.Post);
            }

            // Example: the after slot is shown and the user picks "vor Langtext"; the editor text
            // was just stored as the after comment, the mode becomes Pre, and SetKommentar then
            // loads the before text.
            _currentCommentMode = radioButtonBeforeLt.Checked ? Kommentar.Mode.Pre : Kommentar.Mode.Post;

            SetKommentar (Kommentar);
            // Repaints the headers so the comment tab's bold state follows whether the comment is
            // now empty.
            tabControl.Refresh();
        }

        private void SetKommentar (Kommentar kommentar)
        {
            avaTextControlKommentar.Clear();
            avaTextControlKommentar.SetText (_dc, kommentar.GetKommentar (_currentCommentMode), _dc.ConfigPrg.UiP.FKommentar, false, _ae, new IRefItem(_ptNew));
        }

        private void buttonParAdd_Click(object sender, EventArgs e)
        {
            var parDlg = new ParamUi.FormParameter (_dc, ParamUi.FormParameter.Mode.SelectMulti);
            parDlg.ShowDialog();
        }

        private void buttonParRemove_Click(object sender, EventArgs e)
        {
        }

        private void tabControl_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The comment tab is drawn bold while the comment has content; boldFont is null
            // otherwise, and disposing it through using is then skipped.
            TabPage tabPage = tabControl.TabPages[e.Index];
            using Font boldFont = !Kommentar.IsEmpty() && tabPage == tabPageKommentar
                ? new(tabControl.Font, FontStyle.Bold)
                : null;
            Font usedFont = boldFont ?? tabControl.Font;
            e.Graphics.FillRectangle(SystemBrushes.Control, e.Bounds);
            TextRenderer.DrawText(e.Graphics, tabPage.Text, usedFont, e.Bounds, SystemColors.ControlText, SystemColors.Control, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Leaving the comment tab saves the editor into the current slot, so edits survive tab
            // switches.
            if (_lastSelectedTabPage == tabPageKommentar)
                SaveKommentar();
            _lastSelectedTabPage = tabControl.SelectedTab;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Writes the editor settings back to the same configuration that SetForm restored
                // them from.
                if(_dc!=null)
                    avaTextControlLangtext.SaveSettings(_dc.ConfigMch.LangtextEditorSettings);
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
