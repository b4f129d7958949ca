using System;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using static LanbeVio.Logics.LogicPos;
using LanbeVio.Properties;
using Menge = LanbeVio.DataTypes.Pos.Menge;

namespace LanbeVio.FileOperations.Dtr.Excel;

public class LvExcelImport : LvImporter
{
    public ExcelImportBase Eib;

    public LvExcelImport(DataControl dc, LvProjectData project, ImportParams importParams, AvaError ae) : base(dc, project, importParams, ae)
    {
        Eib = new(ae, dc.ConfigPrg.UseClosedXmlApi, ExcelImportType.Lv);
        // Group numbers are expected inside the position numbers only when inserting into a
        // project or importing a bidder whose project already has those groups.
        if (importParams.InsertInProject || importParams.ImportBieter)
        {
            Eib.OgIsInNumber = project.Obergruppen.Count > 0;
            Eib.HgIsInNumber = project.Hauptgruppen.Count > 0;
        }
    }

    public override void RunPreImport()
    {
    }

    public override void Done()
    {
        Eib = null;
    }

    public override void Run()
    {
        Ae.Report(0, Resources.LvExcelImport_StatusImportStarted);
        ImportLeistungsverzeichnis();
        // A bidder import that produced no prices is reported as fatal after the whole table has
        // been processed.
        if (ImportParams.ImportBieter && Project.LocalBieter.ProjectPreise.Count == 0)
            Ae.OnError("Bieter importieren", ErrorType.Fatal, "Keine Preise gefunden, Bieter-Import abgebrochen!");
        Ae.Report(100, Resources.LvExcelImport_StatusImportFinished);
    }

    private void ImportLeistungsverzeichnis()
    {
        var lb = LogicItemLoad.GetLeistungsbuch(Eib.ImportData.SelectedLbNumber, Project, false);
        
        // Wenn eine Obergruppenspalte vorhanden ist, sind im Import auch keine LB-Nummern vorhanden.
        if (!Eib.OgIsInNumber && lb == null)
        {
            Ae.OnError("Ziel-LB",
                ErrorType.Fatal, Resources.LvExcelImport_ErrorSelectLbToProceed);
            return;
        }

        InsertPositionsInProject(Project, lb);
    }

    private void InsertPositionsInProject(LvProjectData project, Leistungsbuch lb)
    {
        var pi = new PosInserter(Dc, project, Ae, null);
        foreach (var item in Eib.ImportItemCollection)
        {
            var tic = new TextIndexClass(item.Positionsnummer, false, lb, Ae);

            // get pt by external id or stamm
            var pt = Dc.Ptm.GetPositionstext(project, tic, Ae, true);

            // Obergruppe aus Import behandeln, wenn vorhanden
            Obergruppe og = null;
            Hauptgruppe hg = null;
            if (!String.IsNullOrEmpty(item.Og) || !String.IsNullOrEmpty(item.Hg))
            {
                // A row with an Hg or Og value is treated as a group row; its Hg is looked up first
                // because the Og lookup is scoped to that Hauptgruppe.
                hg = project.Hauptgruppen.GetHauptgruppeByNumber(item.Hg);
                og = project.Obergruppen.GetObergruppeByNumber(item.Og, hg);

                // if Hauptgruppe was found but no Obergruppe and texts are equal, we do not import but assume user naming so project data gets displayed correctly  
                if (hg != null && og == null && 
                    (String.IsNullOrEmpty(item.Kurztext) || String.Equals(hg.Bezeichnung, item.Kurztext, StringComparison.OrdinalIgnoreCase)))
                    continue;
                
                // Hauptgruppe found but the text differs, so the row is skipped with a naming
                // warning instead of an error.
                if (hg != null && og == null)
                {
                    Ae.OnError(tic.PrintPrefix(false, "Z"), ErrorType.Warning, Resources.LvExcelImport_WarningGroupXDifferentNamingInDtrAndProject,
                        VersionSpecific.Hg, item.Hg, item.Kurztext, hg.Bezeichnung);
                    continue;
                }

                if (og == null)
                {
                    Ae.OnError(tic.PrintPrefix(false, "Z"), ErrorType.Error, "{0} {1} {2} nicht gefunden",
                               VersionSpecific.Og, item.Og,
                               String.IsNullOrEmpty(item.Hg) ? "" : "(" + VersionSpecific.HgShort + " " + item.Hg + ") ");
                    continue;
                }

                // The naming check only applies to rows without a processed position number,
                // meaning pure group header rows.
                if (String.IsNullOrEmpty(item.PositionsnummerProcessed) &&
                    !String.IsNullOrEmpty(item.Kurztext) && !String.Equals(og.Bezeichnung, item.Kurztext, StringComparison.OrdinalIgnoreCase))
                {
                    Ae.OnError(tic.PrintPrefix(false, "Z"), ErrorType.Warning,
                        Resources.LvExcelImport_WarningGroupXDifferentNamingInDtrAndProject,
                        VersionSpecific.Og, item.Og, item.Kurztext, og.Bezeichnung);
                }

                // From here on the row's Obergruppe decides the Leistungsbuch, overriding the one
                // selected for the import.
                lb = og.Leistungsbuch;
                // A row of the group alone makes no text or position of its own.
                if (String.IsNullOrEmpty(item.PositionsnummerProcessed))
                    continue;
            }

            var ptNewData = Eib.SetPtFromExcelImportItem(item, lb, false);

            // compare excel positionstext with the one in the lb
            var contentId = 0;
            // A nonzero comparison result means the texts differ, so the entry is stored as a
            // Zusatzposition rather than reusing the catalogue text.
            if (pt == null || pt.IsPositionstextEqual(ptNewData, false, true) != 0)
            {
                // Falls der Positionstext bereits als sonstiger Text vorhanden ist, benutzen
                if (project.Zusatzpositionen.Contains(ptNewData))
                {
                    var ptStored = project.Zusatzpositionen[ptNewData.TextIndex];
                    contentId = ptStored.IsPositionstextEqual(ptNewData, false, true);
                    // -1 means no existing content variant matches, so the imported text is added
                    // as an alternative and its new content id is used.
                    if (contentId == -1)
                        contentId = ptStored.AddAlternativeText(ptNewData.GetContentObject(0), 0);
                    pt = ptStored;
                }
                else
                {
                    project.Zusatzpositionen.Add(ptNewData);
                    pt = ptNewData;
                }
            }
            else
            {
                // Texts match, so differences in long text, short text or unit are only warned
                // about; the catalogue text stays in use.
                if (!String.IsNullOrEmpty(item.Langtext) && !pt.IsLangtextEqual(ptNewData, contentId, true, true))
                    Ae.OnError(pt.PrintPrefix(false, "Z"), ErrorType.Warning, Resources.LvExcelImport_WarningLangtextDiffersBetweenTableAndLb,
                        pt.GetLangtext(0, ""), item.Langtext);
                if (!String.IsNullOrEmpty(item.Kurztext) && !pt.IsKurztextEqual(ptNewData, contentId))
                    Ae.OnError(pt.PrintPrefix(false, "Z"), ErrorType.Warning, Resources.LvExcelImport_WarningKurztextDiffersBetweenTableAndLb,
                        pt.GetKurztext(0, ""), item.Kurztext);
                if (!pt.IsEinheitEqual(ptNewData, contentId))
                    Ae.OnError(pt.PrintPrefix(false, "Z"), ErrorType.Warning, Resources.LvExcelImport_WarningEinheitDiffersBetweenTableAndLb,
                        EinheitClass.ToString(pt.GetEinheit(0, ""), true), item.Einheit);
            }

            // LvProjectData position
            var lpNew = new LeistungsPosition(new PositionsIndexClass(pt))
            {
                Hauptgruppe = hg,
                Obergruppe = og,
                ContentId = contentId
            };
            lpNew.UpdatePositionPerPositionstext(pt, contentId);

            // enough information to identify project position, otherwise new position
            if (project.Positions.Contains(lpNew))
            {
                // check if there is a unit
                if (HasEinheit(lpNew, item))
                {
                    // import prices if there is a unit
                    var lpProject = project.Positions[lpNew.PosIndex] as LeistungsPosition;

                    InsertPreis(lpProject, project, item);

                    // amount and unit from table must be set only if unit is set
                    if (ImportParams.InsertInProject)
                    {
                        // AddMengen accumulates onto the existing quantity; otherwise the quantity
                        // is replaced only when it differs after rounding to 2 decimals, e.g.
                        // 12.004 vs 12.00 counts as equal.
                        if (ImportParams.AddMengen)
                            lpProject.Menge.AddMenge(Menge.MType.Input, item.Menge);
                        else if (Math.Round(item.Menge, 2) !=
                                 Math.Round(lpProject.Menge.GetSum(lpProject.Einheit, PrjConfig.Mro), 2))
                            lpProject.Menge.SetMenge(Menge.MType.Input, item.Menge);
                    }
                }
            }
            else
            {
                // After insertion the position is fetched again from the project, because only
                // that stored instance receives quantity and prices. A position the inserter
                // refused (its error names the position) is not in the project.
                pi.InsertPositionByPosition(project, lpNew, true);

                // check if there is a unit
                if (project.Positions.Contains(lpNew.PosIndex) && project.Positions[lpNew.PosIndex] is LeistungsPosition lpProject && HasEinheit(lpProject, item))
                {
                    lpProject.Menge.SetMenge(Menge.MType.Input, item.Menge);
                    InsertPreis(lpProject, project, item);
                }
            }
        }
    }

    private bool HasEinheit(LeistungsPosition lpNew, ExcelImportItem item)
    {
        // Prices need a unit; without one the row's price is dropped with a warning showing the
        // unit price, or the component sum if the unit price is 0.
        if (!EinheitClass.IsSet(lpNew.Einheit))
        {
            if (item.IsPriceAvailable())
                Ae.OnError(lpNew.PrintPrefix(false, "Z"), ErrorType.Warning,
                    Resources.LvExcelImport_IgnoreImportPriceNoEinheit,
                    ConvertUtils.DecimalToString((item.Einheitspreis != 0 ? item.Einheitspreis :
                        item.Preisanteil1 + item.Preisanteil2 + item.Preisanteil3), Globals.NfpPreise));
            return false;
        }

        return true;
    }

    private void InsertPreis(LeistungsPosition lpNew, LvProjectData project, ExcelImportItem item)
    {
        var pc = new PreisClass { Mode = Eib.ImportData.PaMode };
        pc.SetPreisanteil(1, item.Preisanteil1);
        pc.SetPreisanteil(2, item.Preisanteil2);
        pc.SetPreisanteil(3, item.Preisanteil3);
        
        // Wenn der Einheitspreis bereits errechnet und im Import vorhanden ist, den Import-Preis übernehmen und mit den einz. Preisen zugleich abgleichen
        if (item.Einheitspreis != 0)
        {
            // Zugleich mit den Preisanteilen vergleichen, falls vorhanden, ansonsten ohne Abfrage Gesamtpreis in Einheitspreis setzen!
            if (pc.Gesamtpreis != item.Einheitspreis)
            {
                // Components 10+5+0 with unit price 20 reject the whole price with an error; no
                // price is stored.
                if (item.Preisanteil1 != 0 || item.Preisanteil2 != 0 || item.Preisanteil3 != 0)
                {
                    Ae.OnError(lpNew.PrintPrefix(false, "Z"), ErrorType.Error,
                        Resources.LvExcelImport_IgnoreImportPriceSumIsNotAdditionOfComponents,
                        ConvertUtils.DecimalToString(item.Einheitspreis, Globals.NfpPreise)
                    );
                    return;
                }
            }

            // Only a unit price was given: it goes into component 1 and the mode becomes "no
            // components".
            if (pc.Gesamtpreis == 0)
            {
                pc.SetPreisanteil(1, item.Einheitspreis);
                pc.Mode = PreisanteileMode.KeinePreisanteile;
            }
        }

        // Rows with no price at all add nothing to the bidder's prices.
        if (pc.IsEmpty()) return;

        project.LocalBieter.ProjectPreise.Add(new PositionPreis(pc, lpNew));
    }
}
