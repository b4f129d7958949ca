/*
 * Handlers for the Zusaetze menu of the main form, plus one test print. They open other modules'
 * dialogs (Kalkulation, Bauzeitplan, Baukoordination, contacts, price-table copying,
 * backup/restore) and run bulk operations on the project: resetting quantities or prices,
 * optimizing the grouping, validating the LV, emptying the position trash bin and replacing
 * overridden positions. Handlers that leave the current module first store it in _lastModule,
 * unless the old Abrechnung program is active while in Abrechnung, and restore it afterwards. The
 * quantity-reset submenus are rebuilt on every opening. Their item text carries the group prefix
 * that MengenNullSetzenGetSelectedGroup later reads back to pick the scope. Most handlers end by
 * refreshing the grid or the dependent views.
 */
using AVAAbrechnung;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Backup.BackupRestoreLogic;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using AVALibrary.ContactUi;
using AVALibrary.Misc;
using AVALibrary.TextBrowser;
using static AVALibrary.TextBrowser.FormPositionSelection;
using AVAUI.Misc;
using AVAUI.Preistabellen;
using AVAUI.Properties;
using AVAUI.Spiegel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using PreistabelleType = LanbeVio.DataTypes.Preis.Preistabelle.Type;

namespace AVAUI.General;

public partial class FormMain : AvaForm, IPosInsertCallback, ISearchControlPosition, ISearchControl
{
    private void menuDruckenTestMultiCol_Click(object sender, EventArgs e)
    {
        // The error collector is only passed to the test print and is not shown here.
        var ae = new AvaError("Test");
        ReportHandler.PrintMultiColTesT(Dc, ae);
    }

    private void menuZusaetze_DropDownOpening(object sender, EventArgs e)
    {
        // The optimize item exists only in the Ava module. Everywhere else it is hidden and no
        // preview is computed.
        if (Dc.CurrentModule != ProgramModule.Ava) { menuZusaetzeLvGliederungOptimieren.Visible = false; return; }

        // The preview decides the item's caption and state. With one Hg it reads "remove Hg level"
        // and is enabled. With three Hg it still shows that caption but is disabled, because only
        // a single group can be removed.
        var previewResult = GetOptimizeStructurePreview();
        var type = previewResult.Type;
        var visible = previewResult.OnlyGroup;

        if (type == PosTyp.Hg)
        {
            menuZusaetzeLvGliederungOptimieren.Text = string.Format(Resources.RemoveXxLevel, VersionSpecific.HgPlural);
            menuZusaetzeLvGliederungOptimieren.Visible = true;
            menuZusaetzeLvGliederungOptimieren.Enabled = visible;
        }
        else if (type == PosTyp.Og)
        {
            menuZusaetzeLvGliederungOptimieren.Text = string.Format(Resources.RemoveXxLevel, VersionSpecific.OgPlural);
            menuZusaetzeLvGliederungOptimieren.Visible = true;
            menuZusaetzeLvGliederungOptimieren.Enabled = visible;
        }
        else
        {
            menuZusaetzeLvGliederungOptimieren.Visible = false;
        }
    }

    /// <summary>
    /// Returns which level could be flattened and whether it holds a single group. Hg counts are
    /// checked before Og counts. For example, hg=0 and og=1 gives (Og, true), hg=2 and og=1 gives
    /// (Hg, false), and hg=0 and og=0 gives (None, false), which hides the menu item.
    /// </summary>
    private (PosTyp Type, bool OnlyGroup) GetOptimizeStructurePreview()
    {
        var hgCount = Dc.Project.Hauptgruppen.Count;
        var ogCount = Dc.Project.Obergruppen.Count;
        if (hgCount == 1) return (PosTyp.Hg, true);
        if (hgCount == 0 && ogCount == 1) return (PosTyp.Og, true);
        if (hgCount > 1) return (PosTyp.Hg, false);
        if (ogCount > 1) return (PosTyp.Og, false);
        return (PosTyp.None, false);
    }

    private void menuZusaetzeMengenberechnung_Click(object sender, EventArgs e)
    {
        // _lastModule is refreshed unless the old Abrechnung program is active while in
        // Abrechnung; in that case the stored value is kept so the return target is not
        // overwritten with Abrechnung.
        if (!_abrechnungOldProgram || Dc.CurrentModule != ProgramModule.Abrechnung)
        {
            _lastModule = Dc.CurrentModule;
        }

        // Enters the quantity-calculation module and immediately switches back, so
        // SetCurrentModule's work for that module runs while the user ends up where they started.
        SetCurrentModule(ProgramModule.MengenaufmassMenu);
        SetCurrentModule(_lastModule);
    }

    private void menuZusaetzeKalkulation_Click(object sender, EventArgs e)
    {
        // Autosave is paused for the whole calculation run; the finally block resumes it even if
        // the dialog or handler throws.
        StopAutosave();
        try
        {
        var ae = new AvaError("Kalkulation");
        if (!_abrechnungOldProgram || Dc.CurrentModule != ProgramModule.Abrechnung)
        {
            _lastModule = Dc.CurrentModule;
        }

        SetCurrentModule(ProgramModule.Kalkulation);


        var kh = new LanbeVio.External.KalkulationHandler(Dc, ae);
        using var kf = new AVAKalkulation.FormCalcMain(Dc, true);

        // The LV is only recalculated, refreshed and marked dirty when the calculation run reports
        // success.
        if (kh.RunKalkulation(kf))
        {
            UpdateCalculatedLv();
            RefreshDataGrid(sender, e);
            Dc.Project.IsDirty = true;
        }

        // The collected errors are passed to the report under the start-error title whatever the
        // run's result.
        ae.ShowReportWhenError(Dc, Resources.FormMain_ErrorStartingKalkulation, true);

        // Returns to the module remembered above.
        SetCurrentModule(_lastModule);
        }
        finally
        {
            ResumeAutosave();
        }
    }

    private void menuZusaetzeBauzeitplan_Click(object sender, EventArgs e)
    {
        using var form = new FormBauzeitplan(Dc, Dc.Project.Positions);
        form.ShowDialog();
    }

    private void menuZusaetzeBaukoordination_Click(object sender, EventArgs e)
    {
        // Baukoordination needs an LV. In Abrechnung with an empty project and no selected
        // Leistungsbuch, a warning is shown and nothing else happens.
        if (Dc.CurrentModule == ProgramModule.Abrechnung && Dc.Project.IsEmpty() && Dc.Project.SelectedLb == null)
        {
            FormUtils.ShowMessageBoxWarning(new ComponentResourceManager(typeof(FormMain)).GetString("BaukoordinationRequiresLv"));
            return;
        }

        if (!_abrechnungOldProgram || Dc.CurrentModule != ProgramModule.Abrechnung)
        {
            _lastModule = Dc.CurrentModule;
        }

        // The SiGe dialog opens only if a licence for that module can be reserved. Otherwise
        // control falls through to restoring the module.
        if (Dc.AccessControl.ReserveLicForModule(ProgramModule.Sige))
        {
            Dc.CurrentModule = ProgramModule.Sige;
            // The SiGe object is created once and reused on later calls, but it is rebound to the
            // current project every time.
            Dc.SiGe ??= new Baukoordination.DataTypes.SiGeClass();
            ((Baukoordination.DataTypes.SiGeClass)Dc.SiGe).SetProjekt(Dc.Project);
            // StartFile points at the project file with its extension replaced, for example
            // Bau.xyz becomes Bau.sgx. It is cleared after the modal dialog closes.
            Dc.StartFile = Path.ChangeExtension(Dc.Project.ProjektFilePath, ".sgx");
            new Baukoordination.FormSiGe(Dc, null, true).ShowDialog();
            Dc.StartFile = null;
        }

        // Restores the module by direct assignment, matching how it was switched above.
        Dc.CurrentModule = _lastModule;
    }

    private void menuZusaetzeKontaktdatenbank_Click(object sender, EventArgs e)
    {
        using FormContactDatabaseMain form = new FormContactDatabaseMain(Dc, Dc.ContactMgr,
            Dc.Config.ContactDbFile);
        form.ShowDialog();
    }

    private void menuZusaetzeBaukostenindex_Click(object sender, EventArgs e)
    {
        // The Abrechnung actions are delegated to the Abrechnung control by command.
        _abreControl.PerformAbreAction(AbreCommands.BaukostenindexÄnderungBerechnen);
    }

    private void menuZusaetzeKostenMengenAuswertung_Click(object sender, EventArgs e)
    {
        _abreControl.PerformAbreAction(AbreCommands.KostenMengenAuswertung);
    }

    private void menuZusaetzeSollIstVergleich_Click(object sender, EventArgs e)
    {
        _abreControl.PerformAbreAction(AbreCommands.SollIstVergleich);
    }

    private void menuZusaetzeDatenuebergabeAbrechnung_Click(object sender, EventArgs e)
    {
        // Hands off to the Abrechnung with the flag set to true.
        CallAbrechnung(true);
    }

    private void menuZusaetzePreiseFuerKostenschaetzung_Click(object sender, EventArgs e)
    {
        // A bidder must be selected first; cancelling there aborts the export.
        if (!SelectBieter(false, true, true)) return;

        using var form = new FormKostenschaetzungExport(Dc, FormKostenschaetzungExport.Mode.Spiegel);
        if (form.ShowDialog() == DialogResult.OK)
        {
            // Only a confirmed export refreshes the grid and the Kostenschaetzung view.
            RefreshDataGrid(sender, e);
            UpdateKostenschaetzung(sender, e);
        }
    }

    private void menuZusaetzeMengenNullSetzenAlle_Click(object sender, EventArgs e)
    {
        // The three reset handlers differ only in their prompts and the two flags passed on: Alle
        // passes (true, true), Mengen passes (true, false) and Mengenberechnung passes (false,
        // true). hg and og stay null when the Alles item was chosen.
        if (!MengenNullSetzenGetSelectedGroup(sender, Resources.Q_SetAllMengenToZero, Resources.Q_SetGroupXMengenToZero,
                out var hg, out var og)) return;
        var ae = new AvaError(Resources.FormMain_ResetMengenTitle);

        // Applies only to the current Variantengruppe.
        LogicProject.SetAllMengenToZero(Dc.Project, hg, og, true, true, Dc.Project.CurrentVariantengruppe);

        // Shows success in the status label, or the error report when errors were collected.
        ae.ShowReportConfirmationInStatusOrError(Dc, statusLabelMain,
            Resources.FormMain_ResetMengenSuccess, Resources.FormMain_ResetMengenError, false);

        RefreshDataGrid(this, EventArgs.Empty);
    }

    private void menuZusaetzeMengenNullSetzenMengenberechnung_Click(object sender, EventArgs e)
    {
        if (!MengenNullSetzenGetSelectedGroup(sender, Resources.Q_SetAllMengenberechnungToZero,
                Resources.Q_SetGroupXMengenberechnungToZero, out var hg, out var og)) return;
         var ae = new AvaError(Resources.FormMain_ResetMengenTitle);

        LogicProject.SetAllMengenToZero(Dc.Project, hg, og, false, true, Dc.Project.CurrentVariantengruppe);

        ae.ShowReportConfirmationInStatusOrError(Dc, statusLabelMain,
            Resources.FormMain_ResetMengenSuccess, Resources.FormMain_ResetMengenError, false);

        RefreshDataGrid(this, EventArgs.Empty);
    }

    private void menuZusaetzeMengenNullSetzenMengen_Click(object sender, EventArgs e)
    {
        if (!MengenNullSetzenGetSelectedGroup(sender, Resources.Q_SetAllInputMengenToZero,
                Resources.Q_SetGroupXInputMengenToZero, out var hg, out var og)) return;
         var ae = new AvaError(Resources.FormMain_ResetMengenTitle);

        LogicProject.SetAllMengenToZero(Dc.Project, hg, og, true, false, Dc.Project.CurrentVariantengruppe);

        ae.ShowReportConfirmationInStatusOrError(Dc, statusLabelMain,
            Resources.FormMain_ResetMengenSuccess, Resources.FormMain_ResetMengenError, false);

        RefreshDataGrid(this, EventArgs.Empty);
    }

    private void menuZusaetzePreiseNullSetzen_Click(object sender, EventArgs e)
    {
        if (AvaMessageBox.Show(Resources.Q_SetAllPricesToZero, ProductConfig.Instance.ProgramName,
                MessageBoxButtons.YesNo) == DialogResult.Yes)
        {
            // Which price tables are cleared follows the active module: the offer's prices in the
            // offer module (whose prices are the calculated ones), the estimate's in Est.
            LogicProject.SetAllPricesToZero(Dc.Project, Dc.CurrentModule is ProgramModule.Calc or ProgramModule.Anbotlegung,
                Dc.CurrentModule == ProgramModule.Est);
            // Refreshes only after a confirmed reset.
            RefreshDataGrid(this, EventArgs.Empty);
        }
    }

    private void menuZusaetzeLvGliederungOptimieren_Click(object sender, EventArgs e)
    {
        AvaError ae = new("Gliederung optimieren");
        // The returned level tells which selection to clear. After a refresh that keeps the row
        // index, the selected Hg or Og is set to null.
        PosTyp typ = LogicGroup.OptimizeStructure(Dc.Project, ae);

            if (typ == PosTyp.Hg)
            {
                RefreshMainGrid(default, GridRefreshViewMode.PreserveIndex);
                UpdateSelectedHg(this, new EventArgsTyped<Hauptgruppe>(null));
            }
            else if (typ == PosTyp.Og)
            {
                RefreshMainGrid(default, GridRefreshViewMode.PreserveIndex);
                UpdateSelectedOg(this, new EventArgsTyped<Obergruppe>(null));
            }

        // When no level was removed, neither refresh runs, but the result is still reported.
        ae.ShowReportConfirmationOrError(Dc, "LV wurde erfolgreich optimiert!", "LV konnte nicht optimiert werden!", false);
    }

    private void menuZusaetzeLvUeberpruefen_Click(object sender, EventArgs e)
    {
        // The validator is rebuilt on every check, so it uses the current state and the
        // position-text error collector.
        _validator = Validator.InitializeValidator(Dc, _aePositionstextLoad);

        // In Abrechnung the billing data is converted into LV project form so the same validation
        // can run on it.
        var lv = Dc.CurrentModule == ProgramModule.Abrechnung
            ? AbreDataLvDataAdapter.AbreDataToLvProjectData(Dc.AbreData)
            : Dc.Project;
        var ae = ValidateLv.DoLvValidation(Dc, lv, null, _validator);

        // In Angebotslegung, the current bidder's protocol for the selected variant is added to
        // the validation errors.
        if (Dc.CurrentModule == ProgramModule.Angebotslegung)
        {
            var bieter = (BieterClass)GetCurrentBieter();
            var protocol = new BieterProtocol(Dc, Dc.Project, bieter, comboBoxVariante.Value, new DruckParamsPositionLvProtokoll());
            ae.ErrorList.AddRange(protocol.ToErrorList());
        }

        if (Dc.CurrentModule == ProgramModule.Abrechnung)
        {
            // In Abrechnung, positions that the billing sheets reference but that cannot be
            // resolved are added as errors.
            var posErrorList = Dc.AbreData.AmBlCol.GetUnknownPositionErrorList(Dc.AbreData);
            ae.ErrorList.AddRange(posErrorList);
        }

        // One combined report covers the validation and any module-specific additions.
        ae.ShowReportConfirmationOrError(Dc, Resources.FormMain_ValidaitionOfProjectSuccessful, Resources.FormMain_ValidaitionOfProjectNotSuccessful, false);
    }

    private void menuZusaetzePositionsPapierkorbLeeren_Click(object sender, EventArgs e)
    {
        // The trash bin belongs to the project, or to the billing data when in Abrechnung.
        var lv = (ILvManagement)Dc.Project;
        if (Dc.CurrentModule == ProgramModule.Abrechnung)
        {
            lv = Dc.AbreData;
        }

        // The count is taken before clearing so the message can state how many positions were
        // removed.
        var count = lv.ZusatzpositionenTrashBin.Count;
        lv.ZusatzpositionenTrashBin.Clear();
        FormUtils.ShowMessageBoxInformation(string.Format(Resources.FormMain_XPositionsRemovedFromTrashBin, count));

        // Refreshes the selection that depends on the bin's contents.
        UpdateLpAuswahl();
    }

    private void menuZusaetzeLeistungsbuchAustauschen_Click(object sender, EventArgs e)
    {
        using FormLeistungsbuchManipulate form = new FormLeistungsbuchManipulate(Dc, FormMode.LeistungsbuchAustauschen);
        // Wires the form's events so that changes made in the dialog update the selected
        // Leistungsbuch and the main grid.
        form.UpdateChangedLb += UpdateSelectedLb;
        form.UpdateFormMain += RefreshDataGrid;
        form.ShowDialog();
    }

    private void menuZusaetzeTexteErsetzen_Click(object sender, EventArgs e)
    {
        // Works on the LV positions currently selected in the main grid.
        FormTexteErsetzen form = new FormTexteErsetzen(Dc, Dc.Project, dataGridViewMain.GetLeistungsPositionsMulti());
        form.UpdateFormMain += RefreshDataGrid;
        form.ShowDialog();
    }

    /// <summary>
    /// Counts the locally changed positions first. A count of zero ends with an information box,
    /// and cancelling the confirmation changes nothing.
    /// </summary>
    private async void menuZusaetzeOverridenPositionenErsetzen_Click(object sender, EventArgs e)
    {
        var ae = new AvaError(Resources.FormMain_ResetOverridenPositionsTitle);
        int locallyChanged = LogicProject.FindLocallyChangedPositions(Dc, Dc.Project, ae);
        if (locallyChanged == 0)
        {
            FormUtils.ShowMessageBoxInformation(Resources.FormMain_ResetOverridenPositionNonExisting);
            return;
        }

        if (AvaMessageBox.Show(string.Format(Resources.FormMain_ConfirmResetOverridesOfXPositions, locallyChanged),
                ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) !=
            DialogResult.OK)
            return;
        // The status-bar progress lives only for the awaited operation and is flushed before it is
        // disposed.
        using (var progress = CreateStatusBarProgress(ae))
        {
        await RunLengthyOperationAsync(
            () => LogicProject.SetAllLocallyChangedPositionsToStamm(Dc, Dc.Project, ae), ae,
            false, true);
        progress.Flush();
        }
        // The grid refresh runs after the progress display is gone.
        RefreshDataGrid(sender, e);

        // The success text uses the count taken before the replacement.
        ae.ShowReportConfirmationInStatusOrError(Dc, statusLabelMain,
            string.Format(Resources.FormMain_XProjectZPositionsReplacedByStandardZPositions, locallyChanged),
            Resources.FormMain_ErrorReplacingProjectZPositonsWithStandardZPositions, true);
    }

    private void menuZusaetzeKopieStammZPos_Click(object sender, EventArgs e)
    {
        using FormLeistungsbuchManipulate form = new FormLeistungsbuchManipulate(Dc, FormMode.StammZPositionenKopieren);
        form.ShowDialog();
    }

    private void menuZusaetzeKopieSchaetzpreis_Click(object sender, EventArgs e)
    {
        using FormPreistabellenCopyNewLb form =
            new FormPreistabellenCopyNewLb(Dc, PreistabelleType.Schaetzpreise);
        // After copying estimate prices, the grid and the Kostenschaetzung view are refreshed
        // however the dialog closed.
        form.ShowDialog();
        RefreshDataGrid(sender, e);
        UpdateKostenschaetzung(sender, e);
    }

    private void menuZusaetzeCalcPreiseKopieren_Click(object sender, EventArgs e)
    {
        using FormPreistabellenCopyNewLb form =
            new FormPreistabellenCopyNewLb(Dc, PreistabelleType.KalkuliertePreise);
        form.ShowDialog();
        // The offer view is updated, with the dialog as sender.
        UpdateAnbotlegung(form, EventArgs.Empty);
    }

    private void menuZusaetzeBackupRestore_Click(object sender, EventArgs e)
    {
        // The restore dialog receives the Abrechnung control for billing commands. It raises
        // OpenRestoredProject when a restored project should be opened.
        FormBackupRestore form = new FormBackupRestore(Dc, GetBackupTypes()) { AbrechnungCommands = _abreControl };
        form.OpenRestoredProject += FormOnOpenRestoredProject;
        form.ShowDialog();
    }

    private List<BackupFile> GetBackupTypes()
    {
        // Builds the list of backup kinds offered in the restore dialog.
        var res = new List<BackupFile>();

        var backupTargetFilepath = "";
        // Every entry gets the same path and timestamp values.
        var backupCreationTime = DateTime.Now;

        res.Add(new BackupFileProject(backupTargetFilepath, backupCreationTime, null));
        res.Add(new BackupFileLeistungsbuch(backupTargetFilepath, backupCreationTime, null));
        res.Add(new BackupFileTextFile(backupTargetFilepath, backupCreationTime, null));

        // Price-table backups are listed only for owned modules, so the list has six entries plus
        // up to two.
        if (Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Calc))
            res.Add(new BackupFilePriceTableCalc(backupTargetFilepath, backupCreationTime, null));
        if (Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Est))
            res.Add(new BackupFilePriceTableEst(backupTargetFilepath, backupCreationTime, null));
        res.Add(new BackupFileContactDb(backupTargetFilepath, backupCreationTime, null));
        res.Add(new BackupFileAvaAltImp(backupTargetFilepath, backupCreationTime, null));
        res.Add(new BackupFileElement(backupTargetFilepath, backupCreationTime, null));

        return res;
    }

    #region Mengen Null Setzen Menu

    private void menuZusaetzeMengenNullSetzen_DropDownOpening(object sender, EventArgs e)
    {
        // The submenus are emptied on every opening so no stale group entries remain.
        menuZusaetzeMengenNullSetzenAlle.DropDownItems.Clear();
        menuZusaetzeMengenNullSetzenMengen.DropDownItems.Clear();
        menuZusaetzeMengenNullSetzenMengenberechnung.DropDownItems.Clear();

        // Without a selected Hg or Og, the submenus stay empty.
        if (Dc.Project.SelectedOg == null && Dc.Project.SelectedHg == null) return;

        // Alles items are not prefixed with a group name, so they take the whole-project scope.
        var menuItemAll = new ToolStripMenuItem("Alles");
        menuItemAll.Click += menuZusaetzeMengenNullSetzenAlle_Click;
        var menuItemAllInput = new ToolStripMenuItem("Alles");
        menuItemAllInput.Click += menuZusaetzeMengenNullSetzenMengen_Click;
        var menuItemAllCalc = new ToolStripMenuItem("Alles");
        menuItemAllCalc.Click += menuZusaetzeMengenNullSetzenMengenberechnung_Click;

        menuZusaetzeMengenNullSetzenAlle.DropDownItems.Add(menuItemAll);
        menuZusaetzeMengenNullSetzenMengen.DropDownItems.Add(menuItemAllInput);
        menuZusaetzeMengenNullSetzenMengenberechnung.DropDownItems.Add(menuItemAllCalc);

        if (Dc.Project.SelectedHg != null)
        {
            // The item text begins with the Hg label and number. MengenNullSetzenGetSelectedGroup
            // relies on that prefix to choose the Hg scope.
            var menuItemHg = new ToolStripMenuItem(VersionSpecific.Hg + " " + Dc.Project.SelectedHg.Nummer + " ");
            menuItemHg.Click += menuZusaetzeMengenNullSetzenAlle_Click;
            var menuItemHgInput = new ToolStripMenuItem(VersionSpecific.Hg + " " + Dc.Project.SelectedHg.Nummer + " ");
            menuItemHgInput.Click += menuZusaetzeMengenNullSetzenMengen_Click;
            var menuItemMcHg = new ToolStripMenuItem(VersionSpecific.Hg + " " + Dc.Project.SelectedHg.Nummer + " ");
            menuItemMcHg.Click += menuZusaetzeMengenNullSetzenMengenberechnung_Click;
            menuZusaetzeMengenNullSetzenAlle.DropDownItems.Add(menuItemHg);
            menuZusaetzeMengenNullSetzenMengen.DropDownItems.Add(menuItemHgInput);
            menuZusaetzeMengenNullSetzenMengenberechnung.DropDownItems.Add(menuItemMcHg);
        }

        if (Dc.Project.SelectedOg != null)
        {
            // Og items use the Og label as prefix in the same way.
            var menuItemOg = new ToolStripMenuItem(VersionSpecific.Og + " " + Dc.Project.SelectedOg.Nummer + " ");
            menuItemOg.Click += menuZusaetzeMengenNullSetzenAlle_Click;
            var menuItemOgInput = new ToolStripMenuItem(VersionSpecific.Og + " " + Dc.Project.SelectedOg.Nummer + " ");
            menuItemOgInput.Click += menuZusaetzeMengenNullSetzenMengen_Click;
            var menuItemMcOg = new ToolStripMenuItem(VersionSpecific.Og + " " + Dc.Project.SelectedOg.Nummer + " ");
            menuItemMcOg.Click += menuZusaetzeMengenNullSetzenMengenberechnung_Click;
            menuZusaetzeMengenNullSetzenAlle.DropDownItems.Add(menuItemOg);
            menuZusaetzeMengenNullSetzenMengen.DropDownItems.Add(menuItemOgInput);
            menuZusaetzeMengenNullSetzenMengenberechnung.DropDownItems.Add(menuItemMcOg);
        }
    }

    private bool MengenNullSetzenGetSelectedGroup(
        object sender, string msgAll, string msgGroup, out Hauptgruppe hg, out Obergruppe og)
    {
        hg = null;
        og = null;

        // A sender other than a menu item makes this return false, so the calling handler does
        // nothing.
        if (sender is not ToolStripMenuItem menu) return false;

        // The scope is read from the item text prefix. A clicked Hg entry sets hg to the currently
        // selected Hg.
        if (menu.Text?.StartsWith(VersionSpecific.Hg) == true)
        {
            hg = Dc.Project.SelectedHg;
        }

        if (menu.Text?.StartsWith(VersionSpecific.Og) == true)
        {
            og = Dc.Project.SelectedOg;
        }

        // Defaults to the whole-project prompt. A group prompt inserts the label and number, for
        // example "Hg 3".
        var message = msgAll;
        if (hg != null) message = string.Format(msgGroup, VersionSpecific.Hg + " " + hg.Nummer);
        // If both were set, the Og prompt wins because it is assigned last.
        if (og != null) message = string.Format(msgGroup, VersionSpecific.Og + " " + og.Nummer);

        // Returns true only when the user answers Yes to the warning.
        return AvaMessageBox.Show(message, ProductConfig.Instance.ProgramName,
                   MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
               DialogResult.Yes;
    }

    #endregion
}
