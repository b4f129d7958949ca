using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using AVA.Tests.AVAUI.Mb;
using AVA.Tests.LanbeVio.Core;
using AVALibrary.ExchangeUi;
using AVALibrary.Selectors;
using AVAUI.ImportExport;
using LanbeVio;
using AVALibrary.General;
using LanbeVio.DataTypes.Contact.Gaeb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.Config.Settings;
using LanbeVio.FileOperations.Dtr;
using GAEB = LanbeVio.FileOperations.Dtr.Gaeb.Def.GAEB;
using LanbeVio.Licensing;
using LanbeVio.AvaText;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using LanbeVio.UiControls;
using Xunit;

namespace AVA.Tests.LanbeVio.Exchange
{
    /// <summary>
    /// GAEB through the exchange forms: the LV written as the export form sets it up, and read
    /// into a new project as the import form does it (the file's preview, OK, the GAEB dialog with
    /// all entries chosen and its structure step).
    /// </summary>
    [Collection(CoreFixture.Collection)]
    public class GaebFormTests : IDisposable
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

        /// <summary>Two free positions of group 01.01 with long text, unit and quantity, and the GAEB bidder.</summary>
        private DataControl MakeLv()
        {
            var dc = NewDataControl();
            dc.Project.Kenndaten.LvCode = "LV1";
            dc.Project.Kenndaten.LvBezeichnung = "Rohbau";
            // the bidder, whom offer (X84) and contract (X86) name
            var bieter = dc.Project.Kenndaten.GaebData.Bieter;
            bieter.FirmenName = "Müller Bau GmbH";
            (bieter.Adressdaten.Strasse, bieter.Adressdaten.Postleitzahl, bieter.Adressdaten.Ort) = ("Hauptstraße 1", "1010", "Wien");
            // the client and the requisitioner of the GAEB contact dialogs
            var auftraggeber = dc.Project.Kenndaten.GaebData.Auftraggeber;
            auftraggeber.FirmenName = "Stadtwerke";
            (auftraggeber.Adressdaten.Strasse, auftraggeber.Adressdaten.Postleitzahl, auftraggeber.Adressdaten.Ort) = ("Ring 2", "1010", "Wien");
            var bedarfstraeger = new BedarfstraegerGaeb { BedarfstraegerId = "B-7", BedarfstraegerName = "Bauamt", FirmenName = "Stadt Wien" };
            (bedarfstraeger.Adressdaten.Strasse, bedarfstraeger.Adressdaten.Postleitzahl, bedarfstraeger.Adressdaten.Ort) = ("Ring 3", "1010", "Wien");
            dc.Project.Kenndaten.GaebData.Bedarfstraeger.Add(bedarfstraeger);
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

        /// <summary>The issue's LV: main group 01 Rohbau with the upper groups 01 Erdarbeiten and 02 Beton.</summary>
        private static readonly (string hg, string hgText, string og, string ogText, string nr, string text, string unit, decimal qty)[] Rohbau =
        [
            ("01", "Rohbau", "01", "Erdarbeiten", "01", "Aushub", "m3", 120.5m), ("01", "Rohbau", "01", "Erdarbeiten", "02", "Hinterfüllung", "m3", 45m),
            ("01", "Rohbau", "02", "Beton", "03", "Bodenplatte", "m3", 18.75m), ("01", "Rohbau", "02", "Beton", "04", "Wand", "m2", 64m)
        ];

        /// <summary>An LV of main and upper groups, each position a free position of group 01.01 with long text, unit and quantity.</summary>
        private DataControl MakeGroupedLv(params (string hg, string hgText, string og, string ogText, string nr, string text, string unit, decimal qty)[] rows)
        {
            var dc = NewDataControl();
            dc.Project.Kenndaten.LvCode = "LV2";
            dc.Project.Kenndaten.LvBezeichnung = "Rohbau";
            var lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            lb.InitFreiFormuliert();
            dc.Project.SelectedLb = lb;
            var ae = new AvaError("LV");
            foreach (var (hgNr, hgText, og, ogText, nr, text, unit, qty) in rows)
            {
                var hg = hgNr == null ? null : dc.Project.Hauptgruppen.GetHauptgruppeByNumber(hgNr);
                if (hg == null && hgNr != null)
                    dc.Project.Hauptgruppen.Add(hg = new Hauptgruppe(hgNr, hgText, false));
                var group = dc.Project.Obergruppen.GetObergruppeByNumber(og, hg);
                if (group == null)
                    dc.Project.Obergruppen.Add(group = new Obergruppe(og, ogText, lb, hg));
                var pt = new Positionstext(lb, "01", "01", null, null, null, nr, null, true);
                pt.SetKurztext(text);
                pt.SetLangtext("<p>" + text + " für die Baugrube</p>");
                pt.SetEinheit(new EinheitClass(unit));
                dc.Project.Zusatzpositionen.Add(pt);
                var lp = new LeistungsPosition(new PositionsIndexClass(pt)) { Hauptgruppe = hg, Obergruppe = group };
                lp.UpdatePositionPerPositionstext(pt, 0);
                new LogicPos.PosInserter(dc, dc.Project, ae, null).InsertPositionByPosition(dc.Project, lp, true);
                ((LeistungsPosition)dc.Project.Positions[lp.PosIndex]).Menge.SetMenge(MType.Input, qty);
            }
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            return dc;
        }

        private static IEnumerable<LeistungsPosition> Items(DataControl dc) =>
            dc.Project.Positions.Cast<Position>().OfType<LeistungsPosition>().Where(p => EinheitClass.IsSet(p.Einheit));

        /// <summary>
        /// The export form's choices as its check takes them over: LV-Art and the GAEB XML version
        /// of its options; the file is written with them as the form writes it.
        /// </summary>
        private string Export(DataControl source, LvType lvType, string version, string fileName, DataExchangeFileFormat format = DataExchangeFileFormat.GaebXml)
        {
            using var form = new FormLvExport(source, source.Project, format);
            var protocol = Check(form, lvType, version);
            Assert.True(protocol.EndsWith("Die Prüfung war erfolgreich." + Environment.NewLine), protocol);
            var ep = (ExportParamsLv)typeof(FormLvExport).GetField("_ep", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(form);
            ep.FilePath = Path.Combine(_driver.Dir, fileName);
            var ae = new AvaError("LV-Export");
            LvExporter.ExportLv(source, LvExporter.ArrangeProjectForExport(source.AccessControl.ProgramMode, source.Project, source.Config, ep, ae), ep, ae);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            return ep.FilePath;
        }

        /// <summary>The export form's check with the chosen LV-Art (and GAEB XML version): its protocol.</summary>
        private static string Check(FormLvExport form, LvType lvType, string version = null)
        {
            form.Show();
            FormDriver.All(form).OfType<ComboBoxLvType>().Single().Value = lvType;
            if (version != null)
            {
                var schema = FormDriver.Find<AvaComboBox>(form, "comboBoxSchema");
                schema.SelectedItem = schema.Items.Cast<GAEB.Schema.Version>().Single(v => v.ShortDisplay == version);
            }
            var check = FormDriver.All(form).OfType<AvaButton>().Single(b => b.Text == "Prüfen");
            check.PerformClick();
            MainWindowWait(() => check.Enabled);
            return ((TextBox)typeof(FormLvExport).GetField("_textBoxProtocol", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(form)).Text;
        }

        /// <summary>
        /// The export check holds what the GAEB writers would stop on: GAEB 90's ordinal number
        /// of at most nine digits (main and upper groups with LG, ULG and position take 11), and
        /// the bidder of an offer (X84).
        /// </summary>
        [Theory]
        [InlineData(DataExchangeFileFormat.Gaeb90, LvType.Ausschreibung, "Ordnungszahl zu lang 11!")]
        [InlineData(DataExchangeFileFormat.GaebXml, LvType.Angebot, "Der Bieter muss definiert sein um diesen LV-Typ zu exportieren")]
        public void GaebExportCheckFailsOnWhatTheWriterCannotWrite(DataExchangeFileFormat format, LvType lvType, string error)
        {
            var source = MakeGroupedLv(Rohbau);
            using var form = new FormLvExport(source, source.Project, format);

            var protocol = Check(form, lvType);

            Assert.Contains(error, protocol);
            Assert.EndsWith("Die Prüfung ist fehlgeschlagen." + Environment.NewLine, protocol);
        }

        /// <summary>
        /// A GAEB 90 export of an LV whose ordinal numbers fit writes its file, also without the
        /// LV code that GAEB 90 does not carry (an LV read from GAEB 90 has none).
        /// </summary>
        [Fact]
        public void Gaeb90ExportOfAnLvThatFitsWritesItsFile()
        {
            var source = MakeGroupedLv(Rohbau.Select(r => r with { hg = null }).ToArray());
            source.Project.Kenndaten.LvCode = "";

            var path = Export(source, LvType.Ausschreibung, null, "lv.d83", DataExchangeFileFormat.Gaeb90);

            Assert.Contains("Bodenplatte", File.ReadAllText(path, System.Text.Encoding.GetEncoding(850)));
        }

        /// <summary>
        /// The file read as the import form does it, into a new project or into the open one: the
        /// file's preview, OK, the GAEB dialog with all entries chosen and its structure step.
        /// True when the GAEB dialog's Okay lay on the screen.
        /// </summary>
        private bool Import(DataControl dc, DataExchangeFileFormat format, string path, bool insert = false)
        {
            dc.ConfigSys.PathPrices = Directory.CreateDirectory(Path.Combine(_driver.Dir, "Preise")).FullName;
            dc.Prt.InitPreistabellenManager(dc, new AvaError("Preise"), new AvaError("Preise laden"));
            Globals.LbDictionary = new LeistungsbuchCollection();
            FormLangtextView lt = null;
            var done = false;
            var okayOnScreen = false;
            using var form = new FormLvImport(dc, ref lt, format, path);
            form.UpdateFormMain += (_, _) => done = true;
            form.Show();
            MainWindowWait(() => !form.IsLoading);
            // the LV data, as a new project or into the open one
            FormDriver.Find<CheckBox>(form, "checkBoxImportProject").Checked = true;
            FormDriver.Find<RadioButton>(form, "radioButtonInsertInExistingProject").Checked = insert;
            _driver.Answer<FormGaebImport>(() =>
            {
                FormDriver.Find<AvaButton>(form, "buttonOK").PerformClick();
                MainWindowWait(() => done);
            }, gaeb => _driver.Answer<FormGaebImportStructure>(() =>
            {
                var okay = FormDriver.Find<AvaButton>(gaeb, "buttonOkay");
                okayOnScreen = FormDriver.OnScreen(okay) && Screen.FromControl(gaeb).WorkingArea.Contains(okay.RectangleToScreen(okay.ClientRectangle));
                okay.PerformClick();
            }, structure => FormDriver.All(structure).OfType<AvaButton>().Single(b => b.DialogResult == DialogResult.None).PerformClick()));
            return okayOnScreen;
        }

        /// <summary>The rows of the LV: number, short text and, for a position, its quantity.</summary>
        private static IEnumerable<string> Rows(DataControl dc) =>
            dc.Project.Positions.Cast<Position>().Select(p => $"{p.PrintPosNumber(false, "", false).Trim()} {p.Stichwort} {(EinheitClass.IsSet(p.Einheit) ? p.Menge.GetSum(p.Einheit, dc.Config.Mro).ToString("0.###") : "")}").OrderBy(r => r);

        /// <summary>
        /// An LV of main and upper groups (GAEB 90, whose ordinal numbers hold nine digits, with
        /// upper groups only) read into a new project and into one with groups of its own: the
        /// file's groups and positions are built, beside the project's own; the GAEB dialog's
        /// Okay lies on the 1280 px screen.
        /// </summary>
        [Theory]
        [InlineData(DataExchangeFileFormat.GaebXml, "3.3", "lv.x83", false)]
        [InlineData(DataExchangeFileFormat.GaebXml, "3.3", "lv.x83", true)]
        [InlineData(DataExchangeFileFormat.Gaeb2000, null, "lv.p83", true)]
        [InlineData(DataExchangeFileFormat.Gaeb90, null, "lv.d83", false)]
        [InlineData(DataExchangeFileFormat.Gaeb90, null, "lv.d83", true)]
        public void GaebLvWithGroupsComesIntoTheProjectWithItsGroups(DataExchangeFileFormat format, string version, string fileName, bool insert)
        {
            var upperGroupsOnly = format == DataExchangeFileFormat.Gaeb90;
            var source = MakeGroupedLv(Rohbau.Select(r => upperGroupsOnly ? r with { hg = null } : r).ToArray());
            var path = Export(source, LvType.Ausschreibung, version, fileName, format);
            var dc = insert ? MakeGroupedLv((upperGroupsOnly ? null : "02", "Ausbau", "03", "Putz", "05", "Innenputz", "m2", 80m)) : NewDataControl();
            var own = Rows(dc).ToList();

            Assert.True(Import(dc, format, path, insert));

            Assert.Equal(Rows(source).Concat(own).OrderBy(r => r), Rows(dc));
            Assert.Contains(upperGroupsOnly ? "02 Beton " : "01.02 Beton ", Rows(dc));
        }

        [Theory]
        [InlineData(LvType.Entwurf, "81")]
        [InlineData(LvType.Ausschreibung, "83")]
        [InlineData(LvType.Angebot, "84")]
        [InlineData(LvType.Vertrag, "86")]
        public void GaebXmlExportWritesThePhaseOfTheLvArtInTheChosenVersion(LvType lvType, string phase)
        {
            var path = Export(MakeLv(), lvType, "3.2", "lv.x" + phase);

            var root = XDocument.Load(path).Root;
            XNamespace gaeb = $"http://www.gaeb.de/GAEB_DA_XML/DA{phase}/3.2";
            Assert.Equal(gaeb + "GAEB", root.Name);
            Assert.Equal(phase, root.Element(gaeb + "Award").Element(gaeb + "DP").Value);
        }

        /// <summary>
        /// The three GAEB readers: XML, GAEB 2000 and GAEB 90, with the client of the GAEB contact
        /// dialogs, and the requisitioner where the format has one (GAEB 90 has none).
        /// </summary>
        [Theory]
        [InlineData(DataExchangeFileFormat.GaebXml, "3.3", "lv.x83", true)]
        [InlineData(DataExchangeFileFormat.Gaeb2000, null, "lv.p83", true)]
        [InlineData(DataExchangeFileFormat.Gaeb90, null, "lv.d83", false)]
        public void GaebLvComesIntoANewProjectWithItsPositions(DataExchangeFileFormat format, string version, string fileName, bool requisitioner)
        {
            var path = Export(MakeLv(), LvType.Ausschreibung, version, fileName, format);
            var ae = new AvaError("LV-Import");

            var dc = NewDataControl();
            Import(dc, format, path);

            Assert.Equal(new[] { "01.0101", "01.0102" }, Items(dc).Select(p => p.PrintPosNumber(false, "", false).Trim()));
            Assert.Equal(new[] { "Beton liefern", "Schalung" }, Items(dc).Select(p => p.Stichwort));
            Assert.Equal(new[] { "m³", "m²" }, Items(dc).Select(p => EinheitClass.ToString(p.Einheit, false)));
            Assert.Equal(new[] { 12.5m, 40m }, Items(dc).Select(p => p.Menge.GetSum(p.Einheit, dc.Config.Mro)));
            var gaebData = dc.Project.Kenndaten.GaebData;
            // the LV's code and designation (GAEB 90 carries no code)
            Assert.Equal((format == DataExchangeFileFormat.Gaeb90 ? "" : "LV1", "Rohbau"), (gaebData.LvName, gaebData.LvBezeichnung));
            Assert.Equal("Stadtwerke", gaebData.Auftraggeber.FirmenName);
            Assert.Equal(requisitioner ? ["B-7 Bauamt"] : [], gaebData.Bedarfstraeger.Select(b => b.BedarfstraegerId + " " + b.BedarfstraegerName));
            var first = Items(dc).First();
            // GAEB 90 carries plain text only
            Assert.Equal("Beton C25/30 liefern", Global.InternalToPlainText(dc.Ptm.GetPositionstext(dc.Project, first, ae, false).GetLangtext(first.ContentId, ""), new ParseParams(null, ae)).Trim());
        }

        /// <summary>
        /// An offer (X84) read into a new project: the bidder it names comes into the project's
        /// GAEB data.
        /// </summary>
        [Fact]
        public void GaebOfferBringsItsBidderIntoTheNewProject()
        {
            var source = MakeLv();
            source.Project.Kenndaten.GaebData.Bieter.DvNumber = "4711";
            var path = Export(source, LvType.Angebot, "3.3", "lv.x84");

            var dc = NewDataControl();
            Import(dc, DataExchangeFileFormat.GaebXml, path);

            var bieter = dc.Project.Kenndaten.GaebData.Bieter;
            Assert.Equal(("Müller Bau GmbH", "4711", "Wien"), (bieter.FirmenName, bieter.DvNumber, bieter.Adressdaten.Ort));
        }

        /// <summary>
        /// The import form's preview of a GAEB XML file: its content ('Inhalt'), one line per
        /// finding, shows several lines at once, also after the LV data are unticked (which shows
        /// the preview again).
        /// </summary>
        [Fact]
        public void GaebXmlPreviewShowsItsContentLines()
        {
            var path = Export(MakeLv(), LvType.Ausschreibung, "3.3", "lv.x83");
            FormLangtextView lt = null;
            using var form = new FormLvImport(NewDataControl(), ref lt, DataExchangeFileFormat.GaebXml, path);
            form.Show();
            MainWindowWait(() => !form.IsLoading);
            FormDriver.Find<CheckBox>(form, "checkBoxImportProject").Checked = false;
            Application.DoEvents();

            var content = FormDriver.Find<AbisTextBox>(form, "textBoxContent");
            Assert.True(content.ClientSize.Height >= 5 * content.Font.Height, $"{content.ClientSize.Height} px for {content.Lines.Length} lines");
        }

        private static void MainWindowWait(Func<bool> until) => AVAUI.MainWindow.WaitFor(until, 60);
    }
}
