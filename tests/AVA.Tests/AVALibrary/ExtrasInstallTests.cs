/*
 * Drives the main window's extras dialog through each install button and checks that what arrived
 * opens: the cover template, the text of two catalogues, the "Bauwerk" cost-group file and the
 * sample project. A second test checks the dialog's status text after one install and that it fits
 * inside its strip. The coordination program's dialog runs on a shared fixture: it installs its
 * templates and one is loaded back as a template.
 */
using AVA.Tests.AVAUI;
using AVA.Tests.AVAUI.Mb;
using AVA.Tests.Baukoordination;
using AVALibrary;
using AVALibrary.ExchangeUi;
using AVALibrary.Misc;
using Baukoordination.DataTypes;
using Baukoordination.FileOperations;
using DevExpress.XtraRichEdit;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using Xunit;

namespace AVA.Tests.AVALibrary
{
    /// <summary>
    /// The extras of Hilfe → "Extras installieren", as the main window opens the dialog: each
    /// installs the archive the program ships beside it, and what it brings opens in the program.
    /// </summary>
    public class ExtrasInstallTests : IDisposable
    {
        private readonly MainWindow _mw = new();
        // the cost-group file chosen process-wide; a later test's project would record this one's
        private readonly KostengruppenFile _kgFile = KostengruppenManager.SelectedKgFile;

        /// <summary>
        /// The first test selects another cost-group file; without restoring, it would stay
        /// selected for later tests in the process.
        /// </summary>
        public void Dispose()
        {
            _mw.Dispose();
            KostengruppenManager.RestoreKostengruppenFileSelection(_kgFile);
        }

        [Fact]
        public void EachExtraInstallsAndItsContentOpensInTheProgram()
        {
            // the archives did not ship: the first button ended in a DirectoryNotFoundException
            _mw.Show();
            var buttons = new[] { "buttonTemplatesDeckblattSchlusstext", "buttonLbHt", "buttonLbHb", "buttonKostengruppen", "buttonExampleProjects" };

            // Answer clicks the menu item and runs the callback on the dialog that opens; the
            // callback closes it so control returns to the test.
            _mw.Answer<FormExtrasInstall>(() => _mw.Click("menuHilfeExtrasInstallieren"), d =>
            {
                foreach (var button in buttons)
                    FormDriver.Find<Button>(d, button).PerformClick();
                d.Close();
            });

            Assert.Empty(_mw.Messages);
            // No progress window may be left open once the installs have finished.
            Assert.Empty(Application.OpenForms.OfType<LengthyOperation>());
            var sys = _mw.Dc.ConfigSys;
            using (var cover = new RichEditDocumentServer())
            {
                cover.LoadDocument(Path.Combine(sys.PathTemplates, "Deckblatt.docx"), DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
                Assert.StartsWith("Deckblatt", cover.Text);
            }
            foreach (var (number, text) in new[] { (LogicExtras.HtNumber, "Kupferrohr verlegen"), (LogicExtras.HbNumber, "Innenwand mauern") })
            {
                // Each catalogue is looked up by the extra's number; a null result from
                // GetPositionstextStamm makes the short text null and fails the comparison.
                var index = new TextIndexClass(Globals.LbDictionary[number], "01", "01", PosHerkunft.Standard, gPos: "01", ungeteiltePosition: true);
                Assert.Equal(text, _mw.Dc.Ptm.GetPositionstextStamm(index, new AvaError("LB"))?.GetKurztext());
            }
            // The manager is initialised against this window's data before SetKostengruppenFile
            // picks the installed file by name.
            KostengruppenManager.InitKostengruppenManager(_mw.Dc, new AvaError("KG"));
            Assert.True(KostengruppenManager.SetKostengruppenFile("Bauwerk", new AvaError("KG")));
            Assert.Equal("Mauerwerk", KostengruppenManager.SelectedKgFile.KgDictionary["12"].Bezeichnung);

            // the sample project, in the open dialog's tree of the projects folder
            _mw.Answer<FormProjectOpenDialog>(() => _mw.Click("menuProjektOpen"), d =>
            {
                var tree = FormDriver.Find<TreeView>(d, "ProjectTreeView");
                // Nodes are found by key: the sample project's name, then its Baumeister node.
                tree.SelectedNode = tree.Nodes[LogicExtras.MusterProjektName].Nodes["Baumeister"];
                FormDriver.Find<Button>(d, "buttonOK").PerformClick();
            });
            // WaitIdle lets the opening finish before messages and positions are checked.
            _mw.WaitIdle();

            Assert.Empty(_mw.Messages);
            // Only LeistungsPosition entries are compared, in project order, by keyword.
            Assert.Equal(new[] { "Baumeisterarbeiten", "Mauer- und Putzarbeiten", "Innenputz", "Mauerwerk Außenwand" }, _mw.Dc.Project.Positions.OfType<LeistungsPosition>().Select(p => p.Stichwort));
        }

        [Fact]
        public void AnInstallSaysSoInTheDialogsStatusLine()
        {
            // the empty label measured 0 px high, so its strip shrank to 5 px and the message showed as "…"
            _mw.Show();
            // The callback assigns this tuple, which is read after the dialog has closed.
            var (text, fits) = ("", false);
            _mw.Answer<FormExtrasInstall>(() => _mw.Click("menuHilfeExtrasInstallieren"), d =>
            {
                FormDriver.Find<Button>(d, "buttonKostengruppen").PerformClick();
                var label = FormDriver.Find<StatusStrip>(d, "statusStrip1").Items[0];
                (text, fits) = (label.Text, label.Owner.ClientRectangle.Contains(label.Bounds));
                d.Close();
            });

            Assert.Equal("Die Kostengruppen wurden installiert.", text);
            Assert.True(fits);
        }
    }

    /// <summary>The coordination program's extras dialog (Hilfe → Vorlagen aktualisieren): its templates.</summary>
    [Collection(SiGeFixture.Collection)]
    public class SiGeExtrasInstallTests(SiGeFixture f) : IDisposable
    {
        private readonly FormDriver _driver = new();

        public void Dispose() => _driver.Dispose();

        [Fact]
        public void TheCoordinationTemplateInstallsAndOpensAsTemplate()
        {
            // Points the template folder at Globals.PathSiGe, the folder from which the installed
            // template is loaded below.
            f.Dc.ConfigSys.PathSiGe = Globals.PathSiGe;
            using (var dialog = new FormExtrasInstall(f.Dc, FormExtrasInstall.FormMode.Einzelprogramm))
                _driver.Answer<FormExtrasInstall>(() => dialog.ShowDialog(), d =>
                {
                    FormDriver.Find<Button>(d, "buttonSiGeTemplates").PerformClick();
                    d.Close();
                });

            var template = new SiGeTemplate();
            var ae = new AvaError("SiGePlan-Vorlage laden");
            // The installed file is loaded into an empty SiGeTemplate; the error's text is the
            // failure message.
            Assert.True(new FileHandlerSiGe(f.Dc, f.NewPlan("Vorlagen")).LoadSiGeFile(new LoadFilePathSiGe(f.Dc, f.Dc.Project, null,
                Path.Combine(Globals.PathSiGe, "Vorlage.sgx"), new AvaStatusLabel(), new ToolStripProgressBar()), template, ae), ae.PrintToString());
            Assert.Empty(_driver.Messages);
            Assert.Equal(["Dacharbeiten", "Absturz", "Seitenschutz"], template.Positions.GetListBySortId().Select(s => s.Text));
        }
    }
}
