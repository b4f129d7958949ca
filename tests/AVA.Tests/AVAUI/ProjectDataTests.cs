/*
 * Opens the project data dialog from the main window's menu. It checks that the designation field
 * lies inside the data panel and that a Vorhaben typed in reaches the project's Kenndaten after
 * OK.
 */
using AVA.Tests.AVAUI.Mb;
using AVAUI.General;
using Xunit;

namespace AVA.Tests.AVAUI
{
    /// <summary>The main window's "Projektdaten..." (menu Bearbeiten), behind the licence check (see MainWindow).</summary>
    public class ProjectDataTests : IDisposable
    {
        private readonly MainWindow _mw = new();

        public void Dispose() => _mw.Dispose();

        [Fact]
        public void TheDataTabShowsItsFieldsAndTheVorhabenTypedThereIsKept()
        {
            _mw.Show();
            int bottom = 0, height = 0;
            _mw.Answer<FormProjektdaten>(() => _mw.Click("menuBearbeitenProjektdaten"), f =>
            {
                try
                {
                    // Nothing is measured or typed until the form no longer reports IsLoading.
                    MainWindow.WaitFor(() => !f.IsLoading, 60, "for the project data");
                    bottom = FormDriver.Find<TextBox>(f, "textBoxLVBezeichnung").Bottom;
                    height = FormDriver.Find<TableLayoutPanel>(f, "tableLayoutPanelData").ClientSize.Height;
                    // the same field stands on the GAEB tab (Projektbezeichnung), still empty there
                    FormDriver.Find<TextBox>(f, "textBoxLVVorhaben").Text = "Neubau Schule";
                    FormDriver.Find<Button>(f, "buttonOk").PerformClick();
                }
                finally
                {
                    // Closed in finally so that a failed lookup still ends the modal loop; all
                    // assertions wait until Answer has returned.
                    if (!f.IsDisposed && f.Visible) f.Close();
                }
            });

            // A bottom between 1 and the panel's client height means the field's lower edge lies
            // inside the panel; 0 would mean it was never measured.
            Assert.InRange(bottom, 1, height);
            Assert.Equal("Neubau Schule", _mw.Dc.Project.Kenndaten.Vorhaben);
            Assert.Empty(_mw.Messages);
        }
    }
}
