/*
 * Drives the GAEB requisitioner and bidder dialogs through their controls and checks what each
 * leaves in the ProjektInfoGaeb it was given. Every test builds that info with no LvKenndaten,
 * shows the form with the shared fixture's data control, types into its boxes and confirms. It
 * then reads the stored contact back from the info.
 */
using AVA.Tests.AVAUI.Mb;
using AVA.Tests.LanbeVio.Core;
using AVALibrary.ExchangeUi.SubForms;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Kenndaten.Gaeb;
using Xunit;

namespace AVA.Tests.AVALibrary
{
    /// <summary>The GAEB requisitioner and bidder dialogs of the project data: OK writes the edited contact back.</summary>
    [Collection(CoreFixture.Collection)]
    public class GaebContactDialogTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own fixture, which
        /// Dispose releases; the collection attribute keeps these tests from running alongside the
        /// others of that collection.
        /// </summary>
        private readonly CoreFixture _f = new();

        public void Dispose() => _f.Dispose();

        [Fact]
        public void AcceptedRequisitionerTakesThePlaceOfTheFirst()
        {
            var info = new ProjektInfoGaeb((LvKenndaten)null);
            using var form = new FormGaebBedarfstraeger(_f.Dc, info);
            form.Show();
            // Takes the text boxes of the form's first control in their order in its control
            // collection: the first receives the ID, the second the name.
            var fields = form.Controls[0].Controls.OfType<TextBox>().ToList();
            fields[0].Text = "B-7";
            fields[1].Text = "Stadtwerke";

            // The dialog result is set to OK before Close, as an accepted dialog would have it;
            // the stored requisitioner is read only after the form has closed.
            form.DialogResult = DialogResult.OK;
            form.Close();

            var stored = Assert.Single(info.Bedarfstraeger);
            Assert.Equal(("B-7", "Stadtwerke"), (stored.BedarfstraegerId, stored.BedarfstraegerName));
        }

        [Fact]
        public void TheBidderIsEnteredThroughTheOkayButtonOnScreen()
        {
            // the action bar's row was 0 px high: Okay and Abbrechen were never on screen
            var info = new ProjektInfoGaeb((LvKenndaten)null);
            using var form = new FormGaebBieter(_f.Dc, info);
            form.Show();
            // Lets the form load and lay out before the Okay button's position on screen is
            // checked.
            Application.DoEvents();
            var ok = FormDriver.Find<Button>(form, "buttonOk");
            Assert.True(FormDriver.OnScreen(ok));
            FormDriver.Find<TextBox>(form, "textBoxName").Text = "Bau GmbH";

            ok.PerformClick();

            // Either a disposed or a hidden dialog counts as closed by the click.
            Assert.True(form.IsDisposed || !form.Visible);
            Assert.Equal("Bau GmbH", info.Bieter.FirmenName);
        }

        [Fact]
        public void ContactPersonTypedAsFirstNameAndSurnameReplacesBoth()
        {
            var info = new ProjektInfoGaeb((LvKenndaten)null);
            info.Bieter.FirmenName = "Bau GmbH";
            info.Bieter.Vorname = "Erika";
            info.Bieter.Nachname = "Muster";
            using var form = new FormGaebBieter(_f.Dc, info);
            form.Show();
            Application.DoEvents();
            // A single box holds the contact person: typed "Max Huber" must end up as first name
            // Max and surname Huber, replacing the preset Erika and Muster.
            FormDriver.Find<TextBox>(form, "textBoxAnsprechpartner").Text = "Max Huber";

            FormDriver.Find<Button>(form, "buttonOk").PerformClick();

            Assert.Equal(("Max", "Huber"), (info.Bieter.Vorname, info.Bieter.Nachname));
        }
    }
}
