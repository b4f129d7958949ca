using System.Windows.Forms;
using AVA.Tests.AVAUI.Mb;
using AVA.Tests.LanbeVio.Core;
using AVAUI.ImportExport;
using LanbeVio;
using AVALibrary.General;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.Config.Settings;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.Licensing;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using Xunit;

namespace AVA.Tests.LanbeVio.Exchange
{
    /// <summary>
    /// A GAEB LV read into a new project as the import form does it: the file's preview, OK, the
    /// GAEB dialog with all entries chosen and its structure step, then the project takes the LV.
    /// </summary>
    [Collection(CoreFixture.Collection)]
    public class GaebImportTests : IDisposable
    {
        private readonly CoreFixture _f = new();
        private readonly FormDriver _driver = new();
        private readonly LeistungsbuchCollection _lbs = Globals.LbDictionary;

        public void Dispose()
        {
            Globals.LbDictionary = _lbs;
            _driver.Dispose();
            _f.Dispose();
        }

        private DataControl NewDataControl()
        {
            var dc = new DataControl();
            dc.AccessControl = new AccessControlClass(dc, new AvaError("Lizenz"));
            dc.ConfigSys.PathTexts = _driver.Dir;
            dc.Project = new LvProjectData((LeistungsbuchCollection)null, true);
            return dc;
        }

        /// <summary>Two free positions of group 01.01 with long text, unit and quantity.</summary>
        private DataControl MakeLv()
        {
            var dc = NewDataControl();
            dc.Project.Kenndaten.LvCode = "LV1";
            dc.Project.Kenndaten.LvBezeichnung = "Rohbau";
            var lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            lb.InitFreiFormuliert();
            dc.Project.SelectedLb = lb;
            var ae = new AvaError("LV");
            foreach (var (nr, text, langtext, unit, qty) in new[] { ("01", "Beton liefern", "<p>Beton <b>C25/30</b> liefern</p>", "m3", 12.5m), ("02", "Schalung", "<p>Schalung für Fundamente</p>", "m2", 40m) })
            {
                var pt = new Positionstext(lb, "01", "01", null, null, null, nr, null, true);
                pt.SetKurztext(text);
                pt.SetLangtext(langtext);
                pt.SetEinheit(new EinheitClass(unit));
                dc.Project.Zusatzpositionen.Add(pt);
                var lp = new LeistungsPosition(new PositionsIndexClass(pt));
                lp.UpdatePositionPerPositionstext(pt, 0);
                new LogicPos.PosInserter(dc, dc.Project, ae, null).InsertPositionByPosition(dc.Project, lp, true);
                ((LeistungsPosition)dc.Project.Positions[lp.PosIndex]).Menge.SetMenge(MType.Input, qty);
            }
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            return dc;
        }

        private static IEnumerable<LeistungsPosition> Items(DataControl dc) =>
            dc.Project.Positions.Cast<Position>().OfType<LeistungsPosition>().Where(p => EinheitClass.IsSet(p.Einheit));

        [Fact]
        public void GaebXmlLvComesIntoANewProjectWithItsPositions()
        {
            var source = MakeLv();
            var path = Path.Combine(_driver.Dir, "lv.x83");
            var ae = new AvaError("LV-Export");
            var ep = new ExportParamsLv(source, source.Project, source.Config, DataExchangeFileFormat.GaebXml, source.Project.LocalBieter) { FilePath = path };
            LvExporter.ExportLv(source, LvExporter.ArrangeProjectForExport(source.AccessControl.ProgramMode, source.Project, source.Config, ep, ae), ep, ae);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());

            var dc = NewDataControl();
            dc.ConfigSys.PathPrices = Directory.CreateDirectory(Path.Combine(_driver.Dir, "Preise")).FullName;
            dc.Prt.InitPreistabellenManager(dc, new AvaError("Preise"), new AvaError("Preise laden"));
            Globals.LbDictionary = new LeistungsbuchCollection();
            FormLangtextView lt = null;
            var done = false;
            using var form = new FormLvImport(dc, ref lt, DataExchangeFileFormat.GaebXml, path);
            form.UpdateFormMain += (_, _) => done = true;
            form.Show();
            MainWindowWait(() => !form.IsLoading);
            _driver.Answer<FormGaebImport>(() =>
            {
                FormDriver.Find<AvaButton>(form, "buttonOK").PerformClick();
                MainWindowWait(() => done);
            }, gaeb => _driver.Answer<FormGaebImportStructure>(
                () => FormDriver.Find<AvaButton>(gaeb, "buttonOkay").PerformClick(),
                structure => FormDriver.All(structure).OfType<AvaButton>().Single(b => b.DialogResult == DialogResult.None).PerformClick()));

            Assert.Equal(new[] { "01.0101", "01.0102" }, Items(dc).Select(p => p.PrintPosNumber(false, "", false).Trim()));
            Assert.Equal(new[] { "Beton liefern", "Schalung" }, Items(dc).Select(p => p.Stichwort));
            Assert.Equal(new[] { "m³", "m²" }, Items(dc).Select(p => EinheitClass.ToString(p.Einheit, false)));
            Assert.Equal(new[] { 12.5m, 40m }, Items(dc).Select(p => p.Menge.GetSum(p.Einheit, dc.Config.Mro)));
            var first = Items(dc).First();
            Assert.Equal("<p>Beton <b>C25/30</b> liefern</p>", dc.Ptm.GetPositionstext(dc.Project, first, ae, false).GetLangtext(first.ContentId, ""));
        }

        private static void MainWindowWait(Func<bool> until) => AVAUI.MainWindow.WaitFor(until, 60);
    }
}
