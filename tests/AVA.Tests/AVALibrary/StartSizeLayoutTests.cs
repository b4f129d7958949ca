/*
 * Opens windows and option panels at the size they start with and checks, through
 * AssertWhollyShown, that named controls lie whole inside each parent up to the window and that
 * buttons and labels fit their text. Each test takes the shared fixture's data control, gives it a
 * fresh project where the window needs one, builds the window and calls Shown so it loads and lays
 * out before any check. The LV option tests host the option control docked in a bare form of
 * exactly that control's size. One of them also inserts two groups of positions to check how a
 * stored restriction is shown.
 */
using AVA.Tests.LanbeVio.Core;
using AVALibrary.ExchangeUi.Options;
using AVALibrary.Misc;
using AVALibrary.PrintUi;
using AVALibrary.Selectors;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.FileOperations.Backup.BackupRestoreLogic;
using LanbeVio.Logics;
using Xunit;

namespace AVA.Tests.AVALibrary
{
    /// <summary>
    /// Windows shown at the size they start with: the controls a user needs lie whole inside every
    /// parent up to the window, and the buttons and labels show their whole text.
    /// </summary>
    [Collection(CoreFixture.Collection)]
    public class StartSizeLayoutTests : IDisposable
    {
        /// <summary>
        /// A fresh fixture for each test instance, released again by Dispose.
        /// </summary>
        private readonly CoreFixture _f = new();

        public void Dispose() => _f.Dispose();

        /// <summary>Shows the window and lets it load and lay out; no dialog is opened, so this returns.</summary>
        private static T Shown<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Find searches all nested controls, and Single fails unless exactly one of them has the
        /// name. The loop climbs from the control to the form, and at each step the whole bounds
        /// must lie in the parent's client area. For example, a button at (10, 200) sized 75 by 23
        /// in a panel 210 px high ends at 223 and fails. A button's caption, measured in its font,
        /// must be strictly narrower than the button, while a label's preferred width may equal its
        /// width.
        /// </summary>
        private static void AssertWhollyShown(Form form, string name)
        {
            var control = form.Controls.Find(name, true).Single();
            for (var c = control; c != form; c = c.Parent)
                Assert.True(c.Parent.ClientRectangle.Contains(c.Bounds), $"{name}: {c.Name} {c.Bounds} lies outside {c.Parent.Name} {c.Parent.ClientRectangle}");
            if (control is Button button)
                Assert.True(TextRenderer.MeasureText(button.Text, button.Font).Width < button.Width,
                    $"{name}: caption \"{button.Text}\" is wider than the button ({button.Width})");
            if (control is Label label)
                Assert.True(label.PreferredWidth <= label.Width,
                    $"{name}: text \"{label.Text}\" ({label.PreferredWidth}) is wider than the label ({label.Width})");
        }

        [Fact]
        public void TheSumSheetShowsItsReferenceLinesButton()
        {
            var dc = _f.Dc;
            dc.Project = new LvProjectData((LeistungsbuchCollection)null, true);
            // The sum sheet is given a project that already has a price mirror before the form is
            // built.
            dc.Project.Spiegel = new PreisSpiegel(dc.Project);
            using var form = Shown(new FormSpiegelSummenBlatt(dc, new DruckParamsPositionSpiegel(dc.Config.DpPosSpiegel)));
            AssertWhollyShown(form, "buttonStatReferenzlinien");
            AssertWhollyShown(form, "buttonOkay");
        }

        /// <summary>The general options of an LV export (type, variant, price source) in a window of their size.</summary>
        [Fact]
        public void TheLvOptionsShowTheirLabelsWhole()
        {
            var dc = _f.Dc;
            dc.Project = new LvProjectData((LeistungsbuchCollection)null, true);
            var ep = new ExportParamsLv(dc, dc.Project, dc.Config, DataExchangeFileFormat.A2063, dc.Project.LocalBieter) { LvType = LvType.Ausschreibung };
            var options = new LvGeneralOptions { Dock = DockStyle.Fill };
            // The window's client area is the option control's own size and the control fills it,
            // so the check sees the control at its start size.
            using var form = new Form { ClientSize = options.Size };
            form.Controls.Add(options);
            // The control is placed in the form before it is initialised and filled, and the form
            // is shown only after SetForm has loaded the export parameters.
            options.InitControl(dc, dc.Project, ep);
            options.SetForm(new AvaError("Optionen laden"));
            Shown(form);
            AssertWhollyShown(form, "labelType");
            AssertWhollyShown(form, "labelVariante");
            AssertWhollyShown(form, "labelPreisquelle");
        }

        /// <summary>
        /// The options opened with a stored restriction (group 02): the box is checked, the
        /// selector shows the group, and the stored group stays.
        /// </summary>
        [Fact]
        public void TheLvOptionsShowTheirStoredRestriction()
        {
            var dc = _f.Dc;
            dc.Project = new LvProjectData((LeistungsbuchCollection)null, true);
            var lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            lb.InitFreiFormuliert();
            // Points the system's text path at the fixture's folder before any position text is
            // made.
            dc.ConfigSys.PathTexts = _f.Root;
            var ae = new AvaError("LV");
            // Builds two groups, 01 and 02, each holding one position; the inserter reports into
            // ae, which is checked only after the window is shown.
            foreach (var lg in new[] { "01", "02" })
            {
                var pt = new Positionstext(lb, lg, "01", null, null, null, "01", null, true);
                pt.SetKurztext("Aushub");
                pt.SetEinheit(new EinheitClass("m3"));
                dc.Project.Zusatzpositionen.Add(pt);
                var lp = new LeistungsPosition(new PositionsIndexClass(pt));
                lp.UpdatePositionPerPositionstext(pt, 0);
                new LogicPos.PosInserter(dc, dc.Project, ae, null).InsertPositionByPosition(dc.Project, lp, true);
            }
            // Single needs the insertions to have left exactly one group position for 02; its
            // PosIndexWithoutLb becomes the restriction stored in the export parameters.
            var group = dc.Project.Positions.Cast<Position>().Single(p => p.Typ == PosTyp.Lg && p.Leistungsgruppe == "02").PosIndexWithoutLb;
            var ep = new ExportParamsLv(dc, dc.Project, dc.Config, DataExchangeFileFormat.A2063, dc.Project.LocalBieter) { LvType = LvType.Ausschreibung, PosRestrictionGroupIndex = group };
            var options = new LvGeneralOptions { Dock = DockStyle.Fill };
            using var form = new Form { ClientSize = options.Size };
            form.Controls.Add(options);
            options.InitControl(dc, dc.Project, ep);
            options.SetForm(ae);
            Shown(form);

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            // All four values are compared as one tuple; if the selector's choice is not a
            // Position, the last value is null and the comparison fails.
            var selector = (GroupSelector)form.Controls.Find("groupSelector", true).Single();
            // the selector on group 02 and usable: it offers the group before
            Assert.Equal((true, true, group, group), (((CheckBox)form.Controls.Find("checkBoxRestriction", true).Single()).Checked,
                form.Controls.Find("buttonPrevGroup", true).Single().Enabled, ep.PosRestrictionGroupIndex, (selector.SelectedPos as Position)?.PosIndexWithoutLb));
        }

        [Fact]
        public void TheBackupRestoreShowsItsButtonsWithTheirCaptions()
        {
            // Starts with an empty list of backup files, so the buttons must fit even when there
            // is nothing to restore.
            using var form = Shown(new FormBackupRestore(_f.Dc, new List<BackupFile>()));
            AssertWhollyShown(form, "buttonRestore");
            AssertWhollyShown(form, "buttonShowResults");
        }
    }
}
