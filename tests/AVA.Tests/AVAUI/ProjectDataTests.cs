using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using AVA.Tests.AVAUI.Mb;
using AVALibrary.PrintUi;
using AVALibrary.RichTextEdit;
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
                    MainWindow.WaitFor(() => !f.IsLoading, 60, "for the project data");
                    bottom = FormDriver.Find<TextBox>(f, "textBoxLVBezeichnung").Bottom;
                    height = FormDriver.Find<TableLayoutPanel>(f, "tableLayoutPanelData").ClientSize.Height;
                    // the same field stands on the GAEB tab (Projektbezeichnung), still empty there
                    FormDriver.Find<TextBox>(f, "textBoxLVVorhaben").Text = "Neubau Schule";
                    FormDriver.Find<Button>(f, "buttonOk").PerformClick();
                }
                finally
                {
                    if (!f.IsDisposed && f.Visible) f.Close();
                }
            });

            Assert.InRange(bottom, 1, height);
            Assert.Equal("Neubau Schule", _mw.Dc.Project.Kenndaten.Vorhaben);
            Assert.Empty(_mw.Messages);
        }

        /// <summary>
        /// Kopf- und Fußzeile: a header typed in, Okay, and Abbrechen in the question whether to
        /// apply it to other headers and footers: the dialog stays open; closed then with
        /// Abbrechen and Nein to saving, the header is not kept.
        /// </summary>
        [Fact]
        public void HeaderStaysOpenAndUnsavedWhenTheApplyQuestionIsCancelled()
        {
            _mw.Show();
            var header = _mw.Dc.Config.HeaderFooter.Kopfzeile1;
            var stayedOpen = false;
            _mw.Answer<FormProjektdaten>(() => _mw.Click("menuBearbeitenProjektdaten"), f =>
            {
                try
                {
                    MainWindow.WaitFor(() => !f.IsLoading, 60, "for the project data");
                    _mw.Answer<FormKopfFussZeile>(() => FormDriver.Find<Button>(f, "buttonHeaderFooter").PerformClick(), h =>
                    {
                        FormDriver.Find<TextBox>(h, "textBoxKopfzeile1").Text = "Neubau Schule";
                        _mw.Answer<Form>(() => FormDriver.Find<Button>(h, "buttonOk").PerformClick(), q => Choose(q, DialogResult.Cancel));
                        // once the click has been handled
                        h.BeginInvoke(new Action(() =>
                        {
                            stayedOpen = h.Visible;
                            if (stayedOpen)
                                _mw.Answer<Form>(() => FormDriver.Find<Button>(h, "buttonCancel").PerformClick(), q => Choose(q, DialogResult.No));
                        }));
                    });
                    FormDriver.Find<Button>(f, "buttonOk").PerformClick();
                }
                finally
                {
                    if (!f.IsDisposed && f.Visible) f.Close();
                }
            });

            Assert.True(stayedOpen);
            Assert.Equal(header, _mw.Dc.Config.HeaderFooter.Kopfzeile1);
        }

        /// <summary>
        /// Kopf- und Fußzeile: another picture chosen for the header logo, then Abbrechen: the
        /// dialog asks whether to save the change, and Nein keeps the logo as it was.
        /// </summary>
        [Fact]
        public void LogoChangedThenCancelledAsksToSaveAndNoKeepsTheOldLogo()
        {
            _mw.Show();
            var before = Path.Combine(_mw.Root, "logo-alt.png");
            var chosen = Path.Combine(_mw.Root, "logo-neu.png");
            foreach (var file in new[] { before, chosen })
                using (var bitmap = new Bitmap(40, 30))
                    bitmap.Save(file, ImageFormat.Png);
            _mw.Dc.Config.HeaderFooter.LogoHeader.Source = before;
            _mw.Answer<FormProjektdaten>(() => _mw.Click("menuBearbeitenProjektdaten"), f =>
            {
                try
                {
                    MainWindow.WaitFor(() => !f.IsLoading, 60, "for the project data");
                    _mw.Answer<FormKopfFussZeile>(() => FormDriver.Find<Button>(f, "buttonHeaderFooter").PerformClick(), h =>
                    {
                        _mw.Answer<FormImageAttributes>(() => FormDriver.Find<Button>(h, "buttonLogoHeader").PerformClick(), i =>
                        {
                            var control = FormDriver.Find<ImageAttributeControl>(i, "imageAttributeControl");
                            // Mono's file dialog opens in the last folder it saw, else on a Desktop that may not exist
                            ((OpenFileDialog)typeof(ImageAttributeControl).GetField("openFileDialog", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(control)).InitialDirectory = _mw.Root;
                            _mw.Answer<Form>(() => FormDriver.Find<Button>(control, "buttonChangeImage").PerformClick(),
                                d => Prices.PreisExcelImportTests.Choose(Prices.PreisExcelImportTests.FileDialogOf(d), chosen));
                            FormDriver.Find<Button>(i, "buttonOk").PerformClick();
                        });
                        _mw.Answer<Form>(() => FormDriver.Find<Button>(h, "buttonCancel").PerformClick(), q => Choose(q, DialogResult.No));
                    });
                    FormDriver.Find<Button>(f, "buttonOk").PerformClick();
                }
                finally
                {
                    if (!f.IsDisposed && f.Visible) f.Close();
                }
            });

            Assert.Equal(before, _mw.Dc.Config.HeaderFooter.LogoHeader.Source);
            Assert.Empty(_mw.Messages);
        }

        private static void Choose(Form question, DialogResult answer) =>
            FormDriver.All(question).OfType<Button>().Single(b => b.DialogResult == answer).PerformClick();
    }
}
