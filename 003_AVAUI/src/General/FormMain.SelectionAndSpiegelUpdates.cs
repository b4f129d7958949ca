namespace AVAUI.General;

using System;
using System.ComponentModel;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AVALibrary.General;
using AVAUI.Elemente;
using AVAUI.General;
using AVAUI.ImportExport;
using AVAUI.Spiegel;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Calculations;
using LanbeVio.Config;
using LanbeVio.Config.Settings;
using LanbeVio.UiControls.DataGrid;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio;
using AVALibrary.Main;


/// <summary>
///     The program's main window
/// </summary>
public partial class FormMain : LanbeVio.UiControls.AvaForm, AVALibrary.TextBrowser.FormPositionSelection.IPosInsertCallback, AVALibrary.TextBrowser.ISearchControlPosition, AVALibrary.TextBrowser.ISearchControl
{
    /// <summary>
    ///     Sets the menu options for u/u settings
    /// </summary>
    private void SetRoundingControl(object sender, EventArgs e)
    {
        checkBoxRoundedValues.Visible = checkBoxRoundedValues.Checked = Dc.Config.Mro.EnableRound;
    }

    /// <summary>
    ///     Update the mainGrid after the OptionForm's changes.
    ///     -see dataGridMain
    /// </summary>
    private void OptionFormOnUpdateDataGridMain(object sender, EventArgs e)
    {
        if (Dc.CurrentModule == ProgramModule.Leistungsverzeichnis)
        {
            // The combobox is refilled before the visibility is set so the control shows the
            // current varianten; it is visible only when varianten exist and VarZz is not hidden
            // for the module.
            SetComboboxVarianten();
            SetVarianteControl(VarZzUiVisibility.IsHidden(Dc, Dc.CurrentModule) == false && Dc.Project.Varianten.Count > 0);
        }
        ApplyVarZzMenuVisibility();

        // The grid is reinitialised before the refresh because option changes can alter columns
        // and formats.
        dataGridViewMain.InitDataGridView(Dc, _aePositionstextLoad, treeViewMain);
        RefreshDataGrid(sender, e);

        var tmpFormPos = _formPos;
        // _formPos is checked through a local copy and also skipped while disposing, so a closing
        // form is not updated.
        if (tmpFormPos != null && !(tmpFormPos.IsDisposed || tmpFormPos.Disposing))
        {
            _formPos.SetForm();
        }
        _abreControl?.PerformAbreAction(AVAAbrechnung.AbreCommands.OnCalculationParameterChanged, null);
    }

    /// <summary>
    ///     Update the dataGridSpiegel's visibility after the OptionForm's changes
    /// </summary>
    private void OptionFormOnDataGridSpiegelVisibilityChanged(object sender, EventArgs e)
    {
        SetDataGridViewSpiegelVisibility();
    }

    /// <summary>
    ///     Update the program's autosaveTimer after the OptionForm's changes
    /// </summary>
    private void OptionFormOnAutoSaveSpanChanged(object sender, EventArgs eventArgs)
    {
        timerAutosave.Interval = Dc.ConfigPrg.AutoSaveIntervalMilliseconds;
    }

    /// <summary>
    ///     Handle update options form when update method must restart the program
    /// </summary>
    private void AutoUpdateOnExitApp(object sender, EventArgs e)
    {
        // Cancel is passed as close mode, with the flag set to true, when the updater requires a
        // restart.
        LeaveApplication(sender, new(LanbeVio.ProgramCloseMode.Cancel, true));
    }

    /// <summary>
    ///     Handles the project restore event (close current and open new project)
    /// </summary>
    private async void FormOnOpenRestoredProject(object sender, EventArgsTyped<ProjectName> e)
    {
        // Opening a restored project is ignored while another load or file operation is running,
        // so the current project is not replaced mid-operation.
        if (IsLoading || _fileOperationInProgress)
        {
            return;
        }
        // The project name must be stored before OpenProjectAsync, which opens _proMain.
        _proMain = e.Value;

        await OpenProjectAsync(false);
    }

    /// <summary>
    ///     Calls the Preistabelleimport dialogue.
    /// </summary>
    private void CallPreistabellenImport()
    {
        LanbeVio.DataTypes.Preis.Preistabelle.Type type;
        // Price tables exist only for Kalkulation (Calc) and Kostenschaetzung (Est); in any other
        // module the dialog is not shown.
        if (Dc.CurrentModule == LanbeVio.ProgramModule.Kalkulation)
        {
            type = LanbeVio.DataTypes.Preis.Preistabelle.Type.KalkuliertePreise;
        }
        else if (Dc.CurrentModule == LanbeVio.ProgramModule.Kostenschaetzung)
        {
            type = LanbeVio.DataTypes.Preis.Preistabelle.Type.Schaetzpreise;
        }
        else
        {
            return;
        }

        using var formPreisImport = new FormPreisImport(Dc, type);
        formPreisImport.ShowDialog();
    }

    /// <summary>
    ///     Calls the Parameterlistenimport dialogue.
    /// </summary>
    private void CallParameterlistenImport()
    {
        using var formParGldImport = new FormParGldImport(Dc);
        formParGldImport.ShowDialog();
    }

    /// <summary>
    ///     Wrapper to run lengthy methods
    /// </summary>
    /// <param name="operation">The method to call</param>
    /// <param name="ae">The avaError instance that might be displayed to the user</param>
    /// <param name="allowCancel">True to display a cancel button in the ava form progress dialog</param>
    /// <param name="useInlineProgress">If true, uses inline progress in actionBar instead of popup (for file operations)</param>
    private async Task RunLengthyOperationAsync(System.Action operation, AvaError ae, bool allowCancel = false, bool useInlineProgress = false)
    {
        // Inline mode serialises file operations through _fileOperationInProgress; popup mode
        // serialises through _lengthyOp. The two modes do not block each other.
        if (useInlineProgress)
        {
            // Use inline progress bar and UI disabling
            if (_fileOperationInProgress)
            {
                FormUtils.ShowMessageBoxError(AVAUI.Properties.Resources.FormMain_OperationAlreadyInProgress);
                return;
            }

            // Flag and disabled action bar are set before the await so a second click during the
            // operation is rejected above; the finally block always resets both.
            _fileOperationInProgress = true;
            SetActionBarControlsEnabled(false);

            // Configure and show progress bar
            toolStripProgressBar.Style = ProgressBarStyle.Marquee;
            toolStripProgressBar.MarqueeAnimationSpeed = 30;
            toolStripProgressBar.Visible = true;
        }
        else
        {
            // Original popup dialog behavior
            if (_lengthyOp != null)
            {
                AvaMessageBox.Show("Operation bereits im Gange");
                return;
            }

            if (allowCancel)
            {
                // The cancel possibility must be initialised before ae.Ct is used as the token for
                // Task.Run.
                ae.InitCancelPossibility(null);
            }

            _lengthyOp = new(Dc, ae, "");
            _lengthyOp.Show();
        }

        // run method
        try
        {
            // The operation runs on a thread-pool thread, so it must not touch controls directly;
            // exceptions, including cancellation, are routed to ae rather than thrown to the
            // caller.
            await Task.Run(operation, allowCancel ? ae.Ct : CancellationToken.None);
        }
        catch (Exception e)
        {
            ae.OnError(e);
        }
        finally
        {
            if (useInlineProgress)
            {
                toolStripProgressBar.Visible = false;
                SetActionBarControlsEnabled(true);
                _fileOperationInProgress = false;
            }
            else
            {
                _lengthyOp.Close();
                _lengthyOp = null;
            }
        }
    }

    /// <summary>
    ///     Shows the placeholder picture before the spiegel is updated
    /// </summary>
    private void SetFormBeforeSpiegelUpdate()
    {
        transparentPictureBoxSpiegel.Visible = true;
    }

    /// <summary>
    ///     Calculate spiegel with all bieters in Dc.CurrentlySortedSpiegelBieters
    ///     Includes virtual bieters based on checkbox states
    /// </summary>
    private void CalculateSpiegel()
    {
        // Cleared first so any request that was queued during the throttle window counts as served
        // by this calculation.
        _spiegelUpdatePending = false;

        if (Dc.Project.Spiegel == null)
        {
            return;
        }

        // Ensure virtual bieters are always in the dictionary for calculation
        // This allows CalculatedSpiegel to detect them and include results
        EnsureVirtualBietersInDictionary();

        _cs = new(Dc.Project.Varianten);

        // Enable virtual bieter calculation based on checkbox states
        _cs.IncludeVirtualMinBieter = Dc.Project.Spiegel.BieterDictionary.TryGetValue(99, out var minBieter) && minBieter.IsActive;
        _cs.IncludeVirtualAvgBieter = Dc.Project.Spiegel.BieterDictionary.TryGetValue(98, out var avgBieter) && avgBieter.IsActive;

        _cs.CalculateSpiegel(Dc, Dc.Project, new(Dc.Config.Taxes, Dc.Config.Mro, Dc.Config.Currency) { OgUnited = Dc.Project.GetUnitedOg() }, _aeCalculateCalc);

        // Calculate Punktebewertung if enabled
        if (Dc.Project.Spiegel.DisplayPunktebewertung)
        {
            // A separate CalculatedSpiegel instance is kept for the Punktebewertung; when the
            // display is off it is reset to null so stale scores are not shown.
            _csPunkte = new(Dc.Project.Varianten);
            _csPunkte.CalculateSpiegel(Dc, Dc.Project, new(Dc.Config.Taxes, Dc.Config.Mro, Dc.Config.Currency) { OgUnited = Dc.Project.GetUnitedOg() }, _aeCalculateCalc);
        }
        else
        {
            _csPunkte = null;
        }
    }

    /// <summary>
    ///     Ensure virtual bieters are always in the dictionary so CalculatedSpiegel can detect them.
    ///     This allows spiegel calculation to proceed and include virtual bieter results.
    /// </summary>
    private void EnsureVirtualBietersInDictionary()
    {
        if (Dc.Project.Spiegel == null)
        {
            return;
        }

        Dc.Project.Spiegel.EnsureVirtualBieters(Dc.ConfigPrg.EnableVirtualBieterMin, Dc.ConfigPrg.EnableVirtualBieterAvg);
    }

    /// <summary>
    ///     Menu item: Virtueller Mindespreis-Bieter toggled
    /// </summary>
    private void menuEinstellungenVirtuellerMindespreisBieter_Click(object sender, EventArgs e)
    {
        Dc.ConfigPrg.EnableVirtualBieterMin = !Dc.ConfigPrg.EnableVirtualBieterMin;
        menuEinstellungenVirtuellerMindespreisBieter.Checked = Dc.ConfigPrg.EnableVirtualBieterMin;

        // Add/remove virtual bidder and trigger recalculation
        EnsureVirtualBietersInDictionary();
        UpdateSpiegel(sender, e);
    }

    /// <summary>
    ///     Menu item: Virtueller Mittelpreis-Bieter toggled
    /// </summary>
    private void menuEinstellungenVirtuellerMittelpreisBieter_Click(object sender, EventArgs e)
    {
        Dc.ConfigPrg.EnableVirtualBieterAvg = !Dc.ConfigPrg.EnableVirtualBieterAvg;
        menuEinstellungenVirtuellerMittelpreisBieter.Checked = Dc.ConfigPrg.EnableVirtualBieterAvg;

        // Add/remove virtual bidder and trigger recalculation
        EnsureVirtualBietersInDictionary();
        UpdateSpiegel(sender, e);
    }

    /// <summary>
    ///     Adds all calculated bieters in current sort order to the dataGridViewSpiegel
    /// </summary>
    private void SetDataGridViewSpiegel()
    {
        transparentPictureBoxSpiegel.Visible = false;

        if (Dc.Project.Spiegel == null || _cs == null)
        {
            return;
        }

        // disable virtual bieter checkboxes when 1 bieter (then no virtual bieters exist)
        var enableVirtualBieter = Dc.Project.Spiegel.BieterDictionary.Values.Count(bs => (!bs.IsVirtualBieter) && bs.IsActive) >= 2;
        menuEinstellungenVirtuellerMindespreisBieter.Enabled = enableVirtualBieter;
        menuEinstellungenVirtuellerMittelpreisBieter.Enabled = enableVirtualBieter;

        dataGridViewSpiegel.SetColumnVisibility("Punktebewertung", Dc.Project.Spiegel.DisplayPunktebewertung);
        // The user state (sorting, scroll, selection) is stored before rows are cleared and
        // restored after reloading, so the rebuild is invisible to the user.
        dataGridViewSpiegel.StoreUserState(AvaDataGridUserState.RMode.UseHoldState);
        // The selection leaves the check box cell in edit (EditOnEnter); on Mono, clearing the rows
        // commits it into its removed row and the grid loses its rows, so the edit ends first.
        dataGridViewSpiegel.EndEdit();
        dataGridViewSpiegel.DataTable.Rows.Clear();
        // BeginLoadData/EndLoadData suspend notifications and constraints while all rows are
        // added.
        dataGridViewSpiegel.DataTable.BeginLoadData();

        foreach (var thisBieterSp in Dc.Project.Spiegel.BieterDictionary.Values)
        {
            if (thisBieterSp.IsVirtualBieter == false || enableVirtualBieter)
            {
                AddSpiegelRow(thisBieterSp);
            }
        }

        dataGridViewSpiegel.DataTable.EndLoadData();
        dataGridViewSpiegel.ApplyCompactRowBaseline();

        if (Dc.Project.Spiegel.CurrentBieter != null)
        {
            // Set selectedIndex to DM_KeyIndex value to get a selectionChanged event
            dataGridViewSpiegel.SelectedIndex = Dc.Project.Spiegel.CurrentBieter.BieterNumber.ToString("00");
        }
        else
        {
            dataGridViewSpiegel.SelectFirstRow();
        }

        dataGridViewSpiegel.RestoreUserState();

        // A SelectedIndex of "True" is not a valid bieter key, so the first row is selected
        // instead whenever rows exist.
        if (dataGridViewSpiegel.SelectedIndex == "True" && dataGridViewSpiegel.Rows.Count > 0)
        {
            dataGridViewSpiegel.SelectFirstRow();
        }

        // Errors collected during CalculateSpiegel are reported only here, after the grid has been
        // filled.
        _aeCalculateCalc.ShowReportWhenError(Dc, AVAUI.Properties.Resources.FormMain_ErrorCalculationPriceComparison, true);
    }

    /// <summary>
    ///     Update the angebot's net total shown in the status bar
    /// </summary>
    private void UpdateAngebotsSum()
    {
        if (_clv == null)
        {
            return;
        }

        // The total of the current variantengruppe is read as PreisClass; the cast throws if
        // TotalPreis has another type.
        var total = ((PreisClass)_clv.GetCalculatedZusammenstellung(Dc.Project.CurrentVariantengruppe, false).TotalPreis).Gesamtpreis;
        _currentAngebotStatusString = string.Format(new System.ComponentModel.ComponentResourceManager(typeof(FormMain)).GetString("NetLvTotal")!, ConvertUtils.DecimalToString(total, Globals.NfpPreise), Dc.Config.Currency);
        UpdateStatusString();
    }

    private void UpdateStatusString()
    {
        // The label is cleared first, so modules other than Kostenschaetzung, Kalkulation and the
        // offer (Anbotlegung, whose net total UpdateAngebotsSum reckons) end up with an empty price status.
        statusLabelPreis.SendNonDecayMessage("");

        if (Dc.CurrentModule == LanbeVio.ProgramModule.Kostenschaetzung)
        {
            statusLabelPreis.SendNonDecayMessage(_currentKostenschaetzungString);
        }
        else if (Dc.CurrentModule is LanbeVio.ProgramModule.Kalkulation or LanbeVio.ProgramModule.Anbotlegung)
        {
            statusLabelPreis.SendNonDecayMessage(_currentAngebotStatusString);
        }
    }

    private void UpdatePreistabelle(object sender, EventArgsTyped<LanbeVio.DataTypes.Preis.Preistabelle> e)
    {
        if (e.Value is PreistabelleCalc ptc)
        {
            Dc.Prt.SelectedPreistabelleCalc = ptc;
            Dc.Config.LastSelectedKalkPreistabelle = e.Value.Name;
            priceTableSelectorCalc.Value = Dc.Prt.SelectedPreistabelleCalc;
        }
        else if (e.Value is PreistabelleEst pte)
        {
            Dc.Prt.SelectedPreistabelleEst = pte;
            Dc.Config.LastSelectedSchaetzpreistabelle = e.Value.Name;
            priceTableSelectorEst.Value = Dc.Prt.SelectedPreistabelleEst;

            // avoiding misbehaviour while loading, when schaetzpreistabelle is selected before ava project is loaded and no angebot positions exist:
            RefreshDataGrid(sender, e);
            UpdateKostenschaetzung(sender, e);
        }
    }

    private void UpdateProjectKenndaten(object sender, EventArgs e)
    {
        SetCurrentModule(LanbeVio.ProgramModule.Projektverwaltung);
        RefreshDataGrid(sender, e);
    }

    private void UpdateSelectedHg(object? sender, EventArgsTyped<Hauptgruppe?> e)
    {
        // A null value falls back to the first Hauptgruppe; it stays null when there are none.
        Dc.Project.SelectedHg = e.Value ?? Dc.Project.Hauptgruppen.FirstOrDefault();

        // Invalidate selected element and update automatically
        var tmpFormElemente = _formElemente;
        if (tmpFormElemente != null && !tmpFormElemente.IsDisposed)
        {
            _formElemente.UpdateHg(this, new(Dc.Project.SelectedHg));
        }

        hgSelector.UpdateHauptgruppe(this, new(Dc.Project.SelectedHg));
        // Changing the HG always resets the OG to the first one belonging to that HG, which in
        // turn resets the LB.
        UpdateSelectedOg(this, new(Dc.Project.Obergruppen.FirstOrDefault(og => og.HauptgruppeParent == Dc.Project.SelectedHg)));
    }

    private void UpdateSelectedOg(object? sender, EventArgsTyped<Obergruppe?> e)
    {
        Dc.Project.SelectedOg = e.Value ?? Dc.Project.Obergruppen.FirstOrDefault(o => o.HauptgruppeParent == Dc.Project.SelectedHg);

        // Invalidate selected element and update automatically
        var tmpFormElemente = _formElemente;
        if (tmpFormElemente != null && !tmpFormElemente.IsDisposed)
        {
            _formElemente.UpdateOg(this, new(Dc.Project.SelectedOg));
        }

        ogSelector.UpdateObergruppe(this, new(Dc.Project.SelectedOg));

        // return to first LB if not initialized already
        UpdateSelectedLb(this, Dc.Project.SelectedOg != null ? Dc.Project.SelectedOg.Leistungsbuch : Dc.Project.Positions.GetUsedLBs().FirstOrDefault());
    }

    /// <summary>
    ///     Update the selected kostengruppe
    /// </summary>
    private void UpdateSelectedKg(object sender, EventArgsTyped<Kostengruppe?> e)
    {
        //auf diese Weise kann kgSelector am besten die Liste der KG updaten, ohne dass es zu einem Fehler kommt
        if (sender != kgSelector)
        {
            kgSelector.UpdateKostengruppe(this, e);
        }

        KostengruppenManager.SetKostengruppe(kgSelector.SelectedKostengruppe);
    }

    /// <summary>
    ///     Wrapper for UpdateSelectedLb, used as a callback by the lbSelector.
    /// </summary>
    private void UpdateSelectedLb(object sender, EventArgs e)
    {
        UpdateSelectedLb(sender, ((AVALibrary.LbUi.LbSelector)sender).Value);
    }

    /// <summary>
    ///     Update Leistungsbuch selection on dataGridViewMain
    /// </summary>
    private void UpdateSelectedLb(object sender, Leistungsbuch? lb)
    {
        // The dependent forms are only updated on an actual change, and not for the form that sent
        // the change; RefreshControls runs in either case.
        if (!ReferenceEquals(Dc.Project.SelectedLb, lb))
        {
            Dc.Project.SelectedLb = lb;

            var tmpFormPosSelect = _formPosSelection;
            if (tmpFormPosSelect != null && !tmpFormPosSelect.IsDisposed && sender != _formPosSelection)
            {
                _formPosSelection.SetUpdateSelectedLb(this, new(Dc.Project.SelectedLb));
                _formPosSelection.RefreshBrowserDataGrid();
            }

            var tmpFormTranslation = _formTranslation;
            if (tmpFormTranslation != null && !tmpFormTranslation.IsDisposed && sender != _formTranslation)
            {
                _formTranslation.SetUpdateSelectedLb(this, new(Dc.Project.SelectedLb));
                _formTranslation.RefreshBrowserDataGrid();
            }

            lbSelector.UpdateLb(this, new(Dc.Project.SelectedLb));
        }

        RefreshControls();
    }

    /// <summary>
    ///     1/2 Possibly converts currently united OG back to their original values and then uncheck menuEinstellungenOgsZusammenfassen.
    /// </summary>
    private void HandleExistingOgUnited()
    {
        // Called when OG(s) in given HG are currently united
        var ae = new AvaError(string.Format(AVAUI.Properties.Resources.XxStructureUnited, VersionSpecific.OgPlural));

        bool converted = false;
        // Without Hauptgruppen the united OG are handled as one group with a null HG; otherwise
        // each united HG is checked individually.
        if (Dc.Project.Hauptgruppen.Count == 0 && Dc.Project.GetUnitedOg(null))
        {
            // conversion of all OG to their original values (fake HG == null) not possible due to business rules
            if (Dc.Project.ValidateOgZusammenfassen(Dc, null, ae) == false)
            {
                // convert the united OG(s) back
                Dc.Project.OgZusammenfassen(Dc, null, false, ae);
                menuEinstellungenOgsZusammenfassen.Checked = false;
                converted = true;
            }
        }
        else
        {
            // conversion of OG(s) back to their original values
            // conversion of all OG to their original values not possible due to business rules
            foreach (var hg in Dc.Project.Hauptgruppen.Where(hg => hg.IsOgUnited))
            {
                // convert the united OG(s) back
                if (Dc.Project.ValidateOgZusammenfassen(Dc, hg, ae) == false)
                {
                    Dc.Project.OgZusammenfassen(Dc, hg, false, ae);
                    // The menu check reflects only the selected HG, so it is cleared just when
                    // that HG was converted back.
                    if (ReferenceEquals(hg, Dc.Project.SelectedHg))
                    {
                        menuEinstellungenOgsZusammenfassen.Checked = false;
                        converted = true;
                    }
                }
            }
        }

        // refresh grid after possible uncheck of united OG
        if (converted)
        {
            RefreshDataGrid(this, EventArgs.Empty);
        }

        // Validation problems gathered in ae for every HG are reported together once, after all
        // conversions.
        ae.ShowReportWhenError(Dc, string.Format(AVAUI.Properties.Resources.FormMain_StructureUnitedIsCanceled, VersionSpecific.OgPlural));
    }

    /// <summary>
    ///     Refreshes the spiegel; further requests while timerUpdateSpiegel runs are marked as pending
    /// </summary>
    /// <param name="sender">Sender object.</param>
    /// <param name="e">Event arguments.</param>
    public void UpdateSpiegel(object sender, EventArgs e)
    {
        // The flag marks this as a programmatic update of the menu check, so its change handler
        // can tell it apart from a user click; the finally block guarantees the flag is cleared
        // even if the setter throws.
        _updatingPunkteDisplay = true;
        try
        {
            // With no spiegel the menu shows as checked, because the null case falls back to true.
            menuPunktebewertungPunktebewertungAnzeigen.Checked = Dc.Project.Spiegel?.DisplayPunktebewertung ?? true;
        }
        finally
        {
            _updatingPunkteDisplay = false;
        }

        var tmpFormAuswertung = _formAuswertung;
        if (tmpFormAuswertung != null && !tmpFormAuswertung.IsDisposed)
        {
            _formAuswertung.Close();
        }

        if (Dc.Project.Spiegel == null)
        {
            dataGridViewSpiegel.DataTable.Rows.Clear();
            return;
        }

        // Set before the timer check so a request arriving during the throttle window is never
        // lost.
        _spiegelUpdatePending = true;
        // While the throttle timer runs, only the pending flag is set; the timer tick is expected
        // to pick it up, so a burst of requests causes one immediate refresh plus at most one
        // deferred one.
        if (timerUpdateSpiegel.Enabled) return;
        RefreshSpiegel();
        timerUpdateSpiegel.Start();
    }

    /// <summary>
    ///     Update variante selection on dataGridViewMain
    /// </summary>
    private void UpdateVariante(object? sender, EventArgsTyped<Variantengruppe?> e)
    {
        // When VarZz is hidden for the module, the selection is normalised instead of applying the
        // requested variante.
        if (VarZzUiVisibility.IsHidden(Dc, Dc.CurrentModule))
        {
            NormalizeVarZzSelection();
            return;
        }

        if (ReferenceEquals(Dc.Project.CurrentVariantengruppe, e.Value))
        {
            return;
        }

        Dc.Project.CurrentVariantengruppe = e.Value;

        comboBoxVariante.Value = e.Value;

        if (Dc.CurrentModule == ProgramModule.Preisspiegel)
        {
            // Quantities can be edited in the price comparison only for an alternative variante.
            dataGridViewMain.SetColumnReadOnly("Menge", e.Value?.VarType != VarType.Spiegel, true);

            if (Dc.Project.Spiegel != null)
            {
                Dc.Project.Spiegel.LastSelectedVg = e.Value;
            }

            // refreshing dataGridSpiegel (mode after change of pos) doesn't work here -> a gui trigger for the recalculation must exist,
            // so that the gui refresh can take place after the calculation from within the following RefreshDataGrid().
            if (_cs != null && !ReferenceEquals(sender, this))
            {
                SetDataGridViewSpiegel();
            }
        }

        UpdateStatusString();

        RefreshMainGrid(AvaDataGridViewMain.DataGridInsertMode.ProjectLoad, GridRefreshViewMode.PreserveIndex);
    }

    /// <summary>
    ///     Update after the varianten changed
    /// </summary>
    /// <param name="sender">Sender oject.</param>
    /// <param name="e">Event arguments.</param>
    private void UpdateVarianten(object sender, EventArgs e)
    {
        SetComboboxVarianten();
        UpdateAnbotlegung(sender, e);
        UpdateKostenschaetzung(sender, e);
    }

    /// <summary>
    ///     Closes the program once the leave preparations allow it
    /// </summary>
    private async void LeaveApplication(object sender, LeaveApplicationEventArgs e)
    {
        // Can be raised from a background thread, so the call is re-posted to the UI thread before
        // any controls are touched.
        if (InvokeRequired)
        {
            BeginInvoke(new System.Action(() => LeaveApplication(sender, e)));
            return;
        }

        // Close runs only if the preparations allow leaving and the form still exists after the
        // await.
        e.Cancel = !await OnLeave(e);
        if (!e.Cancel && !IsDisposed)
        {
            Close();
        }
    }
}
