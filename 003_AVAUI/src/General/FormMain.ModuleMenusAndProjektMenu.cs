/*
 * Handles the main form's delete, Langtext and search buttons, switches menu items on and off for
 * each program module, and runs the project file commands and the first Bearbeiten menu entries.
 * Each SetMenu* method takes one flag and writes it into the Visible property of a fixed set of
 * items. Several items, such as menuBearbeitenProjektdaten or menuDruckenStichwortliste, appear in
 * more than one of these methods, so whichever of them runs last decides their visibility. The
 * open, append and recent-project handlers return early while IsLoading or
 * _fileOperationInProgress is set. Otherwise they store the chosen path in _proMain or _proMerge
 * and then await the async load. In the Abrechnung and Kostenkontrolle modules, the work is handed
 * to _abreControl or _kkControl.
 */
using LanbeVio;
using LanbeVio.AvaText.Documents;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.FileOperations.Internal;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using AVAAbrechnung;
using AVAKostenKontrolle;
using AVALibrary.Main;
using AVALibrary.TextBrowser;
using DevExpress.Pdf;
using DevExpress.XtraPdfViewer;
using System.Linq;

namespace AVAUI.General;

public partial class FormMain : AvaForm, FormPositionSelection.IPosInsertCallback, ISearchControlPosition
{
    #region METHODS

    private void buttonDelete_Click(object sender, EventArgs e)
    {
        // Created before anything is deleted so that DeletePositionen can collect problems into
        // it; it is reported after the grid work only if it is non-empty.
        AvaError aePosDel = new (
  AVAUI.Properties.Resources.FormMain_DeletePositions);
        PositionCollection selPositionCollection = dataGridViewMain.GetLeistungsPositionsMulti();
        // The deletion list is built from the multi-selection by LogicItemDelete. A null or empty
        // list ends the method here, which also skips the Langtext refresh and the focus change at
        // the end.
        List<Position> completeDeletionList = LogicItemDelete.GetPositionDeletionListMulti(Dc.Project, selPositionCollection);
        if (completeDeletionList == null || completeDeletionList.Count == 0)
        {
            return;
        }

        // The deletion, the grid update and the control refreshes all run inside
        // ExecuteMainGridViewOperation in PreserveCell mode, as one operation passed in as a
        // lambda.
        ExecuteMainGridViewOperation(GridRefreshViewMode.PreserveCell, null, () =>
        {
            LogicItemDelete.DeletePositionen(completeDeletionList, Dc.Project, aePosDel);
            // The Vorbemerkungskennzeichen indexes are recomputed from Dc.Project.Positions, so
            // this step must come after DeletePositionen to see the remaining positions.
            if (menuEinstellungenVorbemerkungskennzeichen.Checked)
            {
                dataGridViewMain.VorbemerkungenList =
                  LogicItemLoad.GetA2063VorbemerkungskennzeichenIndexes(Dc.Project.Positions);
            }
            // Small deletions with the marker display off remove rows one at a time; for example,
            // 3 positions give 3 DeletePositionDataGrid calls. With 5 or more positions, or with
            // the marker display on even for a single position, the whole grid is refilled in
            // ProjectLoad mode instead.
            if (completeDeletionList.Count < 5 && !menuEinstellungenVorbemerkungskennzeichen.Checked)
            {
                foreach (var position in completeDeletionList)
                {
                    dataGridViewMain.DeletePositionDataGrid(this, new EventArgsTyped<PositionCollection>(new PositionCollection([position])));
                }
            }
            else
            {
                dataGridViewMain.FillDataGridCore(AvaDataGridViewMain.DataGridInsertMode.ProjectLoad, Dc.Project);
            }
            // These run after the grid has changed, so the controls, the LP selection and the
            // Spiegel reflect the reduced position list.
            RefreshControls();
            UpdateLpAuswahl();
            UpdateSpiegel(this, EventArgs.Empty);
        });
        if (!aePosDel.IsEmpty())
        {
            aePosDel.ShowReportConfirmationInStatusOrError(Dc,
              statusLabelMain,
              AVAUI.Properties.Resources.FormMain_DeletePositionsSuccess,
              AVAUI.Properties.Resources.FormMain_DeletePositionsFail);
        }

        // Called with true after a delete, while the Langtext button passes false; focus then goes
        // back to the main grid.
        CallFormLangtext(true, null, dataGridViewMain);
        dataGridViewMain.Focus();
    }

    private void buttonLangtext_Click(object sender, EventArgs e)
    {
        // Passes false as the first argument, unlike the call made after a delete.
        CallFormLangtext(false, null, dataGridViewMain);
    }

    private void buttonSearch_Click(object sender, EventArgs e)
    {
        CallFormSuchen();
    }

    /// <summary>
    /// Shows or hides the tender (Ausschreibung) module's items. menuZusaetzeSeparator2 is the one
    /// item set to the inverse of the flag, so it is visible when the other items are hidden.
    /// </summary>
    private void SetMenuAusschreibung(bool set)
    {
        menuZusaetzeSeparator2.Visible = !set;
        menuBearbeitenProjektdaten.Visible = set;
        menuBearbeitenDeckblatt.Visible = set;
        menuBearbeitenDokumente.Visible = set;
        menuBearbeitenSchlusstext.Visible = set;
        menuBearbeitenTextVariable.Visible = set;
        menuBearbeitenVergabebestimmungen.Visible = set;
        menuBearbeitenSeparator1.Visible = set;
        menuBearbeitenLuecken.Visible = set;
        menuBearbeitenZuordungszeichen.Visible = set;
        menuBearbeitenVariantenzusammenstellungen.Visible = set;
        menuBearbeitenKostengruppen.Visible = set;
        menuBearbeitenLeistungsteile.Visible = set;
        menuBearbeitenAkz.Visible = set;
        menuDruckenStichwortliste.Visible = set;
        menuDruckenStammdaten.Visible = set;
        menuDruckenProtokoll.Visible = set;
        menuDruckenVergabebestimmungen.Visible = set;
        menuEinstellungenOgsZusammenfassen.Visible = set;
        menuEinstellungenNavigationsbereichAnzeigen.Visible = set;
        menuZusaetzeBauzeitplan.Visible = set;
        menuZusaetzeLvGliederungOptimieren.Visible = set;
        menuZusaetzeLeistungsbuchAustauschen.Visible = set;
        menuZusaetzeTexteErsetzen.Visible = set;
        menuZusaetzeMengenNullSetzen.Visible = set;
        menuZusaetzeOverridenPositionenErsetzen.Visible = set;
        menuZusaetzeStammpositionenKopieren.Visible = set;
        menuZusaetzeSeparator3.Visible = set;
        menuZusaetzeMengenberechnung.Visible = set;
        menuLokalisierung.Visible = set;
    }

    /// <summary>
    /// Shows or hides the bid-preparation items, including the price, discount, control-sum and
    /// calculation entries.
    /// </summary>
    private void SetMenuAnbotlegung(bool set)
    {
        menuBearbeitenProjektdaten.Visible = set;
        menuBearbeitenDeckblatt.Visible = set;
        menuBearbeitenSchlusstext.Visible = set;
        menuBearbeitenTextVariable.Visible = set;
        menuBearbeitenSeparator1.Visible = set;
        menuBearbeitenLuecken.Visible = set;
        menuBearbeitenZuordungszeichen.Visible = set;
        menuBearbeitenVariantenzusammenstellungen.Visible = set;
        menuBearbeitenNachlaesse.Visible = set;
        menuBearbeitenPreisumrechnung.Visible = set;
        menuBearbeitenKontrollsummen.Visible = set;
        menuBearbeitenPreisExport.Visible = set;
        menuBearbeitenPreisImport.Visible = set;
        menuBearbeitenPreistabellenVerwaltung.Visible = set;
        menuBearbeitenSeparator3.Visible = set;
        menuBearbeitenKostengruppen.Visible = set;
        menuDatenaustauschLvDatenImportSydanixExcel.Visible = set;
        menuDatenaustauschPreise.Visible = set;
        menuDatenaustauschPreiseExcelTabelleEinlesen.Visible = set;
        menuEinstellungenOgsZusammenfassen.Visible = set;
        menuEinstellungenNavigationsbereichAnzeigen.Visible = set;
        menuZusaetzeKalkulation.Visible = set;
        menuZusaetzeDatenuebergabeAbrechnung.Visible = set;
        menuZusaetzeMengenNullSetzen.Visible = set;
        menuZusaetzePreiseNullSetzen.Visible = set;
        menuZusaetzeCalcPreiseKopieren.Visible = set;
        menuZusaetzeSeparator3.Visible = set;
        menuZusaetzeMengenberechnung.Visible = set;
        menuZusaetzeTexteErsetzen.Visible = set;
        menuDruckenStichwortliste.Visible = set;
        menuDruckenKalkuliertePreise.Visible = set;
        menuDruckenAuftragsLv.Visible = set;
        menuDruckenProtokolleFehlerprotokoll.Visible = set;
        menuDruckenProtokoll.Visible = set;
        menuLokalisierung.Visible = set;
    }

    /// <summary>
    /// Shows or hides the bid-review items. Unlike the other methods, it also sets the check and
    /// enabled state of the virtual-bidder options when showing them.
    /// </summary>
    private void SetMenuAngebotspruefung(bool set)
    {
        menuBearbeitenProjektdaten.Visible = set;
        menuBearbeitenBieterBearbeiten.Visible = set;
        menuBearbeitenSeparator1.Visible = set;
        menuBearbeitenVarianten.Visible = set;
        menuBearbeitenDeckblatt.Visible = set;
        menuBearbeitenSchlusstext.Visible = set;
        menuBearbeitenTextVariable.Visible = set;
        menuPunktebewertung.Visible = set;
        menuDruckenStichwortliste.Visible = set;
        menuDruckenPreisspiegel.Visible = set;
        menuDruckenAuftragsLv.Visible = set;
        menuDruckenSonderauswertung.Visible = set;
        menuDruckenPunktebewertung.Visible = set;
        menuDruckenProtokoll.Visible = set;
        menuDatenaustauschLvDatenImportSydanixExcel.Visible = set;
        menuEinstellungenOgsZusammenfassen.Visible = set;
        menuEinstellungenNavigationsbereichAnzeigen.Visible = set;
        menuEinstellungenVirtuellerMindespreisBieter.Visible = set;
        menuEinstellungenVirtuellerMittelpreisBieter.Visible = set;
        menuEinstellungenSeparatorVirtuelleBieter.Visible = set;
        if (set)
        {
            // The check marks are copied from the program configuration each time the module's
            // menus are shown; hiding them leaves Checked and Enabled unchanged.
            menuEinstellungenVirtuellerMindespreisBieter.Checked = Dc.ConfigPrg.EnableVirtualBieterMin;
            menuEinstellungenVirtuellerMittelpreisBieter.Checked = Dc.ConfigPrg.EnableVirtualBieterAvg;
            PreisSpiegel? spiegel = Dc.Project.Spiegel;
            // Counts only bidders that are active and not virtual. A missing Spiegel counts as 0;
            // for example, 3 real bidders with one inactive give 2.
            int bieterCount =
              spiegel?.BieterDictionary.Values.Count(bs => !bs.IsVirtualBieter && bs.IsActive)
              ?? 0;
            // The virtual minimum and average bidders are enabled only with at least two real
            // active bidders, so a count of 0 or 1 disables both options.
            bool enableVirtual = bieterCount >= 2;
            menuEinstellungenVirtuellerMindespreisBieter.Enabled = enableVirtual;
            menuEinstellungenVirtuellerMittelpreisBieter.Enabled = enableVirtual;
        }
        menuZusaetzeBauzeitplan.Visible = set;
        menuZusaetzeSeparator1.Visible = set;
        menuZusaetzeMengenberechnung.Visible = set;
        menuZusaetzePreiseFuerKostenschaetzung.Visible = set;
        menuZusaetzeDatenuebergabeAbrechnung.Visible = set;
        menuDruckenProtokolleFehlerprotokoll.Visible = set;
    }

    /// <summary>
    /// Shows or hides the cost-estimate items, including estimated prices, price export and the
    /// building-cost index management entry.
    /// </summary>
    private void SetMenuKostenschaetzung(bool set)
    {
        menuBearbeitenProjektdaten.Visible = set;
        menuBearbeitenSeparator2.Visible = set;
        menuBearbeitenSchaetzpreise.Visible = set;
        menuBearbeitenPreisExport.Visible = set;
        menuBearbeitenReplaceLocalPreiseWithPreistabelle.Visible = set;
        menuBearbeitenTextVariable.Visible = set;
        menuBearbeitenLuecken.Visible = set;
        menuBearbeitenKostengruppen.Visible = set;
        menuDatenaustauschPreise.Visible = set;
        menuDatenaustauschPreiseExcelTabelleEinlesen.Visible = set;
        menuZusaetzePreiseNullSetzen.Visible = set;
        menuZusaetzeSchaetzpreiseKopieren.Visible = set;
        baukostenindexverwaltungToolStripMenuItem.Visible = set;
        menuZusaetzeSeparator3.Visible = set;
        menuZusaetzeMengenberechnung.Visible = set;
        menuDruckenStichwortliste.Visible = set;
        menuDruckenKostenschaetzung.Visible = set;
        menuDruckenSchaetzpreise.Visible = set;
        menuDruckenProtokoll.Visible = set;
        menuEinstellungenOgsZusammenfassen.Visible = set;
        menuEinstellungenNavigationsbereichAnzeigen.Visible = set;
    }

    /// <summary>
    /// Shows or hides the billing (Abrechnung) items, including the AmBl view options and the
    /// invoice print entries.
    /// </summary>
    private void SetMenuAbrechnung(bool set)
    {
        menuBearbeitenProjektdaten.Visible = set;
        menuBearbeitenDeckblatt.Visible = set;
        menuBearbeitenSchlusstext.Visible = set;
        menuBearbeitenSeparator2.Visible = set;
        menuBearbeitenTextVariable.Visible = set;
        menuBearbeitenAkz.Visible = set;
        menuBearbeitenLeistungsteile.Visible = set;
        menuBearbeitenSeperatorAbre1.Visible = set;
        menuBearbeitenAuftraege.Visible = set;
        menuBearbeitenUmrechnungsprozente.Visible = set;
        menuBearbeitenAbrechnungsmengen.Visible = set;
        menuBearbeitenNachlassAufschlagAbre.Visible = set;
        menuBearbeitenAmBlHgOg.Visible = set;
        menuBearbeitenAmBlCollapseTitles.Visible = set;
        menuBearbeitenAmBlHideEmptyTitles.Visible = set;
        menuBearbeitenAmBlFormelNullzeilenEntfernen.Visible = set;
        menuBearbeitenAmBlPositionenEntfernen.Visible = set;
        menuBearbeitenAmBlKommentarzeilenEntfernen.Visible = set;
        menuBearbeitenAmBlSwitchModus.Visible = set;
        menuDatenaustauschRechnung.Visible = set;
        menuDruckenAuftragsLv.Visible = set;
        menuDruckenSollIstVergleich.Visible = set;
        menuDruckenAbschlagsrechnung.Visible = set;
        menuDruckenEinzelrechnung.Visible = set;
        menuDruckenTeilschlussrechnung.Visible = set;
        menuDruckenSeparatorAbre1.Visible = set;
        menuDruckenAufmaßblatt.Visible = set;
        baukostenindexverwaltungToolStripMenuItem.Visible = set;
        menuZusaetzeBaukostenindex.Visible = set;
        menuZusaetzeKostenMengenAuswertung.Visible = set;
        menuZusaetzeSollIstVergleich.Visible = set;
        menuEinstellungenRechnungsOptionen.Visible = set;
        menuEinstellungenShowEstimatedSollmenge.Visible = set;
        menuEinstellungenAmBl.Visible = set;

        if (set)
        {
            // Only when showing does the billing control adjust its own controls; if _abreControl
            // is null, nothing further happens.
            _abreControl?.SetAbrechnungControls();
        }
    }

    /// <summary>
    /// Cost-control mode hides the entire Bearbeiten menu and shows the LV add/remove entries in
    /// the Datei menu; clearing the flag reverses both.
    /// </summary>
    private void SetMenuKostenkontrolle(bool set)
    {
        baukostenindexverwaltungToolStripMenuItem.Visible = set;
        if (set)
        {
            // Runs only when showing, and only if a cost-control control exists.
            _kkControl?.SetKostenkontrolleControls();
        }

        menuBearbeiten.Visible = !set;


        menuDateiLvAdd.Visible = set;
        menuDateiLvAddAll.Visible = set;
        menuDateiLvRemove.Visible = set;
    }

    /// <summary>
    /// Shows or hides the test print entries and the parameter items used for debugging.
    /// </summary>
    private void SetMenuDebug(bool set)
    {
        menuBearbeitenParameter.Visible = set;
        menuZusaetzeSeparator3.Visible = set;
        menuDruckenSeparator1.Visible = set;
        menuDruckenTestPreisleiste.Visible = set;
        menuDruckenTestPreisleisteTwoPart.Visible = set;
        menuDruckenTestPreisleisteThreePart.Visible = set;
        menuDruckenTestPreisleisteOnePart.Visible = set;
        menuDruckenTestPreisleisteOnePartShort.Visible = set;
        menuDruckenTestMbEinzel.Visible = set;
        menuDruckenTestMenge.Visible = set;
        menuDruckenTestPreis.Visible = set;
        menuDruckenTestPreisTwoPart.Visible = set;
        menuDruckenTestPreisThreePart.Visible = set;
        menuDruckenTestPreisOnePart.Visible = set;
        menuDruckenTestPreisOnePartShort.Visible = set;
        menuDruckenTestPreisleisteZusammenstellung.Visible = set;
        menuDruckenTestPreisZusammenstellung.Visible = set;
        menuDruckenTestSpiegel.Visible = set;
        menuDruckenTestSpiegelPositionStats.Visible = set;
        menuDruckenTestDeckblatt.Visible = set;
        menuDruckenTestPdf.Visible = set;
        menuDruckenTestMultiColTest.Visible = set;
        menuDruckenZusammenstellung.Visible = set;
        menuDruckenKalkuliertePreise.Visible = set;
        menuDruckenSchaetzpreise.Visible = set;
        menuDruckenProtokolleFehlerprotokoll.Visible = set;
        menuDatenaustauschParameterGliederungen.Visible = set;
    }

    /// <summary>
    /// Sets the items common to the modules. Several properties here do not depend on the flag: the
    /// Mengenberechnung and Baukoordination entries are enabled by module ownership, and the
    /// enterprise entries are shown according to ShowEnterpriseConfig.
    /// </summary>
    private void SetCommonMenuItems(bool set)
    {
        menuDruckenLeistungsverzeichnis.Visible = set;
        menuDruckenStichwortliste.Visible = set;
        menuDruckenProtokoll.Visible = set;
        menuZusaetzeLvUeberpruefen.Visible = set;
        menuZusaetzeMengenberechnung.Visible = set;
        menuZusaetzeMengenberechnung.Enabled = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.MENGENBERECHNUNG);
        menuZusaetzeBaukoordination.Enabled = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.BAU_KOORDINATION);
        menuZusaetzeBaukoordination.Visible = set;
        menuZusaetzeKontaktdatenbank.Visible = set;
        menuZusaetzePositionspapierkorbLeeren.Visible = set;
        menuDatenaustausch.Visible = set;
        menuDatenaustauschLbDaten.Visible = set;
        menuEinstellungenVorbemerkungskennzeichen.Visible = set;
        menuEinstellungenErweiterteEinstellungen.Visible = set;
        menuEinstellungenEnterprise.Visible = Dc.ConfigPrg.ShowEnterpriseConfig;
        menuEinstellungenServerConfigCreate.Visible = Dc.ConfigPrg.ShowEnterpriseConfig;
        // The update search is disabled whenever remote sync is configured, whatever the flag.
        menuInfoNachUpdatesSuchen.Enabled = !Dc.ConfigSys.UseRemoteSync;
    }

    private async void menuProjectNew_Click(object sender, EventArgs e)
    {
        await NewProjectAsync();
    }

    private async void MenuProjectOpen_Click(object sender, EventArgs e)
    {
        // Prevents a second open from starting while a load or file operation is still running.
        if (IsLoading || _fileOperationInProgress)
        {
            return;
        }

        // The browser result is stored in _proMain before OpenProjectAsync runs.
        _proMain = CallProjectBrowser(false);
        await OpenProjectAsync(false);
    }

    private async void menuProjectAppend_Click(object sender, EventArgs e)
    {
        if (IsLoading || _fileOperationInProgress)
        {
            return;
        }

        // An append writes its browser result to _proMerge, not _proMain, and then runs the import
        // instead of the open.
        _proMerge = CallProjectBrowser(true);
        await ImportProjectAsync();
    }

    private void MenuProjectSave_Click(object sender, EventArgs e)
    {
        // Each save gets a new error object labelled with the save-project resource text.
        AvaError avaErrorSaveAs = new (
                    AVAUI.Properties.Resources.FormMain_SaveProject);
        SaveProject(false, avaErrorSaveAs);
    }

    private void MenuProjectSaveAs_Click(object sender, EventArgs e)
    {
        AvaError avaErrorSaveAs = new (
                    AVAUI.Properties.Resources.FormMain_SaveProject);
        // Save As uses its own error object of the same kind, passed to SaveProjectAs.
        SaveProjectAs(false, avaErrorSaveAs);
    }

    private void MenuDateiLvAdd_Click(object sender, EventArgs e)
    {
        // Forwards the add-LV command to the cost-control control, which owns the LV list.
        _kkControl.PerformKkCommand(KostenKontrolleControl.KkCommands.LvItemAdd);
    }

    private void MenuDateiLvAddAll_Click(object sender, EventArgs e)
    {
        // Forwards the add-all command to the cost-control control.
        _kkControl.PerformKkCommand(KostenKontrolleControl.KkCommands.LvItemAddAll);
    }

    private void MenuDateiLvRemove_Click(object sender, EventArgs e)
    {
        // Forwards the remove command to the cost-control control.
        _kkControl.PerformKkCommand(KostenKontrolleControl.KkCommands.LvItemRemove);
    }

    private async void OnLastProjectClick(object sender, EventArgs e)
    {
        if (IsLoading || _fileOperationInProgress)
        {
            return;
        }

        // The sender is cast directly, so this handler is wired only to ToolStripMenuItem entries
        // of the recent-projects list.
        ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
        // The project path is rebuilt from the menu item's text and the configured project folder.
        _proMain = FileLoader.ProjectPathFromMenuItem(menuItem.Text,
        Dc.ConfigSys.PathProjects);
        await OpenProjectAsync();

        // If the load failed, the recent-projects menu is rebuilt.
        if (_projectLoadFailed)
        {
            UpdateRecentProjectsMenu(sender, e);
        }
    }

    private void MenuProjectClose_Click(object sender, EventArgs e)
    {
        // Closes the main form; any closing logic runs in the form's own close handling.
        Close();
    }

    private void menuBearbeitenProjektdaten_Click(object sender, EventArgs e)
    {
        // In Abrechnung the project data is edited through the billing control, and the dialog
        // below is not used.
        if (Dc.CurrentModule == ProgramModule.ABRECHNUNG)
        {
            _abreControl.PerformAbreAction(AbreCommands.ProjektdatenErfassung, null);
            return;
        }

        // _openingProjektdaten prevents a second dialog from opening while one is already showing.
        if (_openingProjektdaten)
        {
            return;
        }

        _openingProjektdaten = true;
        // The flag is cleared in finally, so an exception from the dialog still allows it to be
        // opened again. The using disposes the form after ShowDialog returns.
        try
        {
            using FormProjektdaten frm = new (Dc, Dc.Project,
                  Dc.CurrentModule == ProgramModule.ANBOTLEGUNG);
            // Changes in the dialog update the main form while it is open: price shares refresh
            // the grid, and a name change updates both the title and the recent-projects menu.
            frm.PreisanteileChanged += RefreshDataGrid;
            frm.FormMainUpdate += UpdateProjectKenndaten;
            frm.ProjectNameChanged += UpdateFormTitle;
            frm.ProjectNameChanged += UpdateRecentProjectsMenu;
            frm.ShowDialog(this);
        }
        finally
        {
            _openingProjektdaten = false;
        }
    }

    private void menuBearbeitenDeckblatt_Click(object sender, EventArgs e)
    {
        // The cover page opens the DevExpress word editor with a target derived from the current
        // module.
        CallDevXWords(RichTextDocumentType.Deckblatt,
          RichTextDocumentHandler.ModuleToRichTextDocumentTarget(Dc.CurrentModule));
    }

    private void menuBearbeitenDokumente_Click(object sender, EventArgs e)
    {
        // General documents are not tied to a module and use RichTextDocumentTarget.None.
        CallDevXWords(RichTextDocumentType.Dokument, RichTextDocumentTarget.None);
    }

    private void menuBearbeitenVergabebestimmungen_Click(object sender, EventArgs e)
    {
        // The award-criteria manager is shown modally without an owner window, with its flag set
        // to true.
        new AVAUI.Spiegel.FormKriterienManager(Dc, true).ShowDialog();
    }

    private void menuBearbeitenSchlusstext_Click(object sender, EventArgs e)
    {
        // The closing text uses the same module-derived target as the cover page.
        CallDevXWords(RichTextDocumentType.Schlusstext,
          RichTextDocumentHandler.ModuleToRichTextDocumentTarget(Dc.CurrentModule));
    }

    #endregion
}
