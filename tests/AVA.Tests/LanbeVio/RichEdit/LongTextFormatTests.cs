using LanbeVio.AvaText;
using LanbeVio.AvaText.DevX;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Parser;
using LanbeVio.UiControls.RichEdit;
using Xunit;

namespace AVA.Tests.LanbeVio.RichEdit
{
    /// <summary>
    /// A long text edited in the program's rich text editor: the user selects a word and makes it
    /// bold with Ctrl+B; the text saved as the editor saves it (DevXEditor.Save) keeps the word
    /// bold, and shows it bold when it is opened again.
    /// </summary>
    public class LongTextFormatTests
    {
        [Fact]
        public void AWordMadeBoldWithCtrlBIsSavedBoldAndShownBoldWhenOpenedAgain()
        {
            var config = new ProgramConfig();
            using var form = new Form { Width = 600, Height = 400 };
            var editor = Editor(form, config);
            var ae = new AvaError("Langtext");
            Global.InternalToDevXControl(editor, "<p>Beton liefern und einbauen</p>", new ParseParamsDevX(config, new IRefItem("Test"), ae));
            // the document is shown in the box once the window's messages have run
            for (var i = 0; i < 20; i++) Application.DoEvents();

            editor.Select(editor.Text.IndexOf("einbauen"), "einbauen".Length);
            Key(editor, Keys.Control | Keys.B);
            var saved = new DevXToTree(editor.Document, editor.ImageDictionary, ae, null).GetInternal(true, new IRefItem("Test"));

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            Assert.True(editor.Modified);
            var reopened = Editor(form, config);
            Global.InternalToDevXControl(reopened, saved, new ParseParamsDevX(config, new IRefItem("Test"), ae));
            var doc = reopened.Document;
            Assert.Equal("Beton liefern und einbauen", doc.GetText(doc.Range).TrimEnd());
            var bold = doc.FindAll("einbauen", DevExpress.XtraRichEdit.API.Native.SearchOptions.None).Single();
            Assert.True(doc.BeginUpdateCharacters(bold).Bold);
            Assert.False(doc.BeginUpdateCharacters(doc.FindAll("liefern", DevExpress.XtraRichEdit.API.Native.SearchOptions.None).Single()).Bold);
        }

        private static AvaRichEditControl Editor(Form form, ProgramConfig config)
        {
            var editor = new AvaRichEditControl { Dock = DockStyle.Fill };
            form.Controls.Add(editor);
            form.Show();
            editor.InitDocument(config, RichEditMode.StandardEdit, null);
            return editor;
        }

        /// <summary>A key pressed in the editor, as its window hands it to the control.</summary>
        private static void Key(Control control, Keys keys)
        {
            var msg = Message.Create(control.Handle, 0x0100, (IntPtr)(int)(keys & Keys.KeyCode), IntPtr.Zero);
            var args = new object[] { msg, keys };
            typeof(Control).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!.Invoke(control, args);
        }
    }
}
