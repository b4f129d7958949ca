using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.FileOperations;
using LanbeVio.Config.Settings;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using LanbeVio.Licensing;
using LanbeVio.Logics;
using Xunit;

namespace AVA.Tests.LanbeVio.Exchange
{
    /// <summary>
    /// A small LV made in the test is exported and imported back as the program does it:
    /// LvExporter.ArrangeProjectForExport and ExportLv, then LvImporter.InitialiseLvImporter,
    /// RunPreImport and Run into a new project.
    /// </summary>
    public class RoundTripTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "roundtrip-" + Guid.NewGuid().ToString("N"));
        private readonly LeistungsbuchCollection _lbs = Globals.LbDictionary;

        public RoundTripTests()
        {
            Directory.CreateDirectory(_dir);
            // The names of the norm (the two price shares among them), which the start sets after
            // loading the configuration.
            VersionSpecific.InitOenormValues();
            // The text store of the program, where the groups' texts are looked up.
            Globals.PathTexts = _dir;
        }

        public void Dispose()
        {
            Globals.LbDictionary = _lbs;
            Directory.Delete(_dir, true);
        }

        private DataControl NewDataControl()
        {
            var dc = new DataControl();
            // The protection stand-in refuses, so the program runs as the demo version.
            dc.AccessControl = new AccessControlClass(dc, new AvaError("Lizenz"));
            dc.ConfigSys.PathTexts = _dir;
            return dc;
        }

        /// <summary>
        /// One freely formulated position 01.0101 with a formatted long text, unit and quantity,
        /// inserted as the program inserts a position from its text.
        /// </summary>
        private DataControl MakeLv()
        {
            var dc = NewDataControl();
            dc.Project = new LvProjectData((LeistungsbuchCollection)null, true);
            dc.Project.Kenndaten.LvCode = "LV1";
            dc.Project.Kenndaten.LvBezeichnung = "Rohbau";
            var lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            lb.InitFreiFormuliert();
            var pt = new Positionstext(lb, "01", "01", null, null, null, "01", null, true);
            pt.SetKurztext("Beton liefern");
            pt.SetLangtext("<p>Beton <b>C25/30</b> liefern</p>");
            pt.SetEinheit(new EinheitClass("m3"));
            dc.Project.Zusatzpositionen.Add(pt);
            // the book the position was taken from, as the text browser leaves it selected
            dc.Project.SelectedLb = lb;
            var lp = new LeistungsPosition(new PositionsIndexClass(pt));
            lp.UpdatePositionPerPositionstext(pt, 0);
            var ae = new AvaError("LV");
            new LogicPos.PosInserter(dc, dc.Project, ae, null).InsertPositionByPosition(dc.Project, lp, true);
            ((LeistungsPosition)dc.Project.Positions[lp.PosIndex]).Menge.SetMenge(MType.Input, 12.5m);
            Assert.True(ae.IsSuccessful(false));
            return dc;
        }

        private string Export(DataControl dc, DataExchangeFileFormat format, string fileName, GAEB.Schema.Version gaebVersion = null, DP? gaebPhase = null)
        {
            var path = Path.Combine(_dir, fileName);
            var ae = new AvaError("LV-Export");
            var ep = new ExportParamsLv(dc, dc.Project, dc.Config, format, dc.Project.LocalBieter) { FilePath = path };
            if (gaebVersion != null)
                ep.GaebVersion = gaebVersion;
            ep.GaebType = gaebPhase ?? ep.GaebType;
            var project = LvExporter.ArrangeProjectForExport(dc.AccessControl.ProgramMode, dc.Project, dc.Config, ep, ae);
            LvExporter.ExportLv(dc, project, ep, ae);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            return path;
        }

        private (DataControl, LvProjectData, AvaError) Import(DataExchangeFileFormat format, string path, DataControl dc = null)
        {
            dc ??= NewDataControl();
            var ip = ImportParams.InitImportParams(dc, dc.Project.Positions, format);
            ip.FilePath = path;
            var ae = new AvaError("LV-Import");
            var importer = LvImporter.InitialiseLvImporter(dc, ip, ae);
            importer.RunPreImport();
            importer.Run();
            return (dc, importer.Project, ae);
        }

        private static LeistungsPosition TheOnlyPosition(LvProjectData project) =>
            Assert.Single(project.Positions.Cast<Position>().OfType<LeistungsPosition>().Where(p => EinheitClass.IsSet(p.Einheit)));

        /// <summary>An LV with its project (Vorhaben) comes back from its .onlv without a finding.</summary>
        [Fact]
        public void A2063KeepsNumberTextUnitAndQuantity()
        {
            var lv = MakeLv();
            lv.Project.Kenndaten.Vorhaben = "Neubau";
            var path = Export(lv, DataExchangeFileFormat.A2063, "lv.onlv");

            var (dc, project, ae) = Import(DataExchangeFileFormat.A2063, path);

            Assert.True(ae.IsSuccessful(), ae.PrintToString());
            var lp = TheOnlyPosition(project);
            Assert.Equal("01.0101", lp.PrintPosNumber(false, "", false).Trim());
            Assert.Equal("Beton liefern", lp.Stichwort);
            Assert.Equal("m³", EinheitClass.ToString(lp.Einheit, false));
            Assert.Equal(12.5m, lp.Menge.GetSum(lp.Einheit, dc.Config.Mro));
            Assert.Equal("<p>Beton <b>C25/30</b> liefern</p>", dc.Ptm.GetPositionstext(project, lp, ae, false).GetLangtext(lp.ContentId, ""));
        }

        /// <summary>
        /// The import dialog commits an import into the open LV on a copy of the project; an .onlv
        /// read afterwards into that project still comes in without a finding.
        /// </summary>
        [Fact]
        public void A2063ImportAfterAnImportIntoTheOpenLvKeepsTheLv()
        {
            var lv = MakeLv();
            lv.Project.Kenndaten.Vorhaben = "Neubau";
            var path = Export(lv, DataExchangeFileFormat.A2063, "lv.onlv");
            var dc = NewDataControl();
            dc.Project = new LvProjectData(dc.Project, true);

            var (_, project, ae) = Import(DataExchangeFileFormat.A2063, path, dc);

            Assert.True(ae.IsSuccessful(), ae.PrintToString());
            Assert.Equal("01.0101", TheOnlyPosition(project).PrintPosNumber(false, "", false).Trim());
        }

        [Fact]
        public void B2063KeepsNumberTextUnitAndQuantity()
        {
            var path = Export(MakeLv(), DataExchangeFileFormat.B2063, "lv.dtn");
            // the program's free-form book, which the start makes and a freely worded book maps to
            var ff = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            ff.InitFreiFormuliert();
            Globals.LbDictionary = new LeistungsbuchCollection();
            Globals.LbDictionary.Add(ff);

            var (dc, project, ae) = Import(DataExchangeFileFormat.B2063, path);

            Assert.True(ae.IsSuccessful(true));
            var lp = TheOnlyPosition(project);
            Assert.Equal("01.0101", lp.PrintPosNumber(false, "", false).Trim());
            Assert.Equal("Beton liefern", lp.Stichwort);
            Assert.Equal("m³", EinheitClass.ToString(lp.Einheit, false));
            Assert.Equal(12.5m, lp.Menge.GetSum(lp.Einheit, dc.Config.Mro));
        }

        /// <summary>An order description longer than its 26 characters in record 3 is cut, and the LV goes out.</summary>
        [Fact]
        public void B2063CutsALongOrderDescription()
        {
            var lv = MakeLv();
            lv.Project.Kenndaten.B2063Data.Auftragsbezeichnung = "Neubau einer Wohnhausanlage mit Tiefgarage";

            var path = Export(lv, DataExchangeFileFormat.B2063, "lv.dtn");

            Assert.Contains(File.ReadAllLines(path), l => l.EndsWith("Neubau einer Wohnhausanlag"));
        }

        /// <summary>
        /// The tender goes out as GAEB DA XML 3.1 (checked against the 3.1 schema), 3.2 and 3.3,
        /// each with the position's quantity and unit and the project's additional text under the
        /// version's namespace. (The GAEB importers read a bidder's offer into the open LV.)
        /// </summary>
        [Theory]
        [InlineData("3.1", "http://www.gaeb.de/GAEB_DA_XML/200407")]
        [InlineData("3.2", "http://www.gaeb.de/GAEB_DA_XML/DA83/3.2")]
        [InlineData("3.3", "http://www.gaeb.de/GAEB_DA_XML/DA83/3.3")]
        public void GaebXmlTenderCarriesTheItem(string version, string ns)
        {
            var schema = version switch { "3.1" => GAEB.Schema.Version.E3_1, "3.2" => GAEB.Schema.Version.E3_2, _ => GAEB.Schema.Version.E3_3 };
            var dc = MakeLv();
            dc.Project.Kenndaten.GaebData.ZusatzText = "<p>Zufahrt nur werktags</p>";
            var path = Export(dc, DataExchangeFileFormat.GaebXml, "lv.x83", schema);

            var doc = XDocument.Load(path);
            XNamespace gaeb = ns;
            Assert.Equal(gaeb + "GAEB", doc.Root.Name);
            Assert.Equal("83", doc.Root.Element(gaeb + "Award").Element(gaeb + "DP").Value);
            var item = Assert.Single(doc.Descendants(gaeb + "Item"));
            Assert.Equal(12.5m, decimal.Parse(item.Element(gaeb + "Qty").Value, System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal("m3", item.Element(gaeb + "QU").Value);
            Assert.Contains("Zufahrt nur werktags", doc.Root.Element(gaeb + "PrjInfo").Element(gaeb + "AddText").Value);
        }

        /// <summary>
        /// A GAEB XML export in a phase without a layout of its own (the cost determination X51)
        /// writes its groups in the library layout, as it writes its items: the item is kept
        /// under its groups.
        /// </summary>
        [Fact]
        public void GaebXmlOfAPhaseWithoutItsOwnLayoutKeepsTheItemUnderItsGroups()
        {
            var path = Export(MakeLv(), DataExchangeFileFormat.GaebXml, "lv.x51", GAEB.Schema.Version.E3_3, DP.X51);

            var item = Assert.Single(XDocument.Load(path).Descendants().Where(e => e.Name.LocalName == "Item"));
            Assert.Equal(2, item.Ancestors().Count(e => e.Name.LocalName == "BoQCtgy"));
        }

        /// <summary>
        /// The tender goes out as GAEB 2000 with the position's texts and the project's additional
        /// text, which the writer gives as formatted text only (the outline text of its choice
        /// stays empty).
        /// </summary>
        [Fact]
        public void Gaeb2000TenderCarriesTheTexts()
        {
            var dc = MakeLv();
            dc.Project.Kenndaten.GaebData.ZusatzText = "<p>Zufahrt nur werktags</p>";
            var path = Export(dc, DataExchangeFileFormat.Gaeb2000, "lv.p83");

            var text = File.ReadAllText(path, Encoding.GetEncoding(1252));
            Assert.Contains("Beton liefern", text);
            Assert.Contains("C25/30", text);
            Assert.Contains("Zufahrt nur werktags", text);
        }

        [Fact]
        public void Gaeb90TenderIsWrittenInCodePage850()
        {
            var path = Export(MakeLv(), DataExchangeFileFormat.Gaeb90, "lv.d83");

            var lines = File.ReadAllLines(path, Encoding.GetEncoding(850));
            Assert.StartsWith("00", lines[0]);
            Assert.Contains(lines, l => l.StartsWith("26") && l.Contains("Beton C25/30 liefern"));
            Assert.StartsWith("99", lines[lines.Length - 1]);
        }

        /// <summary>The export menu's Excel file: the program's Excel LV with the position.</summary>
        [Fact]
        public void ExcelExportWritesThePositions()
        {
            var path = Export(MakeLv(), DataExchangeFileFormat.Excel, "lv.xlsx");

            using var wb = new ClosedXML.Excel.XLWorkbook(path);
            Assert.Contains(wb.Worksheets.SelectMany(ws => ws.CellsUsed()), c => c.GetString() == "Beton liefern");
        }

        [Fact]
        public void RecordItLinesCarryThePositionsQuantityAndText()
        {
            var path = Export(MakeLv(), DataExchangeFileFormat.RecordIt, "lv.jsonl");

            var line = Assert.Single(File.ReadAllLines(path), l => l.Contains("\"PosNumber\":\"01.0101\""));
            Assert.Contains("\"Kurztext\":\"Beton liefern\"", line);
            Assert.Contains("\"MengeSoll\":12.5", line);
            Assert.Contains("Beton C25/30 liefern", line);
        }
    
        /// <summary>
        /// The bidder gets the LV as the program's Excel file, with its prices, and the file comes
        /// back into the open LV as the bidder's offer: through the spreadsheet engine of the
        /// program's default setting and through ClosedXML.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ExcelOfferBringsTheBiddersPriceBack(bool closedXml)
        {
            var dc = MakeLv();
            dc.CurrentModule = ProgramModule.Anbotlegung;
            dc.ConfigPrg.UseClosedXmlApi = closedXml;
            var lp = TheOnlyPosition(dc.Project);
            var preis = new PositionPreis(lp);
            preis.SetPreisanteil(1, 30m);
            preis.SetPreisanteil(2, 50m);
            dc.Project.LocalBieter.ProjectPreise.Add(preis);
            var path = Export(dc, DataExchangeFileFormat.AbisExcel, "lv.xlsx");

            var (_, project, ae) = Import(DataExchangeFileFormat.AbisExcel, path, dc);

            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            var back = project.LocalBieter.ProjectPreise[lp.PosIndex];
            Assert.Equal(30m, back.GetPreisanteil(1));
            Assert.Equal(50m, back.GetPreisanteil(2));
        }
    
        /// <summary>
        /// Another project of the program (.ATX with its settings .cpt) is imported as a new
        /// project, as the import form does it for the program's own files.
        /// </summary>
        [Fact]
        public void ProgramProjectImportKeepsTheLv()
        {
            var dc = MakeLv();
            dc.Project.Id = new ProjectName { Name = "Schule", LeistungsverzeichnisName = "LV1", AvaProjectPath = _dir };
            var aeSave = new AvaError("Projekt speichern");
            FileHandler.SaveXmlProject(dc, dc.Project, aeSave, true, null);
            Assert.True(aeSave.IsSuccessful(true), aeSave.PrintToString());
            var source = Directory.CreateDirectory(Path.Combine(_dir, "Quelle")).FullName;
            var atx = Path.Combine(source, "LV1.ATX");
            File.Copy(Path.ChangeExtension(dc.Project.ProjektFilePathWork, ".ATX"), atx);
            File.Copy(Path.ChangeExtension(dc.Project.ProjektFilePathWork, ".cpt"), Path.ChangeExtension(atx, ".cpt"));

            var target = NewDataControl();
            var ip = (ImportParamsInternal)ImportParams.InitImportParams(target, target.Project.Positions, DataExchangeFileFormat.AbisInternal);
            // the form always imports the LV of a project file
            ip.ImportLv = true;
            ip.FilePath = atx;
            ip.ConfigPath = Path.ChangeExtension(atx, ".cpt");
            var ae = new AvaError("LV-Import");
            var importer = LvImporter.InitialiseLvImporter(target, ip, ae);
            importer.RunPreImport();
            importer.Run();

            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            Assert.Equal("Rohbau", importer.Project.Kenndaten.LvBezeichnung);
            var lp = TheOnlyPosition(importer.Project);
            Assert.Equal("01.0101", lp.PrintPosNumber(false, "", false).Trim());
            Assert.Equal(12.5m, lp.Menge.GetSum(lp.Einheit, target.Config.Mro));
            Assert.Equal("<p>Beton <b>C25/30</b> liefern</p>", target.Ptm.GetPositionstext(importer.Project, lp, ae, false).GetLangtext(lp.ContentId, ""));
        }

        /// <summary>
        /// The bidder's offer as GAEB 90 (D84, code page 850): the bidder line, the position's
        /// unit price and total (ZA 23, a line the phase requires) with its price shares (ZA 30).
        /// </summary>
        [Fact]
        public void Gaeb90OfferCarriesTheBidderAndThePrices()
        {
            var dc = MakeLv();
            dc.CurrentModule = ProgramModule.Anbotlegung;
            var lp = TheOnlyPosition(dc.Project);
            var preis = new PositionPreis(lp);
            preis.SetPreisanteil(1, 30m);
            preis.SetPreisanteil(2, 50m);
            dc.Project.LocalBieter.ProjectPreise.Add(preis);
            // the bidder's data of the GAEB offer
            var bieter = dc.Project.Kenndaten.GaebData.Bieter;
            bieter.FirmenName = "Müller Bau GmbH";
            (bieter.Adressdaten.Strasse, bieter.Adressdaten.Postleitzahl, bieter.Adressdaten.Ort) = ("Hauptstraße 1", "1010", "Wien");

            var path = Export(dc, DataExchangeFileFormat.Gaeb90, "angebot.d84");

            var lines = File.ReadAllLines(path, Encoding.GetEncoding(850));
            Assert.Contains(lines, l => l.StartsWith("04Müller Bau GmbH"));
            var za23 = Assert.Single(lines, l => l.StartsWith("23"));
            Assert.Equal("0101010", za23.Substring(2, 9).Trim());
            Assert.Contains("0000008000", za23);
            Assert.Contains(lines, l => l.StartsWith("30") && l.Contains("00000030000000005000"));
        }
    
        /// <summary>
        /// The LV with the bidder's price (shares 30 and 50) and the bidder's data of a GAEB offer.
        /// </summary>
        private DataControl MakeOffer()
        {
            var dc = MakeLv();
            dc.CurrentModule = ProgramModule.Anbotlegung;
            var preis = new PositionPreis(TheOnlyPosition(dc.Project));
            preis.SetPreisanteil(1, 30m);
            preis.SetPreisanteil(2, 50m);
            dc.Project.LocalBieter.ProjectPreise.Add(preis);
            var bieter = dc.Project.Kenndaten.GaebData.Bieter;
            bieter.FirmenName = "Müller Bau GmbH";
            (bieter.Adressdaten.Strasse, bieter.Adressdaten.Postleitzahl, bieter.Adressdaten.Ort) = ("Hauptstraße 1", "1010", "Wien");
            return dc;
        }

        /// <summary>
        /// The bidder's offer goes out as GAEB (X84, P84, D84) and comes back into the open LV as
        /// that bidder's price, found under the position's number (the item number "010" of
        /// position 01 without follow-up). GAEB 2000 and 90 declare the price shares; an X84 offer
        /// declares none, so its unit price comes back as one share.
        /// </summary>
        [Theory]
        [InlineData(DataExchangeFileFormat.GaebXml, "angebot.x84", 80, 0)]
        [InlineData(DataExchangeFileFormat.Gaeb2000, "angebot.p84", 30, 50)]
        [InlineData(DataExchangeFileFormat.Gaeb90, "angebot.d84", 30, 50)]
        public void GaebOfferBringsTheBiddersPriceBack(DataExchangeFileFormat format, string fileName, int share1, int share2)
        {
            var dc = MakeOffer();
            var lp = TheOnlyPosition(dc.Project);
            var path = Export(dc, format, fileName);

            var (_, project, ae) = Import(format, path, dc);

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            var back = project.LocalBieter.ProjectPreise[lp.PosIndex];
            Assert.Equal((decimal)share1, back.GetPreisanteil(1));
            Assert.Equal((decimal)share2, back.GetPreisanteil(2));
        }

        /// <summary>
        /// The contract (X86, with texts and the bidder's prices) read as LV with the bidder into a
        /// new project, as the GAEB dialog's structure step builds it: the position and the price.
        /// </summary>
        [Fact]
        public void GaebContractAsNewLvBringsThePositionAndThePrice()
        {
            var path = Export(MakeOffer(), DataExchangeFileFormat.GaebXml, "auftrag.x86", null, DP.D86);
            var dc = NewDataControl();
            var ip = ImportParams.InitImportParams(dc, dc.Project.Positions, DataExchangeFileFormat.GaebXml);
            (ip.FilePath, ip.ImportLv, ip.ImportBieter) = (path, true, true);
            var ae = new AvaError("LV-Import");
            var importer = (LvGaebXmlImport)LvImporter.InitialiseLvImporter(dc, ip, ae);
            importer.RunPreImport();
            importer.Run();

            LvGaebXmlImport.ImportLv(dc, importer.Project, importer.Gaeb, true, ae);

            Assert.True(ae.IsSuccessful(), ae.PrintToString());
            var lp = TheOnlyPosition(importer.Project);
            Assert.Equal("01.0101", lp.PrintPosNumber(false, "", false).Trim());
            Assert.Equal(80m, importer.Project.LocalBieter.ProjectPreise[lp.PosIndex].Gesamtpreis);
            Assert.Equal("Müller Bau GmbH", importer.Project.LocalBieter.Company.FirmenName.Trim());
        }

        /// <summary>
        /// An offer comes into an open LV in which no text book is selected: the price goes to the
        /// position by the structure of the positions' book.
        /// </summary>
        [Fact]
        public void GaebOfferWithoutSelectedBookBringsThePriceBack()
        {
            var dc = MakeOffer();
            var lp = TheOnlyPosition(dc.Project);
            var path = Export(dc, DataExchangeFileFormat.Gaeb90, "angebot.d84");
            dc.Project.SelectedLb = null;

            var (_, project, ae) = Import(DataExchangeFileFormat.Gaeb90, path, dc);

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            Assert.Equal(30m, project.LocalBieter.ProjectPreise[lp.PosIndex].GetPreisanteil(1));
        }

        /// <summary>
        /// A GAEB 2000 offer whose file date, or a GAEB 90 offer whose LV date, is a day the month
        /// does not have (31 April) still brings the bidder's price back; the reader reports the date.
        /// </summary>
        [Theory]
        [InlineData(DataExchangeFileFormat.Gaeb2000, "angebot.p84", 1252, @"\[Datum\][0-9.]+", "[Datum]31.04.2026")]
        [InlineData(DataExchangeFileFormat.Gaeb90, "angebot.d84", 850, @"(?m)^(01.{40})[0-9.]{8}", "${1}31.04.26")]
        public void GaebOfferWithADayTheMonthDoesNotHaveBringsThePriceBack(DataExchangeFileFormat format, string fileName, int codePage, string date, string impossibleDate)
        {
            var dc = MakeOffer();
            var lp = TheOnlyPosition(dc.Project);
            var path = Export(dc, format, fileName);
            var encoding = Encoding.GetEncoding(codePage);
            File.WriteAllText(path, Regex.Replace(File.ReadAllText(path, encoding), date, impossibleDate), encoding);

            var (_, project, ae) = Import(format, path, dc);

            Assert.Contains(ae.ErrorList, e => e.Message.Contains("31.04."));
            Assert.Equal(30m, project.LocalBieter.ProjectPreise[lp.PosIndex].GetPreisanteil(1));
        }

        /// <summary>
        /// A lump-sum position of quantity 2 goes out in the GAEB XML offer with quantity 1 and its
        /// whole amount as unit price and as item total.
        /// </summary>
        [Fact]
        public void GaebXmlOfferOfALumpSumGivesItsWholeAmountAsItemTotal()
        {
            var dc = MakeOffer();
            var lp = TheOnlyPosition(dc.Project);
            lp.Einheit = new EinheitClass("PA");
            lp.Menge.SetMenge(MType.Input, 2m);
            var path = Export(dc, DataExchangeFileFormat.GaebXml, "angebot.x84");

            var item = XDocument.Load(path).Descendants().Single(e => e.Name.LocalName == "Item");
            Assert.Equal("160.00", item.Elements().Single(e => e.Name.LocalName == "UP").Value);
            Assert.Equal("160.00", item.Elements().Single(e => e.Name.LocalName == "IT").Value);
        }

        /// <summary>
        /// A GAEB XML tender whose item has a description without text (neither complete nor
        /// outline text, which the schema allows) is read without a finding.
        /// </summary>
        [Fact]
        public void GaebXmlTenderWithAnItemDescriptionWithoutTextIsRead()
        {
            var path = Export(MakeLv(), DataExchangeFileFormat.GaebXml, "lv.x83");
            var doc = XDocument.Load(path);
            doc.Descendants().Where(e => e.Name.LocalName == "CompleteText").Remove();
            doc.Save(path);

            var (_, _, ae) = Import(DataExchangeFileFormat.GaebXml, path);

            Assert.True(ae.IsSuccessful(), ae.PrintToString());
        }

        /// <summary>
        /// Before an ÖNORM A2063 export the export form checks the LV: an LV without the project
        /// (Vorhaben) the format requires gets the validator's finding, not a file.
        /// </summary>
        [Fact]
        public void A2063ExportCheckNamesTheMissingProject()
        {
            var dc = MakeLv();
            var ep = new ExportParamsLv(dc, dc.Project, dc.Config, DataExchangeFileFormat.A2063, dc.Project.LocalBieter);
            var ae = new AvaError("LV-Export");
            var validator = global::LanbeVio.Logics.Validator.Validator.InitializeValidator(dc, ep.ValType, ae);

            LvExporter.ValidateLv(validator, dc.Project, ep, ae, false);

            Assert.False(ae.IsSuccessful(false));
            Assert.Contains(ae.ErrorList, e => e.Type == ErrorType.Error && e.Message == "Vorhaben muss zwischen 1 und 60 Zeichen lang sein");
        }
    }
}
