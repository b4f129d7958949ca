using System.Windows.Forms;
using LanbeVio;
using AVALibrary.General;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis.Spiegel;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.Licensing;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Pos.Enums;
using AVA.Tests.LanbeVio.Core;
using LanbeVio.UiControls;
using AVAUI.ImportExport;
using AVALibrary.ExchangeUi;
using AVAUI.Spiegel;
using Xunit;

namespace AVA.Tests.AVAUI.Prices
{
    /// <summary>
    /// Jobs of the price, price-comparison and exchange menus, through the forms' own code. The
    /// import and the price comparison use the program's process-wide folders, so these tests
    /// run with the others that do, one after another.
    /// </summary>
    [Collection(CoreFixture.Collection)]
    public class PricesTests : IDisposable
    {
        private readonly CoreFixture _f = new();

        public void Dispose() => _f.Dispose();

        private static DataControl NewDataControl()
        {
            var dc = new DataControl();
            // The protection stand-in refuses, so the program runs as the demo version.
            dc.AccessControl = new AccessControlClass(dc, new AvaError("Lizenz"));
            return dc;
        }

        private static Positionstext FreeText(string lg, string pos, string langtext)
        {
            var lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            lb.InitFreiFormuliert();
            var pt = new Positionstext(lb, lg, "01", null, null, null, pos, null, true);
            pt.SetKurztext("Text " + pos);
            pt.SetLangtext(langtext);
            return pt;
        }

        private static Position NewPosition(string lg, string pos) =>
            new LeistungsPosition(new PositionsIndexClass(FreeText(lg, pos, "")));

        /// <summary>
        /// Check sums: committing the form's rows replaces the variant's group sums, a row set to
        /// zero drops its sum, and the totals of the LV stay.
        /// </summary>
        [Fact]
        public void CheckSumsCommitReplacesGroupSumsAndKeepsTotals()
        {
            var posA = NewPosition("01", "01");
            var posB = NewPosition("02", "01");
            var kontrollpreise = new KontrollpreisCollection
            {
                new Kontrollpreis(posA, Kontrollpreis.SumType.GroupSum, 100m),
                new Kontrollpreis(posB, Kontrollpreis.SumType.GroupSum, 50m),
                new Kontrollpreis(null, Kontrollpreis.SumType.TotalSumWithTax, 500m)
            };
            var rows = new SortedDictionary<string, FormKontrollsummenData>
            {
                [posA.PosIndex] = new(posA, null, null, new Kontrollpreis(posA, Kontrollpreis.SumType.GroupSum, 120m)),
                [posB.PosIndex] = new(posB, null, null, new Kontrollpreis(posB, Kontrollpreis.SumType.GroupSum, 0m))
            };

            FormKontrollsummenData.CommitKontrollpreise(rows, kontrollpreise, null);

            var groupSums = kontrollpreise.Where(kp => kp.Type == Kontrollpreis.SumType.GroupSum).ToList();
            Assert.Single(groupSums);
            Assert.Same(posA, groupSums[0].ParentPos);
            Assert.Equal(120m, groupSums[0].Value);
            Assert.Equal(500m, kontrollpreise.Single(kp => kp.Type == Kontrollpreis.SumType.TotalSumWithTax).Value);
        }

        /// <summary>
        /// GAEB import: the structure step's OK drops from the document every entry that was not
        /// chosen, nested ones included, so the import reads only the chosen ones.
        /// </summary>
        [Fact]
        public void GaebStructureStepDropsEntriesNotChosen()
        {
            var item1 = new Item { id = "I1", rnopart = "01" };
            var item2 = new Item { id = "I2", rnopart = "02" };
            var item3 = new Item { id = "I3", rnopart = "03" };
            var ctgy = new BoQCtgy { id = "C1", rnopart = "01", boqbody = new BoQBody { listObj = [item1, item2] } };
            var gaeb = new GAEB { award = new Award { boq = new BoQ { boqinfo = new BoQInfo(), boqbody = new BoQBody { listObj = [ctgy, item3] } } } };
            var chosen = new GaebUiItemCollection([
                new GaebUiItem { HexId = "C1", SortOrder = 1, Type = UiItemType.BoQCtgy },
                new GaebUiItem { HexId = "I1", SortOrder = 2, Type = UiItemType.Item }
            ]);
            var dc = NewDataControl();

            using var form = new FormGaebImportStructure(dc, new LvProjectData((LeistungsbuchCollection)null, true), chosen, gaeb, false);
            form.Show();
            var ok = AllControls(form).OfType<AvaButton>().Single(b => b.DialogResult == DialogResult.None);
            ok.PerformClick();

            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal([ctgy], gaeb.award.boq.boqbody.listObj);
            Assert.Equal([item1], ctgy.boqbody.listObj);
        }

        /// <summary>
        /// Text-book export to the A2063 schema of 2009: the texts handed to the export name no
        /// parameter in their gaps, while the book's own texts keep them.
        /// </summary>
        [Fact]
        public void TextBookExport2009DropsParameterReferences()
        {
            var pt = FreeText("01", "01", "<p>Dicke <al kennung=\"D1\">20</al> cm</p>");
            var texts = new PositionstextCollection { pt };

            var converted = ConvertUtils.ConvertA2063LbContentInto2009Schema(texts);

            string langtext = converted.Single().GetLangtext();
            Assert.DoesNotContain("kennung", langtext);
            Assert.Contains("<al>20</al>", langtext);
            Assert.Contains("kennung=\"D1\"", pt.GetLangtext());
        }

        /// <summary>
        /// Points entry: the active bidders get their suitability and the scores of the entered
        /// award criteria, and an entry for the price criterion; neither inactive nor virtual
        /// bidders are listed.
        /// </summary>
        [Fact]
        public void PointsEntryWritesActiveBiddersPoints()
        {
            var vb = new Vergabebestimmungen();
            var eignung = new Eignungskriterium("01", "Referenzen");
            var preis = new ZuschlagsKriterium("01", "Preis", 60m, 0m, 100m);
            preis.PointSource.Type = PunkteSource.PunkteSourceType.Preis;
            var qualitaet = new ZuschlagsKriterium("02", "Qualität", 40m, 0m, 10m);
            qualitaet.PointSource.Type = PunkteSource.PunkteSourceType.Custom;
            vb.Eignungskriterien.Add(eignung);
            vb.Zuschlagskriterien.Add(preis);
            vb.Zuschlagskriterien.Add(qualitaet);
            var dc = NewDataControl();
            dc.Project = new LvProjectData((LeistungsbuchCollection)null, true);
            var ps = new PreisSpiegel(dc.Project);
            var active = new BieterSpiegel { BieterNumber = 1, IsActive = true };
            var inactive = new BieterSpiegel { BieterNumber = 2, IsActive = false };
            ps.BieterDictionary.Add(1, active);
            ps.BieterDictionary.Add(2, inactive);
            ps.EnsureVirtualBieters(true, false);

            using var form = new FormKriterienPunkteEingabe(dc, ps, vb);
            var grids = AllControls(form).OfType<DataGridView>().ToList();
            Assert.Equal(1, grids[0].Rows.Count);
            Assert.Equal(2, grids[1].Columns.Count);
            grids[0].Rows[0].Cells[1].Value = true;
            grids[1].Rows[0].Cells[1].Value = 7.5m;
            form.SaveForm();

            Assert.True(((KriteriumPunkteEignung)active.Eignungskriterien["01"]).Value);
            Assert.Equal(7.5m, ((KriteriumPunkteZuschlag)active.Zuschlagskriterien["02"]).ScoreValue);
            Assert.True(active.Zuschlagskriterien.Contains("01"));
            Assert.Equal(0, inactive.Eignungskriterien.Count);
            Assert.Equal(0, ps.BieterDictionary[BieterSpiegel.VirtualMinNumber].Zuschlagskriterien.Count);
        }

        /// <summary>
        /// LV import through FormLvImport: an ÖNORM A2063 LV is read into an empty project as
        /// the form does it (loading, analysis, OK), checked by the export form and written again.
        /// </summary>
        [Fact]
        public void LvImportThenExport()
        {
            // The forms' awaits continue on this thread, as on the program's UI thread. Mono's
            // WindowsFormsSynchronizationContext posts to the thread that made the process's
            // first control, which in a test run is any test's thread, so this thread gets its
            // own context, and controls made here don't replace it (AutoInstall is process-wide
            // under Mono; this class's collection runs alone).
            var autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
            var previousContext = SynchronizationContext.Current;
            WindowsFormsSynchronizationContext.AutoInstall = false;
            var context = new MainWindow.ThreadContext();
            SynchronizationContext.SetSynchronizationContext(context);
            var dir = Path.Combine(_f.Root, "lv");
            Directory.CreateDirectory(dir);
            // The start reads the text books of the text folder, an empty one here; books other
            // tests' imports left behind would make the import ask where the texts go.
            var lbs = Globals.LbDictionary;
            Globals.LbDictionary = new LeistungsbuchCollection();
            try
            {
                Globals.PathTexts = dir;
                var source = NewDataControl();
                source.ConfigSys.PathTexts = dir;
                source.Project = new LvProjectData((LeistungsbuchCollection)null, true);
                source.Project.Kenndaten.LvCode = "LV1";
                source.Project.Kenndaten.LvBezeichnung = "Rohbau";
                source.Project.Kenndaten.Vorhaben = "Neubau";
                var pt = FreeText("01", "01", "<p>Beton liefern</p>");
                pt.SetKurztext("Beton liefern");
                pt.SetEinheit(new EinheitClass("m3"));
                source.Project.Zusatzpositionen.Add(pt);
                var lp = new LeistungsPosition(new PositionsIndexClass(pt));
                lp.UpdatePositionPerPositionstext(pt, 0);
                var ae = new AvaError("LV");
                new LogicPos.PosInserter(source, source.Project, ae, null).InsertPositionByPosition(source.Project, lp, true);
                var file = Path.Combine(dir, "lv.onlv");
                var ep = new ExportParamsLv(source, source.Project, source.Config, DataExchangeFileFormat.A2063, source.Project.LocalBieter) { FilePath = file };
                LvExporter.ExportLv(source, LvExporter.ArrangeProjectForExport(source.AccessControl.ProgramMode, source.Project, source.Config, ep, ae), ep, ae);
                Assert.True(ae.IsSuccessful(false));

                var dc = NewDataControl();
                dc.ConfigSys.PathTexts = dir;
                dc.ConfigSys.PathPrices = Path.Combine(dir, "Preise");
                Directory.CreateDirectory(dc.ConfigSys.PathPrices);
                // The start reads the price tables before a project is opened.
                dc.Prt.InitPreistabellenManager(dc, new AvaError("Preise"), new AvaError("Preise laden"));
                dc.Project = new LvProjectData((LeistungsbuchCollection)null, true);
                FormLangtextView lt = null;
                var done = false;
                using var form = new FormLvImport(dc, ref lt, DataExchangeFileFormat.A2063, file);
                form.UpdateFormMain += (_, _) => done = true;
                form.Show();
                Pump(() => !form.IsLoading);
                ((AvaButton)form.Controls.Find("buttonOK", true).Single()).PerformClick();
                Pump(() => done);

                var imported = Assert.Single(dc.Project.Positions.Cast<Position>().OfType<LeistungsPosition>().Where(p => EinheitClass.IsSet(p.Einheit)));
                Assert.Equal("Beton liefern", imported.Stichwort);

                // The export form checks the imported LV first (its first button press), then
                // writes it as its export step does.
                using var export = new FormLvExport(dc, dc.Project, DataExchangeFileFormat.A2063);
                export.Show();
                var buttonExport = AllControls(export).OfType<AvaButton>().Single(b => b.Text == "Prüfen");
                buttonExport.PerformClick();
                Pump(() => buttonExport.Text == "Exportieren...");
                var again = Path.Combine(dir, "again.onlv");
                var epAgain = new ExportParamsLv(dc, dc.Project, dc.Config, DataExchangeFileFormat.A2063, dc.Project.LocalBieter) { FilePath = again };
                var aeAgain = new AvaError("LV-Export");
                LvExporter.ExportLv(dc, LvExporter.ArrangeProjectForExport(dc.AccessControl.ProgramMode, dc.Project, dc.Config, epAgain, aeAgain), epAgain, aeAgain);
                Assert.True(aeAgain.IsSuccessful(true));
                Assert.Contains("<stichwort>Beton liefern</stichwort>", File.ReadAllText(again));
            }
            finally
            {
                Globals.LbDictionary = lbs;
                SynchronizationContext.SetSynchronizationContext(previousContext);
                WindowsFormsSynchronizationContext.AutoInstall = autoInstall;
                context.Dispose();
            }
        }

        /// <summary>
        /// Merging price tables: a price the target table lacks is added, one it has stays unless
        /// replacing was chosen, and then the source's price takes its place.
        /// </summary>
        [Fact]
        public void PriceTableMergeAddsMissingPricesAndReplacesOnlyWhenChosen()
        {
            var ptA = FreeText("01", "01", "");
            var ptB = FreeText("01", "02", "");
            KalkulierterPreis Preis(Positionstext pt, decimal value) => new(new PreisClass(value), pt);
            var target = new PreistabelleCalc(_f.Root, "Ziel");
            target.PreisDictionary.Add(Preis(ptA, 10m));
            var source = new PreistabelleCalc(_f.Root, "Quelle");
            source.PreisDictionary.Add(Preis(ptA, 12m));
            source.PreisDictionary.Add(Preis(ptB, 5m));
            var ae = new AvaError("Preistabellen zusammenführen");
            var merge = new LogicMergePreistabelle(target, source, ae);

            Assert.Equal(1, merge.MergePreistabelleKalk(target.PreisDictionary, false));
            Assert.Equal(10m, target.PreisDictionary[ptA.Index].Gesamtpreis);
            Assert.Equal(5m, target.PreisDictionary[ptB.Index].Gesamtpreis);

            Assert.Equal(2, merge.MergePreistabelleKalk(target.PreisDictionary, true));
            Assert.Equal(12m, target.PreisDictionary[ptA.Index].Gesamtpreis);
            Assert.NotSame(source.PreisDictionary[ptA.Index], target.PreisDictionary[ptA.Index]);
            Assert.True(ae.IsSuccessful(true));
        }

        /// <summary>
        /// Price comparison with the virtual minimum-price bidder: it offers each position at the
        /// lowest price any bidder gave and so ranks first, while the best bidder stays the
        /// cheapest real one.
        /// </summary>
        [Fact]
        public void RankingPutsTheVirtualMinimumBidderBeforeTheRealOnes()
        {
            var p = CalculationTests.MakeLv(_f);
            var lps = p.Positions.OfType<LeistungsPosition>().Where(lp => lp.Typ == PosTyp.UngeteiltePosition).ToList();
            var b1 = new BieterSpiegel(p.LocalBieter, 1, p.Positions, false);   // 10 m3 at 20, 4 m3 at 50: 400
            var b2 = new BieterSpiegel(p.LocalBieter, 2, p.Positions, false);
            b2.ProjectPreise[lps[0].PosIndex].SetPreisanteil(1, 15m);
            b2.ProjectPreise[lps[1].PosIndex].SetPreisanteil(1, 60m);            // 150 + 240: 390
            p.Spiegel = new PreisSpiegel(p);
            p.Spiegel.BieterDictionary[1] = b1;
            p.Spiegel.BieterDictionary[2] = b2;
            p.Spiegel.EnsureVirtualBieters(true, false);
            var ae = new AvaError("Preisspiegel");

            var cs = new CalculatedSpiegel(p.Varianten);
            cs.CalculateSpiegel(_f.Dc, p, new SettingsCalculation(_f.Dc.Config.Taxes, _f.Dc.Config.Mro, _f.Dc.Config.Currency), ae);

            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            Assert.Equal([BieterSpiegel.VirtualMinNumber, 2, 1], cs.GetListOfActiveBieter(null, 10).Select(b => b.BieterNumber));
            var csv = cs.GetCalculatedSpiegelVariante(null);
            Assert.Equal(350m, csv.Zusammenstellung[BieterSpiegel.VirtualMinNumber].AngebotspreisNetto.Gesamtpreis);
            Assert.Equal(2, csv.BestBieter);
        }

        private static void Pump(Func<bool> until)
        {
            var end = DateTime.Now.AddSeconds(30);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(until());
        }

        /// <summary>
        /// A price table copied under a new name in "Preistabellen verwalten": the copy is the
        /// selected row, so the details below it are the copy's.
        /// </summary>
        [Fact]
        public void PriceTableCopiedUnderANewNameIsTheSelectedOne()
        {
            using var driver = new AVAUI.Mb.FormDriver();
            var dc = driver.MakeLv();
            dc.ConfigSys.PathPrices = Path.Combine(driver.Dir, "Preise");
            Directory.CreateDirectory(dc.ConfigSys.PathPrices);
            dc.Prt.InitPreistabellenManager(dc, new AvaError("Preise"), new AvaError("Preise laden"));
            var table = (PreistabelleCalc)dc.Prt.GetPreistabelle("Preise 2026", Preistabelle.Type.KalkuliertePreise, true);
            Assert.True(dc.Prt.SavePreisTable(table, new KalkulierterPreisCollection()), dc.Prt.Ae.PrintToString());
            string selected = null;

            driver.Answer<global::AVALibrary.PreistabelleUi.FormPreistabelle>(() =>
            {
                using var form = new global::AVALibrary.PreistabelleUi.FormPreistabelle(dc, table);
                form.ShowDialog();
            }, f =>
            {
                // the copy button is enabled once the folder is found writable
                var copy = AVAUI.Mb.FormDriver.Find<Button>(f, "ButtonCopy");
                MainWindow.WaitFor(() => copy.Enabled, 10, "for the copy button");
                driver.Answer<FormCopy>(copy.PerformClick, c =>
                {
                    AllControls(c).OfType<TextBox>().Single().Text = "Zweite Preise";
                    AllControls(c).OfType<Button>().Single(b => b.DialogResult == DialogResult.OK).PerformClick();
                });
                selected = AVAUI.Mb.FormDriver.Find<global::LanbeVio.UiControls.DataGrid.AvaDataGridView>(f, "DataGridView").SelectedIndex;
                AVAUI.Mb.FormDriver.Find<Button>(f, "buttonCancel").PerformClick();
            });

            Assert.Equal("ZWEITE PREISE", selected);
        }

        /// <summary>
        /// The history of an estimated price, fixed by hand at 12.50 + 7.50 in two shares and opened
        /// for unit prices: 30 typed as the unit price and Okay keep 30 as the price.
        /// </summary>
        [Fact]
        public void FixedPriceOfTwoSharesTypedAsUnitPriceIsKept()
        {
            using var driver = new AVAUI.Mb.FormDriver();
            var history = new PreisHistoryCollection();
            var manual = history.CreateManualInputItem(new PreisIndex());
            manual.Active = true;
            manual.Preis.SetPreisanteil(1, 12.5m);
            manual.Preis.SetPreisanteil(2, 7.5m);

            driver.Answer<global::AVALibrary.PreistabelleUi.FormPreisHistory>(() =>
            {
                using var form = new global::AVALibrary.PreistabelleUi.FormPreisHistory(NewDataControl(), new PreistabelleEst(driver.Dir, "Schätzpreise"),
                    history, PreisanteileMode.KeinePreisanteile, "01: Beton");
                form.ShowDialog();
            }, f =>
            {
                var price = f.Controls.Find("textBoxPa1", true).OfType<AbisPriceTextBox>().Single();
                var okay = AVAUI.Mb.FormDriver.Find<Button>(f, "buttonOkay");
                price.Focus();
                price.SelectAll();
                price.SelectedText = "30";
                okay.Focus();
                okay.PerformClick();
            });

            Assert.Equal(30m, history.Single(h => h.DataType == PreisHistory.Type.ManualInput).Preis.Gesamtpreis);
        }

        private static IEnumerable<Control> AllControls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
    }
}
