/*
 * Reads a two-sheet spreadsheet from FilePath into its own ContactInfoDbCollection and
 * ContactManager, not into Dc's contacts. Callers read GetImported and ImportedGewerke after the
 * task from Run completes. ReadExcelFile seeds the import manager with Dc's Gewerke, warns on
 * unexpected sheet names and then runs Import2Kontaktdaten. That method reads companies from sheet
 * 0, then persons from sheet 1, attaching each person to its company by normalized name.
 * Cancellation is polled per row.
 */
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;

namespace LanbeVio.FileOperations.Internal.Contact.Excel;

public class ContactDbExcelImport : ContactDbExcelBase
{
    protected DataControl Dc;
    protected string FilePath;
    private readonly ContactInfoDbCollection _col;
    private readonly ContactManager _importManager;
    private CancellationToken _tokenCancel;

    /// <summary>Reads contacts from the spreadsheet <paramref name="filePath"/> into a separate contact store.</summary>
    public ContactDbExcelImport(DataControl dc, string filePath, AvaError ae) : base(true, ae)
    {
        Dc = dc;
        FilePath = filePath;
        _col = new ContactInfoDbCollection();
        _importManager = new ContactManager();
    }

    public GewerkeCollection ImportedGewerke => _importManager.Gewerke;

    public ContactInfoDbCollection GetImported => _col;

    public Task Run(CancellationToken token)
    {
        _tokenCancel = token;
        return Task.Run(ReadExcelFile, _tokenCancel);
    }

    public void ReadExcelFile()
    {
        _importManager.InitContactManager(Ae);
        // Must run before any row is read, since ImportKontaktfirma2 resolves Gewerke strings
        // through _importManager.Gewerke, which this call fills from Dc's Gewerke via ItemCopy.
        _importManager.UpdateFromLoadedFile((GewerkeCollection)Dc.ContactMgr.Gewerke.ItemCopy(),
            new ContactInfoDbCollection(), "");

        CheckCancellationPending();

        Ee.LoadDocument(FilePath);
        Ee.CreateSelectWorksheet(0);
        // Wrong sheet names only produce a warning; rows are still read by sheet index.
        if (Ee.GetWorksheetName() != "Firmen-Datenbank")
            Ae.OnErrorFile(FilePath, ErrorType.Warning, "Das erste Tabellenblatt enthält eventuell keine Firmendaten!");
        Ee.CreateSelectWorksheet(1);
        if (Ee.GetWorksheetName() != "Personen-Datenbank")
            Ae.OnErrorFile(FilePath, ErrorType.Warning,
                "Das zweite Tabellenblatt enthält eventuell keine Personendaten!");

        Import2Kontaktdaten();
        Ee.Dispose();
    }

    /// <summary>
    /// Reads the current row as S company name, S+1 surname, S+2 first name, S+3 to S+11 address.
    /// The company name is returned as the key so the caller can group the person.
    /// </summary>
    private KeyValuePair<string, ContactInfoPersonDb> ImportKontaktperson2()
    {
        var col = Ee.StartColumn;
        var firmenname = ReadValue(col++);

        var person = new ContactInfoPersonDb
        {
            Nachname = ReadValue(col++),
            Vorname = ReadValue(col++),

            Adressdaten =
            {
                Strasse = ReadValue(col++),
                Postleitzahl = ReadValue(col++),
                Ort = ReadValue(col++),
                Land = ReadValue(col++),
                TelefonNummer = ReadValue(col++),
                FaxNummer = ReadValue(col++),
                EmailAdresse = ReadValue(col++),
                WebsiteAdresse = ReadValue(col++),
                Zusatzinfo = ReadValue(col)
            }
        };

        return new KeyValuePair<string, ContactInfoPersonDb>(firmenname, person);
    }

    /// <summary>
    /// Reads the current row as S name, S+1 Gewerke string, S+2 IlnNummer (a column the exporter
    /// leaves blank), S+3 to S+11 address and S+12 VatId. Initializers run left to right, which
    /// fixes these col++ positions.
    /// </summary>
    private ContactInfoDb ImportKontaktfirma2()
    {
        var col = Ee.StartColumn;

        return new ContactInfoDb
        {
            FirmenName = ReadValue(col++),
            Gewerke = _importManager.Gewerke.ImportFromExcelString(ReadValue(col++), _importManager, Ae),
            IlnNummer = ReadValue(col++),
            Adressdaten =
            {
                Strasse = ReadValue(col++),
                Postleitzahl = ReadValue(col++),
                Ort = ReadValue(col++),
                Land = ReadValue(col++),
                TelefonNummer = ReadValue(col++),
                FaxNummer = ReadValue(col++),
                EmailAdresse = ReadValue(col++),
                WebsiteAdresse = ReadValue(col++),
                Zusatzinfo = ReadValue(col++)
            },
            VatId = ReadValue(col)
        };
    }

    private void Import2Kontaktdaten()
    {
        //--- Firmendaten:
        Ee.CreateSelectWorksheet(0);
        // Data starts one row below StartRow, as in the exporter; GetLastFilledRow is re-evaluated
        // on every pass.
        for (var i = Ee.StartRow + 1; i <= Ee.GetLastFilledRow(); i++)
        {
            Ee.CurrentRow = i;
            if (!Ee.GetCellValueExists(Ee.StartColumn))
                continue;

            CheckCancellationPending();

            var firma = new ContactInfoDb(ImportKontaktfirma2());
            if (!firma.IsEmpty())
                _col.Add(firma);
        }

        Ee.CreateSelectWorksheet(1);
        for (var i = Ee.StartRow + 1; i <= Ee.GetLastFilledRow(); i++)
        {
            Ee.CurrentRow = i;
            // The check is on column S+1, the surname, so a row holding only a first name is
            // ignored.
            if (!Ee.GetCellValueExists(Ee.StartColumn + 1))
                continue;

            CheckCancellationPending();

            var insertdata = ImportKontaktperson2();
            var firmenName = insertdata.Key;
            var person = new ContactInfoPersonDb(insertdata.Value);
            if (person.IsEmpty()) continue;

            if (!string.IsNullOrEmpty(firmenName))
            {
                // Persons are grouped under the normalized company name. If no company row
                // produced that key, a company holding just the name is created first, so every
                // named person lands under a company.
                var key = ConvertUtils.NormalizeString(firmenName);
                if (!_col.Contains(key))
                {
                    var c = new ContactInfoDb { FirmenName = firmenName };
                    _col[key] = c;
                }

                _col[key].Personen.Add(person);
            }
            else
            {
                // A person without a company name becomes a contact of its own.
                _col.Add(new ContactInfoDb(person));
            }
        }

        // Runs once, after all companies and persons are inserted.
        _col.UpdateIndex();
    }

#region Helper Methods

    /// <summary>
    /// Reads the string value of a cell
    /// </summary>
    /// <param name="col">Columnnumber</param>
    /// <returns>string of cell value; <see cref="string.Empty"/> if cell value is null</returns>
    private string ReadValue(int col)
    {
        return Ee.GetCellValue(col) ?? string.Empty;
    }

    protected void CheckCancellationPending()
    {
        // Ee is disposed before throwing, because the throw skips the Dispose at the end of
        // ReadExcelFile.
        if (!_tokenCancel.IsCancellationRequested) return;

        Ee.Dispose();
        throw new OperationCanceledException();
    }

#endregion
}
