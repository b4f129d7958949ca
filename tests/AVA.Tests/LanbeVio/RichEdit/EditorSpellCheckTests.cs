/*
 * Runs the rich text editor's spell check on a long text with two misspellings, one of them inside
 * a table cell. It checks against a tiny dictionary in the OpenOffice format, written into a temp
 * folder. The editor is shown in a form and filled through the program's converter from the stored
 * HTML form. The CheckSpelling command then runs while a WinForms timer answers the spell check
 * dialog. Finally the test checks which words were asked for, that the corrections reached the
 * text, and that the table survived.
 */
using System.Globalization;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Services;
using DevExpress.XtraSpellChecker;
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
    /// The spell check of a long text in the program's rich text editor: the text is put in as a
    /// position's long text is, and checked as F7 (the editor's spell check command) checks it.
    /// </summary>
    public class EditorSpellCheckTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "editor-spell-" + Guid.NewGuid().ToString("N"));

        public EditorSpellCheckTests()
        {
            Directory.CreateDirectory(_dir);
            // The first line of the .dic file is the word count, here 5, and each further line
            // holds one word. The .aff file only declares UTF-8, so no affix rules apply and words
            // match only as written.
            File.WriteAllLines(Path.Combine(_dir, "de_DE.dic"), new[] { "5", "Beton", "liefern", "nach", "Plan", "Klasse" });
            File.WriteAllLines(Path.Combine(_dir, "de_DE.aff"), new[] { "SET UTF-8" });
        }

        public void Dispose()
        {
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        [Fact]
        public void UnknownWordsOfALongTextAreAskedForAndChangedInTheText()
        {
            var checker = new SpellChecker { Culture = CultureInfo.CurrentCulture };
            checker.Dictionaries.Add(new SpellCheckerOpenOfficeDictionary { DictionaryPath = Path.Combine(_dir, "de_DE.dic"), GrammarPath = Path.Combine(_dir, "de_DE.aff") });
            var config = new ProgramConfig();
            using var form = new Form { Width = 600, Height = 400 };
            var editor = new AvaRichEditControl { Dock = DockStyle.Fill };
            form.Controls.Add(editor);
            form.Show();
            editor.InitDocument(config, RichEditMode.StandardEdit, checker);
            var ae = new AvaError("Langtext");
            // The text goes in as the program stores a long text, as an HTML fragment converted
            // into the editor's document. "lifern" and "Klase" are the two words the dictionary
            // lacks.
            Global.InternalToDevXControl(editor, "<p>Beton lifern nach Plan</p><table border=\"1\"><tr><td align=\"left\" valign=\"top\">Klase</td></tr></table>",
                new ParseParamsDevX(config, new IRefItem("Test"), ae));
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());

            // the dialog offers the known word of about the same spelling, and "Ändern" takes it
            var asked = new List<string>();
            // The spell check dialog is modal, so Execute blocks. The timer ticks in the dialog's
            // message loop and clicks "Ändern" for each question.
            using var answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (_, _) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible).ToList())
                {
                    var change = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Ändern");
                    // Any other visible form is closed so that Execute can return.
                    if (change == null) { f.Close(); continue; }
                    // The first label is taken as the question text. The recorded list keeps the
                    // order in which the words were asked.
                    asked.Add(f.Controls.OfType<Label>().First().Text);
                    change.PerformClick();
                }
            };
            answer.Start();
            try
            {
                editor.GetService<IRichEditCommandFactoryService>().CreateCommand(RichEditCommandId.CheckSpelling).Execute();
            }
            finally
            {
                answer.Stop();
            }

            // The word in the text is asked before the word in the cell, so the check runs through
            // the table cells in document order.
            Assert.Equal(new[] { "Nicht im Wörterbuch: lifern", "Nicht im Wörterbuch: Klase" }, asked);
            string text = editor.Document.GetText(editor.Document.Range);
            Assert.Contains("Beton liefern nach Plan", text);
            Assert.Contains("Klasse", text);
            // Changing the word in the cell must leave the table in place, still exactly one.
            Assert.Equal(1, editor.Document.Tables.Count);
        }
    }
}
