/*
 * Writes a list of IFC element lines to one Excel worksheet, one row per line with Category,
 * Reference, Name and a GUID in fixed columns and one more column per distinct property name. The
 * constructor creates the Excel engine and fixes the whole column layout up front, so every
 * property name has a column before any row is written. Run then stores the cancellation token and
 * writes the table, saves the file and disposes the engine. An instance can therefore run only
 * once.
 */
using System.Collections.Generic;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.Logics.Excel;

namespace LanbeVio.FileOperations.Dtr.Excel;

public class IfcFileExcelExport
{
    private readonly LanbeVio.Logics.Excel.ExcelEngine _ee;
    private readonly LanbeVio.DataTypes.Error.AvaError _ae;
    private readonly string _filePath;
    /// <summary>
    /// Not readonly because Run assigns it; every cancellation check in the class reads this field.
    /// </summary>
    private System.Threading.CancellationToken _tokenCancel;
    private readonly IfcExcelLineCollection _data;
    private readonly ExcelColumnInfoCollection _colInfoPropertyTable;
	/// <summary>
	/// Maps a property name to its column index; property columns follow in first-seen order, e.g.
	/// with StartColumn 1 the first new property name gets column 5.
	/// </summary>
	private readonly Dictionary<string, int> _colMap;
    private readonly ProgramConfig _prgConfig;
    
    public IfcFileExcelExport(DataControl dc, string filePath, IfcExcelLineCollection data, AvaError ae)
    {
        _prgConfig = dc.ConfigPrg;
        _ae = ae;
        _filePath = filePath;
        _data = data;
        _ee = ExcelEngine.InitExcelEngine(_prgConfig.UseClosedXmlApi, ae);
        _ee.InitEngine();
      
        // colIdx is advanced by the four fixed column entries below, so it then points at the
        // first free column for properties.
        int colIdx = _ee.StartColumn;
     
    
        _colInfoPropertyTable = new ExcelColumnInfoCollection
        {
            new ExcelColumnInfo(colIdx++, "Kategorie", false, 30),
            new ExcelColumnInfo(colIdx++, "Reference", false, 30),
            new ExcelColumnInfo(colIdx++, "Name", false, 20),
            new ExcelColumnInfo(colIdx++, "Guid", false, 40)
        };

        _colMap = new Dictionary<string, int>
		{
			{ "Kategorie", _ee.StartColumn },
			{ "Reference", _ee.StartColumn+1 },
			{ "Name", _ee.StartColumn+2 },
			{ "GUID", _ee.StartColumn+3 }
		};

		// Property-Spalten dynamisch ergänzen
		foreach (IfcExcelLine line in data.GetListBySortId())
		{
			foreach (IfcElementProperty p in line.PropertyMap)
			{
				// A name already seen on an earlier line reuses its column, so lines with the same
				// properties line up.
				if (!_colMap.ContainsKey(p.IfcName))
				{
					_colMap.Add(p.IfcName, colIdx);
					_colInfoPropertyTable.Add(new ExcelColumnInfo(
						colIdx,
						p.IfcName,
						false,
						25
					));
					colIdx++;
				}
			}
		}
    }

    public void Run(System.Threading.CancellationToken token)
    {
        _tokenCancel = token;
        WriteExcelFile();
    }
    
    private void WriteExcelFile()
    {
        try
        {
            MakeTable();
        }
        catch
        {
            // A cancelled or failed table still releases the engine.
            _ee.Dispose();
            // Rethrowing lets the caller see the cancellation or failure after the engine is
            // released.
            throw;
        }
        _ee.CreateSelectWorksheet(0);
        _ee.SetWorksheetName("IFC-Properties");
        _ee.CurrentRow = _ee.StartRow;
        try
        {
            _ee.SaveDocument(_filePath);
        }
        catch (System.Exception e)
        {
            // A save failure is reported as fatal rather than thrown, and the engine is still
            // disposed below.
            _ae.Report("Excel-Export", MsgTypeId.Fatal, e.Message);
        }
        _ee.Dispose();
    }
    
    private void MakeTable()
    {
        _tokenCancel.ThrowIfCancellationRequested();
        _ee.SetWorksheetName("IFC-Properties");
        _tokenCancel.ThrowIfCancellationRequested();
        // The column layout is applied before any data row is written.
        _colInfoPropertyTable.InitTable(_ee);
        foreach (IfcExcelLine line in _data.GetListBySortId())
        {
            SetKontaktdatenCells(line);
        }
    }
    
    private void SetKontaktdatenCells(IfcExcelLine line)
    {
        // Cancellation is checked once per line, so a long export stops between rows.
        _tokenCancel.ThrowIfCancellationRequested();
		SetFirmaKontaktData(line);
    }
	
	private void SetFirmaKontaktData(IfcExcelLine line)
	{
		int col = _ee.StartColumn;
		var allRows = new List<ExcelRowData>
		{
			new ExcelRowData(col++, line.Category),
			new ExcelRowData(col++, line.Reference),
			new ExcelRowData(col++, line.Name),
			new ExcelRowData(col, line.GetGuidString(_prgConfig.ShowIfcGuidInsteadOfUniversalGuid))
		};

		foreach (var p in line.PropertyMap)
		{
			// This lookup relies on the constructor having registered every property name from the
			// same data.
			allRows.Add(new ExcelRowData(_colMap[p.IfcName], p.IfcValue));
		}

		// The row counter is advanced before writing, so each line lands on the row after the
		// previous one.
		_ee.CurrentRow += 1;
		ExcelRowData.ApplyRowData(_ee, allRows, _ee.CurrentRow);
	}
	
}
