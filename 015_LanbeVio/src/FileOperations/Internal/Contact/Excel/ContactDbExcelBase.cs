/*
 * Base for Excel import and export of companies and persons. The constructor creates and
 * initialises an ExcelEngine for the chosen backend and defines the column layouts of the company
 * table and the person table. Derived classes use both through the protected fields.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.Logics.Excel;

namespace LanbeVio.FileOperations.Internal.Contact.Excel;

/// <summary>
/// Basisklasse zum Erzeugen und Lesen einer Excel Datei mit Firmen und Personen.
/// </summary>
public abstract class ContactDbExcelBase
{
    /// <summary>
    /// Error collector supplied by the caller and also handed to the engine.
    /// </summary>
    protected readonly AvaError Ae;
    protected readonly ExcelEngine Ee;

    protected ExcelColumnInfoCollection ColInfoFirmenTable;
    protected ExcelColumnInfoCollection ColInfoPersonTable;

    protected ContactDbExcelBase(bool microsoft, AvaError ae)
    {
        this.Ae = ae;
        this.Ee = ExcelEngine.InitExcelEngine(microsoft, Ae);
        // InitEngine runs before StartColumn is read for the layouts below.
        Ee.InitEngine();

        // Firmenspalten definieren
        var baseColCounter = Ee.StartColumn;
        // Columns are numbered consecutively from StartColumn; the last entry takes the counter
        // without incrementing it. With StartColumn 1, Name is column 1, Gewerke 2, the unnamed
        // column 3 and UID 13.
        ColInfoFirmenTable = new ExcelColumnInfoCollection
        {
            new(baseColCounter++, "Name", true, 60),
            new(baseColCounter++, "Gewerke", false, 60),
            new(baseColCounter++, "", false, 20),
            new(baseColCounter++, "Strasse", false, 60),
            new(baseColCounter++, "PLZ", false, 10),
            new(baseColCounter++, "Ort", false, 20),
            new(baseColCounter++, "Land", false, 10),
            new(baseColCounter++, "Telefon", false, 20),
            new(baseColCounter++, "Fax", false, 20),
            new(baseColCounter++, "EMail", false, 30),
            new(baseColCounter++, "Www", false, 30),
            new(baseColCounter++, "Zusatzinfo", false, 100),
            new(baseColCounter, "UID", false, 20)
        };

        // Personenspalten definieren
        baseColCounter = Ee.StartColumn;
        // The person layout restarts at StartColumn, so both tables begin in the same column; with
        // StartColumn 1 it spans columns 1 to 12, with Zusatzinfo last.
        ColInfoPersonTable = new ExcelColumnInfoCollection
        {
            new(baseColCounter++, "Firmenname", true, 60),
            new(baseColCounter++, "Nachname", true, 60),
            new(baseColCounter++, "Vorname", false, 40),
            new(baseColCounter++, "Strasse", false, 60),
            new(baseColCounter++, "PLZ", false, 10),
            new(baseColCounter++, "Ort", false, 20),
            new(baseColCounter++, "Land", false, 10),
            new(baseColCounter++, "Telefon", false, 20),
            new(baseColCounter++, "Fax", false, 20),
            new(baseColCounter++, "EMail", false, 30),
            new(baseColCounter++, "Www", false, 30),
            new(baseColCounter, "Zusatzinfo", false, 100)
        };
    }
}
