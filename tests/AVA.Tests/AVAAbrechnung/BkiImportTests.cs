using System.Data;
using System.Reflection;
using AVAAbrechnung.BkIndex;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.UiControls.DataGrid;
using Xunit;
using BkIndex = LanbeVio.DataTypes.Preis.BkIndex;

namespace AVA.Tests.AVAAbrechnung
{
    /// <summary>
    /// The index sheet with all indexes (one row per index, one column per month), as the index
    /// manager's Excel import recognises, reads and takes it over.
    /// </summary>
    public class BkiImportTests
    {
        /// <summary>The sheet as the spreadsheet engine reads it: its header row is the first row.</summary>
        private static DataTable Sheet(params string[][] rows)
        {
            var dt = new DataTable();
            for (var c = 0; c < rows[0].Length; c++)
                dt.Columns.Add("Column" + (c + 1));
            foreach (var row in rows)
                dt.Rows.Add(row.Cast<object>().ToArray());
            return dt;
        }

        [Fact]
        public void AllIndexesSheetIsRecognisedAndItsTickedIndexesAreTakenOver()
        {
            var dt = Sheet(
                ["ID", "Code", "Basis", "2024-01-01", "2024-02-01"],
                ["1", "BKI_WS_GS_L", "2020", "110", "112"],
                ["2", "BKI_HB_01_S", "2020", "104", "106"]);
            var ae = new AvaError("BKI-Import");
            // the engine that names its first row 1 (the one set for spreadsheet imports)
            var import = new BkIndexExcelImport(true, null, ae);

            Assert.True(new BkIndexExcelImportControl.BkiFormatDeterminer(import.Eib.StartRow, 1, 0, "BKI_WS_GS_L")
                .TestType(dt, out _, out var preisbasis));
            var read = import.Run([new BkIndexPreImportInfo { Dt = dt, PreisbasisYear = preisbasis }], BkiImportFormat.GesamtCsv, out var preisbasisMap);

            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            Assert.Equal(2, read.Count);
            var wage = (BkIndexImport)read.Single(b => b.Name.SachgebietShort == "WS");
            Assert.Equal("Lohn", wage.Name.Preisanteil);
            Assert.Equal(2020, preisbasisMap["02-2024"]);
            // the grid's tick takes the index over into the project's indexes, the other stays out
            wage.Aktiv = true;
            var project = new BkIndexCollection();
            project.Merge(read.Where(b => b is BkIndexImport { Aktiv: true }).ToList(), true);

            var taken = Assert.Single(project);
            Assert.Equal(new[] { 110m, 112m }, taken.OrderBy(i => i.Month).Select(i => i.Value));
        }

        [Fact]
        public void ImportThatFailsIsReported()
        {
            // two special-construction sheets of the same month, chosen together: the month's
            // price base cannot be taken twice
            var rows = Enumerable.Range(0, 9).Select(_ => new string[13]).ToArray();
            rows[8][2] = "Aluminiumwaren";
            rows[8][6] = "104";
            var sheet = new BkIndexPreImportInfo { Dt = Sheet(rows), ImportMonth = new DateTime(2024, 1, 1), PreisbasisYear = 2021 };
            var dc = new DataControl();
            using var control = new BkIndexExcelImportControl();
            control.InitControl(dc, new BkIndexCollection());
            typeof(BkIndexExcelImportControl).GetField("_preImportInfo", BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(control, new List<BkIndexPreImportInfo> { sheet, sheet });
            var ae = new AvaError("BK-Index analysieren");
            ae.InitCancelPossibility(null);
            // as the load button does once the sheets are confirmed
            ((AvaDataGridView)typeof(BkIndexExcelImportControl).GetField("dataGridView", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(control)).InitDataTable(dc.ConfigPrg.UiP);
            typeof(BkIndexExcelImportControl).GetMethod("ImportDataFile", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(control, [BkiImportFormat.WmBkvSonderbau, ae]);

            Assert.False(ae.IsEmpty());
        }
    }
}
