using LanbeVio;
using LanbeVio.AvaText.Documents;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Licensing;
using LanbeVio.Logics;
using LanbeVio.Reporting;
using Xunit;

namespace AVA.Tests.LanbeVio.Reporting
{
    /// <summary>
    /// A small LV (one group 01.01 with two positions) printed through ReportHandler as the print
    /// dialog prints it (calculation first, then the print job with a copy of the saved print
    /// parameters) and written to a text file as the preview's export writes it.
    /// </summary>
    public partial class LvPrintTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "reports-lv-" + Guid.NewGuid().ToString("N"));
        private readonly DataControl _dc;

        /// <summary>The print jobs keep their report to themselves until the preview shows it.</summary>
        private sealed class Handler : ReportHandler
        {
            public Handler(DataControl dc) : base(dc) { }
            public AvaReport Report => CurrentReport;
        }

        public LvPrintTests()
        {
            // The start loads the config first, which sets the region's group labels and default
            // tax (Austrian for a new config); the print texts take them over when the localization
            // starts, and a project's config made after that carries the region's tax rate.
            VersionSpecific.InitOenormValues();
            _dc = new DataControl();
            ProductConfig.Instance.TmpFolderName = Path.Combine(Path.GetFileName(_root), "work");
            Directory.CreateDirectory(Globals.PathWork);
            _dc.ConfigSys.PathHome = _root;
            var ae = new AvaError("Programmstart");
            // The protection stand-in refuses, so the program runs as the demo version.
            _dc.AccessControl = new AccessControlClass(_dc, ae);
            _dc.ConfigSys.PathResources = Path.Combine(_root, "Resources");
            Directory.CreateDirectory(_dc.ConfigSys.PathResources);
            // The text store of the program, where the positions' texts are looked up.
            _dc.ConfigSys.PathTexts = _root;
            Globals.PathTexts = _root;
            LocalizationManager.InitLocalizationManager(_dc, ae);
        }

        public void Dispose()
        {
            _dc.Dispose();
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }

        /// <summary>A freely formulated position 01.01.&lt;pos&gt;, inserted as the program inserts a position from its text, with its quantity and the office's unit price.</summary>
        private void AddPosition(Leistungsbuch lb, string pos, string kurztext, string einheit, decimal menge, decimal ep)
        {
            var pt = new Positionstext(lb, "01", "01", null, null, null, pos, null, true);
            pt.SetKurztext(kurztext);
            pt.SetLangtext("<p>" + kurztext + " nach Plan</p>");
            pt.SetEinheit(new EinheitClass(einheit));
            _dc.Project.Zusatzpositionen.Add(pt);
            var lp = new LeistungsPosition(new PositionsIndexClass(pt));
            lp.UpdatePositionPerPositionstext(pt, 0);
            var ae = new AvaError("LV");
            new LogicPos.PosInserter(_dc, _dc.Project, ae, null).InsertPositionByPosition(_dc.Project, lp, true);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            var inserted = (LeistungsPosition)_dc.Project.Positions[lp.PosIndex];
            inserted.Menge.SetMenge(MType.Input, menge);
            var pp = new PositionPreis(inserted);
            pp.SetPreisanteil(1, ep);
            _dc.Project.LocalBieter.ProjectPreise.Add(pp);
        }

        /// <summary>12.5 m³ at 80.00 (1,000.00) and 4 m² at 25.50 (102.00): 1,102.00 in all.</summary>
        private void MakeLv()
        {
            _dc.Project = new LvProjectData((LeistungsbuchCollection)null, true);
            _dc.Project.Kenndaten.LvCode = "LV1";
            _dc.Project.Kenndaten.LvBezeichnung = "Rohbau";
            _dc.Config.PreisanteilNames[0] = "Lohn";
            _dc.Config.PreisanteilNames[1] = "Sonstiges";
            var lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            lb.InitFreiFormuliert();
            AddPosition(lb, "01", "Beton liefern", "m3", 12.5m, 80m);
            AddPosition(lb, "02", "Schalung stellen", "m2", 4m, 25.5m);
        }

        private global::LanbeVio.Logics.Calculations.CalculatedLeistungsverzeichnisProjekt Calculate(DruckParamsPositionLv dp)
        {
            var ae = new AvaError("Berechnung Angebot");
            var clv = LogicProject.CalculateAngebot(_dc.Project, _dc.Config, _dc.Project.LocalBieter, new SettingsCalculation(dp, _dc.Config), ae);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            return clv;
        }

        private string ExportText(AvaReport report)
        {
            Assert.NotNull(report);
            var path = Path.Combine(_root, "lv.txt");
            report.ExportToText(path);
            return File.ReadAllText(path);
        }

        private static void AssertInOrder(string text, params string[] parts)
        {
            var at = 0;
            foreach (var part in parts)
            {
                var next = text.IndexOf(part, at, StringComparison.Ordinal);
                Assert.True(next >= 0, $"'{part}' not found after position {at} in:\n{text}");
                at = next + part.Length;
            }
        }

        [Fact]
        public void TenderLvPrintsEachPositionWithTextAndQuantityAndBlankPriceFields()
        {
            MakeLv();
            var dp = (DruckParamsPositionLvAusschreibung)_dc.Config.DpAusschreibung.Copy();
            var clv = Calculate(dp);
            var h = new Handler(_dc);
            var ae = new AvaError("Druck");

            h.PrintAusschreibungsLv(_dc.Project, _dc.Config, clv, _dc.Project.CurrentVariantengruppe, dp, ae);

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            var text = ExportText(h.Report);
            AssertInOrder(text,
                "01\t.\t01\tZ\tULG 01.01",
                "01\t.\t01\t01\tZ\tBeton liefern", "Beton liefern nach Plan", "12,50\tm³",
                "01\t.\t01\t02\tZ\tSchalung stellen", "Schalung stellen nach Plan", "4,00\tm²",
                "Summe\tULG 01\tEUR");
            // A tender leaves the prices for the bidder to fill in.
            Assert.DoesNotContain("80,00", text);
            Assert.DoesNotContain("1.102,00", text);
            Assert.Contains("EP\t...", text);
        }

        /// <summary>A header line with the LV code prints the code as the user wrote it.</summary>
        [Fact]
        public void HeaderPrintsTheLvCodeWithItsLeadingZero()
        {
            MakeLv();
            _dc.Project.Kenndaten.LvCode = "0815";
            var dp = (DruckParamsPositionLvAusschreibung)_dc.Config.DpAusschreibung.Copy();
            dp.HeaderFooter.Kopfzeile1 = "LV {LV-Code}";
            var clv = Calculate(dp);
            var h = new Handler(_dc);
            var ae = new AvaError("Druck");

            h.PrintAusschreibungsLv(_dc.Project, _dc.Config, clv, _dc.Project.CurrentVariantengruppe, dp, ae);

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            Assert.Contains("LV 0815", ExportText(h.Report));
        }

        /// <summary>
        /// The tender's cover page is the .docx kept for tenders: with the cover switched on it
        /// comes first, its fields filled with the LV's values, and the LV follows on its own pages.
        /// </summary>
        [Fact]
        public void TenderLvStartsWithTheCoverPageFromItsDocx()
        {
            MakeLv();
            var cover = RichTextDocumentHandler.GetDeckblattPath(RichTextDocumentTarget.Ausschreibung);
            Directory.CreateDirectory(Path.GetDirectoryName(cover));
            using (var server = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {
                server.Text = "Ausschreibung {LV-Bezeichnung}";
                server.SaveDocument(cover, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
            }
            var dp = (DruckParamsPositionLvAusschreibung)_dc.Config.DpAusschreibung.Copy();
            dp.PrintDeckblatt = true;
            var clv = Calculate(dp);
            var h = new Handler(_dc);
            var ae = new AvaError("Druck");

            h.PrintAusschreibungsLv(_dc.Project, _dc.Config, clv, _dc.Project.CurrentVariantengruppe, dp, ae);

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            var pages = ExportText(h.Report).Split('\f');
            Assert.Contains("Ausschreibung Rohbau", pages[0]);
            Assert.DoesNotContain("Beton liefern", pages[0]);
            Assert.Contains("Beton liefern", string.Join("", pages.Skip(1)));
        }

        /// <summary>
        /// The offer gives each position's unit and total price, the group sums and the end summary
        /// with the tax on the sum.
        /// </summary>
        [Fact]
        public void OfferLvPrintsUnitAndTotalPricesAndTheGroupSum()
        {
            MakeLv();
            var dp = (DruckParamsPositionLvAngebot)_dc.Config.DpAngebot.Copy();
            var clv = Calculate(dp);
            var h = new Handler(_dc);
            var ae = new AvaError("Druck");

            h.PrintAngebotsLv(_dc.Project, _dc.Config, _dc.Project.LocalBieter, clv, _dc.Project.CurrentVariantengruppe, dp, ae);

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            var text = ExportText(h.Report);
            AssertInOrder(text,
                "Beton liefern", "12,50\tm³", "L\t80,00\tS\t0,00\tEP\t80,00\tPP\t1.000,00",
                "Schalung stellen", "4,00\tm²", "L\t25,50\tS\t0,00\tEP\t25,50\tPP\t102,00",
                "ULG 01.01", "Summe\tULG 01\tEUR\t1.102,00",
                "LG 01", "Summe\tLG 01\tEUR\t1.102,00",
                // the end summary adds the project's tax (20 % by the region's default)
                "ZUSAMMENSTELLUNG", "Summe\tEUR\t1.102,00", "+ 20,00% Umsatzsteuer\tEUR\t220,40", "Angebotssumme\tEUR\t1.322,40");
        }

        /// <summary>
        /// The end summary printed on its own (Drucken > Test > Zusammenstellung): one tax rate
        /// gives one tax row, and the offer sum has one currency.
        /// </summary>
        [Fact]
        public void EndSummaryPrintedAloneHasARowForEachTaxRate()
        {
            MakeLv();
            var dp = (DruckParamsPositionLvAngebot)_dc.Config.DpAngebot.Copy();
            var clv = Calculate(dp);
            var h = new Handler(_dc);
            var ae = new AvaError("Druck");

            h.PrintZusammenstellung(_dc, PrintEnums.PrintOutputType.LvAngebot, _dc.Project, clv, _dc.Project.CurrentVariantengruppe, null, dp, ae);

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            var text = ExportText(h.Report);
            AssertInOrder(text, "Summe\tEUR\t1.102,00", "+ 20,00% Umsatzsteuer\tEUR\t220,40", "Angebotssumme\tEUR\t1.322,40");
            Assert.DoesNotContain("\nEUR\n", text);
        }

        /// <summary>The price preview (Drucken > Test > Preis) of a group heading, which has no price bar, is shown empty.</summary>
        [Fact]
        public void PricePreviewOfAGroupHeadingShowsNoPrices()
        {
            MakeLv();
            var dp = (DruckParamsPositionLvAngebot)_dc.Config.DpAngebot.Copy();
            var clv = Calculate(dp);
            var heading = _dc.Project.Positions.Cast<Position>().First(p => !EinheitClass.IsSet(p.Einheit));
            var ae = new AvaError("Druck");

            var report = ReportHandler.PrintPreise(_dc, PrintEnums.PrintOutputType.LvAngebot, _dc.Project.CurrentVariantengruppe, heading, clv, false, dp, ae);

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            Assert.DoesNotContain("EP", ExportText(report));
        }

        /// <summary>A bidder's offer with the unit prices of the two positions, inserted into the price comparison as the import inserts it.</summary>
        private void AddBidder(int number, string name, decimal ep1, decimal ep2)
        {
            var b = new BieterClass { DisplayName = name };
            var positions = _dc.Project.Positions.Cast<Position>().OfType<LeistungsPosition>().Where(p => EinheitClass.IsSet(p.Einheit)).ToList();
            var values = new[] { ep1, ep2 };
            for (var i = 0; i < positions.Count; i++)
            {
                var pp = new PositionPreis(positions[i]);
                pp.SetPreisanteil(1, values[i]);
                b.ProjectPreise.Add(pp);
            }
            _dc.Project.Spiegel ??= new PreisSpiegel(_dc.Project);
            LogicProject.InsertBieter(_dc.Project.Spiegel, new BieterSpiegel(b, number, _dc.Project.Positions, true), new ErrorDataCollection());
        }

        /// <summary>
        /// Two offers, 1,102.00 and 1,205.00 (12.5 × 90 + 4 × 20): the comparison opens with the
        /// overview of both offers (net and with 20 % tax), names both bidders, gives each position with both bidders' total and unit prices, and its summary
        /// sheet gives both offer sums, the mean 1,153.50 and the lowest and highest offer as
        /// 95.54 % and 104.46 % of it.
        /// </summary>
        [Fact]
        public void PriceComparisonNamesTheBiddersAndSumsUpTheOffers()
        {
            MakeLv();
            AddBidder(1, "Bau GmbH", 80m, 25.5m);
            AddBidder(2, "Hoch AG", 90m, 20m);
            var dp = new DruckParamsPositionSpiegel(_dc.Config.DpPosSpiegel);
            var vg = _dc.Project.CurrentVariantengruppe;
            var ae = new AvaError("Druck");
            var cs = new global::LanbeVio.Logics.Calculations.CalculatedSpiegel(_dc.Project.Varianten);
            cs.CalculateSpiegel(_dc, _dc.Project, new SettingsCalculation(dp, _dc.Config), ae);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            global::LanbeVio.UiControls.ChartControl.ColorAssigner.SetChartColorsToBieters(
                _dc.Project.Spiegel.BieterDictionary.Values.Where(bs => bs.IsActive && !bs.IsVirtualBieter).ToList(), dp, cs, vg);
            var h = new Handler(_dc);

            h.PrintSpiegelPosition(_dc.Project, _dc.Config, vg, cs, dp, ae);

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            var text = ExportText(h.Report);
            // the overview of the bidders' offers leads, on a page of its own
            var overview = text.Split('\f')[0];
            AssertInOrder(overview, "Preisspiegel - Übersicht",
                "01\tBau GmbH\t1.102,00", "1.322,40", "02\tHoch AG\t1.205,00", "1.446,00");
            Assert.DoesNotContain("Beton liefern", overview);
            AssertInOrder(text, "Mittel\tMin\tMax\tBau GmbH\tHoch AG",
                "01\t.\t01\t01\tZ\tBeton liefern", "1.000,00\t1.125,00", "80,00\t90,00",
                "01\t.\t01\t02\tZ\tSchalung stellen", "102,00\t80,00", "25,50\t20,00",
                "ZUSAMMENSTELLUNG", "1.102,00\t1.205,00", "GESAMTSUMME", "1.153,50\t95,54\t%\t104,46\t%");
        }
    }
}
