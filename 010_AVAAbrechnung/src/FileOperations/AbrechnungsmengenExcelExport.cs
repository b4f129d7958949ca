/*
 * Writes one sheet named Abrechnungsmengen that lists billed quantities per position. It runs
 * either directly through WriteExcelFile or on a worker thread through Run. MakeTable groups the
 * given quantity entries by position index, then walks the project's positions that have a unit
 * and are not Regie positions. For each one, SetRowCells writes one row per entry of that
 * position, or a single row with a zero IST quantity when it has none. The row counter field is
 * shared by both methods and advances once per written row.
 */
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.Logics;
using AVAAbrechnung.Logics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AVAAbrechnung.FileOperations;

public class AbrechnungsmengenExcelExport : AbrechnungsmengenExcelBase
{
    AbreProjectData _abreData;
    AzMengenEntryCol _mengenEntries;

    protected DataControl Dc;
    protected string FilePath;

    /// <summary>The billed quantities of one billing period, written to filePath.</summary>
    public AbrechnungsmengenExcelExport(DataControl dc, AbreProjectData abreData, AzMengenEntryCol mengenEntries, string filePath, AvaError ae) : base(dc.ConfigPrg.UseClosedXmlApi, ae)
    {
        Dc = dc;
        FilePath = filePath;
        _abreData = abreData;
        _mengenEntries = mengenEntries;
    }

    /// <summary>
    /// Builds the sheet, reselects the first worksheet and saves it. A save failure is reported
    /// through Ae rather than thrown, and the workbook object is disposed at the end.
    /// </summary>
    public void WriteExcelFile()
    {
        MakeTable();
        Ee.CreateSelectWorksheet(0);
        try
        {
            Ee.SaveDocument(FilePath);
        }
        catch (Exception e)
        {
            Ae.Report("Schnittstelle Excel", MsgTypeId.CrossThreadErrorShowCommonMsg, e.Message);
        }
        Ee.Dispose();
    }

    /// <summary>
    /// Last written row. It starts at Ee.StartRow and is pre-incremented before each data row, so
    /// the first data row lands at StartRow + 1, the same row the import starts reading from.
    /// </summary>
    int _currentExcelRowAbrechnungsmengen;

    private void MakeTable()
    {
        // Throws OperationCanceledException if the token given to Run was cancelled. With a direct
        // WriteExcelFile call the token is the default one and never cancels.
        _tokenCancel.ThrowIfCancellationRequested();
        _currentExcelRowAbrechnungsmengen = Ee.StartRow;

        Ee.CreateSelectWorksheet(0);
        Ee.SetWorksheetName("Abrechnungsmengen");
        ColInfoAbrechnungsmengen.InitTable(Ee);

        // Groups entries by position index: for example, three entries with the same index end up
        // in one collection of three. The sorted key order is not used for output, which follows
        // the order of the project positions.
        var dict = new SortedDictionary<string, AzMengenEntryCol>();
        foreach(var ame in _mengenEntries) {
            // Each entry's Text is overwritten with the title of the collection's Az, which
            // changes the caller's objects.
            ame.Text = _mengenEntries.Az.ToTitleString(); ;
            string id = ame.PosRef.Index;
            if(!dict.ContainsKey(id)) {
                dict.Add(id, new AzMengenEntryCol());
            }
            dict[id].Add(ame);
        }

        // Uses the same filter the import applies: only positions with a unit and without Regie
        // get rows, so entries of other positions are not exported.
        var hauptPositionen = _abreData.Positions.Where(p => EinheitClass.IsSet(p.Einheit) && !p.IsRegiePosition);
        foreach(var mainPos in hauptPositionen) {        
            AzMengenEntryCol colAme;
            // Positions without grouped entries pass null, which SetRowCells turns into a
            // placeholder row.
            SetRowCells(mainPos, dict.TryGetValue(mainPos.Index, out colAme) ? colAme  : null);
            
        }
    }

    private void  SetRowCells(Position pos, AzMengenEntryCol ame)
    {
       
        List<ExcelRowData> v = [];
        // Placeholder row holding position data and the SOLL quantity, with empty LZ and AKZ and a
        // zero IST quantity.
        if (ame is null)
        {
            v.Add(new(ColInfoAbrechnungsmengen["Position"].Id, pos.PrintPosNumber(), true));
            v.Add(new(ColInfoAbrechnungsmengen["Stichwort"].Id, pos.Stichwort, true));
            // The SOLL quantity is summed over the position's unit with default rounding and the
            // active Zusatzauftrag groups, then printed with two decimals.
            v.Add(new(ColInfoAbrechnungsmengen["SOLL-Menge"].Id, pos.Menge.GetSum(pos.Einheit,
                               new MengenSelectParams() { Mro = SettingsMengenRounding.DefaultCalcRounding, CalcGroups = _abreData.ZusatzauftragCol.GetActiveList(true)
                } ).DecimalToString(Globals.NfpMengen, 2)));
            v.Add(new(ColInfoAbrechnungsmengen["EH"].Id, pos.Einheit.ToString(), true));
            v.Add(new(ColInfoAbrechnungsmengen["LT"].Id, pos.Leistungsteil)); ;
            v.Add(new(ColInfoAbrechnungsmengen["LZ"].Id, ""));
            v.Add(new(ColInfoAbrechnungsmengen["AKZ"].Id, ""));
            v.Add(new(ColInfoAbrechnungsmengen["IST-Menge"].Id, 0.ToString("#.000")));
            ExcelRowData.ApplyRowData(Ee, v, ++_currentExcelRowAbrechnungsmengen);
            return;
        }


        // Writes one row per entry, repeating the position columns and taking LZ, AKZ and the IST
        // quantity from the entry. A missing LZ or AKZ gives a null cell value.
        foreach (AzMengenEntry ime in ame)
        {
            int startRow = ++_currentExcelRowAbrechnungsmengen;
            v.Add(new(ColInfoAbrechnungsmengen["Position"].Id, pos.PrintPosNumber(), true));
            v.Add(new(ColInfoAbrechnungsmengen["Stichwort"].Id, pos.Stichwort,true));
            v.Add(new(ColInfoAbrechnungsmengen["SOLL-Menge"].Id, pos.Menge.GetSum(pos.Einheit,
                               new MengenSelectParams() { Mro = SettingsMengenRounding.DefaultCalcRounding, CalcGroups = _abreData.ZusatzauftragCol.GetActiveList(true) }
                 ).DecimalToString(Globals.NfpMengen, 2))   );
            v.Add(new(ColInfoAbrechnungsmengen["EH"].Id, pos.Einheit.ToString(), true));
            v.Add(new(ColInfoAbrechnungsmengen["LT"].Id, pos.Leistungsteil)); ;
            v.Add(new(ColInfoAbrechnungsmengen["LZ"].Id, ime.Lz?.GetIndex(), true));
            v.Add(new(ColInfoAbrechnungsmengen["AKZ"].Id, ime.Akz?.GetIndex(),true));
            // The IST quantity is printed with three decimals, one more than the SOLL column.
            v.Add(new(ColInfoAbrechnungsmengen["IST-Menge"].Id, ime.IstMenge.DecimalToString(Globals.NfpMengen,3)));
            ExcelRowData.ApplyRowData(Ee, v, startRow);
        }
    }


    CancellationToken _tokenCancel;
    /// <summary>
    /// The token is stored before starting so MakeTable can check it on the worker thread. Passing
    /// it to Task.Run as well keeps the task from starting if it is already cancelled.
    /// </summary>
    public Task Run(CancellationToken token)
    {
        _tokenCancel = token;
        return Task.Run(WriteExcelFile, token);
    }

}
