/*
 * Imports a Leistungsbuch from an Excel sheet that ExcelImportBase reads and holds. Run first
 * builds the position structure from the imported numbers, then turns each import item into a
 * position text and copies the header data into the Kenndaten. Duplicate position texts are kept
 * only once, and each repeat raises a warning.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text;

namespace LanbeVio.FileOperations.Dtr.Excel;

public class LbExcelImporter : LbImporter
{
    public ExcelImportBase Eib;
    public DataTable Dt;

    public LbExcelImporter(DataControl dc, Leistungsbuch lb, ImportParamsLb ip, AvaError ae) : base(dc, lb, ip, ae)
    {
        Eib = new ExcelImportBase(ae, dc.ConfigPrg.UseClosedXmlApi, ExcelImportType.Lb);
    }

    public override int Run()
    {
        Ae.Report(0, "Lb Import aus Excel wurde gestartet!");
        ImportLeistungsbuch();
        Ae.Report(0, "Lb Import aus Excel abgeschlossen!");
        // Always returns 0; problems surface through exceptions or reports on Ae.
        return 0;
    }
    
    private void ImportLeistungsbuch()
    {
        // oben vorne eingefügt damit Struktur-Allocierung in Positionsobjekten zugeordnet werden kann
        Lb.Structure = Eib.SetLbPosStructureFromNumberInput(Eib.ImportItemCollection.GetListBySortId(),
            Eib.ImportData.UserDefinedStructure ? Eib.ImportData.Structure : null);
        PopulateLbTexte();
        Lb.Kenndaten.Bezeichnung = Eib.ImportData.Bezeichnung;

        if (Eib.ImportData != null)
        {
            Lb.Kenndaten.LbKennung = Eib.ImportData.Kennung;
            Lb.Kenndaten.VersionsDatum = Eib.ImportData.Datum;
            Lb.Kenndaten.VersionsNummer = Eib.ImportData.Versionsnummer;
            Lb.Kenndaten.HerausgeberFirma = new ContactInfoFirma {Name = Eib.ImportData.Herausgeber};
        }
    }

    public void PopulateLbTexte()
    {
        // Replaces any earlier collection, so repeated calls rebuild the texts from scratch.
        LbTexte = new PositionstextCollection();
        foreach (ExcelImportItem importItem in Eib.ImportItemCollection)
        {
            Ae.Ct.ThrowIfCancellationRequested();
            Positionstext pt = Eib.SetPtFromExcelImportItem(importItem, Lb, true);
            // The first occurrence of an equal position text is kept and later ones are skipped.
            if (!LbTexte.Contains(pt))
            {
                LbTexte.Add(pt);
                // Group 0 is always used, plus each content alternative key, e.g. keys 2 and 5
                // give groups 0, 2 and 5.
                foreach (int lgId in new List<int> {0}
                             .Concat(pt.GetContentAlternatives().GetKeys()))
                {
                    Leistungsbuch.InsertPosInLgGroupCollection(Lb.MemberLgUlg, pt, lgId);
                }
            }
            else
            {
                // Only a warning, so the import continues with the next row.
                Ae.OnError(TextIndexClass.PrintPrefix(importItem.Positionsnummer), ErrorType.Warning,
                    "Mehrfach in der Tabelle vorhandene Position. Zeile ignoriert");
            }
        }
    }
}
