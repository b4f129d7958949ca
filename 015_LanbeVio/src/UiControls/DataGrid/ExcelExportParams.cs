/*
 * Holds the settings for the Excel export: the target file name and formula rules. Each rule names
 * a result column, an operation and the input columns by grid column name.
 */
using System.Collections.Generic;

namespace LanbeVio.UiControls.DataGrid;

public class ExcelFormulaRule {
    public ExcelFormulaRule(string resultColumn, ExcelFormulaOperation operation, params string[] inputColumns) {
        ResultColumn = resultColumn;
        Operation = operation;
        // The params array lets callers list input columns inline; their order sets the order of
        // the operands.
        InputColumns = inputColumns;
    }

    public string ResultColumn { get; }
    public ExcelFormulaOperation Operation { get; }
    public string[] InputColumns { get; }
}

public class ExcelExportParams {
    public ExcelExportParams(string fileName) {
        FileName = fileName;
        FormulaRules = new List<ExcelFormulaRule>();
    }

    public string FileName { get; }
    public List<ExcelFormulaRule> FormulaRules { get; }
}
