/*
 * Writes every contact of Dc.ContactMgr into two sheets on a worker task: one row per non-empty
 * company on sheet 0 ("Firmen-Datenbank") and one row per non-empty person on sheet 1
 * ("Personen-Datenbank"). Each person row also carries its company's name. Run stores the token
 * and starts WriteExcelFile. WriteExcelFile fills both sheets through MakeTable, saves to FilePath
 * and disposes Ee. The column positions match those ContactDbExcelImport reads back.
 */
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Dtr.Excel;

namespace LanbeVio.FileOperations.Internal.Contact.Excel;

public class ContactDbExcelExport : ContactDbExcelBase
{
    protected DataControl Dc;
    protected string FilePath;

    /// <summary>Exports the contact database of <paramref name="dc"/> to the spreadsheet <paramref name="filePath"/> (written with ClosedXML).</summary>
    public ContactDbExcelExport(DataControl dc, string filePath, AvaError ae) : base(true, ae)
    {
        Dc = dc;
        FilePath = filePath;
    }
    /// <summary>
    /// Last row written per sheet. MakeTable resets both to Ee.StartRow, and each is
    /// pre-incremented before a write, so the first data row is StartRow + 1.
    /// </summary>
    private int _currentExcelRowFirma;
    private int _currentExcelRowPerson;

    /// <summary>
    /// Checked in MakeTable and per contact. On cancellation, ThrowIfCancellationRequested throws
    /// out of the task, and the save and dispose in WriteExcelFile are not reached.
    /// </summary>
    private CancellationToken _tokenCancel;

    public Task Run(CancellationToken token)
    {
        _tokenCancel = token;
        return Task.Run(WriteExcelFile, token);
    }

    public void WriteExcelFile()
    {
        MakeTable();
        Ee.CreateSelectWorksheet(0);
        try
        {
            // A failing save is reported as Fatal with the exception message and is not rethrown,
            // so Ee.Dispose below still runs.
            Ee.SaveDocument(FilePath);
        }
        catch (Exception e)
        {
            Ae.Report("Schnittstelle Excel", MsgTypeId.Fatal, e.Message);
        }

        Ee.Dispose();
    }


    private void MakeTable()
    {
        _tokenCancel.ThrowIfCancellationRequested();

        _currentExcelRowFirma = Ee.StartRow;
        _currentExcelRowPerson = Ee.StartRow;

        Ee.CreateSelectWorksheet(0);
        Ee.SetWorksheetName("Firmen-Datenbank");
        ColInfoFirmenTable.InitTable(Ee);

        Ee.CreateSelectWorksheet(1);
        Ee.SetWorksheetName("Personen-Datenbank");
        ColInfoPersonTable.InitTable(Ee);

        foreach (var cont in Dc.ContactMgr.Contacts)
        {
            SetKontaktdatenCells((ContactInfoDb)cont);
        }
    }

    /// <summary>
    /// Sheets are re-selected for every contact because the company row and its person rows go to
    /// different sheets. Persons are written even when the company row is skipped as empty.
    /// </summary>
    private void SetKontaktdatenCells(ContactInfoDb contact)
    {
        _tokenCancel.ThrowIfCancellationRequested();

        Ee.CreateSelectWorksheet(0);
        SetFirmaKontaktData(contact);

        Ee.CreateSelectWorksheet(1);
        foreach (var person in contact.Personen)
        {
            SetKontaktpersonData(person, contact.FirmenName);
        }
    }

    /// <summary>
    /// Layout with StartColumn S: S name, S+1 Gewerke (only if any), S+2 left blank, S+3 to S+11
    /// the nine address fields, S+12 VatId. With S = 1 that is columns A, B, C blank, D–L and M.
    /// </summary>
    private void SetFirmaKontaktData(ContactInfoDb firma)
    {
        if (((ContactInfoFirma)firma).IsEmpty()) return;

        //---- Setze Zelle A-Spalte der aktuellen Zeile mit gespeicherten Text
        var col = Ee.StartColumn;
        var lst = new List<ExcelRowData> { new(col++, firma.FirmenName) };
        var setrow = ++_currentExcelRowFirma;

        if (firma.Gewerke.Count > 0)
            lst.Add(new ExcelRowData(col, firma.Gewerke.GetExcelExportString()));
        // These two increments move past the Gewerke column and the blank one, whether or not
        // Gewerke was written.
        col++;
        col++;

        if (!firma.Adressdaten.IsEmpty())
        {
            lst.Add(new ExcelRowData(col++, firma.Adressdaten.Strasse)); 
            lst.Add(new ExcelRowData(col++, firma.Adressdaten.Postleitzahl, true));
            lst.Add(new ExcelRowData(col++, firma.Adressdaten.Ort));
            lst.Add(new ExcelRowData(col++, firma.Adressdaten.Land));
            lst.Add(new ExcelRowData(col++, firma.Adressdaten.TelefonNummer, true));
            lst.Add(new ExcelRowData(col++, firma.Adressdaten.FaxNummer, true));
            lst.Add(new ExcelRowData(col++, firma.Adressdaten.EmailAdresse));
            lst.Add(new ExcelRowData(col++, firma.Adressdaten.WebsiteAdresse));
            lst.Add(new ExcelRowData(col++, firma.Adressdaten.Zusatzinfo));
        }
        else
        {
            // Skips the nine address columns so VatId still lands at S+12.
            col += 9;
        }

        lst.Add(new ExcelRowData(col, firma.VatId));

        ExcelRowData.ApplyRowData(Ee, lst, setrow);
    }

    /// <summary>
    /// Layout: S company name, S+1 surname, S+2 first name, S+3 to S+11 address. Without address
    /// data only three cells are written. An empty person takes no row and does not advance the
    /// counter.
    /// </summary>
    private void SetKontaktpersonData(ContactInfoPersonDb person, string firmenName)
    {
        if (person.IsEmpty()) return;

        var col = Ee.StartColumn;
        var lst = new List<ExcelRowData>
        {
            new(col++, firmenName),
            new(col++, person.Nachname),
            new(col++, person.Vorname)
        };
        var setrow = ++_currentExcelRowPerson;

        if (!person.Adressdaten.IsEmpty())
        {
            lst.Add(new ExcelRowData(col++, person.Adressdaten.Strasse));
            lst.Add(new ExcelRowData(col++, person.Adressdaten.Postleitzahl, true));
            lst.Add(new ExcelRowData(col++, person.Adressdaten.Ort));
            lst.Add(new ExcelRowData(col++, person.Adressdaten.Land));
            lst.Add(new ExcelRowData(col++, person.Adressdaten.TelefonNummer, true));
            lst.Add(new ExcelRowData(col++, person.Adressdaten.FaxNummer, true));
            lst.Add(new ExcelRowData(col++, person.Adressdaten.EmailAdresse));
            lst.Add(new ExcelRowData(col++, person.Adressdaten.WebsiteAdresse));
            lst.Add(new ExcelRowData(col, person.Adressdaten.Zusatzinfo));
        }

        ExcelRowData.ApplyRowData(Ee, lst, setrow);
    }
}
