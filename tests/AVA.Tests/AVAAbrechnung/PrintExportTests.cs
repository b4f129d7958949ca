using System.Reflection;
using System.Windows.Forms;
using AVA.Tests.AVAUI.Mb;
using AVA.Tests.LanbeVio.Core;
using AVAAbrechnung.Logics;
using LanbeVio.Config;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.Reporting;
using Xunit;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVA.Tests.AVAAbrechnung
{
    /// <summary>
    /// The billing prints' preview (FormReporting) exports what it shows: the user picks the format
    /// in its Export menu and types the file in the save dialog.
    /// </summary>
    [Collection(CoreFixture.Collection)]
    public sealed class PrintExportTests : IDisposable
    {
        private readonly CoreFixture _f = new();
        private readonly FormDriver _driver = new();

        public void Dispose()
        {
            _driver.Dispose();
            _f.Dispose();
        }

        private static T Field<T>(object o, string name, Type type = null) =>
            (T)(type ?? o.GetType()).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(o);

        private static void Click(Form dialog, DialogResult result) =>
            FormDriver.All(dialog).OfType<Button>().Single(b => b.DialogResult == result).PerformClick();

        /// <summary>
        /// Exports the preview as text to <paramref name="typed"/>, typed in the save dialog; a
        /// question the export asks on the way is answered with No after <paramref name="check"/>.
        /// </summary>
        private void ExportText(FormReporting preview, string typed, Action<Form> check)
        {
            var save = Field<SaveFileDialog>(preview, "saveFileDialog");
            _driver.Answer<Form>(() => _driver.Answer<Form>(() => _driver.Answer<Form>(
                        () => Field<ToolStripMenuItem>(preview, "TextToolStripMenuItem").PerformClick(),
                        open => Click(open, DialogResult.No)),
                    // answered before a failed check ends the test: a Yes/No box can't be closed
                    question => { try { check(question); } finally { Click(question, DialogResult.No); } }),
                dialog =>
                {
                    // Mono's save dialog: the file name box and its save button
                    Assert.Same(Field<Form>(save, "form", typeof(FileDialog)), dialog);
                    Field<ComboBox>(save, "fileNameComboBox", typeof(FileDialog)).Text = typed;
                    Field<Button>(save, "openSaveButton", typeof(FileDialog)).PerformClick();
                });
        }

        [Fact]
        public void InvoicePreviewExportsItsTextToAPathTypedInAnotherFolder()
        {
            var p = new BilledProject(_f);
            p.Measure(p.Az, "1", ("01", "5"));
            var ar = p.Add(new Abschlagsrechnung(p.Az, p.Dc.Config.Srs, p.Abre.PreviousAbschlagsrechnung));
            p.Calculate(ar);
            p.LoadPrintTexts(_f);
            var ae = new AvaError("Rechnung drucken");
            var dp = p.Dc.Config.DpAbreAbschlagsrechnung;
            var (lv, invoice, convert) = RechnungPrintCalculation.Calculate(p.Abre, p.Dc.Config, ar, dp, null, false, ae);
            var handler = new PrintHandler(p.Dc);
            handler.PrintRechnung(p.Abre, p.Dc.Config, ar, lv, invoice, convert, PrintOutputType.Abschlagsrechnung, dp, ae);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            // the standard output folder, which the first export made
            Directory.CreateDirectory(ConfigLoadHandler.GetStandardPrintOutputPath(p.Dc.Project.ProjektDirectoryPath, p.Dc.ConfigPrg, p.Dc.Config));
            using var preview = new FormReporting(p.Dc, handler.Report, "RE");
            preview.Show();

            // another folder than the standard output folder, and no extension typed
            var typed = Path.Combine(_f.Root, "Rechnungen", "rechnung");
            Directory.CreateDirectory(Path.GetDirectoryName(typed));
            ExportText(preview, typed, question =>
            {
                // whether the folder becomes the standard one: a box without icon, which Mono
                // once laid out 28 pixels wide with its text and buttons hidden
                var label = FormDriver.All(question).OfType<Label>().Single();
                Assert.Contains("Standard-Ausgabepfad", label.Text);
                Assert.True(label.Width > 300 && question.ClientSize.Width >= label.Width, $"label {label.Bounds} in {question.ClientSize}");
                Assert.True(FormDriver.All(question).OfType<FlowLayoutPanel>().Single().Width >= 2 * FormDriver.All(question).OfType<Button>().First().Width);
            });

            var text = File.ReadAllText(typed + ".txt");
            Assert.Contains("A B S C H L A G S R E C H N U N G", text);
            Assert.Contains("5,00 m³\t100,00", text);
        }
    }
}
