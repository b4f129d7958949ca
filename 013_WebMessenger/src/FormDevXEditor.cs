/*
 * Opens a rich-text editor on one file, loading it as Word .doc if it exists, and saves it back as
 * .doc when the window closes. For messages whose content type is HTML, it also exports an .html
 * copy with embedded images.
 */
using System;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.UiControls;
using DevExpress.XtraRichEdit;

namespace WebMessenger
{
    public partial class FormDevXEditor : Form
    {
        private string _pathFile;
        private readonly WebMessageIndex _wmi;
        public FormDevXEditor(DataControl dc, string pathFile, WebMessageIndex wmi)
        {
            _pathFile = pathFile;
            _wmi = wmi;
            // This creates richEditControl1, so it must run before InitDocument and LoadDocument
            // use the control.
            InitializeComponent();
            richEditControl1.InitDocument(dc.ConfigPrg, LanbeVio.UiControls.RichEdit.RichEditMode.StandardEdit, dc.SpellChecker);
            // If the file is missing, the editor opens empty and closing it creates the file.
            if (System.IO.File.Exists(_pathFile))
            {
                richEditControl1.LoadDocument(_pathFile, DevExpress.XtraRichEdit.DocumentFormat.Doc);
            }   
        }
        private void FormDevXEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                richEditControl1.SaveDocument(_pathFile, DevExpress.XtraRichEdit.DocumentFormat.Doc);
                if (_wmi.Content == WebContentType.Html)
                {
                    // Reassigns the field, so "msg.doc" becomes "msg.html" from here on.
                    _pathFile = System.IO.Path.ChangeExtension(_pathFile, ".html");
                    richEditControl1.Options.Export.Html.EmbedImages = true;
                    richEditControl1.SaveDocument(_pathFile, DevExpress.XtraRichEdit.DocumentFormat.Html);
                }
            }
            catch (Exception exception)
            {
                // e.Cancel is never set, so the window still closes after a failed save.
                AvaMessageBox.Show(exception.Message);
            }
        }
    }
}
