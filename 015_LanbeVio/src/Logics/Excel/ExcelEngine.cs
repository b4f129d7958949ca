/*
 * Defines the shared contract for spreadsheet back ends. Callers obtain a concrete engine through
 * InitExcelEngine, then load or create worksheets, write values, formats and formulas, and read
 * cells back. Many of these members take only a column or no position at all, while the public
 * CurrentRow and CurrentColumn fields hold a position alongside them. CurrentRowAddress turns that
 * row into a one-based number counted from StartRow.
 */
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Error;
using System.Drawing;
using System.Data;

namespace LanbeVio.Logics.Excel
{
    public abstract class ExcelEngine
    {
        /// <summary>
        /// Error object received in the constructor; the base class only stores it, and it stays
        /// reachable from derived engines.
        /// </summary>
        protected AvaError Ae;
        public int CurrentColumn;
        public int CurrentRow;


        public enum HorizontalAlignment
        {
            Left = 0,
            Center = 1,
            Right = 2,
        }

        public abstract int StartRow { get; }
        public abstract int StartColumn { get; }

        public abstract void InitEngine();
        public abstract void CreateSelectWorksheet(int id);
        public abstract void Dispose();
        public abstract void MergeCells(int colStart, int colEnd);
        public abstract void ClearColumn(int column);

        public abstract void LoadDocument(string fileName);
        public abstract void SaveDocument(string fileName);

        public abstract void SetWorksheetName(string name);
        public abstract void SetColumnHidden(int col);
        public abstract void SetColumnWidth(int width, int col);
        public abstract void SetColumnNumberFormat(string format, int col);
        public abstract void SetColumnAlignment(ExcelEngine.HorizontalAlignment ha, int col);

        public abstract void SetRowBold();

        public abstract void SetRowAlignment(ExcelEngine.HorizontalAlignment ha);

        public abstract string SetCellFormula(string formula, int row, int col);
        public abstract void SetCellNumberFormat(string format);
        public abstract void SetCellBackgroundColor(Color color, int col);
        public abstract void SetCellTextValue(string value);
        public abstract void SetCellText(string value, int col);
        public abstract void SetCellWrapText();
        public abstract void SetCellNumberValue(decimal value);
        public abstract void SetCellNumberValue(decimal value, int col);
        public abstract void SetCellPicture(Image image);
        public abstract void SetCellAlignment(ExcelEngine.HorizontalAlignment ha, int col);
        public abstract void SetCellBold(int col);
        public abstract void SetCellItalic();
        public abstract void SetCellUnderline();

        public abstract string GetWorksheetName();
        public abstract int GetLastFilledRow();
        public abstract string GetCellValue(int col);
        public abstract bool GetCellValueExists(int col);
        public abstract void ConvertFileToDataTable(ref DataTable dt, string filePath);
        public abstract void ImportWord(string filePath);

        protected ExcelEngine(AvaError ae)
        {
            Ae = ae;
        }
        /// <summary>
        /// One-based and counted from StartRow: with StartRow 0 and CurrentRow 4 it yields 5, with
        /// StartRow 1 and CurrentRow 4 it yields 4, so a row equal to StartRow always maps to 1.
        /// </summary>
        public int CurrentRowAddress
        {
            get
            {
                return CurrentRow + 1 - this.StartRow;
            }
        }
        
        /// <summary>
        /// Factory that picks the implementation by flag: true gives the ClosedXml engine, false
        /// the DevX engine, and both receive the same error object.
        /// </summary>
        public static ExcelEngine InitExcelEngine(bool closedXml, AvaError ae)
        {
            if (closedXml)
                return new ExcelEngineClosedXml(ae);
            else
                return new ExcelEngineDevX(ae);
        }
        
        /// <summary>
        /// Returns null unless a derived engine overrides it, so callers must cope with a missing
        /// date.
        /// </summary>
        public virtual DateTime? GetCellDateValue(int col)
        {
            return null;
        }
    }
}
