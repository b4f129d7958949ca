using ClosedXML.Excel;
using LanbeVio;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.Config.Settings;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.Licensing;
using LanbeVio.Logics;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.LanbeVio.Excel
{
    /// <summary>
    /// The jobs that read or write Excel files, through the spreadsheet engine of the program's
    /// default setting (UseClosedXmlApi off) and through ClosedXML.
    /// </summary>
    public class ExcelJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "exceljobs-" + Guid.NewGuid().ToString("N"));

        public ExcelJobTests()
        {
            Directory.CreateDirectory(_dir);
            VersionSpecific.InitOenormValues();
            Globals.PathTexts = _dir;
        }

        private readonly LeistungsbuchCollection _lbs = Globals.LbDictionary;

        public void Dispose()
        {
            Globals.LbDictionary = _lbs;
            Directory.Delete(_dir, true);
        }

        private DataControl NewDataControl(bool closedXml)
        {
            var dc = new DataControl();
            // The protection stand-in refuses, so the program runs as the demo version.
            dc.AccessControl = new AccessControlClass(dc, new AvaError("Lizenz"));
            dc.ConfigSys.PathTexts = _dir;
            dc.ConfigPrg.UseClosedXmlApi = closedXml;
            return dc;
        }

        /// <summary>
        /// A bill of quantities from another program (a header row, then number, short text, unit
        /// and quantity) becomes a new LV, as the LV import form runs it: the sheet is read into
        /// the form's table, the columns are assigned, a book "#E" is made from the numbers, and
        /// the importer inserts the positions.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void LvExcelImportMakesPositionsWithTextUnitAndQuantity(bool closedXml)
        {
            var path = Path.Combine(_dir, "lv.xlsx");
            using (var wb = new XLWorkbook())
            {
                var ws = wb.Worksheets.Add("LV");
                ws.Cell(1, 1).Value = "Pos."; ws.Cell(1, 2).Value = "Kurztext"; ws.Cell(1, 3).Value = "Einheit"; ws.Cell(1, 4).Value = "Menge";
                ws.Cell(2, 1).Value = "01.0101"; ws.Cell(2, 2).Value = "Beton liefern"; ws.Cell(2, 3).Value = "m3"; ws.Cell(2, 4).Value = 12.5;
                ws.Cell(3, 1).Value = "01.0102"; ws.Cell(3, 2).Value = "Schalung"; ws.Cell(3, 3).Value = "m2"; ws.Cell(3, 4).Value = 40;
                wb.SaveAs(path);
            }
            var dc = NewDataControl(closedXml);
            var ip = ImportParams.InitImportParams(dc, dc.Project.Positions, DataExchangeFileFormat.Excel);
            ip.FilePath = path;
            var ae = new AvaError("LV-Import");
            var importer = (LvExcelImport)LvImporter.InitialiseLvImporter(dc, ip, ae);
            var dt = new System.Data.DataTable();
            AvaDataGridView.InitDataTableFromExcel(null, ref dt, closedXml, path, ae);
            var eib = importer.Eib;
            eib.ImportData.Map[ExcelImportIndexes.Positionsnummer] = 0;
            eib.ImportData.Map[ExcelImportIndexes.Kurztext] = 1;
            eib.ImportData.Map[ExcelImportIndexes.Einheit] = 2;
            eib.ImportData.Map[ExcelImportIndexes.Menge] = 3;
            eib.ImportData.CreateLv = true;
            eib.PopulateImportItems(dt.Rows);
            var lb = new Leistungsbuch(Globals.PathTexts) { Nummer = "#E", Structure = eib.SetLbPosStructureFromNumberInput(eib.ImportItemCollection.GetListBySortId(), null) };
            importer.Project.LocalLBs.Add(lb);
            eib.ImportData.SelectedLbNumber = "#E";
            importer.RunPreImport();
            importer.Run();

            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            var positions = importer.Project.Positions.Cast<Position>().OfType<LeistungsPosition>().Where(p => EinheitClass.IsSet(p.Einheit)).ToList();
            Assert.Equal(new[] { "Beton liefern", "Schalung" }, positions.Select(p => p.Stichwort));
            Assert.Equal(12.5m, positions[0].Menge.GetSum(positions[0].Einheit, importer.PrjConfig.Mro));
            Assert.Equal(new EinheitClass("m2").ToString(), positions[1].Einheit.ToString());
        }

        /// <summary>
        /// A sheet whose table starts below an empty first row and right of an empty column A is
        /// read into the LV import form's table as it stands in the sheet, its last row and column
        /// included.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SheetStartingAwayFromA1IsReadAsItStands(bool closedXml)
        {
            var path = Path.Combine(_dir, "lv.xlsx");
            using (var wb = new XLWorkbook())
            {
                var ws = wb.Worksheets.Add("LV");
                ws.Cell(2, 2).Value = "01.0101"; ws.Cell(2, 3).Value = "Beton liefern";
                ws.Cell(3, 2).Value = "01.0102"; ws.Cell(3, 3).Value = "Schalung";
                wb.SaveAs(path);
            }
            var ae = new AvaError("LV-Import");
            var dt = new System.Data.DataTable();

            AvaDataGridView.InitDataTableFromExcel(null, ref dt, closedXml, path, ae);

            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            Assert.Equal(new[] { "||", "|01.0101|Beton liefern", "|01.0102|Schalung" }, dt.Rows.Cast<System.Data.DataRow>().Select(r => string.Join("|", r.ItemArray)));
        }

        /// <summary>
        /// The properties of the elements of a model go into a sheet, as the IFC content browser
        /// exports them: one row an element, one column a property name.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void IfcPropertiesExportWritesOneRowAnElement(bool closedXml)
        {
            var file = new IfcFileLink("haus.ifc", _dir, ElementCategory.None, true);
            var lines = new IfcExcelLineCollection();
            IfcElementLink Element(string name, string material) => new IfcElementLink(Guid.Empty, Guid.NewGuid(), "IfcWall", new IfcElementPropertyCollection
            {
                new IfcElementProperty(1, "Name", "Name", "Pset", "Name", "Name", name, "IfcLabel"),
                new IfcElementProperty(2, "Material", "Material", "Pset", "Material", "Material", material, "IfcLabel")
            }, "haus.ifc") { Name = name };
            lines.AddItems(file, Element("Wand 1", "Beton"));
            lines.AddItems(file, Element("Wand 2", "Ziegel"));
            var path = Path.Combine(_dir, "ifc.xlsx");
            var ae = new AvaError("IFC-Export");

            new IfcFileExcelExport(NewDataControl(closedXml), path, lines, ae).Run(CancellationToken.None);

            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            using var wb = new XLWorkbook(path);
            var ws = wb.Worksheet("IFC-Properties");
            Assert.Equal(new[] { "Kategorie", "Reference", "Name", "Guid", "Material" }, Enumerable.Range(1, 5).Select(c => ws.Cell(1, c).GetString()));
            Assert.True(ws.Cell(1, 1).Style.Font.Bold);
            Assert.Equal(new[] { "Wand 1|Beton", "Wand 2|Ziegel" }, new[] { 2, 3 }.Select(r => ws.Cell(r, 3).GetString() + "|" + ws.Cell(r, 5).GetString()));
        }

        /// <summary>
        /// The LV goes out as the program's Excel file with the tender's cover page (a Word file of
        /// the work folder) as a picture on a first sheet of its own.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void LvExcelExportPutsTheCoverPageOnItsOwnSheet(bool closedXml)
        {
            var dc = NewDataControl(closedXml);
            dc.Project = new LvProjectData((LeistungsbuchCollection)null, true);
            var lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            lb.InitFreiFormuliert();
            var pt = new Positionstext(lb, "01", "01", null, null, null, "01", null, true);
            pt.SetKurztext("Beton liefern");
            pt.SetEinheit(new EinheitClass("m3"));
            dc.Project.Zusatzpositionen.Add(pt);
            dc.Project.SelectedLb = lb;
            var lp = new LeistungsPosition(new PositionsIndexClass(pt));
            lp.UpdatePositionPerPositionstext(pt, 0);
            new LogicPos.PosInserter(dc, dc.Project, new AvaError("LV"), null).InsertPositionByPosition(dc.Project, lp, true);
            var cover = global::LanbeVio.AvaText.Documents.RichTextDocumentHandler.GetDeckblattPath(global::LanbeVio.AvaText.Documents.RichTextDocumentTarget.Ausschreibung);
            Directory.CreateDirectory(Path.GetDirectoryName(cover));
            using (var doc = new DevExpress.XtraRichEdit.RichEditDocumentServer { Text = "Ausschreibung Rohbau" })
                doc.SaveDocument(cover, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
            var path = Path.Combine(_dir, "lv.xlsx");
            var ae = new AvaError("LV-Export");
            try
            {
                var ep = new ExportParamsLv(dc, dc.Project, dc.Config, DataExchangeFileFormat.AbisExcel, dc.Project.LocalBieter) { FilePath = path, ExcelExportDeckblatt = true };
                var project = LvExporter.ArrangeProjectForExport(dc.AccessControl.ProgramMode, dc.Project, dc.Config, ep, ae);
                LvExporter.ExportLv(dc, project, ep, ae);
            }
            finally
            {
                File.Delete(cover);
            }

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            using var wb = new XLWorkbook(path);
            Assert.Equal("Deckblatt", wb.Worksheet(1).Name);
            Assert.Single(wb.Worksheet(1).Pictures);
            Assert.Contains(wb.Worksheets, w => w.CellsUsed().Any(c => c.GetString() == "Beton liefern"));
        }

        /// <summary>
        /// HG 01 Rohbau with OG 01 Erdarbeiten and OG 02 Beton goes out as the program's Excel file
        /// and is read back into a project with these groups, as the LV import form runs it (the
        /// columns assigned, the first row ignored, "In bestehendes Projekt einfügen"): the rows of
        /// the groups alone ("01", "01.01") are the groups, not positions or extra levels. Into a
        /// new project, which has no groups, the numbers are the chosen book's (FF): the rows too
        /// long for it are refused, each with its error.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void LvExportedToExcelAndReadBackKeepsItsGroupsAndPositions(bool intoGroups)
        {
            var lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            lb.InitFreiFormuliert();
            // the start puts the free-text book among the program's books (LogicItemLoad.RepairLbDictionary)
            Globals.LbDictionary = new LeistungsbuchCollection();
            Globals.LbDictionary[lb.Nummer] = lb;
            LvProjectData Groups()
            {
                var project = new LvProjectData((LeistungsbuchCollection)null, true) { SelectedLb = lb };
                var hg = new Hauptgruppe("01", "Rohbau", false);
                project.Hauptgruppen.Add(hg);
                project.Obergruppen.Add(new Obergruppe("01", "Erdarbeiten", lb, hg));
                project.Obergruppen.Add(new Obergruppe("02", "Beton", lb, hg));
                return project;
            }
            var dc = NewDataControl(true);
            dc.Project = Groups();
            foreach (var (og, lg, text, unit, quantity) in new[] { ("01", "01", "Aushub", "m3", 120.5m), ("01", "02", "Hinterfüllung", "m3", 45m), ("02", "03", "Bodenplatte", "m3", 18.75m), ("02", "04", "Wand", "m2", 64m) })
            {
                var pt = new Positionstext(lb, lg, "01", null, null, null, "01", null, true);
                pt.SetKurztext(text);
                pt.SetLangtext((LargeString)("<p>" + text + " für Gebäude, Böschung größer</p>"));
                pt.SetEinheit(new EinheitClass(unit));
                dc.Project.Zusatzpositionen.Add(pt);
                var lp = new LeistungsPosition(new PositionsIndexClass(pt)) { Hauptgruppe = dc.Project.Hauptgruppen[0], Obergruppe = dc.Project.Obergruppen.GetObergruppeByNumber(og, dc.Project.Hauptgruppen[0]) };
                lp.UpdatePositionPerPositionstext(pt, 0);
                new LogicPos.PosInserter(dc, dc.Project, new AvaError("LV"), null).InsertPositionByPosition(dc.Project, lp, true);
                ((LeistungsPosition)dc.Project.Positions[lp.PosIndex]).Menge.SetMenge(MType.Input, quantity);
            }
            string Structure(LvProjectData project, Func<Position, decimal> quantity) => string.Join("\n", project.Positions.Cast<Position>()
                .Select(p => p.Typ + " " + p.PrintPosNumber(false, "Z", false) + " " + p.Stichwort + " " + (p.Einheit.IsSet() ? quantity(p).ToString("0.00") + " " + p.Einheit : "")));
            var path = Path.Combine(_dir, "lv.xlsx");
            var ae = new AvaError("LV-Export");
            var ep = new ExportParamsLv(dc, dc.Project, dc.Config, DataExchangeFileFormat.Excel, dc.Project.LocalBieter) { FilePath = path, ExcelExportLangtext = true };
            LvExporter.ExportLv(dc, LvExporter.ArrangeProjectForExport(dc.AccessControl.ProgramMode, dc.Project, dc.Config, ep, ae), ep, ae);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());

            var target = NewDataControl(true);
            if (intoGroups)
                target.Project = Groups();
            var ip = ImportParams.InitImportParams(target, target.Project.Positions, DataExchangeFileFormat.Excel);
            ip.FilePath = path;
            ip.InsertInProject = intoGroups;
            ae = new AvaError("LV-Import");
            var importer = (LvExcelImport)LvImporter.InitialiseLvImporter(target, ip, ae);
            var dt = new System.Data.DataTable();
            AvaDataGridView.InitDataTableFromExcel(null, ref dt, true, path, ae);
            var eib = importer.Eib;
            foreach (var (column, index) in new[] { (ExcelImportIndexes.Positionsnummer, 0), (ExcelImportIndexes.Kurztext, 2), (ExcelImportIndexes.Langtext, 3), (ExcelImportIndexes.Menge, 4), (ExcelImportIndexes.Einheit, 5) })
                eib.ImportData.Map[column] = index;
            eib.ImportData.IgnorierteZeilen = 1;
            // the book is chosen only without groups (the form's book selector is off with them)
            if (!intoGroups)
                eib.ImportData.SelectedLbNumber = "FF";
            eib.PopulateImportItems(dt.Rows);
            importer.RunPreImport();
            importer.Run();

            if (!intoGroups)
            {
                Assert.Contains("Fehler: Pos. 01.01010: Die Positionsnummer enthält überzählige Zeichen", ae.PrintToString());
                return;
            }
            Assert.True(ae.IsSuccessful(true), ae.PrintToString());
            Assert.Equal(Structure(dc.Project, p => p.Menge.GetSum(p.Einheit, dc.Config.Mro)), Structure(importer.Project, p => p.Menge.GetSum(p.Einheit, importer.PrjConfig.Mro)));
            Assert.Equal("Wand für Gebäude, Böschung größer", importer.Project.Zusatzpositionen["FF04.0101"].GetLangtext(0, ""));
            Assert.DoesNotContain(importer.Project.Zusatzpositionen.Cast<Positionstext>(), t => t.GetKurztext(0, "") == "Erdarbeiten");
        }

        /// <summary>
        /// The offer (Anbotlegung) goes out as the program's own Excel file; the bidder enters the
        /// price parts and the company on the contact sheet, Excel works out the formulas on
        /// saving, and the file is read back as "LV-Daten Import, Excel (Sydanix)" reads it (the
        /// format SydanixExcel): the prices reach the bidder.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void OfferExportedToExcelWithPricesFilledInGivesThePricesBack(bool closedXml)
        {
            var dc = NewDataControl(closedXml);
            dc.CurrentModule = ProgramModule.Anbotlegung;
            dc.Project = new LvProjectData((LeistungsbuchCollection)null, true);
            var lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            lb.InitFreiFormuliert();
            dc.Project.SelectedLb = lb;
            foreach (var (number, text, quantity) in new[] { ("01", "Beton", 5m), ("02", "Kies", 3m) })
            {
                var pt = new Positionstext(lb, "01", "01", null, null, null, number, null, true);
                pt.SetKurztext(text);
                pt.SetEinheit(new EinheitClass("m2"));
                dc.Project.Zusatzpositionen.Add(pt);
                var lp = new LeistungsPosition(new PositionsIndexClass(pt));
                lp.UpdatePositionPerPositionstext(pt, 0);
                new LogicPos.PosInserter(dc, dc.Project, new AvaError("LV"), null).InsertPositionByPosition(dc.Project, lp, true);
                ((LeistungsPosition)dc.Project.Positions[lp.PosIndex]).Menge.SetMenge(MType.Input, quantity);
            }
            var path = Path.Combine(_dir, "angebot.xlsx");
            var ae = new AvaError("LV-Export");
            var ep = new ExportParamsLv(dc, dc.Project, dc.Config, DataExchangeFileFormat.Excel, dc.Project.LocalBieter) { FilePath = path };
            LvExporter.ExportLv(dc, LvExporter.ArrangeProjectForExport(dc.AccessControl.ProgramMode, dc.Project, dc.Config, ep, ae), ep, ae);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            using (var wb = new XLWorkbook(path))
            {
                var ws = wb.Worksheet("Positionspreise");
                var header = ws.Row(1).CellsUsed().ToDictionary(c => c.GetString(), c => c.Address.ColumnNumber);
                foreach (var (text, lohn, sonstiges) in new[] { ("Beton", 12m, 8m), ("Kies", 2.5m, 5m) })
                {
                    var row = ws.RowsUsed().Single(r => r.Cell(header["Stichwort"]).GetString() == text);
                    row.Cell(header["Lohn"]).Value = lohn;
                    row.Cell(header["Sonstiges"]).Value = sonstiges;
                }
                wb.Worksheet("Projektdaten").CellsUsed().Single(c => c.GetString() == "Firmenname").CellRight().Value = "Bau GmbH";
                wb.RecalculateAllFormulas();
                wb.Save();
            }

            var ip = ImportParams.InitImportParams(dc, dc.Project.Positions, DataExchangeFileFormat.SydanixExcel);
            ip.FilePath = path;
            ip.ImportBieter = true;
            ae = new AvaError("LV-Import");
            var importer = LvImporter.InitialiseLvImporter(dc, ip, ae);
            importer.RunPreImport();
            importer.Run();

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            var bieter = importer.Project.LocalBieter;
            Assert.Equal("Bau GmbH", bieter.Company.FirmenName);
            Assert.Equal(new[] { 20m, 7.5m }, dc.Project.Positions.Cast<Position>().Where(p => EinheitClass.IsSet(p.Einheit)).Select(p => bieter.ProjectPreise[p.PosIndex].Gesamtpreis));
        }
    }
}
