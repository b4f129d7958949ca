/*
 * Reads price rows from an Excel sheet and turns them into prices for a price table, matched
 * against the position texts of a Leistungsbuch. The constructor sets up an ExcelImportBase for
 * price import and keeps the DataTable whose rows are read later. Run opens the file and stores
 * the worksheet name; CheckRequiredItemsForPreisImport checks the column mapping. One of the two
 * Populate methods then builds the import items from Dt.Rows and fills either CalcPreise
 * (calculated prices) or EstPreise (estimate price history). LbTexte collects the texts matched in
 * the current run, so each position is taken from the table only once.
 */
using System.Data;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;

namespace LanbeVio.FileOperations.Dtr.Excel;

public class PreisExcelImport
{
    private DataControl _dataControl;
    private AvaError _avaError;
    public ExcelImportBase Eib;
    public PositionstextCollection LbTexte;
    /// <summary>
    /// Rows of this table become the import items each time a Populate method runs; the constructor
    /// sets it.
    /// </summary>
    public DataTable Dt;
    public KalkulierterPreisCollection CalcPreise;
    public SchaetzDatenPreisCollection EstPreise;
    public string WorkSheetName;

    public PreisExcelImport(DataControl dc, DataTable dt, AvaError ae)
    {
        _dataControl = dc;
        _avaError = ae;
        Eib = new ExcelImportBase(_avaError, _dataControl.ConfigPrg.UseClosedXmlApi, ExcelImportType.Preis);
        Dt = dt;
    }

    /// <summary>
    /// Always returns 0; the only result of opening is the worksheet name written into
    /// WorkSheetName.
    /// </summary>
    public int Run(string path)
    {
        Eib.OpenExcelFile(path, out WorkSheetName);
        return 0;
    }

    public void Reset()
    {
        Eib.Reset(ExcelImportType.Preis);
    }

    /// <summary>
    /// A position column and at least one of the four price columns must be mapped; each missing
    /// mapping adds an error to ae, and the result is read from ae after both checks.
    /// </summary>
    public bool CheckRequiredItemsForPreisImport(AvaError ae)
    {
        if (!Eib.ImportData.Map.Contains(ExcelImportIndexes.Positionsnummer))
            ae.OnError("Spaltenzuordnung", ErrorType.Error, "Positionsnummer nicht zugeordnet");
        
        if (!Eib.ImportData.Map.Contains(ExcelImportIndexes.EinheitsPreis) 
            && !Eib.ImportData.Map.Contains(ExcelImportIndexes.Preisanteil1) 
            && !Eib.ImportData.Map.Contains(ExcelImportIndexes.Preisanteil2) 
            && !Eib.ImportData.Map.Contains(ExcelImportIndexes.Preisanteil3)
            )
            ae.OnError("Spaltenzuordnung", ErrorType.Error, "Preis nicht zugeordnet");
        
        return ae.IsSuccessful(false);
    }
    
    public void PopulatePreistabelleCalc(Leistungsbuch lb, PreistabelleCalc ptCalc)
    {
        Eib.PopulateImportItems(Dt.Rows);

        // Work starts from ItemCopy of the table's dictionary; entries for imported positions are
        // then set by index below.
        CalcPreise = (KalkulierterPreisCollection) ptCalc.PreisDictionary.ItemCopy();
        LbTexte = new PositionstextCollection();
        // Rows without a price are skipped without a message. Because LbTexte is rebuilt here,
        // duplicate detection covers only this run.
        foreach (var item in Eib.ImportItemCollection)
        {
            if (item.IsPriceAvailable())
            {
                // Texts are looked up in the Leistungsbuch stamm only, not in a project.
                var pt = _dataControl.Ptm.GetPositionstextStamm(new TextIndexClass(item.Positionsnummer, false, lb, _avaError), _avaError, false);
                if (pt == null)
                    _avaError.OnError(TextIndexClass.PrintPrefix(item.Positionsnummer), ErrorType.Warning, "Positionstext im Leistungsbuch nicht gefunden!");
                else if(!LbTexte.Contains(pt))
                {
                    LbTexte.Add(pt);
                    var calcPreis = new KalkulierterPreis(pt);
                    // Unit price 10 with parts 0+0+0 goes in through SetEinheitspreis. Unit price
                    // 10 with parts 4+6 raises no warning. Unit price 10 with parts 4+5 warns, but
                    // the parts 4 and 5 are still set below.
                    if (item.Einheitspreis > 0)
                    {
                        var gesPreis = item.Preisanteil1 + item.Preisanteil2 + item.Preisanteil3;
                        // Wird nur der Einheitspreis gesetzt, wird der Preis in die 1 geschrieben
                        if (gesPreis == 0)
                            calcPreis.SetEinheitspreis(item.Einheitspreis);
                        else if (item.Einheitspreis != gesPreis)
                            _avaError.OnError(TextIndexClass.PrintPrefix(item.Positionsnummer), ErrorType.Warning, "Einheitspreis stimmt nicht mit der Preisanteilsumme in der Position " + item.Positionsnummer + " überein!");
                    }
                    if(item.Preisanteil1 > 0)
                        calcPreis.SetPreisanteil(1, item.Preisanteil1);
                    if(item.Preisanteil2 > 0)
                        calcPreis.SetPreisanteil(2, item.Preisanteil2);
                    if(item.Preisanteil3 > 0)
                        calcPreis.SetPreisanteil(3, item.Preisanteil3);

                    // Assignment by index replaces any existing price for this position in the
                    // copied collection.
                    CalcPreise[calcPreis.Index] = calcPreis;
                }
                else
                    _avaError.OnError(TextIndexClass.PrintPrefix(item.Positionsnummer), ErrorType.Warning,"Mehrfach in der Tabelle vorhandene Position. Zeile ignoriert");
            }
        }
    }
    
    public void PopulatePreistabelleEst(Leistungsbuch lb, PreistabelleEst ptEst, PreisIndex piGeneral)
    {
        Eib.PopulateImportItems(Dt.Rows);

        // EstPreise starts from ItemCopy of the estimate table's dictionary, as in the calculated
        // case.
        EstPreise = (SchaetzDatenPreisCollection) ptEst.PreisDictionary.ItemCopy();
        LbTexte = new PositionstextCollection();
        foreach (var item in Eib.ImportItemCollection)
        {
            if (item.IsPriceAvailable())
            {
                var pt = _dataControl.Ptm.GetPositionstextStamm(new TextIndexClass(item.Positionsnummer, false, lb, _avaError), _avaError, false);
                if (pt == null)
                    _avaError.OnError(TextIndexClass.PrintPrefix(item.Positionsnummer), ErrorType.Warning, "Positionstext im Leistungsbuch nicht gefunden!");
                
                else if (!LbTexte.Contains(pt))
                {
                    LbTexte.Add(pt);
                    var pa = new Preisanteile();
                    // The mode rises with the highest part that is set. For example, parts 4, 0
                    // and 6 give pa {4, 0, 6} and DreiPreisanteile.
                    var mode = PreisanteileMode.NichtGesetzt;
                    // Each row gets its own copy of the general index, so a row's own indices
                    // neither change piGeneral nor reach the next row or its history entry.
                    var index = new PreisIndex(piGeneral);
                    if (item.Einheitspreis > 0)
                    {
                        var gesPreis = item.Preisanteil1 + item.Preisanteil2 + item.Preisanteil3;
                        // Wird nur der Einheitspreis gesetzt, wird der Preis in die 1 geschrieben
                        if (gesPreis == 0)
                        {
                            pa[0] = item.Einheitspreis;
                            // A row's own index 0 is used only when it is non-zero; otherwise the
                            // general index 0 is used.
                            index[0] = item.Preisindex1 != 0 ? item.Preisindex1 : piGeneral[0];
                            mode = PreisanteileMode.KeinePreisanteile;
                        }
                        else if (item.Einheitspreis != gesPreis)
                            _avaError.OnError(TextIndexClass.PrintPrefix(item.Positionsnummer), ErrorType.Warning,"Einheitspreis stimmt nicht mit der Preisanteilsumme in der Position " + item.Positionsnummer + " überein!");
                    }
                    if(item.Preisanteil1 > 0)
                    {
                        // Part 1 is written after the unit-price branch, so a positive part 1
                        // overwrites a unit price placed in pa[0].
                        pa[0] = item.Preisanteil1;
                        index[0] = item.Preisindex1 != 0 ? item.Preisindex1 : piGeneral[0];
                        mode = PreisanteileMode.KeinePreisanteile;
                    }
                    if(item.Preisanteil2 > 0)
                    {
                        pa[1] = item.Preisanteil2;
                        index[1] = item.Preisindex2 != 0 ? item.Preisindex2 : piGeneral[1];
                        mode = PreisanteileMode.ZweiPreisanteile;
                    }
                    if(item.Preisanteil3 > 0)
                    {
                        pa[2] = item.Preisanteil3;
                        index[2] = item.Preisindex3 != 0 ? item.Preisindex3 : piGeneral[2];
                        mode = PreisanteileMode.DreiPreisanteile;
                    }
                    var pcNeu = new PreisClass(pa, mode);
                    // The history entry carries the origin and date from the import settings,
                    // together with this row's index and a factor of 1.
                    var hist = new PreisHistory(Eib.ImportData.PreisOriginProject, Eib.ImportData.PreisOriginLv, Eib.ImportData.PreisOriginBieter, pcNeu, Eib.ImportData.Datum, index, 1m);
                    var prPreis = new SchaetzDatenPreisVorlage(pt);
                    // A template is added only when the position has none yet. It is then fetched
                    // back from the collection, so the history goes to the stored instance.
                    if (!(EstPreise.Contains(prPreis.Index)))
                        EstPreise.Add(prPreis);
                    prPreis = (SchaetzDatenPreisVorlage)EstPreise[prPreis.Index];
                    // Problems while adding the history entry are reported through _avaError, with
                    // the text's prefix.
                    prPreis.History.TryAddSafe(hist, _avaError, pt.PrintPrefix(false, "Z"), true);
                }
                else
                    _avaError.OnError(TextIndexClass.PrintPrefix(item.Positionsnummer), ErrorType.Warning,"Mehrfach in der Tabelle vorhandene Position. Zeile ignoriert");
            }
        }
    }
}
