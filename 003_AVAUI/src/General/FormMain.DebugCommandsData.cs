/*
 * Debug commands that write project, price, element and Mb data line by line into the debug
 * output, mostly through AppendDebugLine, and read their data from the shared Dc object. Three
 * commands also change data. One converts a Grund position into an ungeteilte position. Two fill
 * every project position with random prices, either for the local bidder or for the selected
 * Spiegel bidder. After filling, they refresh the grid and then the Anbotlegung or Spiegel view.
 * The Dispose override releases the child forms and helpers held by the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.UiControls;
using AVALibrary.TextBrowser;
using static AVALibrary.TextBrowser.FormPositionSelection;
using AVAUI.Elemente;
using AVAUI.Properties;
using AVAUI.Spiegel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraScheduler.Drawing;

namespace AVAUI.General;

/// <summary>
/// FormMain ist die Basisform der AVAClient-Anwendung. Ein Großteil des GUI-Codes
/// ist in mehrere Partial-Klassen ausgelagert. Diese sind vorwiegend nach ihrer
/// Interaktion mit der AVA-Datenklasse benannt.
/// </summary>
public partial class FormMain : AvaForm, IPosInsertCallback, ISearchControlPosition
{
    private void DebugCommandShowPositionslueckenDictionary()
    {
        // Both conditions must hold; otherwise the project-wide listing runs, even inside the
        // Spiegel module. The null-conditional covers projects without a Spiegel.
        if (Dc.CurrentModule == ProgramModule.Spiegel && (Dc.Project.Spiegel?.CurrentBieter != null))
        {
            foreach (var pl in Dc.Project.Spiegel.CurrentBieter.LueckenDictionary)
            {
                AppendDebugLine($"{pl.Index}: {pl.TypeNum}\t{pl.Text}\t{pl.ParIndex}");
            }
        }
        else
        {
            // Only positions that LogicLuecken returns for Access.All are scanned, not every
            // project position.
            foreach (var pos in LogicLuecken.PositionsWithAvailableLuecken(Dc.Project, Positionsluecke.Access.All, null, Dc.Project.Positions))
            {
                // Only LeistungsPosition exposes Positionsluecken, so any other position type that
                // is returned is skipped.
                if (pos is not LeistungsPosition)
                    continue;

                foreach (var pl in ((LeistungsPosition)pos).Positionsluecken)
                {
                    AppendDebugLine($"{pos.PrintPosNumber(false, "Z", false)}: {pl.TypeNum}\t{pl.Text}\t{pl.ParIndex}");
                }
            }
        }
    }

    private void DebugCommandShowProjektPositionen()
    {
        foreach (var pos in Dc.Project.Positions)
        {
            // The unit is rendered with the configured EhAntiSuperscript setting, so the output
            // matches how units are displayed elsewhere.
            AppendDebugLine($"{pos.PosIndex} EH: {EinheitClass.ToString(pos.Einheit, Dc.ConfigPrg.EhAntiSuperscript)}  Herkunft: {pos.Herkunft.FullDisplay}");
        }
    }

    private void DebugCommandGetUsersCurrentModule()
    {
        // ProgramModule.Main is passed explicitly, so the listed users do not depend on which
        // module is currently active.
        foreach (string benname in Dc.AccessControl.GetUsersOfCurrentModule(ProgramModule.Main))
        {
            AppendDebugLine(benname);
        }
    }

    private void DebugCommandShowZusatzpositionen()
    {
        AppendDebugLine("//--------------Zusatzpositionen---------------------------//");
        foreach (var pos in Dc.Project.Zusatzpositionen)
        {
            // Each line pairs the TextIndex with the Kurztext produced by GetKurztext(0, "").
            AppendDebugLine($"{pos.TextIndex}: {pos.GetKurztext(0, "")}");
        }
    }

    private void DebugCommandShowRelatedIndexes(Position currentPos)
    {
        // FindRelatedIndexes fills this list, and it starts empty, so only that call's results are
        // printed. currentPos must not be null because its members are read at once.
        List<string> list = new List<string>();
        AppendDebugLine($"//-----------------------RealatedIndexs {currentPos.PosIndex} -------------------------------//");
        LogicItemLoad.FindRelatedIndexes(currentPos.PosIndex, currentPos.Leistungsbuch, currentPos.Hauptgruppe, currentPos.Obergruppe, list);
        foreach (var index in list)
        {
            AppendDebugLine(index);
        }
    }

    private void DebugCommandShowDcElementeDictionary()
    {
        // Uses the same output format as DebugCommandShowProjectElementeDictionary, so the
        // elements held by Dc.Em can be compared line by line with the project's ElementCol.
        foreach (Element element in Dc.Em.Elements)
        {
            AppendDebugLine($"Element: {element.Index} LB:{element.Leistungsbuch}");
            foreach (var pos in element.Positions)
            {
                AppendDebugLine(pos.Index);
            }
        }
    }

    private void DebugCommandShowProjectElementeDictionary()
    {
        foreach (Element element in Dc.Project.ElementCol)
        {
            AppendDebugLine($"Element: {element.Index} LB:{element.Leistungsbuch}");
            foreach (var pos in element.Positions)
            {
                AppendDebugLine(pos.Index);
            }
        }
    }

    private void DebugCommandShowInsertedElemente()
    {
        foreach (InsertedElement element in Dc.Project.InsertedElementCol)
        {
            AppendDebugLine($"InsertedElement: {element.BaseElement.Name} Menge:{ConvertUtils.DecimalToString(element.Menge, Globals.NfpMengen, 3)}");
            // Each MRatios entry is turned into a string with Convert.ToString and joined with ",
            // ". For example, ratios 0.5 and 2 print as "0.5, 2" under an invariant-style culture.
            AppendDebugLine(String.Join(", ", Array.ConvertAll(element.BaseElement.MRatios.ToArray(), Convert.ToString)));
        }
    }

    private void DebugCommandShowZzDictionary()
    {
        foreach (ZuordnungsZeichen zz in Dc.Project.Zuordnungszeichen)
        {
            AppendDebugLine(@$"ZZ: {zz.Zeichen}: {zz.Bezeichnung}\r\nVarArray:{{");
        }
    }

    private void DebugCommandShowVariantenGruppen()
    {
        foreach (Variantengruppe variantengruppe in Dc.Project.Varianten)
        {
            // Doubled braces give literal ones. Nummer 3 and Bezeichnung "Dach" print "3:Dach{",
            // and the next line prints the ZzVarDictionary values comma-joined, followed by "}".
            AppendDebugLine($"{variantengruppe.Nummer}:{variantengruppe.Bezeichnung}{{");
            AppendDebugLine($"{String.Join(",", variantengruppe.ZzVarDictionary.Values)}}}");
        }
    }

    private void DebugCommandShowLeistungsteilList()
    {
        foreach (Leistungsteil leistungsteil in Dc.Project.Leistungsteile)
        {
            string line;
            // With two Preisanteile, both WarenkorbZ[0] and WarenkorbZ[1] are printed, so every
            // Leistungsteil must then hold at least two entries or the index throws. In any other
            // mode only the first entry is read.
            if (Dc.Config.Preisanteile == PreisanteileMode.ZweiPreisanteile)
            {
                line = $@"{leistungsteil.Number}\t|Typ: {leistungsteil.WarenkorbZ[0].Type} |Bez: {leistungsteil.WarenkorbZ[0].Bezeichnung} |Kat: {leistungsteil.WarenkorbZ[0].Kategorie}\r\n\t|Typ: {leistungsteil.WarenkorbZ[1].Type} |Bez: {leistungsteil.WarenkorbZ[1].Bezeichnung} |Kat: {leistungsteil.WarenkorbZ[1].Kategorie}";
            }
            else
            {
                line = $@"{leistungsteil.Number}\t|Typ: {leistungsteil.WarenkorbZ[0].Type} |Bez: {leistungsteil.WarenkorbZ[0].Bezeichnung} |Kat: {leistungsteil.WarenkorbZ[0].Kategorie}";
            }
            AppendDebugLine(line);
        }
    }

    private void DebugCommandShowProjectPreisDictionary()
    {
        foreach (PositionPreis pp in Dc.Project.LocalBieter.ProjectPreise)
        {
            // Every Parent in ProjectPreise must be a PositionsIndexClass, or the cast throws and
            // ends the listing.
            AppendDebugLine($"{((PositionsIndexClass)pp.Parent).PosIndex} - Preisanteil1: {pp.GetPreisanteil(1, 2)}, Preisanteil2: {pp.GetPreisanteil(2, 2)} - Gesamt: {pp.GetGesamtpreis(Decimal.One, false)}");
        }
    }

    private void DebugCommandShowSchaetzPreisePreisDictionary()
    {
        AppendDebugLine(@"ALL PREISTABELLEN SCHÄTZPREIS : \r\n");
        // The output has two sections. The first holds every Schätzpreis table known to Dc.Prt,
        // and the second holds the project's own Schätzpreise.
        foreach (PreistabelleEst pt in Dc.Prt.GetPreistabellen(Preistabelle.Type.Schaetzpreise))
        {
            AppendDebugLine($" ------- PREISTABELLE {pt.Name} ----------");
            foreach (var preis in pt.PreisDictionary)
            {
                // Every dictionary entry is cast to SchaetzDatenPreis, and only the first
                // PreisIndex element is shown.
                AppendDebugLine($"Schätzpreis {preis.Index}:\\r\\n ML{preis.MittelPreis.GetPreisanteil(1, 2)} MS{preis.MittelPreis.GetPreisanteil(2, 2)}, PI{((SchaetzDatenPreis)preis).PreisIndex[0]}, Min{preis.MinPreis} v{preis.PreisStreuung}");
            }
        }
        foreach (SchaetzDatenPreis preis in Dc.Project.ProjektSchaetzpreise)
        {
            AppendDebugLine($"{preis.Index} - Preisanteil1: {preis.MittelPreis.GetPreisanteilString(1, Globals.NfpPreise, Decimal.One, 2)}, Preisanteil2: {preis.MittelPreis.GetPreisanteilString(2, Globals.NfpPreise, Decimal.One, 2)} - Gesamt: {preis.MittelPreis.GetGesamtpreisString(Globals.NfpPreise, Decimal.One, 2)}");
        }
    }

    private void DebugCommandShowDcPreisDictionary()
    {
        // Only tables of type KalkuliertePreise are listed. Each price is labelled with the
        // TextIndex of its parent table entry.
        foreach (PreistabelleCalc pt in Dc.Prt.GetPreistabellen(Preistabelle.Type.KalkuliertePreise))
        {
            AppendDebugLine($"Preistabelle: {pt.Name}:");
            foreach (var preis in pt.PreisDictionary)
            {
                AppendDebugLine($"{preis.ParentPt.TextIndex} - Preisanteil1: {preis.GetPreisanteilString(1, Globals.NfpPreise, Decimal.One, 2)}, Preisanteil2: {preis.GetPreisanteilString(2, Globals.NfpPreise, Decimal.One, 2)} - Gesamt: {preis.GetGesamtpreisString(Globals.NfpPreise, Decimal.One, 2)}");
            }
        }
    }

    private void DebugCommandShowMbData()
    {
        // Without an Mb collection nothing is printed at all, and GetMb is never called.
        if (Dc.Project.MbCol == null)
            return;
        AppendDebugLine(@"Checking MB .... \r\n\r\n");
        // Reads the Mb of the current Variantengruppe. Each pair maps a position key to the items
        // that belong to it.
        foreach (var mbKeyVal in Dc.Project.GetMb(Dc.Project.CurrentVariantengruppe).MbToPosList(false, null, false))
        {
            // Checking Contains before the indexer keeps keys that are missing from Positions from
            // throwing. Such keys are printed with an "Unkwn:" prefix instead.
            if (Dc.Project.Positions.Contains(mbKeyVal.Key))
            {
                Position p = Dc.Project.Positions[mbKeyVal.Key];
                textBoxDebug.AppendText($"{p.PrintPosNumber(false, "Z", false)} has {mbKeyVal.Value.Items.Count} items!\\r\\n");
            }
            else
            {
                textBoxDebug.AppendText($"{"Unkwn:" + mbKeyVal.Key} has {mbKeyVal.Value.Items.Count} items!\\r\\n");
            }

            foreach (var bi in mbKeyVal.Value.Items)
            {
                foreach (var z in bi.Mb.Berechnung)
                {
                    // Exact GetType comparisons are used, so subclasses of these three types match
                    // no branch and their lines are silently skipped.
                    if (z.GetType() == typeof(MbA2063FormelErgebnis))
                    {
                        var me = (MbA2063FormelErgebnis)z;
                        // A missing variable name is shown as "-".
                        AppendDebugLine($"Formelergebnis : {ConvertUtils.DecimalToString(me.Result.Value, Globals.NfpMengen, 3)}  var: {me.Variable ?? "-"}");
                        if (me.Formula != null)
                        {
                            AppendDebugLine($@"Formel : {me.Formula.Nummer}\r\n");
                            // Only FormelFrei exposes a Rechenansatz. Other formula types show
                            // just their Nummer.
                            if (me.Formula.GetType() == typeof(FormelFrei))
                            {
                                AppendDebugLine(((FormelFrei)me.Formula).Rechenansatz);
                            }
                        }
                    }
                    else if (z.GetType() == typeof(MbA2063Kommentar))
                    {
                        AppendDebugLine($"Kommentarzeile : {((MbA2063Kommentar)z).Comment}");
                    }
                    else if (z.GetType() == typeof(MbA2063TeilErgebnis))
                    {
                        var me = (MbA2063TeilErgebnis)z;
                        AppendDebugLine($"Teilergebnis : {ConvertUtils.DecimalToString(me.Result.Value, Globals.NfpMengen, 3)}  var: {me.Variable ?? "-"}");
                    }
                }
            }
        }
    }

    private void DebugCommandGrundToUngeteilt(Position currentPos)
    {
        // The AvaError labelled "G->U" collects problems from the conversion, and the report call
        // below then shows either the success message or the failure message.
        var error = new AvaError("G->U");
        // The converted position is handed straight to UpdatePositionstext, so the text view shows
        // the result of the conversion.
        UpdatePositionstext(this, LogicPos.ConvertGrundPositionToUngeteiltePosition(Dc, Dc.Project, currentPos, error));
        AvaError.ShowReportConfirmationOrError(Dc, Resources.FormMain_DebugOperaitionSuccessful, Resources.FormMain_DebugOperaitionFailed, error, true);
    }

    private void DebugCommandFillRandomPreis()
    {
        // One Random instance is reused for all positions instead of being created per position,
        // so the positions draw from one sequence rather than possibly repeating a seed.
        Random rnd = new Random();

        foreach (Position pos in Dc.Project.Positions)
        {
            CreateRandomPreis(Dc.Project.LocalBieter, pos, rnd);
        }
        // The grid is refreshed first and the Anbotlegung is updated after it, so the new prices
        // appear before the confirmation box opens.
        RefreshDataGrid(this, EventArgs.Empty);
        UpdateAnbotlegung(this, EventArgs.Empty);
        FormUtils.ShowMessageBoxInformation(Resources.FormMain_DebugRandomPricesGenerated);
    }

    private void DebugCommandFillRandomPreisBieter()
    {
        Random rnd = new Random();
        BieterSpiegel bs = GetCurrentBieter();
        // With no selected bidder, a warning is shown and no price is changed.
        if (bs == null)
        {
            FormUtils.ShowMessageBoxWarning(Resources.NoBieterSelected);
            return;
        }
        foreach (Position pos in Dc.Project.Positions)
        {
            CreateRandomPreis(bs, pos, rnd);
        }
        RefreshDataGrid(this, EventArgs.Empty);
        // The Spiegel is updated here instead of the Anbotlegung, because the prices belong to a
        // Spiegel bidder. The message includes that bidder's number.
        UpdateSpiegel(this, EventArgs.Empty);
        FormUtils.ShowMessageBoxInformation(string.Format(Resources.FormMain_DebugGeneratedRandomPricesForBieter, bs.BieterNumber));
    }

    protected override void Dispose(bool disposing)
    {
        // Owned forms and helpers are released only on explicit disposal. The null-conditionals
        // skip any form that was never created.
        if (disposing)
        {
            DisposeTabBackgroundImages();
            _lengthyOp?.Dispose();
            _reportHandler?.Dispose();
            _formTranslation?.Dispose();
            _formSearch?.Dispose();
            _formPos?.Dispose();
            _formLt?.Dispose();
            _formPosSelection?.Dispose();
            _formElemente?.Dispose();
            _formAuswertung?.Dispose();
            components?.Dispose();
        }
        // The base class is disposed last in both cases, after the form's own resources.
        base.Dispose(disposing);
    }
}
