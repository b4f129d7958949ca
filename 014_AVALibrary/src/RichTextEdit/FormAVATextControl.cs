/*
 * Dialog for editing the project's text block in a rich-text editor. Load puts
 * Dc.Project.TextBlock.Text into the editor. OK saves and closes with DialogResult.OK. Closing any
 * other way asks about saving, but only if the editor reports unsaved changes. ChangesSaved tells
 * the caller whether text was written back, and read-only mode never writes.
 */
using System;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.Logics.Parser;
using LanbeVio.UiControls;
using LanbeVio.UiControls.RichEdit;
using AVALibrary.Properties;

namespace AVALibrary.RichTextEdit
{
    public partial class FormAvaTextControl : AvaForm
    {
        /// <summary>
        /// Set to true only by SaveForm after the text block was written.
        /// </summary>
        public bool ChangesSaved;
        private readonly bool _readOnly;

        /// <summary>
        /// Used by the one-argument constructor; the three-argument constructor replaces it with
        /// the caller's object.
        /// </summary>
        private readonly AvaError _ae = new AvaError("AVA-TextEditor");

        public FormAvaTextControl(DataControl dc)
            : base(dc, null, false)
        {
            InitializeComponent();

            devXEditor.Mode = RichEditMode.Editor;
            // The last assignment, RichEdit, is the mode in effect unless the read-only
            // constructor overrides it.
            devXEditor.Mode = RichEditMode.RichEdit;
        }

        public FormAvaTextControl(DataControl dc, AvaError ae, bool readOnly = false)
            : this(dc)
        {
            _ae = ae;

            // This runs after this(dc), so ReadOnly replaces the RichEdit mode set there.
            if (readOnly)
            {
                devXEditor.Mode = RichEditMode.ReadOnly;
            }

            _readOnly = readOnly;

            ChangesSaved = false;
        }

        private void FormAVATextControl_Load(object sender, EventArgs e)
        {
            Text = Resources.FormAvaTextControl_FormTitle_Textblockeditieren;

            var textBlock = Dc.Project.TextBlock;

            devXEditor.SetText(Dc, textBlock.Text, Dc.ConfigPrg.UiP.FLangtext, false, _ae, new IRefItem("Textblock"));
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SaveForm();
            // DialogResult is set before Close so FormClosing returns early and does not ask
            // again.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void SaveChangesTextblock()
        {
            var rerv = devXEditor.Save();

            // The editor's LangtextInternal replaces the project's text block text.
            Dc.Project.TextBlock.Text = rerv.LangtextInternal;
        }

        private void buttonAbort_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SaveForm()
        {
            // In read-only mode nothing is written and ChangesSaved stays false.
            if (_readOnly)
            {
                return;
            }

            SaveChangesTextblock();
            ChangesSaved = true;
        }

        private void FormAvaTextControl_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK || !devXEditor.IsDirty)
            {
                return;
            }

            var ret = MessageBox.Show(
                Resources.DefaultQSaveChanges,
                ProductConfig.Instance.ProgramName,
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question);

            // Cancel keeps the dialog open, Yes saves and then closes, and No closes without
            // saving.
            switch (ret)
            {
                case DialogResult.Cancel:
                    // Abort
                    e.Cancel = true;
                    break;

                case DialogResult.Yes:
                    // Save
                    SaveForm();
                    break;
            }
        }
    }
}
