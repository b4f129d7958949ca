/*
 * Holds the state shared by the Excel classes for Abrechnungsmengen: an ExcelEngine built from the
 * microsoft flag and the error object, and a layout of eight named columns. The constructor
 * creates and initialises the engine first, because the column numbering starts at the engine's
 * StartColumn. Derived classes read Ae, Ee and ColInfoAbrechnungsmengen.
 */
namespace AVAAbrechnung.FileOperations
{
    using LanbeVio.DataTypes.Error;
    using LanbeVio.FileOperations.Dtr.Excel;
    using LanbeVio.Logics.Excel;

    public abstract class AbrechnungsmengenExcelBase
    {
        protected readonly AvaError Ae;
        protected readonly ExcelEngine Ee;

        protected ExcelColumnInfoCollection ColInfoAbrechnungsmengen;

        protected AbrechnungsmengenExcelBase(bool microsoft, AvaError ae)
        {
            this.Ae = ae;
            this.Ee = ExcelEngine.InitExcelEngine(microsoft, this.Ae);
            // InitEngine runs before StartColumn is read, so the numbering below uses the
            // initialised engine's start.
            this.Ee.InitEngine();

            int startcolumn = this.Ee.StartColumn;

            // The post-increment gives consecutive numbers from the start column. With StartColumn
            // 1, Position gets 1, Stichwort 2, and so on up to IST-Menge at 8.
            ExcelColumnInfoCollection columnInfosAbrechnungsmengen = new ExcelColumnInfoCollection
            {
                new ExcelColumnInfo(startcolumn++, "Position", true, 15, false),
                new ExcelColumnInfo(startcolumn++, "Stichwort", false, 60, false),
                new ExcelColumnInfo(startcolumn++, "SOLL-Menge", false, 15, false),
                new ExcelColumnInfo(startcolumn++, "EH", false, 5, false),
                new ExcelColumnInfo(startcolumn++, "LT", false, 5, false),
                new ExcelColumnInfo(startcolumn++, "LZ", true, 10, false),
                new ExcelColumnInfo(startcolumn++, "AKZ", false, 20, false),
                new ExcelColumnInfo(startcolumn++, "IST-Menge", true, 15, false),
            };

            this.ColInfoAbrechnungsmengen = columnInfosAbrechnungsmengen;
        }
    }
}
