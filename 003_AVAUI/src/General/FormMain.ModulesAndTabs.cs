/*
 * Handles module switching on the main window. Tab selection, keyboard shortcuts and the license
 * dialog all lead into SetCurrentModule, which picks the next module, reserves a license or opens
 * the license dialog, and records the change in _modCh before handing it to UpdateCurrentModule.
 * SetForm reshapes the shared table layout for Dc.CurrentModule: it removes the action bar and
 * grid for the embedded billing and cost-control controls, and re-docks them when a grid module
 * returns. Tab drawing and tab selection consult the license check, so unowned modules show grey
 * and cannot be entered. Background images are cached per tab, keyed on resource name, width and
 * DPI scale.
 */
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using static LanbeVio.UiControls.FormUtils;
using AVAAbrechnung;
using AVAKostenKontrolle;
using AVALibrary.Main;
using AVALibrary.Misc;
using AVALibrary.TextBrowser;
using DevExpress.Pdf;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Baukoordination;
using DevExpress.Utils.About;

namespace AVAUI.General;

public partial class FormMain : AvaForm,
    FormPositionSelection.IPosInsertCallback,
    ISearchControlPosition,
    ISearchControl
{
    #region KEYBOARD INPUT

    /// <summary>
    /// Returns true when the key was consumed, so ProcessCmdKey skips default handling. While both
    /// E and D are held (flags set by the key handlers), only F5, F6, F7, F8 and F10 act. Any other
    /// key in that state returns false and also bypasses the normal shortcuts below.
    /// </summary>
    private bool HandleKeyInputs(Keys keyData)
    {
        if (_eKeyDown && _dKeyDown)
        {
            switch (keyData)
            {
                case Keys.F5:
                {
                    // A declined prompt still returns true, so the key is swallowed rather than
                    // passed on to the grid.
                    if (!DevPrompt.ContinueDevMode()) return true;
                    // SetModuleAccess removes the debug tab at startup, so it has to be added back
                    // before the module can switch to it.
                    if (!tabControlMain.Controls.Contains(tabPageDebug))
                        tabControlMain.Controls.Add(tabPageDebug);
                    SetCurrentModule(ProgramModule.Debug);
                    return true;
                }
                case Keys.F6:
                {
                    if (!DevPrompt.ContinueDevMode()) return true;
                    DoDebugStuff("FillRandomMenge");
                    return true;
                }
                case Keys.F7:
                {
                    if (!DevPrompt.ContinueDevMode()) return true;
                    DoDebugStuff("FillRandomPreis");
                    return true;
                }
                case Keys.F8:
                {
                    if (!DevPrompt.ContinueDevMode()) return true;
                    DoDebugStuff("FillRandomPreisBieter");
                    return true;
                }
                case Keys.F10:
                {
                    if (!DevPrompt.ContinueDevMode()) return true;
                    if (!tabControlMain.Controls.Contains(tabPageDebug))
                        tabControlMain.Controls.Add(tabPageDebug);
                    SetCurrentModule(ProgramModule.Debug);
                    return true;
                }
                default:
                    return false;
            }
        }

        switch (keyData)
        {
            // In Abrechnung the action bar and shared buttons are taken out of the layout, so F2
            // and F4 go to the billing control's own actions. In every other module they click the
            // shared buttons.
            case Keys.F2:
                if (Dc.CurrentModule == ProgramModule.Abrechnung)
                {
                    _abreControl.PerformAbreAction(AbreCommands.AbreEdit);
                    return true;
                }

                buttonEdit.Focus();
                buttonEdit.PerformClick();
                return true;
            case Keys.F3:
                buttonDelete.Focus();
                buttonDelete.PerformClick();
                return true;
            case Keys.F4:
                if (Dc.CurrentModule == ProgramModule.Abrechnung)
                {
                    _abreControl.PerformAbreAction(AbreCommands.AbreShowPosText);
                    return true;
                }

                buttonLangtext.Focus();
                buttonLangtext.PerformClick();
                return true;
            case Keys.F5:
                CallFormSuchen();
                return true;
            case Keys.F7:
                // Opens the position form through CallFormPos(true) first, then triggers the same
                // add action as the Oem5 key.
                CallFormPos(true);
                posAddControl.PerformClick();
                return true;
            case Keys.Oem5:
                posAddControl.Focus();
                posAddControl.PerformClick();
                return true;
            default:
                return false;
        }
    }

    #endregion

    #region UPDATE DISPLAY

    private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Suppress feedback loop when SetTabThroughModule updates SelectedTab programmatically.
        if (_suspendTabControlChanged) return;

        // This runs while Dc.CurrentModule still holds the module of the tab being left, because
        // SetCurrentModule below changes it. SelectBieter is therefore called only when leaving
        // Angebotspruefung.
        if (Dc.CurrentModule == ProgramModule.Angebotspruefung)
            SelectBieter(false, false, false);

        // Set module for current tab
        SetCurrentModule();

        // The sum line is refreshed on entering Kostenschaetzung because the checkbox state or
        // variant may have changed while another module was shown.
        if (Dc.CurrentModule == ProgramModule.Kostenschaetzung)
            UpdateKsSumLine();

        if (Dc.CurrentModule == ProgramModule.Abrechnung)
        {
            // _callAbrechnung is set by SetForm from CallAbrechnung. When the old program hosts
            // billing, only the common menu items are switched off. When billing did not start,
            // UpdateCurrentModule is asked to go from Abrechnung back to the previous module,
            // taken from _modCh's existing value or, without a recorded change, from _lastModule.
            if (_abrechnungOldProgram && _callAbrechnung)
                SetCommonMenuItems(false);
            else if (!_callAbrechnung)
                UpdateCurrentModule(this,
                    new EventArgsTypedUpdate<ProgramModule>(Dc.CurrentModule,
                        _modCh?.ExistingValue ?? _lastModule));
        }

        if (Dc.CurrentModule == ProgramModule.Kostenkontrolle)
        {
            _kkControl.PerformKkCommand(KostenKontrolleControl.KkCommands.Init);
        }

        // With the zero-quantity or zero-price filter checked (preissummeBlue), the grid is
        // reloaded after switching to one of the four grid modules, keeping the selected index, so
        // the sums reflect the module now shown.
        var preissummeBlue = checkBoxNullmengen.Checked || checkBoxNullpreis.Checked;
        if (preissummeBlue && Dc.CurrentModule
            is ProgramModule.Ausschreibung
               or ProgramModule.Anbotlegung
               or ProgramModule.Angebotspruefung
               or ProgramModule.Kostenschaetzung)
            RefreshMainGrid(AvaDataGridViewMain.DataGridInsertMode.ProjectLoad, GridRefreshViewMode.PreserveIndex);
    }

    /// <summary>
    /// Owner-draws each tab header. It paints a button-face background, fills the selected tab
    /// lighter, and centres the text, using grey text when IsTabPageEnabled rejects the tab.
    /// </summary>
    private void PageTab_DrawItem(object? sender, DrawItemEventArgs e)
    {
        if (sender is not TabControl tabs) return;
        var tabPage = tabs.TabPages[e.Index];

        var stringFormat = new StringFormat
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center
        };

        var tabBounds = e.Bounds;
        var tabFont = tabPage.Font;

        using (var backGroundBrush = new SolidBrush(SystemColors.ButtonFace))
        {
            e.Graphics.FillRectangle(backGroundBrush, tabBounds);
        }

        // The selected fill is painted over the background, so the selected tab gets ControlLight
        // and the others keep ButtonFace.
        if (tabs.SelectedTab == tabPage)
        {
            using var selectedBrush = new SolidBrush(SystemColors.ControlLight);
            e.Graphics.FillRectangle(selectedBrush, tabBounds);
        }

        if (!IsTabPageEnabled(tabPage))
        {
            using var disabledTextBrush = new SolidBrush(SystemColors.GrayText);
            e.Graphics.DrawString(tabPage.Text, tabFont, disabledTextBrush, tabBounds, stringFormat);
        }
        else
        {
            using var textBrush = new SolidBrush(tabPage.ForeColor);
            e.Graphics.DrawString(tabPage.Text, tabFont, textBrush, tabBounds, stringFormat);
        }
    }

    /// <summary>
    /// Blocks switching to a tab whose module is not owned, matching the grey headers drawn above.
    /// </summary>
    private void PageTab_Selecting(object? sender, TabControlCancelEventArgs e)
    {
        if (!IsTabPageEnabled(e.TabPage))
            e.Cancel = true;
    }

    /// <summary>
    /// Returns false only for the six module tabs whose module the access control reports as not
    /// owned. Every other tab, including the debug tab and null, counts as enabled.
    /// </summary>
    private bool IsTabPageEnabled(TabPage? tb)
    {
        if (tb == tabPageAusschreibung && !Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Ausschreibung))
            return false;
        if (tb == tabPageAnbotlegung && !Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Anbotlegung))
            return false;
        if (tb == tabPageAngebotspruefung && !Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Angebotspruefung))
            return false;
        if (tb == tabPageKostenschaetzung && !Dc.AccessControl.IsAnyModuleOwned(
                ProgramModule.Kostenschaetzung))
            return false;
        if (tb == tabPageAbrechnung && !Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Abrechnung))
            return false;
        if (tb == tabPageKostenkontrolle && !Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Kostenkontrolle))
            return false;
        return true;
    }

    private void preisIndexEingabe_PreisIndexChanged(object? sender, EventArgs e)
    {
        // The new index is stored in the config and applied to the project's estimate prices
        // first, because the grid refresh and the estimate recalculation both read it.
        Dc.Config.PreisIndexes = preisIndexEingabe.Value;
        Dc.Project.ProjektSchaetzpreise.SetNewIndex(preisIndexEingabe.Value);
        RefreshDataGrid(sender!, e);
        UpdateKostenschaetzung(sender!, e);
    }

    #endregion

    #region UPDATE REQUESTED FROM EDITING FORMS (MAIN DATAGRID)

    /// <summary>
    /// Send a keycode to the gridview - for example '*'
    /// </summary>
    /// <param name="key"></param>
    public void SendKeyToGrid(Keys key)
    {
        dataGridViewMain.SendKey(key);
    }

    /// <summary>
    /// Round prices for viewing and wertung to two decimal places
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void checkBoxRoundedValues_CheckedChanged(object sender, EventArgs e)
    {
        // Refreshes when rounding is switched off, or when it is switched on while rounding is
        // enabled in Mro. Checking the box while Mro.EnableRound is false changes nothing on
        // screen.
        if (!checkBoxRoundedValues.Checked || Dc.Config.Mro.EnableRound)
            RefreshDataGrid(this, e);
    }

    #endregion

    #region NON HANDLED EVENTS

    private void checkBoxKostenBrutto_CheckedChanged(object sender, EventArgs e)
    {
        UpdateKsSumLine();
    }

    /// <summary>
    /// Unsaved Changes get discarded but there might be other open forms that need to be closed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
    {
        // Sub-forms are closed here only if the form closes while it is still loading.
        if (IsLoading)
            CloseAllOpenSubForms();

        // ExitThread closes every window on this thread and ends its message loop, so closing the
        // main form ends the UI even when other forms are still open.
        Application.ExitThread();
    }

    #endregion

    #region PRIVATE METHODS

    /// <summary>
    /// Sets controls according to license (module activated)
    /// </summary>
    private void SetModuleAccess()
    {
        // The debug tab exists in the designer but is taken out here. Only the E+D developer keys
        // add it back.
        tabControlMain.Controls.Remove(tabPageDebug);

        // Extra tools that open as sub-apps rather than tabs are enabled or disabled according to
        // their license.
        menuZusaetzeMengenberechnung.Enabled = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Mengenberechnung);

        menuZusaetzeBaukoordination.Enabled = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Baukoordination);
        
        menuZusaetzeKalkulation.Enabled = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Kalkulation);
    }

    private bool UseOldKostenkontrolle()
    {
        // True when the config forces the old billing program, or when IsAbrechnungExisting
        // returns true together with a true out value.
        return Dc.ConfigPrg.AlwaysUseOldAbre
               || (IsAbrechnungExisting(out var access) && access);
    }

    /// <summary>
    /// Central switch point. Passing ProgramModule.None lets the current state and selected tab
    /// decide the target. Any other value is used as given, for example _lastModule when returning
    /// from a sub-app.
    /// </summary>
    private void SetCurrentModule(ProgramModule nextModule = ProgramModule.None)
    {
        // Save Preisspiegel column layout when leaving the Preisspiegel tab
        if (Dc.CurrentModule == ProgramModule.Angebotspruefung && nextModule != ProgramModule.Angebotspruefung)
            MachineConfig.SaveSplitterLocation(splitContainerSpiegel, out Dc.ConfigMch.SlFormMainSpiegel);

        // Determine new module
        if (nextModule == ProgramModule.None)
        {
            // Leaving the Baukoordination or Mengenberechnung sub-apps returns to _lastModule
            // instead of reading the tab. On the first call, while the current module is None, the
            // startup module is restored. Otherwise the selected tab decides. If no tab matches,
            // nextModule stays None.
            if (Dc.CurrentModule is ProgramModule.Baukoordination or ProgramModule.Mengenberechnung)
                nextModule = _lastModule;
            else if (Dc.CurrentModule == ProgramModule.None)
                nextModule = GetStartupModule();
            else if (tabControlMain.SelectedTab == tabPageAusschreibung)
                nextModule = ProgramModule.Ausschreibung;
            else if (tabControlMain.SelectedTab == tabPageAnbotlegung)
                nextModule = ProgramModule.Anbotlegung;
            else if (tabControlMain.SelectedTab == tabPageAngebotspruefung)
                nextModule = ProgramModule.Angebotspruefung;
            else if (tabControlMain.SelectedTab == tabPageKostenschaetzung)
                nextModule = ProgramModule.Kostenschaetzung;
            else if (tabControlMain.SelectedTab == tabPageAbrechnung)
                nextModule = ProgramModule.Abrechnung;
            else if (tabControlMain.SelectedTab == tabPageKostenkontrolle)
                nextModule = ProgramModule.Kostenkontrolle;
            else if (tabControlMain.SelectedTab == tabPageDebug)
                nextModule = ProgramModule.Debug;
        }

        // Selecting the current module again reserves no license. Kostenkontrolle and Abrechnung
        // only close all open sub-forms, while other modules close the embedded controls'
        // sub-forms and rebuild menus and layout via SetForm.
        if (nextModule == Dc.CurrentModule && Dc.CurrentModule != ProgramModule.None)
        {
            if (nextModule == ProgramModule.Kostenkontrolle || nextModule == ProgramModule.Abrechnung)
                CloseAllOpenSubForms();
            else
            {
                _abreControl?.CloseSubForms();
                _kkControl?.CloseSubForms();
                SetForm();
            }

            return;
        }

        //change module if free license is available
        if (!Dc.AccessControl.ReserveLicForModule(nextModule))
            CallFormLicense(nextModule);
        else
        {
            _modCh = new EventArgsTypedUpdate<ProgramModule>(Dc.CurrentModule, nextModule);
            UpdateCurrentModule(this, _modCh);
        }

        //show hide columns for pruefmodule/kostenschaetzung in data grid view main
        dataGridViewMain.SetDataGridViewMainVisibility(Dc.CurrentModule);

        // This is the same call the grid's UpdateFormLangtext event makes, so the long-text form
        // follows the grid in the new module.
        CallFormLangtext(true, null, dataGridViewMain);
    }

    /// <summary>
    /// Determines the module restored on startup from the persisted module type and license access.
    /// </summary>
    private ProgramModule GetStartupModule()
    {
        var lastModule = Dc.ConfigMch.LastSelectedModul;
        // A saved module that is not restorable, such as Debug or Baukoordination, falls through
        // to the access control's start module. So does a restorable module whose license is not
        // owned.
        if (IsRestorableMainModule(lastModule) &&
            Dc.AccessControl.IsAnyModuleOwned(lastModule))
            return lastModule;

        return Dc.AccessControl.SetStartModule();
    }

    /// <summary>
    /// Determines the module to be persisted as last selected module.
    /// </summary>
    private ProgramModule GetLastSelectedModuleForSave()
    {
        // While a sub-app such as Mengenberechnung is current, the module it was opened from
        // (_lastModule) is saved instead. If neither value is restorable, the access control's
        // start module is saved.
        if (IsRestorableMainModule(Dc.CurrentModule))
            return Dc.CurrentModule;

        if (IsRestorableMainModule(_lastModule))
            return _lastModule;

        return Dc.AccessControl.SetStartModule();
    }

    /// <summary>
    /// Modules without a matching main program area are not part of the standard switchable modules.
    /// </summary>
    private static bool IsRestorableMainModule(ProgramModule module)
    {
        // These are exactly the six modules that have their own tab page in SetTabThroughModule.
        // Debug is left out.
        return module is ProgramModule.Ausschreibung
            or ProgramModule.Anbotlegung
            or ProgramModule.Angebotspruefung
            or ProgramModule.Kostenschaetzung
            or ProgramModule.Abrechnung
            or ProgramModule.Kostenkontrolle;
    }

    private void CallFormLicense(ProgramModule nextModule)
    {
        using FormLicense f = new FormLicense(Dc, nextModule);
        // The main form's own leave and module-switch handlers are attached, so a decision made
        // inside the dialog takes effect directly on this form.
        f.LeaveApplication += LeaveApplication;
        f.ModuleSwitch += UpdateCurrentModule;
        f.ShowDialog();
        // Mono drops a Close behind a modal dialog: a leave approved while the dialog was up closes now.
        if (_leaveApproved && !IsDisposed) Close();
    }

    /// <summary>
    /// Switches the tab to match the given module without re-entering SetCurrentModule.
    /// </summary>
    private void SetTabThroughModule(ProgramModule pmt)
    {
        // Setting SelectedTab raises SelectedIndexChanged synchronously. The handler returns early
        // while this flag is true, so the flag must be cleared only after the assignment.
        _suspendTabControlChanged = true;

        AvaTabControl tabs = tabControlMain;
        // A module without a tab page, such as Baukoordination, keeps the currently selected tab.
        tabs.SelectedTab = pmt switch
        {
            ProgramModule.Ausschreibung => tabPageAusschreibung,
            ProgramModule.Anbotlegung => tabPageAnbotlegung,
            ProgramModule.Angebotspruefung => tabPageAngebotspruefung,
            ProgramModule.Kostenschaetzung => tabPageKostenschaetzung,
            ProgramModule.Abrechnung => tabPageAbrechnung,
            ProgramModule.Kostenkontrolle => tabPageKostenkontrolle,
            ProgramModule.Debug => tabPageDebug,
            _ => tabControlMain.SelectedTab
        };

        _suspendTabControlChanged = false;
    }

    /// <summary>
    /// Rebuilds menus and layout for Dc.CurrentModule. First every module menu is switched off and
    /// the grid layout is restored. Then the switch turns on only the current module's menu,
    /// background and controls, and the shared settings after it apply to whichever module is
    /// active.
    /// </summary>
    private void SetForm()
    {
        UpdateFormIcon();
        SetMainTableToHostSubApp(false);

        SetCommonMenuItems(true); //contains acl

        SetMenuAusschreibung(false);
        SetMenuAnbotlegung(false);
        SetMenuAngebotspruefung(false);
        SetMenuKostenschaetzung(false);
        SetMenuAbrechnung(false);
        SetMenuKostenkontrolle(false);
        SetMenuDebug(false);

        SetTabExpand(true);
        SetComboboxVarianten();
        UpdateStatusString();
        //set visibility of buttons
        SetRoundingControl(this, EventArgs.Empty);

        // Re-dock DataGrid and action panel if they were removed for a sub app.
        if (!tableLayoutPanelMain.Contains(splitContainerMain))
        {
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelActionBar, 0, 1);
            tableLayoutPanelMain.Controls.Add(splitContainerMain, 0, 2);
            RefreshDynamicLayout(tableLayoutPanelActionBar);
            RefreshDynamicLayout(splitContainerMain);
            dataGridViewMain.PerformFormat();
        }
        dataGridViewMain.Dock = DockStyle.Fill;
        // Row 2 holds the grid. The Abrechnung and Kostenkontrolle cases set it to 0, so it is
        // reset here before the switch.
        tableLayoutPanelMain.RowStyles[2].Height = 100;

        switch (Dc.CurrentModule)
        {
            case ProgramModule.Ausschreibung:
            {
                SetBgImageOnTabPage(tabPageAusschreibung, "ava_1_ausschreibung_BG2025");
                AddPositionControls();

                SetMenuAusschreibung(true);
                HandleExistingOgUnited();

                // In Ausschreibung and Anbotlegung, a current group of type VarZusammenstellung is
                // replaced by the group selected in the combo box, and the grid is reloaded for
                // it.
                if (Dc.Project.CurrentVariantengruppe?.VarType == VarType.VarZusammenstellung)
                {
                    Dc.Project.CurrentVariantengruppe = comboBoxVariante.Value;
                    RefreshDataGrid(this, EventArgs.Empty);
                }
                break;
            }
            case ProgramModule.Anbotlegung:
            {
                SetBgImageOnTabPage(tabPageAnbotlegung, "ava_2_angebotlegung_BG2025");
                AddPositionControls();

                SetMenuAnbotlegung(true);
                HandleExistingOgUnited();
                if (Dc.Project.CurrentVariantengruppe?.VarType == VarType.VarZusammenstellung)
                {
                    Dc.Project.CurrentVariantengruppe = comboBoxVariante.Value;
                    RefreshDataGrid(this, EventArgs.Empty);
                }
                break;
            }
            case ProgramModule.Angebotspruefung:
            {
                SetBgImageOnTabPage(tabPageAngebotspruefung, "ava_3_angebotsprüfung_BG2025");
                AddPositionControls();

                SetMenuAngebotspruefung(true);
                // Restore last used Bieter splitter position
                MachineConfig.LoadSplitterLocation(splitContainerSpiegel, ref Dc.ConfigMch.SlFormMainSpiegel);
                // If the Spiegel remembers a different variant group, that group is selected again
                // through UpdateVariante. Otherwise the current group is stored as its last
                // selection, so afterwards both refer to the same group.
                if (Dc.Project.Spiegel is not null
                    && Dc.Project.CurrentVariantengruppe != Dc.Project.Spiegel.LastSelectedVg)
                    UpdateVariante(this, new EventArgsTyped<Variantengruppe>(Dc.Project.Spiegel.LastSelectedVg!));
                else if (Dc.Project.Spiegel is not null)
                    Dc.Project.Spiegel.LastSelectedVg = Dc.Project.CurrentVariantengruppe;
                HandleExistingOgUnited();
                UpdateSpiegel(this, EventArgs.Empty);
                break;
            }
            case ProgramModule.Kostenschaetzung:
            {
                SetBgImageOnTabPage(tabPageKostenschaetzung, "ava_4_kostenschätzung_BG2025");
                AddPositionControls();
                HandleExistingOgUnited();
                SetMenuKostenschaetzung(true);
                break;
            }
            case ProgramModule.Abrechnung:
            {
                // The embedded billing control is put on the tab and the rows are collapsed so it
                // fills the page. If CallAbrechnung(false) returns false, the layout stays as set
                // here and the tab handler switches back.
                tabPageAbrechnung.Controls.Add(_abreControl);
                // Hide shared panels that would overlap AbreControl
                tableLayoutPanelMain.Controls.Remove(tableLayoutPanelActionBar);
                tableLayoutPanelMain.Controls.Remove(splitContainerMain);
                tableLayoutPanelMain.RowStyles[0].SizeType = SizeType.Percent;
                tableLayoutPanelMain.RowStyles[0].Height = 100;
                tableLayoutPanelMain.RowStyles[1].Height = 0;
                tableLayoutPanelMain.RowStyles[2].Height = 0;
                _callAbrechnung = CallAbrechnung(false);

                if (!_callAbrechnung)
                    break;

                // With the old billing program the control is taken off the tab again and
                // SetCurrentModule(_lastModule) returns to the module used before.
                if (_abrechnungOldProgram) //AbreOnly
                {
                    SetBgImageOnTabPage(tabPageAbrechnung, "ava_5_abrechnung_BG2025");
                    SetMainTableToHostSubApp(true);

                    // old style form needed
                    tabPageAbrechnung.Controls.Remove(_abreControl);
                    SetCurrentModule(_lastModule);
                    break;
                }

                SetBgImageOnTabPage(tabPageAbrechnung, null);
                // The tab headers stay expanded only while the billing control is empty. Once it
                // holds content they collapse.
                SetTabExpand(_abreControl.IsEmpty());

                SetMenuAbrechnung(true);
                break;
            }
            case ProgramModule.Kostenkontrolle:
            {
                tabPageKostenkontrolle.Controls.Add(_kkControl);
                tableLayoutPanelMain.Controls.Remove(tableLayoutPanelActionBar);
                tableLayoutPanelMain.Controls.Remove(splitContainerMain);
                tableLayoutPanelMain.RowStyles[0].SizeType = SizeType.Percent;
                tableLayoutPanelMain.RowStyles[0].Height = 100;
                tableLayoutPanelMain.RowStyles[1].Height = 0;
                tableLayoutPanelMain.RowStyles[2].Height = 0;

                // Kostenkontrolle computes _abrechnungOldProgram itself. The DPI refresh reads
                // this flag later to choose the background image.
                _abrechnungOldProgram = UseOldKostenkontrolle();
                if (_abrechnungOldProgram) //KK only
                {
                    SetBgImageOnTabPage(tabPageKostenkontrolle, "ava_7_kostenkontrolle_BG2025");
                    SetMainTableToHostSubApp(true);
                    CallKostenkontrolle();

                    // old style form needed
                    tabPageKostenkontrolle.Controls.Remove(_kkControl);
                    SetCurrentModule(_lastModule);
                    break;
                }

                SetBgImageOnTabPage(tabPageKostenkontrolle, null);
                SetTabExpand(true);

                SetMenuKostenkontrolle(true);
                break;
            }
            case ProgramModule.Debug:
            {
                SetMenuDebug(true);
                //show all debug menu items - hiding cannot be performed in the forms designer
                foreach (var tsi in
                         menuStripMain.Items.Cast<ToolStripMenuItem>().SelectMany(
                             T => T.DropDownItems.Cast<ToolStripItem>(), (T, tsi) => tsi))
                {
                    if (tsi != baukostenindexverwaltungToolStripMenuItem)
                        tsi.Visible = true;
                }

                break;
            }
        }

        //settings menu : vorbemerkungen switch separately...
        menuEinstellungenShowVorbemerkungen.Checked = Dc.CurrentModule == ProgramModule.Abrechnung
            ? Dc.Config.ShowVorbemerkungenAbre
            : Dc.Config.ShowVorbemerkungen;
        menuEinstellungenShowVorbemerkungen.Visible = menuEinstellungenShowVorbemerkungen.Enabled =
            Dc.CurrentModule == ProgramModule.Abrechnung;
        UpdateRecentProjectsMenu(this, EventArgs.Empty);

        // Apply VAR-ZZ menu / toolbar visibility after all module-specific SetMenu* calls above.
        ApplyVarZzMenuVisibility();

        UpdateFormPos();

        EnsureActionBarFitsContent();
    }

    private void SetBgImageOnTabPage(AvaTabPage tb, string? resourceName)
    {
        // Turning images off makes the name null. The null name still goes through the cache key,
        // so the tab switches to no image and any old bitmap is disposed.
        if (Dc.ConfigPrg.DisableBackgroundImagesFormMain) // prevent loading images
            resourceName = null;

        // The cache key is resource name, form width and DPI scale. Example: returning to a tab at
        // the same width and scale finds an equal key and keeps the existing bitmap, while
        // resizing the form changes Width and forces a new scaled copy.
        var baseKey = (resourceName, Width, DpiLayout.ScaleFactor);
        if (_tabBackgroundKeys.TryGetValue(tb, out var cachedKey) && cachedKey == baseKey)
            return; // resource, width and DPI unchanged -> cached bitmap is valid -> nothing to do

        Image? bg = null;
        if (resourceName is not null)
        {
            // The resource is read as a byte array and decoded from a memory stream. Both the
            // stream and the unscaled image are disposed at the end of the block.
            using var ms = new MemoryStream((byte[])AVAUI.Properties.Resources.ResourceManager
                .GetObject(resourceName, AVAUI.Properties.Resources.Culture)!);
            using var unscaled = Image.FromStream(ms);
            var scaled = DpiLayout.ScaleImage(unscaled, Width);
            // ScaleImage may return the source image unchanged -> clone it, so we always own (and can dispose) the bitmap.
            bg = ReferenceEquals(scaled, unscaled) ? new Bitmap(unscaled) : scaled;
        }

        // The new image and key are set before the old bitmap is disposed, so the tab never shows
        // a disposed image.
        var old = tb.BackgroundImage;
        tb.BackgroundImageLayout = ImageLayout.None;
        tb.BackgroundImage = bg;
        _tabBackgroundKeys[tb] = baseKey;
        old?.Dispose();
    }

    /// <summary>
    /// Disposes all cached tab background images and clears the cache keys.
    /// </summary>
    private void DisposeTabBackgroundImages()
    {
        // Only tabs that went through SetBgImageOnTabPage are in the dictionary, so images set
        // elsewhere are left alone.
        foreach (var tb in _tabBackgroundKeys.Keys)
        {
            var img = tb.BackgroundImage;
            tb.BackgroundImage = null;
            img?.Dispose();
        }

        _tabBackgroundKeys.Clear();
    }

    /// <summary>
    /// Re-applies the current tab's background image at the new DPI (bitmap cache is invalidated
    /// by the changed scale factor).
    /// </summary>
    private void RefreshCurrentTabBackgroundImageForDpi()
    {
        // This runs later through BeginInvoke from ApplyCustomDpiLayout, so the form may be
        // closing or have no handle by then. In those cases it does nothing.
        if (Disposing || IsDisposed || !IsHandleCreated || tabControlMain?.SelectedTab is null)
            return;

        if (tabControlMain.SelectedTab == tabPageAusschreibung)
            SetBgImageOnTabPage(tabPageAusschreibung, "ava_1_ausschreibung_BG2025");
        else if (tabControlMain.SelectedTab == tabPageAnbotlegung)
            SetBgImageOnTabPage(tabPageAnbotlegung, "ava_2_angebotlegung_BG2025");
        else if (tabControlMain.SelectedTab == tabPageAngebotspruefung)
            SetBgImageOnTabPage(tabPageAngebotspruefung, "ava_3_angebotsprüfung_BG2025");
        else if (tabControlMain.SelectedTab == tabPageKostenschaetzung)
            SetBgImageOnTabPage(tabPageKostenschaetzung, "ava_4_kostenschätzung_BG2025");
        else if (tabControlMain.SelectedTab == tabPageAbrechnung)
            SetBgImageOnTabPage(tabPageAbrechnung,
                _abrechnungOldProgram && _callAbrechnung ? "ava_5_abrechnung_BG2025" : null);
        else if (tabControlMain.SelectedTab == tabPageKostenkontrolle)
            SetBgImageOnTabPage(tabPageKostenkontrolle, _abrechnungOldProgram ? "ava_7_kostenkontrolle_BG2025" : null);
    }

    /// <summary>
    /// collapses tabcontrol - for use as sub app host
    /// </summary>
    private void SetTabExpand(bool set)
    {
        // A 0×1 item size leaves the tab headers practically invisible. Expanding restores the
        // DPI-scaled baseline size, and the billing control is told the same state.
        tabControlMain.ItemSize = set
            ? DpiLayout.GetTabItemBaselineSize(tabControlMain)
            : new Size(0, 1);
        _abreControl.SetTabExpand(set);
    }

    /// <summary>
    /// Prepares the main table for embedding sub apps (kk / alter aufmass plugin ...).
    /// </summary>
    private void SetMainTableToHostSubApp(bool set)
    {
        if (Dc.CurrentModule is ProgramModule.Baukoordination or ProgramModule.Mengenberechnung)
            return; //these functions are contained in subform

        // Layout is suspended so the three row changes are applied in one pass, and finally makes
        // sure layout resumes even if a step throws.
        tableLayoutPanelMain.SuspendLayout();
        try
        {
            if (set)
            {
                // Hosting gives row 0 the whole height as 100 percent and shrinks rows 1 and 2 to
                // 0. The normal layout returns rows 0 and 1 to absolute DPI-based heights and
                // gives row 2 the value 100.
                tableLayoutPanelMain.RowStyles[0].SizeType = SizeType.Percent;
                tableLayoutPanelMain.RowStyles[0].Height = 100;
                tableLayoutPanelMain.RowStyles[1].Height = tableLayoutPanelMain.RowStyles[2].Height = 0;
            }
            else
            {
                tableLayoutPanelMain.RowStyles[0].SizeType = SizeType.Absolute;
                tableLayoutPanelMain.RowStyles[0].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelMain, 0);
                tableLayoutPanelMain.RowStyles[1].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelMain, 1);
                tableLayoutPanelMain.RowStyles[2].Height = 100;
            }
        }
        finally
        {
            tableLayoutPanelMain.ResumeLayout(true);
        }
    }

    #endregion
}
