/*
 * Handles the debug menu of the main form. The button handler reads the command from the combo box
 * and passes it to DoDebugStuff. DoDebugStuff checks the command's prefix: "[POS]" needs a
 * selected grid position and "[TEXT]" needs input in the text box. It then strips the prefix and
 * dispatches to one DebugCommand method. Those methods print project, quantity-calculation or
 * price data via AppendDebugLine, fill random test quantities and prices into the project, or
 * rewrite files on disk. Any exception thrown by a command is caught centrally, shown in a message
 * box and appended to the debug output.
 */
#region using
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Xml;
using LanbeVio.Config;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.UiControls;
using AVALibrary;
using AVALibrary.Main;
using AVALibrary.Selectors.Ifc;
using AVALibrary.TextBrowser;
using AVAUI.ImportExport;
using AVAUI.Properties;
using static LanbeVio.DataTypes.Pos.Attributes.EinheitClass;
using static LanbeVio.Globals;
#endregion
namespace AVAUI.General;

public partial class FormMain : FormPositionSelection.IPosInsertCallback, ISearchControlPosition
{
    #region debug menu

    private void buttonDEBUG_Click(object sender, EventArgs e)
    {
        // A null combo box text becomes an empty string, so the emptiness check below covers both
        // null and blank input.
        var action = comboBoxDebug.Text?.Trim() ?? "";
        
        if (string.IsNullOrEmpty(action))
        {
            FormUtils.ShowMessageBoxInformation(
                "Bitte wählen Sie einen Debug-Befehl aus der Dropdown-Liste aus\n" +
                "oder beginnen Sie mit der Eingabe (AutoComplete aktiviert).\n\n" +
                "Verfügbare Befehle:\n" +
                "- LangtextBrCleanup: Bereinigt aufeinanderfolgende <br />-Tags in XML-Dateien\n" +
                "- ShiftNumbersB2063: Konvertiert B2063-Dateien\n" +
                "- FillRandomMenge/Preis: Testdaten generieren");
            // Focus goes back to the combo box so the user can pick or type a command straight
            // away.
            comboBoxDebug.Focus();
            return;
        }
        
        // The raw text is passed on with its "[POS]"/"[TEXT]" prefix intact, because DoDebugStuff
        // reads the prefix to decide which preconditions to check.
        DoDebugStuff(action);
    }

    /// <summary>
    /// The prefixes in these entries drive the precondition checks in DoDebugStuff. The rest of
    /// each entry must equal a case label there exactly, with ordinal and case-sensitive matching.
    /// An entry whose name matches no label ends in the "Befehl nicht gefunden" warning.
    /// </summary>
    private static List<string> GetAvailableDebugCommands()
    {
        List<string> availableDebugCommands =
        [
            "FormKennwerteFill",
            "TestGaebMuster",
            "ShowAvaRulUi",
            "TestPreisImport",
            "totalRefresh",
            "showLBDictionary",
            "showDCselectedStuff",
            "[POS] showPosition",
            "[POS] showPositionsluecken",
            "showPositionslueckenDictionary",
            "showProjektPositionen",
            "GetUsersCurrentModule",
            "showZusatzpositionen",
            "[POS] showRelatedIndexes",
            "showDCElementeDictionary",
            "showProjectElementeDictionary",
            "showInsertedElemente",
            "showZZDictionary",
            "showVariantenGruppen",
            "showLeistungsteilList",
            "showProjectPreisDictionary",
            "showSchaetzPreisePreisDictionary",
            "showDCPreisDictionary",
            "showMBData",
            "[POS] GrundToUngeteilt",
            "FillRandomPreis",
            "FillRandomPreisBieter",
            "FillRandomMenge",
            "[POS] ShowMbVariable",
            "ShowAllMbVariables",
            "[POS][TEXT] TestReplaceVar",
            "RecordItExport",
            "[TEXT] ShowStichwortNodeContent",
            "[TEXT] ShiftNumbersB2063",
            "[TEXT] LangtextBrCleanup"
        ];
        return availableDebugCommands;
    }

    private void DoDebugStuff(string action)
    {
        // The current position is read once, before the checks, so the position validated by the
        // "[POS]" check is the same one handed to the command.
        var currentPos = (Position?)dataGridViewMain.GetCurrentPosition();
        var inputText = textBoxDebugInput.Text?.Trim() ?? "";
    
        // The try block wraps the precondition checks and every command. A failing file operation
        // or cast inside a command therefore ends in an error box plus a "FEHLER:" debug line
        // instead of leaving the click handler.
        try
        {
            // Prüfe Voraussetzungen für Befehle, die Position benötigen
            if (action.StartsWith("[POS]") && currentPos == null)
            {
                FormUtils.ShowMessageBoxWarning("Dieser Befehl benötigt eine ausgewählte Position im DataGrid!");
                return;
            }
        
            // Prüfe ob Text-Eingabe nötig ist
            if (action.StartsWith("[TEXT]") && string.IsNullOrWhiteSpace(inputText))
            {
                FormUtils.ShowMessageBoxWarning("Dieser Befehl benötigt eine Eingabe im Textfeld (z.B. Dateipfad)!");
                textBoxDebugInput.Focus();
                return;
            }
        
            // Entferne das [POS] oder [TEXT] Präfix für den switch-Vergleich
            var cleanAction = action
                .Replace("[POS][TEXT] ", "")
                .Replace("[POS] ", "")
                .Replace("[TEXT] ", "");
        
            // Dann matche auf cleanAction statt action
            switch (cleanAction)
            {
                // Labels compare against the name with its prefix removed. The combined
                // "[POS][TEXT] " prefix has to be removed first: for "[POS][TEXT] TestReplaceVar",
                // "[POS] " never matches because "[POS]" is followed by "[". Removing "[TEXT] "
                // alone would leave "[POS]TestReplaceVar", which matches no label.
                case "FormKennwerteFill":
                    DebugCommandFormKennwerteFill();
                    break;

                case "TestGaebMuster":
                    DebugCommandTestGaebMuster();
                    break;

                case "ShowAvaRulUi":
                    DebugCommandShowAvaRulUi();
                    break;

                case "TestPreisImport":
                    CallPreistabellenImport();
                    break;

                case "totalRefresh":
                    DebugCommandTotalRefresh();
                    break;

                case "showLBDictionary":
                    DebugCommandShowLbDictionary();
                    break;

                case "showDCselectedStuff":
                    DebugCommandShowDcSelectedStuff();
                    break;

                case "showPosition":
                    // The null-forgiving operator relies on the "[POS]" check above, which returns
                    // early when no position is selected.
                    DebugCommandShowPosition(currentPos!);
                    break;

                case "showPositionsluecken":
                    DebugCommandShowPositionsluecken(currentPos!);
                    break;

                case "showPositionslueckenDictionary":
                    DebugCommandShowPositionslueckenDictionary();
                    break;

                case "showProjektPositionen":
                    DebugCommandShowProjektPositionen();
                    break;

                case "GetUsersCurrentModule":
                    DebugCommandGetUsersCurrentModule();
                    break;

                case "showZusatzpositionen":
                    DebugCommandShowZusatzpositionen();
                    break;

                case "showRelatedIndexes":
                    DebugCommandShowRelatedIndexes(currentPos!);
                    break;

                case "showDCElementeDictionary":
                    DebugCommandShowDcElementeDictionary();
                    break;

                case "showProjectElementeDictionary":
                    DebugCommandShowProjectElementeDictionary();
                    break;

                case "showInsertedElemente":
                    DebugCommandShowInsertedElemente();
                    break;

                case "showZZDictionary":
                    DebugCommandShowZzDictionary();
                    break;

                case "showVariantenGruppen":
                    DebugCommandShowVariantenGruppen();
                    break;

                case "showLeistungsteilList":
                    DebugCommandShowLeistungsteilList();
                    break;

                case "showProjectPreisDictionary":
                    DebugCommandShowProjectPreisDictionary();
                    break;

                case "showSchaetzPreisePreisDictionary":
                    DebugCommandShowSchaetzPreisePreisDictionary();
                    break;

                case "showDCPreisDictionary":
                    DebugCommandShowDcPreisDictionary();
                    break;

                case "showMBData":
                    DebugCommandShowMbData();
                    break;

                case "GrundToUngeteilt":
                    DebugCommandGrundToUngeteilt(currentPos!);
                    break;

                case "FillRandomPreis":
                    DebugCommandFillRandomPreis();
                    break;

                case "FillRandomPreisBieter":
                    DebugCommandFillRandomPreisBieter();
                    break;

                case "FillRandomMenge":
                    DebugCommandFillRandomMenge();
                    break;

                case "ShowMbVariable":
                    DebugCommandShowMbVariable(currentPos!);
                    break;

                case "ShowAllMbVariables":
                    DebugCommandShowAllMbVariables();
                    break;

                case "TestReplaceVar":
                    // The input text is passed on as the name of the variable to replace.
                    DebugCommandTestReplaceVar(currentPos!, inputText);
                    break;

                case "RecordItExport":
                    DebugCommandRecordItExport();
                    break;

                case "ShowStichwortNodeContent":
                    DebugCommandShowStichwortNodeContent(inputText);
                    break;
                
                case "ShiftNumbersB2063":
                    DebugCommandShiftNumberB2063(inputText);
                    break;

                case "LangtextBrCleanup":
                    DebugCommandLangtextCleanUp(inputText);
                    break;

                default:
                    FormUtils.ShowMessageBoxWarning("Befehl nicht gefunden!");
                    break;
            }
        }
        catch (Exception ex)
        {
            // The message goes both to a dialog and to the debug log, so it stays visible after
            // the dialog is closed.
            FormUtils.ShowMessageBoxError("Fehler bei Befehlsausführung:\n" + ex.Message);
            AppendDebugLine("FEHLER: " + ex.Message);
        }
    }

    /// <summary>
    /// Assigns an input quantity to every position with a unit. Rnd.Next(1, 10) excludes the upper
    /// bound, so each quantity is a whole number from 1 to 9. Positions without a unit are skipped
    /// and keep their quantities.
    /// </summary>
    private void DebugCommandFillRandomMenge()
    {
        var rnd = new Random();
        foreach (var pos in Dc.Project.Positions)
        {
            if (!EinheitClass.IsSet(pos.Einheit))
                continue;
            // If the local bidder has no price entry for this position yet, a new PositionPreis is
            // added before the quantity is set.
            if (!Dc.Project.LocalBieter.ProjectPreise.Contains(pos.PosIndex))
                Dc.Project.LocalBieter.ProjectPreise.Add(new PositionPreis(pos));
            var zufallsNummer = rnd.Next(1, 10);
            pos.SetMenge(MType.Input, zufallsNummer);
              
        }

        // The grid and the dependent views are refreshed once, after the loop, rather than once
        // per position.
        RefreshDataGrid(this, EventArgs.Empty);
        UpdateAnbotlegung(this, EventArgs.Empty);
        UpdateSpiegel(this, EventArgs.Empty);
        FormUtils.ShowMessageBoxInformation(Resources.FormMain_DebugGeneratedRandomQuantities);
    }

    private void DebugCommandShowMbVariable(Position currentPos)
    {
        // The quantity calculation belongs to the current variant group, so the output reflects
        // only that group.
        var mb = Dc.Project.GetMb(Dc.Project.CurrentVariantengruppe);
        if (mb == null)
        {   
            AppendDebugLine("Keine Mengenberechnung vorhanden!");
            return;
        }
        // MbToPosList maps a position index to that position's calculation data. A position
        // missing from the map has no quantity calculation and gets the "No MB!" line.
        if (mb.MbToPosList(false).TryGetValue(currentPos.PosIndex,
                out var variablen))
        {
            AppendDebugLine(
                $"{currentPos.PrintPrefix(false, "Z")}: DEFINED : {string.Join(",", variablen.GetVariablesDefined())} | USED {string.Join(",", variablen.GetVariablesUsed())}");
        }
        else
        {
            AppendDebugLine($"{currentPos.PrintPrefix(false, "Z")}: No MB!");
        }
    }

    /// <summary>
    /// Lists the variables of all positions in project order. Unlike the single-position command,
    /// positions without a calculation are skipped silently.
    /// </summary>
    private void DebugCommandShowAllMbVariables()
    {
        var mb = Dc.Project.GetMb(Dc.Project.CurrentVariantengruppe);
        if (mb == null)
        {   
            AppendDebugLine("Keine Mengenberechnung vorhanden!");
            return;
        }
        // The map is built once, outside the loop, and only looked up per position.
        var mbList = mb.MbToPosList(false);

        foreach (var pos in Dc.Project.Positions)
        {
            if (mbList.TryGetValue(pos.PosIndex, out var vars))
            {
                AppendDebugLine(
                    $"{pos.PrintPrefix(false, "Z")}: DEFINED : {string.Join(",", vars.GetVariablesDefined())} | USED {string.Join(",", vars.GetVariablesUsed())}");
            }
        }
    }

    /// <summary>
    /// Prints the calculation formula of each free-form formula line of the selected position. It
    /// then replaces the given variable with zero and prints the formulas again, so the before and
    /// after text can be compared.
    /// </summary>
    private void DebugCommandTestReplaceVar(Position currentPos, string variableName)
    {
        var mb = Dc.Project.GetMb(Dc.Project.CurrentVariantengruppe);
        if (mb == null)
        {   
            AppendDebugLine("Keine Mengenberechnung vorhanden!");
            return;
        }
        var mbList = mb.MbToPosList(false);
        if (!mbList.ContainsKey(currentPos.PosIndex))
        {
            AppendDebugLine($"{currentPos.PrintPrefix(false, "Z")}: No MB!");
            return;
        }
        foreach (var bm in mbList[currentPos.PosIndex].Items)
        {
            foreach (var formString in bm.Mb.Berechnung)
            {
                // The explicit cast throws InvalidCastException for an entry of another type,
                // which the catch in DoDebugStuff reports. A null entry is passed by the
                // null-conditional access, and formulas that are not FormelFrei are ignored.
                if (((MbA2063FormelErgebnis)formString)?.Formula is FormelFrei fml)
                {
                    AppendDebugLine(
                        $"Pos {currentPos.PrintPosNumber(false, "Z")}: Rechansatz : {fml.Rechenansatz}");
                }
            }
        }
        // The second pass reads the same Items collection again, so its lines show the effect of
        // this replacement.
        mbList[currentPos.PosIndex].ReplaceVariableWithZero(variableName);
        foreach (var bm in mbList[currentPos.PosIndex].Items)
        {
            foreach (var formString in bm.Mb.Berechnung)
            {
                if (((MbA2063FormelErgebnis)formString)?.Formula is FormelFrei fml)
                {
                    AppendDebugLine(
                        $"Pos {currentPos.PrintPosNumber(false, "Z")}: Rechenansatz Neu : {fml.Rechenansatz}");
                }
            }
        }
    }

    /// <summary>
    /// Exports the project in the RecordIt format for the current bidder. Problems are collected in
    /// the shared report, which is shown at the end with "Done" or "Failed".
    /// </summary>
    private void DebugCommandRecordItExport()
    {
        AvaError report = new("Record-IT export");
        ExportParamsLv exportParams = new(Dc,
            Dc.Project,
            Dc.Config,
            DataExchangeFileFormat.RecordIt,
            GetCurrentBieter());
        // The project is prepared for export first, and that prepared project, not Dc.Project, is
        // what ExportLv receives.
        var projectToExport = LvExporter.ArrangeProjectForExport(
            default,
            Dc.Project,
            Dc.Config,
            exportParams, report);
        LvExporter.ExportLv(Dc, projectToExport, exportParams, report);
        report.ShowReportConfirmationOrError(Dc, "Done", "Failed", true);
    }

    /// <summary>
    /// Loads the file as XML and prints the count and the inner text of every element named
    /// "stichwort". GetElementsByTagName searches all descendants, so nesting depth does not
    /// matter. A file that is not valid XML makes Load throw, which the central catch reports.
    /// </summary>
    private void DebugCommandShowStichwortNodeContent(string filePath)
    {
        if (!File.Exists(filePath))
        {
            FormUtils.ShowMessageBoxError($"Datei nicht gefunden: {filePath}");
            return;
        }
        
        var doc = new XmlDocument();
        doc.Load(filePath);
        var nodes = doc.GetElementsByTagName("stichwort");
        
        AppendDebugLine($"Gefundene Stichwort-Nodes: {nodes.Count}");
        foreach (XmlNode node in nodes)
        {
            AppendDebugLine(node.InnerText);
        }
    }

    /// <summary>
    /// The converted content goes into a new file next to the input, and the input file is left
    /// unchanged.
    /// </summary>
    private void DebugCommandShiftNumberB2063(string inputFilePath)
    {
        if (!File.Exists(inputFilePath))
        {
            FormUtils.ShowMessageBoxError($"Datei nicht gefunden: {inputFilePath}");
            return;
        }
        
        var outputFilePath = GenerateOutputFilePath(inputFilePath);
        ProcessB2063File(inputFilePath, outputFilePath);
        
        AppendDebugLine($"Gespeichert: {outputFilePath}");
        FormUtils.ShowMessageBoxInformation($"B2063-Datei erfolgreich konvertiert!\n\nAusgabe: {outputFilePath}");
    }

    /// <summary>
    /// Rewrites the file in place with runs of consecutive &lt;br /&gt; tags cleaned up. The backup
    /// is made first, and an existing backup file is overwritten.
    /// </summary>
    private void DebugCommandLangtextCleanUp(string inputFilePath)
    {
        if (!File.Exists(inputFilePath))
        {
            FormUtils.ShowMessageBoxError($"Datei nicht gefunden: {inputFilePath}");
            return;
        }
        
        // Backup erstellen
        var backupPath = $"{inputFilePath}.bak";
        File.Copy(inputFilePath, backupPath, true);
        
        // Datei bereinigen
        var content = File.ReadAllText(inputFilePath, System.Text.Encoding.UTF8);
        // The unmodified text is kept so that "changed or not" can be decided by plain string
        // comparison.
        var originalContent = content;
        content = ConvertUtils.CleanConsecutiveBrTags(content);
        
        if (content != originalContent)
        {
            // Encoding.UTF8 emits a byte order mark, so the rewritten file starts with one whether
            // or not the original had it.
            File.WriteAllText(inputFilePath, content, System.Text.Encoding.UTF8);
            AppendDebugLine($"✓ Datei bereinigt: {Path.GetFileName(inputFilePath)}");
            AppendDebugLine($"  Backup erstellt: {Path.GetFileName(backupPath)}");
            FormUtils.ShowMessageBoxInformation($"Datei erfolgreich bereinigt!\n\nBackup: {backupPath}");
        }
        else
        {
            // When nothing changed, the file is not rewritten and the backup just created is
            // removed again.
            File.Delete(backupPath); // Kein Backup nötig
            AppendDebugLine($"○ Keine Änderungen nötig: {Path.GetFileName(inputFilePath)}");
            FormUtils.ShowMessageBoxInformation("Keine aufeinanderfolgenden <br />-Tags gefunden.");
        }
    }

    /// <summary>
    /// Inserts "_conv" before the extension, for example "C:\lv\datei.txt" becomes
    /// "C:\lv\datei_conv.txt". An input without an extension simply gets "_conv" appended.
    /// </summary>
    private static string GenerateOutputFilePath(string inputFilePath)
    {
        var directory = Path.GetDirectoryName(inputFilePath);
        var fileName = Path.GetFileNameWithoutExtension(inputFilePath);
        var extension = Path.GetExtension(inputFilePath);
        
        return Path.Combine(directory, $"{fileName}_conv{extension}");
    }

    /// <summary>
    /// Processes the file line by line as a stream. ReadLine drops the line endings and WriteLine
    /// writes Environment.NewLine, so the output uses the platform's line ending throughout. An
    /// existing output file is overwritten. Both streams are closed when the method returns,
    /// through the using declarations.
    /// </summary>
    private static void ProcessB2063File(string inputFilePath, string outputFilePath)
    {
        using var reader = new StreamReader(inputFilePath);
        using var writer = new StreamWriter(outputFilePath);
        
        string? line;
        while ((line = reader.ReadLine()) != null)
        {
            var modifiedLine = ProcessB2063Line(line);
            writer.WriteLine(modifiedLine);
        }
    }

    /// <summary>
    /// Applies two fixed-column edits to one line, each only when its length and content condition
    /// holds. Shorter lines pass through partly or wholly unchanged.
    /// </summary>
    private static string ProcessB2063Line(string line)
    {
        // Empty lines are returned unchanged. ReadLine never yields null inside the loop, so only
        // the empty case occurs here.
        if (string.IsNullOrEmpty(line))
            return line;
            
        // Schritt 1: F an Position 80 (Index 79) setzen, wenn an Position 13 (Index 12) eine 0 steht
        if (line.Length >= 80 && line[12] == '0')
        {
            // Only the character at index 79 is replaced, so the line length stays the same. For a
            // line of exactly 80 characters, the tail after the "F" is empty.
            line = line.Substring(0, 79) + "F" + (line.Length > 80 ? line.Substring(80) : "");
        }
        
        // Schritt 2: Shift Ziffern rechts (Position 1-10, Index 0-9)
        if (line.Length >= 12 && Regex.IsMatch(line.AsSpan(0, 12), @"\d"))
        {
            // The two-space prefix plus the first ten characters fill exactly twelve columns.
            // Every character from index 12 on keeps its index, including the "F" set in step 1.
            // Characters 0–9 move to columns 2–11, and the old characters at indices 10 and 11 are
            // dropped. Regex \d also matches non-ASCII Unicode digits.
            line = "  " + line.Substring(0, 10) + line.Substring(12);
        }
        
        return line;
    }

    /// <summary>
    /// Sets random price shares 1 and 2 for one position of the given bidder, using the caller's
    /// Random instance. Each value is a whole number from 10 to 99. Positions without a unit get no
    /// price.
    /// </summary>
    private void CreateRandomPreis(BieterClass bieter, Position pos, Random rndp)
    {

        
        string posIndex = pos.PosIndex;
            
        if (!EinheitClass.IsSet(pos.Einheit))
        {
            return;
        }
        // Both values are drawn before the branch, so every position in a united group gets the
        // same two values.
        decimal randomZahl1 = rndp.Next(10, 100);
        decimal randomZahl2 = rndp.Next(10, 100);
        if (Dc.Project.GetUnitedOg(pos.Hauptgruppe))
        {
            // When the position's main group counts as united, all positions with the same
            // UnitedPosIndex are priced together; that set includes the position itself. Missing
            // price entries are created first, because the indexer below looks them up by
            // PosIndex.
            var groupList = Dc.Project.Positions.Where(posPro => posPro.UnitedPosIndex == pos.UnitedPosIndex);
            foreach (var unitedPos in groupList)
            {
                if (!bieter.ProjectPreise.Contains(unitedPos.PosIndex))
                    bieter.ProjectPreise.Add(new PositionPreis(unitedPos));
                bieter.ProjectPreise[unitedPos.PosIndex].SetPreisanteil(1,randomZahl1);
                bieter.ProjectPreise[unitedPos.PosIndex].SetPreisanteil(2,randomZahl2);
            }
        }
        else
        {
            if (!bieter.ProjectPreise.Contains(pos.PosIndex))
                bieter.ProjectPreise.Add(new PositionPreis(pos));
            bieter.ProjectPreise[posIndex].SetPreisanteil(1,randomZahl1);
            bieter.ProjectPreise[posIndex].SetPreisanteil(2,randomZahl2);
        }       
        
        
        
    }

    #endregion
    /// <summary>
    /// Empties textBoxDebug.
    /// </summary>
    private void buttonCLEARDEBUG_Click(object sender, EventArgs e)
    {
        textBoxDebug.Clear();
    }

    private void DebugCommandFormKennwerteFill()
    {
        // The dialog is shown modally and receives the form's data context.
        FormKennwerteFill form = new FormKennwerteFill(this.Dc);
        form.ShowDialog();
    }
    
    private void DebugCommandTestGaebMuster()
    {
        AVALibrary.General.FormLangtextView langtext = new(Dc);
        // Opens the LV import dialog for a fixed sample file in the GaebXml format.
        FormLvImport imp = new(Dc, ref langtext, DataExchangeFileFormat.GaebXml, @"\\fileserver.example\disk7\testdaten\muster.x81");
        // The handler is attached before ShowDialog so it is already registered while the modal
        // dialog runs.
        imp.UpdateFormMain += UpdateAfterLvImport;
        imp.ShowDialog();
    }

    private void DebugCommandShowAvaRulUi()
    {
        FormAvaRulDefinition dialog = new FormAvaRulDefinition(Dc, new());
        dialog.ShowDialog();
    }
    
    private void DebugCommandTotalRefresh()
    {
        // Rebuilds the main grid in the ProjectLoad insert mode while keeping the current row
        // index.
        RefreshMainGrid(AvaDataGridViewMain.DataGridInsertMode.ProjectLoad, GridRefreshViewMode.PreserveIndex);
        AppendDebugLine("Total Refresh Done!");
    }

    private void DebugCommandShowLbDictionary()
    {
        foreach (var lb in LogicItemLoad.GetCurrentLeistungsbuchCol(Dc.Project, true))
        {
            AppendDebugLine($"LB:{lb.Nummer}  {lb.Kenndaten.Bezeichnung}");
        }
    }

    private void DebugCommandShowDcSelectedStuff()
    {
        // If no cost group is selected, its index prints as an empty string.
        AppendDebugLine(
            $"Selected lb: {Dc.Project.SelectedLb}\r\nselected hg: {Dc.Project.SelectedHg}\r\nselected og: {Dc.Project.SelectedOg}\r\nselected kg {KostengruppenManager.SelectedKg?.Index ?? ""}");
    }

    private void DebugCommandShowPosition(Position currentPos)
    {
        // The five placeholders are filled in order. MA is the Input quantity with 2 decimals, MB
        // the Mengenberechnung quantity with 3, ME the Element quantity with 3, and the column
        // labelled Gesamt the Raumbuch quantity with 2, all for the current variant group.
        var text = "{0} :\tMA:{1}:\tMB:{2}:\tME:{3}:\tGesamt:{4}\r\n";
        string value = string.Format(text,
            currentPos.PrintPosNumber(false, "Z"),
            ConvertUtils.DecimalToString(
                currentPos.GetSum(Dc.Config.Mro, Dc.Project.CurrentVariantengruppe, mType: MType.Input),
                NfpMengen, 2), ConvertUtils.DecimalToString(
                currentPos.GetSum(Dc.Config.Mro, Dc.Project.CurrentVariantengruppe, mType: MType.Mengenberechnung), NfpMengen, 3),
            ConvertUtils.DecimalToString(
                currentPos.GetSum(Dc.Config.Mro, Dc.Project.CurrentVariantengruppe, mType: MType.Element), NfpMengen, 3),
            ConvertUtils.DecimalToString(
                currentPos.GetSum(Dc.Config.Mro, Dc.Project.CurrentVariantengruppe, mType: MType.Raumbuch), NfpMengen, 2));
        AppendDebugLine(value);
    }

    private void DebugCommandShowPositionsluecken(Position currentPos)
    {
        // One line per gap of the selected position: its type number, its text converted to string
        // and its ParIndex, separated by tabs.
        foreach (var luecke in currentPos.Positionsluecken)
            AppendDebugLine(
                $"{currentPos.PrintPosNumber(false, "Z")}: {luecke.TypeNum}\t{(string)luecke.Text}\t{luecke.ParIndex}");
    }
}
