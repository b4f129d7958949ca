using System.ComponentModel;
using DevExpress.XtraRichEdit;
using LanbeVio;
using LanbeVio.AvaText.Documents;
using LanbeVio.UiControls;
using LanbeVio.UiControls.RichEdit;

namespace DevXWords
{
    /// <summary>
    /// The document editor of the programs: cover page (Deckblatt) and closing text (Schlusstext)
    /// of an output such as the tender or an invoice, and free documents. Cover page and closing
    /// text are stored as .docx under the folder of their target; a free document is picked or
    /// named in that folder.
    /// </summary>
    public class RichEditMain : AvaForm
    {
        private IContainer components;
        private AvaRichEditControl richEditControl;
        private ToolStrip toolStrip;
        private ToolStripButton buttonSave;
        private ToolStripButton buttonClose;
        private string _path;

        public RichEditMain(DataControl dc) : base(dc, "WsRichEditMain", "", false)
        {
            InitializeComponent();
        }

        /// <summary>True once the document was saved in this editor.</summary>
        public bool DocumentSaved { get; private set; }

        /// <summary>
        /// Opens the document of that type for that target and shows the editor until it is closed.
        /// A free document is chosen first; without a choice nothing is shown.
        /// </summary>
        public void ShowDocument(RichTextDocumentType type, RichTextDocumentTarget target)
        {
            _path = type == RichTextDocumentType.Deckblatt ? RichTextDocumentHandler.GetDeckblattPath(target)
                : type == RichTextDocumentType.Schlusstext ? RichTextDocumentHandler.GetSchlusstextPath(target)
                : ChooseDocument(RichTextDocumentHandler.GetDirectoryFromTarget(target));
            if (string.IsNullOrEmpty(_path))
                return;

            richEditControl.InitDocument(Dc.ConfigPrg, RichEditMode.Unrestricted, Dc.SpellChecker);
            if (File.Exists(_path))
                richEditControl.LoadDocument(_path, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
            richEditControl.Modified = false;
            Text = $"{type.FullDisplay} – {Path.GetFileName(_path)}";
            ShowDialog();
        }

        private string ChooseDocument(string folder)
        {
            Directory.CreateDirectory(folder);
            using var dialog = new SaveFileDialog
            {
                InitialDirectory = folder,
                Filter = "Word-Dokumente (*.docx)|*.docx",
                OverwritePrompt = false,
                Title = "Dokument öffnen oder anlegen"
            };
            return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
        }

        private bool SaveDocument()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_path)!);
                richEditControl.SaveDocument(_path, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
                richEditControl.Modified = false;
                DocumentSaved = true;
                return true;
            }
            catch (Exception ex)
            {
                FormUtils.ShowMessageBoxError(ex.Message);
                return false;
            }
        }

        private void RichEditMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!richEditControl.Modified)
                return;
            switch (AvaMessageBox.Show("Sollen die Änderungen am Dokument gespeichert werden?", ProductConfig.Instance.ProgramName,
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    e.Cancel = !SaveDocument();
                    break;
                case DialogResult.Cancel:
                    e.Cancel = true;
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components?.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            richEditControl = new AvaRichEditControl { Dock = DockStyle.Fill, Name = "richEditControl" };
            toolStrip = new ToolStrip { Name = "toolStrip" };
            buttonSave = new ToolStripButton("Speichern") { Name = "buttonSave" };
            buttonClose = new ToolStripButton("Schließen") { Name = "buttonClose" };
            buttonSave.Click += (_, _) => SaveDocument();
            buttonClose.Click += (_, _) => Close();
            toolStrip.Items.AddRange(new ToolStripItem[] { buttonSave, buttonClose });
            SuspendLayout();
            ClientSize = new Size(900, 700);
            Controls.Add(richEditControl);
            Controls.Add(toolStrip);
            Name = "RichEditMain";
            StartPosition = FormStartPosition.CenterParent;
            FormClosing += RichEditMain_FormClosing;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
