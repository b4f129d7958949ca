/*
 * Saves a project's billing into a test calculation folder, opens FormAbrechnungMain on it and
 * clicks "Abrechnung laden", waiting until the load is done. Then it checks the positions grid, or
 * prints the quantity sheet through FormPrintAmBl and reads the preview's report as text. Private
 * controls and fields are reached by reflection, and the global calculation path is put back in
 * Dispose.
 */
using System.Reflection;
using System.Windows.Forms;
using AVA.Tests.AVAUI;
using AVA.Tests.AVAUI.Mb;
using AVA.Tests.LanbeVio.Core;
using AVAAbrechnung;
using AVAAbrechnung.FileOperations;
using AVAAbrechnung.Print;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using Xunit;

namespace AVA.Tests.AVAAbrechnung
{
    /// <summary>
    /// The standalone billing window of the developer start (FormAbrechnungMain), which keeps its
    /// billing in the calculation folder: it starts empty and "Abrechnung laden" opens the saved one.
    /// </summary>
    [Collection(CoreFixture.Collection)]
    public sealed class StandaloneWindowTests : IDisposable
    {
        private readonly CoreFixture _f = new();
        private readonly FormDriver _driver = new();
        /// <summary>
        /// Captured at construction so that Dispose can restore the global path that Open changes.
        /// </summary>
        private readonly string _pathCalculation = Globals.PathCalculation;

        public void Dispose()
        {
            // The path is restored before the driver and the fixture are released.
            Globals.PathCalculation = _pathCalculation;
            _driver.Dispose();
            _f.Dispose();
        }

        /// <summary>
        /// Reads a private instance field; the "!" assumes the field exists.
        /// </summary>
        private static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(o);

        /// <summary>The window of the developer start with the project's billing saved and opened in it.</summary>
        private FormAbrechnungMain Open(BilledProject p)
        {
            // The developer flag and the calculation folder are set before saving, so the file
            // lands in that folder.
            p.Dc.IsDeveloperBuild = true;
            Globals.PathCalculation = Path.Combine(_f.Root, "Kalkulation");
            Directory.CreateDirectory(Globals.PathCalculation);
            var ae = new AvaError("Abrechnung speichern");
            Assert.True(FileHandlerAbre.SaveAbreFile(p.Dc, true, ae), ae.PrintToString());

            var form = new FormAbrechnungMain(p.Dc);
            form.Show();
            // The window starts with an empty billing; only the load below fills it.
            Assert.Empty(p.Dc.AbreData.Positions);
            Field<ToolStripMenuItem>(form, "abrechnungLadenToolStripMenuItem").PerformClick();
            // The wait ends only when the private _loading flag is cleared and positions are
            // there; the driver's messages go into the failure text.
            MainWindow.WaitFor(() => !Field<bool>(form, "_loadingAbre") && p.Dc.AbreData.Positions.Count > 0, 120, "for the billing to load: " + string.Join(" / ", _driver.Messages));
            return form;
        }

        [Fact]
        public void DeveloperWindowOpensTheSavedBillingWithItsPositions()
        {
            using var form = Open(new BilledProject(_f));

            var grid = FormDriver.Find<DataGridView>(form, "dataGridViewPositions");
            var texts = grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => c.Value?.ToString()).ToList();
            Assert.Contains("Position 01", texts);
            Assert.Contains("Position 02", texts);
        }

        [Fact]
        public void QuantitySheetPrintPreviewsTheMeasuredQuantities()
        {
            var p = new BilledProject(_f);
            // The quantity is entered as the formula "2*2.5", which the printout must show as
            // written.
            p.Measure(p.Az, "1", ("01", "2*2.5"));
            p.LoadPrintTexts(_f);
            using var form = Open(p);

            // The PDF button opens the preview while the options dialog is still open, so the
            // dialog is closed only after the preview appears.
            _driver.Answer<FormPrintAmBl>(() => Field<ToolStripMenuItem>(form, "tsmiDruckenAufmaßblatt").PerformClick(), options =>
            {
                FormDriver.Find<Button>(options, "buttonPdf").PerformClick();
                MainWindow.WaitFor(() => Application.OpenForms.OfType<FormReporting>().Any(), 120, "for the preview");
                options.Close();
            });

            // the busy window went with the build of the preview
            Assert.Empty(Application.OpenForms.OfType<LengthyOperation>());
            var preview = Application.OpenForms.OfType<FormReporting>().Single();
            var path = Path.Combine(_f.Root, "aufmass.txt");
            // The preview's report is taken from a private field and exported as text.
            Field<AvaReport>(preview, "_report").ExportToText(path);
            var text = File.ReadAllText(path);
            Assert.Contains("Position 01", text);
            Assert.Contains("2*2.5", text);
        }
    }
}
