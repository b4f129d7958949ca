/*
 * Reads billed quantities from the first worksheet of an Excel file into an AzMengenEntryCol,
 * usually on a worker thread via Run, with GetResult returning the collection afterwards. The
 * constructor builds a lookup from printed position numbers to the project's positions.
 * ImportAbrechnungsdaten maps the sheet's columns, then reads each filled row through
 * ReadAzMengenEntry, which resolves position, AKZ and LZ against the project data and reports
 * problems to Ae. Rows that resolve to the same index are merged by adding their IST quantities,
 * and cancellation is checked before loading and before each row.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.Logics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AVAAbrechnung.FileOperations;

public class AbrechnungsmengenExcelImport : AbrechnungsmengenExcelBase
{
    protected DataControl Dc;
    protected string FilePath;
    readonly AbreProjectData _abreData;
    readonly LeistungsZeitraum _defaultLz;
    /// <summary>
    /// Maps each printed position number to its position. When two positions print the same number
    /// only the first is kept, and a position that is not an AbrePosition is stored as null and
    /// later reported as unknown.
    /// </summary>
    readonly SortedDictionary<string, AbrePosition?> _positionNumberMap;
    public AbrechnungsmengenExcelImport(DataControl dc, AbreProjectData abreData, string filePath, AvaError ae) : base(dc.ConfigPrg.UseClosedXmlApi, ae)
    {
        Dc = dc;
        FilePath = filePath;
        _abreData = abreData;
        _positionNumberMap = [];
        foreach(Position p in _abreData.Positions)
        {
            if (!_positionNumberMap.ContainsKey(p.PrintPosNumber()))
            {
                _positionNumberMap.Add(p.PrintPosNumber(), p as AbrePosition);
            }
        }
        // Fallback period for unreadable LZ values: the month in which the importer was created,
        // not the month in which a row is read.
        _defaultLz = new(DateTime.Now.Year, DateTime.Now.Month);
    }

    CancellationToken _tokenCancel;
    public Task Run(CancellationToken token)
    {
        _tokenCancel = token;
        return Task.Run(ReadExcelFile, _tokenCancel);
    }
    AzMengenEntryCol? _result;
    /// <summary>
    /// Null before ReadExcelFile starts. After a cancelled or failed read it holds whatever rows
    /// were collected up to then.
    /// </summary>
    public AzMengenEntryCol? GetResult()
    {
        return _result;
    }
    public void ReadExcelFile()
    {
        // Created before the cancellation check, so a run cancelled at once still leaves an empty
        // collection.
        _result = new AzMengenEntryCol();
        CheckCancellationPending();
        Ee.LoadDocument(FilePath);
        Ee.CreateSelectWorksheet(0);
        // A differently named sheet only produces an information message, and the import still
        // reads it.
        if(Ee.GetWorksheetName() != "Abrechnungsmengen")
        {
            Ae.OnErrorFile(FilePath, ErrorType.Information, "Das erste Tabellenblatt enthält eventuell keine Abrechnungsdaten!");
        }
        ImportAbrechnungsdaten();
        Ee.Dispose();
    }

    private void ImportAbrechnungsdaten()
    {
        // Matches the expected columns to the file's headers. If Ae reports failure after this
        // step, no rows are read and the result stays empty.
        ColInfoAbrechnungsmengen.AdaptIdsToImport(Ee, Ae);
        if (!Ae.IsSuccessful())
        {
            return;
        }
        
        // Data starts on the row after StartRow. Rows with an empty first column are skipped, so
        // blank lines between data rows do not stop the import.
        for (int row = Ee.StartRow + 1; row <= Ee.GetLastFilledRow(); row++)
        {
            Ee.CurrentRow = row;
            if (Ee.GetCellValueExists(Ee.StartColumn))
            {
                CheckCancellationPending();
                AzMengenEntry zme = ReadAzMengenEntry();
                // For example, two rows that yield the same Index with IST quantities 2.5 and 1.5
                // end as one entry with 4.0, and the first row's entry object is kept.
                if (!zme.IsEmpty())
                {
                    // update if AZ and AKZ and LZ already exists
                    // all IST Mengen are summed to key: "AZ_AKZ_LZ"
                    if (_result.Contains(zme.Index))
                    {
                        _result[zme.Index].IstMenge += zme.IstMenge;
                    }
                    else
                    {
                        _result.Add(zme);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Read the Row with the actual cursor, see CurrentRow
    /// </summary>
    private AzMengenEntry ReadAzMengenEntry()
    {
        // Returns the entry as read so far on every path, and the caller decides through IsEmpty
        // whether to keep it.
        AzMengenEntry entry = new();
        string posNumber = ReadValue(ColInfoAbrechnungsmengen["Position"].Id);
        AbrePosition? pos;
        // The text in the Position cell must match a PrintPosNumber exactly to be found.
        if (_positionNumberMap.TryGetValue(posNumber, out pos))
        {
            entry.PosRef = pos;
        }
        if (entry.PosRef is null)
        {
            Ae.ReportAndLog("Unbekannte Position", MsgTypeId.Error, "Position '{0}' ist in der Abrechnung unbekannt!", posNumber);
            return entry;
        }
        // Same rule as the export: positions without a unit or marked as Regie take no quantities.
        if (!EinheitClass.IsSet(entry.PosRef.Einheit)  || entry.PosRef.IsRegiePosition)
        {
            Ae.ReportAndLog(entry.PosRef.PrintPrefix(), MsgTypeId.Error, "Position '{0}' wird übersprungen: Abrechnungsmengen können nur für Positionen mit Einheit ohne Regie erfasst werden.", posNumber);
            return entry;
        }


        string akz = ReadValue(ColInfoAbrechnungsmengen["AKZ"].Id);
        string lz = ReadValue(ColInfoAbrechnungsmengen["LZ"].Id);
        string sIstMenge = ReadValue(ColInfoAbrechnungsmengen["IST-Menge"].Id);

        bool parsed = true;
        // An empty cell counts as zero and as parsed. When parsing fails, the error is reported
        // but the converter's returned value is still stored.
        decimal ist = string.IsNullOrEmpty(sIstMenge)  ? decimal.Zero : ConvertUtils.StringToDecimal(sIstMenge, out parsed);

        if (!parsed)
        {
            Ae.ReportAndLog(entry.PosRef?.PrintPrefix() ?? "", MsgTypeId.Error, "IST-Menge '{0}' konnte nicht als Zahl interpretiert werden", sIstMenge);
        }
 
        
        entry.IstMenge = ist;


        // AKZ and LZ are resolved only for nonzero quantities, so a zero row keeps both as null.
        if (ist != decimal.Zero)
        {
            AuswertungsKennZeichen? tcAkz = null;
            // An unknown AKZ is reported, and the entry is left without an AKZ instead of the row
            // being rejected.
            if (!string.IsNullOrEmpty(akz) && _abreData.AkzCol.Contains(akz)) {tcAkz = _abreData.AkzCol[akz];} 
            else if (!string.IsNullOrEmpty(akz))
            {
                Ae.ReportAndLog(entry.PosRef?.PrintPrefix() ?? "", MsgTypeId.Error, "AKZ '{0}' ist in der Abrechnung unbekannt!", akz);
            }
            entry.Akz = tcAkz;
            // A cell holding a real date takes precedence; otherwise the text is parsed. If
            // neither gives a period, the default month is used and an error is reported.
            DateTime? dtLz = Ee.GetCellDateValue(ColInfoAbrechnungsmengen["LZ"].Id);
            LeistungsZeitraum tlz = dtLz is null ? new(lz) : new(dtLz.Value.Year, dtLz.Value.Month);
            if (!tlz.IsSet)
            {
                tlz= _defaultLz;
                Ae.ReportAndLog(entry.PosRef?.PrintPrefix() ?? "", MsgTypeId.Error, "LZ '{0}' konnte nicht interpretiert werden und wird auf '{1}' gesetzt", lz, _defaultLz.ToString());
                
            }
            // A known period is replaced by the project's own instance so entries share it. An
            // unknown one is kept as a new period and reported as one that will be added on
            // adoption.
            if (_abreData.LzCol.Contains(tlz) )
            {
                tlz = _abreData.LzCol[tlz.Index];
            }
            else
            {
                Ae.ReportAndLog(entry.PosRef?.PrintPrefix() ?? "", MsgTypeId.ImportAdaptAuth, "LZ '{0}' wird beim Übernehmen hinzugefügt", tlz.ToString());

            }
            entry.Lz = tlz;
        }







        return entry;

    }

    private string ReadValue(int col)
    {
        // Empty cells become an empty string, which keeps the map lookup from receiving a null key
        // and lets callers test with IsNullOrEmpty.
        return Ee.GetCellValue(col) ?? string.Empty;
    }

    protected void CheckCancellationPending()
    {
        // Disposes the workbook first, because the exception skips the Dispose call at the end of
        // ReadExcelFile.
        if (_tokenCancel.IsCancellationRequested)
        {
            Ee.Dispose();
            throw new OperationCanceledException();
        }
    }




}
