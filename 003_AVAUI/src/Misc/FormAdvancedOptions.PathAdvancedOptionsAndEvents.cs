/*
 * Moves settings between the options dialog's controls and the form's configuration objects
 * (_prgConfig, _projectConfig, _sysConfig), and handles the dialog's events. The Load methods fill
 * controls from those objects, and the Save methods write the control states back. The OK handler
 * first saves every page. It then compares the results against the live configs on Dc to decide on
 * restart prompts and on which update events to raise, and only after CommitChanges succeeds does
 * it close with DialogResult.OK. Tab layout work is deferred through BeginInvoke and guarded by
 * two flags, so a burst of resize, DPI or tab events runs at most one pending pass.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary;
using AVALibrary.Selectors.UserPathProfile;

namespace AVAUI.Misc;

public partial class FormAdvancedOptions : AvaForm
{
    /// <summary>
    /// Writes the view page back into _prgConfig. Each group colour is stored only when its colour
    /// checkbox is ticked and is Color.Empty otherwise; the background slot is always Color.Empty.
    /// </summary>
    private void SaveViewOptions()
    {
        numberSeparatorControlMengen.SaveControl(_prgConfig.UiP.NfpMengen);
        numberSeparatorControlPreise.SaveControl(_prgConfig.UiP.NfpPreise);
        _prgConfig.EhAntiSuperscript = checkBoxEinheitAntiSuperscript.Checked;
        _prgConfig.ShowGrundpositionLangtextInStichwort = checkBoxShowGrundpositionLangtextInStichwort.Checked;
        _prgConfig.UiP.ShowGridMainWindows = checkBoxGridlines.Checked;
        _prgConfig.UiP.GridFormatHgSettings = new AvaDgvCellFormattingSettings(PosTyp.Hg.Name,
            checkBoxHgColor.Checked ? colorPickEditHg.Color : Color.Empty, Color.Empty, checkBoxHgBold.Checked);
        _prgConfig.UiP.GridFormatOgSettings = new AvaDgvCellFormattingSettings(PosTyp.Og.Name,
            checkBoxOgColor.Checked ? colorPickEditOg.Color : Color.Empty, Color.Empty, checkBoxOgBold.Checked);
        _prgConfig.UiP.GridFormatLgSettings = new AvaDgvCellFormattingSettings(PosTyp.Lg.Name,
            checkBoxLgColor.Checked ? colorPickEditLg.Color : Color.Empty, Color.Empty, checkBoxLgBold.Checked);
        _prgConfig.UiP.GridFormatUlgSettings = new AvaDgvCellFormattingSettings(PosTyp.Ulg.Name,
            checkBoxUlgColor.Checked ? colorPickEditUlg.Color : Color.Empty, Color.Empty, checkBoxUlgBold.Checked);
        _prgConfig.UiTbFormat.NumberColor = colorPickEditNumber.Color;
        _prgConfig.UiTbFormat.PercentColor = colorPickEditPercent.Color;
        _prgConfig.UiTbFormat.ShowPercentSymbol = checkBoxTextBoxPercentSymbol.Checked;
        _prgConfig.UiTbFormat.MengenColor = colorPickEditMenge.Color;
        _prgConfig.UiTbFormat.PreisColor = colorPickEditPreise.Color;
        _prgConfig.UiTbFormat.ShowCurrencySymbol = checkBoxTextBoxCurrencySymbol.Checked;

        // Number formats, colours and grid styling above are stored for every mode, but the
        // per-mode column flags below only for mode values 0 to 7; with mode value 8, for example,
        // the method ends here and no column visibility is written.
        if ((int)_selectedMode > 7) return;
        _prgConfig.FMainShowStichwort.SetValue(_selectedMode, checkBoxStichwort.Checked);
        _prgConfig.FMainShowEinheit.SetValue(_selectedMode, checkBoxEinheit.Checked);
        _prgConfig.FMainShowMenge.SetValue(_selectedMode, checkBoxMenge.Checked);
        _prgConfig.FMainShowLuecken.SetValue(_selectedMode, checkBoxLuecken.Checked);
        _prgConfig.FMainShowPositionsart.SetValue(_selectedMode, checkBoxPosart.Checked);
        // When the Var/ZZ column is hidden for this mode its checkbox is disabled, and skipping
        // the write keeps the stored flag instead of overwriting it with the disabled control's
        // state.
        if (!VarZzUiVisibility.IsHidden(_projectConfig, _canHideVarZzControls, _selectedMode))
        {
            _prgConfig.FMainShowZzVar.SetValue(_selectedMode, checkBoxZzVar.Checked);
        }

        // One checkbox drives three separate column flags, so Wesentliche, Garantie and Regie are
        // always saved with the same value.
        _prgConfig.FMainShowWesentliche.SetValue(_selectedMode, checkBoxWesentlichGarantieRegie.Checked);
        _prgConfig.FMainShowGarantie.SetValue(_selectedMode, checkBoxWesentlichGarantieRegie.Checked);
        _prgConfig.FMainShowRegie.SetValue(_selectedMode, checkBoxWesentlichGarantieRegie.Checked);
        _prgConfig.FMainShowLeistungsteil.SetValue(_selectedMode, checkBoxLeistungsteil.Checked);
        _prgConfig.FMainShowKostengruppe.SetValue(_selectedMode, checkBoxKostengruppe.Checked);
        _prgConfig.FMainShowTax.SetValue(_selectedMode, checkBoxTax.Checked);

        //Kalkulation
        if (Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Kalkulation))
        {
            // Written only when the module is owned; without it the stored values stay as they
            // were, even though the checkboxes exist.
            _prgConfig.FMainShowPreisanteile.SetValue(_selectedMode, checkBoxPreisanteile.Checked);
            _prgConfig.FMainShowEinheitspreis.SetValue(_selectedMode, checkBoxEinheitspreis.Checked);
            _prgConfig.FMainShowPositionspreis.SetValue(_selectedMode, checkBoxPositionspreis.Checked);
        }

        //Kostenkontrolle
        if (Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Kostenkontrolle))
        {
            _prgConfig.FMainShowPreisanteileKs.SetValue(_selectedMode, checkBoxPreisanteileEst.Checked);
            _prgConfig.FMainShowMittelpreis.SetValue(_selectedMode, checkBoxMittelpreis.Checked);
            _prgConfig.FMainShowPositionspreisKs.SetValue(_selectedMode, checkBoxPositionspreisKs.Checked);
            _prgConfig.FMainShowPreisHistoryKs.SetValue(_selectedMode, checkBoxPreisHistoryKs.Checked);
            _prgConfig.FMainShowPreisStreuung.SetValue(_selectedMode, checkBoxPreisStreuung.Checked);
            _prgConfig.FMainShowMinPreis.SetValue(_selectedMode, checkBoxMindestpreis.Checked);
        }
        if (Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Kalkulation))
        {
            // Price columns of the LB browser are stored only for the PosSelection mode,
            // independent of _selectedMode.
            _prgConfig.FLbBrowserShowPreisanteile.SetValue(LbBrowserMode.PosSelection, checkBoxPreisanteileLb.Checked);
            _prgConfig.FLbBrowserShowEinheitspreis.SetValue(LbBrowserMode.PosSelection, checkBoxEinheitspreisLb.Checked);
        }

        if (Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Kostenkontrolle))
        {
            _prgConfig.FLbBrowserShowPreisanteileKs.SetValue(LbBrowserMode.PosSelection,
                checkBoxSchaetzpreisPreisanteileLb.Checked);
            _prgConfig.FLbBrowserShowMittelpreis.SetValue(LbBrowserMode.PosSelection, checkBoxMittelpreisLb.Checked);
            _prgConfig.FLbBrowserShowPreisstreuung.SetValue(LbBrowserMode.PosSelection, checkBoxPreisstreuungLb.Checked);
            _prgConfig.FLbBrowserShowMinPreis.SetValue(LbBrowserMode.PosSelection, checkBoxMindestpreisLb.Checked);
        }

        if (Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Anbieterinformation))
        {
            // The Spiegel sum flags are single values, not per mode, and like the price columns
            // are only written when the module is owned.
            _prgConfig.FMainSpiegelShowLvSumme = checkBoxEndsumme.Checked;
            _prgConfig.FMainSpiegelShowEndnachlass = checkBoxEndnachlass.Checked;
            _prgConfig.FMainSpiegelShowNettosumme = checkBoxNettosumme.Checked;
            _prgConfig.FMainSpiegelShowUst = checkBoxUstSumme.Checked;
            _prgConfig.FMainSpiegelShowBruttosumme = checkBoxBruttosumme.Checked;
            _prgConfig.FMainSpiegelShowSkonto = checkBoxSkonto.Checked;
        }
    }

    private PrintFormatObject HandleFontSelection(PrintFormatObject fpo, bool advanced)
    {
        // Rich-text font selection is used when advanced is true and the normal font type
        // otherwise; the same _fontDialog instance serves every call.
        return PrintFormatObject.HandleFontSelection(_fontDialog, fpo,
            advanced ? PrintFormatObject.FontType.Richtext : PrintFormatObject.FontType.Normal);
    }

    /// <summary>
    /// Load all parameters and "Quick" selection into the pathSelector
    /// </summary>
    private void LoadPathOptions()
    {
        avaPathSettings.InitializeAvaPathSettings(Dc, _sysConfig, AvaPathSettings.ControlMode.PathSelection, true);
        // The alternative-project-paths checkbox is set after initialization, so the control shows
        // the program setting rather than its own initial state.
        avaPathSettings.CheckBoxAlternativeProjectsChecked = _prgConfig.EnableMultipleProjectPaths;
    }

    private void SavePathSettings()
    {
        // Only the checkbox is copied back here; changed paths are detected through
        // avaPathSettings.IsDirty in the OK handler, which then asks for a restart.
        _prgConfig.EnableMultipleProjectPaths = avaPathSettings.CheckBoxAlternativeProjectsChecked;
    }

    private void LoadAdvancedOptions()
    {
        //Projekteinstellungen
        checkBoxHideVarZZControls.Enabled = _canHideVarZzControls;
        // The enabled state above comes from _canHideVarZzControls, so a user who may not hide the
        // controls still sees the project's current value.
        checkBoxHideVarZZControls.Checked = _projectConfig.HideVarZZControls;
        // Brings the Var/ZZ column checkbox on the view page in line with the value just loaded.
        UpdateVarZzColumnOption();
        checkBoxEditStandardLbs.Checked = _prgConfig.EnableEditStandardLb;
        checkBoxEditStandardPositions.Checked = _prgConfig.EnableEditStandardPos;
        checkBoxNewPosDefaultProjektpos.Checked = _prgConfig.NewPosDefaultProjektpos;
        checkBoxSuggestEinheit.Checked = _prgConfig.NewPosSuggestsEinheit;
        // An enum value outside these three cases leaves all override radio buttons untouched.
        switch (_prgConfig.A2063PositionOverriding)
        {
            case A2063PosOverride.Deactivated:
                radioButtonOverrideZPosDisabled.Checked = true;
                break;
            case A2063PosOverride.Enabled:
                radioButtonOverrideZPosEnabled.Checked = true;
                break;
            case A2063PosOverride.Always:
                radioButtonOverrideZPosAlways.Checked = true;
                break;
        }
        checkBoxAllowFreeStructure.Checked = _prgConfig.AllowFreeStructure;
        checkBoxDisableInsertSelectedPositionQuestionDialog.Checked =
            _prgConfig.DisableInsertSelectedPositionsQuestionDialog;
        checkBoxLockLvDatenInAngebotsprüfung.Checked = _prgConfig.LockPreisspiegelLvDatenImport;
        checkBoxSaveOldFormatLb.Checked = _prgConfig.SaveTexteInOldFormat;
        checkBoxSaveOldFormatProject.Checked = _prgConfig.SaveProjectsInOldFormat;
        checkBoxSaveOldPriceTables.Checked = _prgConfig.SavePreistabellenInOldFormat;
        checkBoxDisabelBackgroundImages.Checked = _prgConfig.DisableBackgroundImagesFormMain;
        //Programmeinstellungen
        checkBoxLocalHelp.Checked = _sysConfig.UseLocalHelp;
        checkBoxClosedXmlApi.Checked = _prgConfig.UseClosedXmlApi;
        checkBoxGaebVersion.Checked = _sysConfig.GaebVersion;
        checkBoxAllowTranslations.Checked = _prgConfig.AllowTranslations;
        checkBoxProjectsArchiveable.Checked = _prgConfig.EnableProjectArchive;
        checkBoxShowEnterpriseConfig.Checked = _prgConfig.ShowEnterpriseConfig;
        //Projektoptionen
        var effectivePrintDestination = _projectConfig.OutputPathsDefinedInProjectConfig
            ? _projectConfig.StandardPrintOutputLocation
            : _prgConfig.StandardPrintOutputLocation;
        // A project with its own output paths shows those; otherwise the dialog shows the
        // program-wide defaults, and SaveAdvancedOptions uses the snapshot below to tell whether
        // they were changed.
        switch (effectivePrintDestination)
        {
            case PrintEnums.StandardOutputPath.ProjectFolder:
                radioButtonOutputPathPrintProject.Checked = true;
                break;
            case PrintEnums.StandardOutputPath.Dokumente:
                radioButtonOutputPathPrintDocuments.Checked = true;
                break;
            case PrintEnums.StandardOutputPath.Custom:
                radioButtonOutputPathPrintCustom.Checked = true;
                textBoxOutputPathPrintCustom.Text = _projectConfig.CustomPrintOutputPath;
                break;
        }

        var effectiveDtrDestination = _projectConfig.OutputPathsDefinedInProjectConfig
            ? _projectConfig.StandardDtrOutputLocation
            : _prgConfig.StandardDtrOutputLocation;
        switch (effectiveDtrDestination)
        {
            case PrintEnums.StandardOutputPath.ProjectFolder:
                radioButtonOutputPathDtrProject.Checked = true;
                break;
            case PrintEnums.StandardOutputPath.Dokumente:
                radioButtonOutputPathDtrDocuments.Checked = true;
                break;
            case PrintEnums.StandardOutputPath.Custom:
                radioButtonOutputPathDtrCustom.Checked = true;
                textBoxOutputPathDtrCustom.Text = _projectConfig.CustomDtrOutputPath;
                break;
        }
        // Must run after both switches so the snapshot matches what the user first sees; for
        // example, print to the project folder and DTR to Dokumente with empty custom boxes gives
        // "True|False|False||False|True|False|".
        _shownOutputPaths = OutputPathsChosen();

        //Anbieterinformation
        checkBoxNachlassPositionsweise.Checked = _projectConfig.DpPosSpiegel.CalculatePosWise;
        abcControl.SetControl(_projectConfig.DpSpiegelSonderauswertung.AbcAValue,
            _projectConfig.DpSpiegelSonderauswertung.AbcBValue);
        //Ordnungszahlen Formatierung
        checkBoxDotAfterSuper2.Checked = _prgConfig.PosNumberFormatting.DotAfterSuper2;
        checkBoxDotAfterSuper1.Checked = _prgConfig.PosNumberFormatting.DotAfterSuper1;
        checkBoxDotAfterSub1.Checked = _prgConfig.PosNumberFormatting.DotAfterSub1;
        checkBoxDotAfterSub2.Checked = _prgConfig.PosNumberFormatting.DotAfterSub2;

        checkBoxPreferOldAbre.Checked = _prgConfig.AlwaysUseOldAbre;
        //Abrechnung
        groupBoxAbrechnung.Enabled =
            Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Abrechnung) && !checkBoxPreferOldAbre.Checked;
        checkBoxAbrechnungSollMengenHauptauftragEditierbar.Checked = _prgConfig.EnableEditSollMengenHauptauftrag;
        checkBoxAbrechnungPreiseEnableEdit.Checked = _prgConfig.EnableEditAbrePreise;
        checkBoxEnableDeleteAbrePositions.Checked = _prgConfig.EnableDeleteAbrePositions;
        checkBoxEnableEditClosedAz.Checked = _prgConfig.EnableEditClosedAz;
    }

    /// <summary>The output paths the dialog's controls show: the checked locations and the custom folders.</summary>
    private string OutputPathsChosen() => string.Join("|", radioButtonOutputPathPrintProject.Checked,
        radioButtonOutputPathPrintDocuments.Checked, radioButtonOutputPathPrintCustom.Checked, textBoxOutputPathPrintCustom.Text,
        radioButtonOutputPathDtrProject.Checked, radioButtonOutputPathDtrDocuments.Checked, radioButtonOutputPathDtrCustom.Checked,
        textBoxOutputPathDtrCustom.Text);

    private void SaveAdvancedOptions()
    {
        //Projekteinstellungen 
        _projectConfig.HideVarZZControls = checkBoxHideVarZZControls.Checked;
        // These are program-wide flags, while HideVarZZControls above belongs to the project.
        _prgConfig.EnableEditStandardLb = checkBoxEditStandardLbs.Checked;
        _prgConfig.EnableEditStandardPos = checkBoxEditStandardPositions.Checked;
        _prgConfig.NewPosDefaultProjektpos = checkBoxNewPosDefaultProjektpos.Checked;
        _prgConfig.NewPosSuggestsEinheit = checkBoxSuggestEinheit.Checked;
        // If no radio button is checked, the previous override mode is kept.
        if (radioButtonOverrideZPosDisabled.Checked)
            _prgConfig.A2063PositionOverriding = A2063PosOverride.Deactivated;
        else if (radioButtonOverrideZPosEnabled.Checked)
            _prgConfig.A2063PositionOverriding = A2063PosOverride.Enabled;
        else if (radioButtonOverrideZPosAlways.Checked)
            _prgConfig.A2063PositionOverriding = A2063PosOverride.Always;
        _prgConfig.AllowFreeStructure = checkBoxAllowFreeStructure.Checked;
        _prgConfig.DisableInsertSelectedPositionsQuestionDialog =
            checkBoxDisableInsertSelectedPositionQuestionDialog.Checked;
        _prgConfig.LockPreisspiegelLvDatenImport = checkBoxLockLvDatenInAngebotsprüfung.Checked;
        _prgConfig.SaveTexteInOldFormat = checkBoxSaveOldFormatLb.Checked;
        _prgConfig.SaveProjectsInOldFormat = checkBoxSaveOldFormatProject.Checked;
        _prgConfig.SavePreistabellenInOldFormat = checkBoxSaveOldPriceTables.Checked;
        _prgConfig.AlwaysUseOldAbre = checkBoxPreferOldAbre.Checked;
        _prgConfig.DisableBackgroundImagesFormMain = checkBoxDisabelBackgroundImages.Checked;
        //Programmoptionen
        _sysConfig.UseLocalHelp = checkBoxLocalHelp.Checked;
        _prgConfig.UseClosedXmlApi = checkBoxClosedXmlApi.Checked;
        _sysConfig.GaebVersion = checkBoxGaebVersion.Checked;
        _prgConfig.AllowTranslations = checkBoxAllowTranslations.Checked;
        _prgConfig.EnableProjectArchive = checkBoxProjectsArchiveable.Checked;
        //Projektoptionen
        // A project that follows the program's output paths (the dialog shows those) keeps
        // following them while they are left as shown; a change here makes them the project's own.
        if (_projectConfig.OutputPathsDefinedInProjectConfig || OutputPathsChosen() != _shownOutputPaths)
        {
            // Once set, the project no longer follows later changes to the program defaults;
            // nothing in this method sets the flag back to false.
            _projectConfig.OutputPathsDefinedInProjectConfig = true;
            if (radioButtonOutputPathPrintProject.Checked)
                _projectConfig.StandardPrintOutputLocation = PrintEnums.StandardOutputPath.ProjectFolder;
            else if (radioButtonOutputPathPrintDocuments.Checked)
                _projectConfig.StandardPrintOutputLocation = PrintEnums.StandardOutputPath.Dokumente;
            else if (radioButtonOutputPathPrintCustom.Checked)
                _projectConfig.StandardPrintOutputLocation = PrintEnums.StandardOutputPath.Custom;
            // Both custom path texts are stored whichever radio button is chosen, so a custom
            // folder typed earlier survives a switch to another location.
            _projectConfig.CustomPrintOutputPath = textBoxOutputPathPrintCustom.Text;
            if (radioButtonOutputPathDtrProject.Checked)
                _projectConfig.StandardDtrOutputLocation = PrintEnums.StandardOutputPath.ProjectFolder;
            else if (radioButtonOutputPathDtrDocuments.Checked)
                _projectConfig.StandardDtrOutputLocation = PrintEnums.StandardOutputPath.Dokumente;
            else if (radioButtonOutputPathDtrCustom.Checked)
                _projectConfig.StandardDtrOutputLocation = PrintEnums.StandardOutputPath.Custom;
            _projectConfig.CustomDtrOutputPath = textBoxOutputPathDtrCustom.Text;
        }
        _prgConfig.ShowEnterpriseConfig = checkBoxShowEnterpriseConfig.Checked;
        // Anbieterinformation
        abcControl.SaveControl(out _projectConfig.DpSpiegelSonderauswertung.AbcAValue,
            out _projectConfig.DpSpiegelSonderauswertung.AbcBValue);
        //Ordnungszahlen Formatierung
        _prgConfig.PosNumberFormatting.DotAfterSuper2 = checkBoxDotAfterSuper2.Checked;
        _prgConfig.PosNumberFormatting.DotAfterSuper1 = checkBoxDotAfterSuper1.Checked;
        _prgConfig.PosNumberFormatting.DotAfterSub1 = checkBoxDotAfterSub1.Checked;
        _prgConfig.PosNumberFormatting.DotAfterSub2 = checkBoxDotAfterSub2.Checked;
        _projectConfig.DpPosSpiegel.CalculatePosWise = checkBoxNachlassPositionsweise.Checked;
        //Abrechnung
        _prgConfig.EnableEditSollMengenHauptauftrag = checkBoxAbrechnungSollMengenHauptauftragEditierbar.Checked;
        // The comparison must run before the assignment on the next line, or both sides would
        // always be equal and the main grid would not be flagged for an update.
        _mainFormNeedsUpdate |= _prgConfig.EnableEditAbrePreise != checkBoxAbrechnungPreiseEnableEdit.Checked;
        _prgConfig.EnableEditAbrePreise = checkBoxAbrechnungPreiseEnableEdit.Checked;
        _prgConfig.EnableDeleteAbrePositions = checkBoxEnableDeleteAbrePositions.Checked;
        _prgConfig.EnableEditClosedAz = checkBoxEnableEditClosedAz.Checked;
    }

    protected override void ApplyCustomDpiLayout()
    {
        // DPI changes reuse the same deferred tab layout as resizing.
        QueueTabLayout();
    }

    protected override void OnResizeEnd(EventArgs e)
    {
        base.OnResizeEnd(e);
        // Layout is queued only when resizing ends, not for each intermediate size.
        QueueTabLayout();
    }

    private void QueueTabLayout()
    {
        // Drops the request if a pass is already queued or running, or if the window has no live
        // handle, since BeginInvoke needs a created handle.
        if (_tabLayoutPending || _adjustingTabLayout || !IsHandleCreated || IsDisposed || Disposing)
        {
            return;
        }

        _tabLayoutPending = true;
        BeginInvoke((MethodInvoker)(() =>
        {
            // Cleared first, so a later request can queue again even when the checks below end
            // this pass early.
            _tabLayoutPending = false;
            // Without a captured DPI baseline the pass is dropped, not retried; a later resize,
            // tab change or DPI event queues a new one.
            if (IsDisposed || Disposing || !DpiLayout.LayoutBaselineCaptured)
            {
                return;
            }

            // While this flag is set, layout events raised by the calls below cannot queue another
            // pass; finally resets it even if a step throws.
            _adjustingTabLayout = true;
            try
            {
                // Path tab and file buttons are normalized before the selected tab's DPI layout,
                // and the fit check runs last, after both PerformLayout calls.
                NormalizePathTabLayout();
                NormalizeOpenFileButtons();
                ApplySelectedTabDpiLayout(tabControl);
                tabControl.PerformLayout();
                tabControl.SelectedTab?.PerformLayout();
                EnsureTabContentFits();
            }
            finally
            {
                _adjustingTabLayout = false;
            }
        }));
    }

    #region windowevents
    private void FormAdvancedOptions_Load(object sender, EventArgs e)
    {
        // Both config file dialogs start in the templates folder; the load and save handlers later
        // replace the filter for the all-config case.
        saveFileDialogConfig.InitialDirectory = _sysConfig.PathTemplates;
        openFileDialogConfig.InitialDirectory = _sysConfig.PathTemplates;
        openFileDialogConfig.Filter = AVAUI.Properties.Resources.FormAdvancedOptions_FilterProjectConfig;
        //Bauabzug
        eurobauLoginControl.Visible =
            Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Boq)
            || Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Kalkulation)
            || Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Kostenkontrolle);
        // Controls are filled and normalized synchronously once; the queued pass then repeats the
        // normalization after DPI layout can be applied.
        SetForm();
        RegisterOpenFileButtons();
        NormalizePathTabLayout();
        NormalizeOpenFileButtons();
        QueueTabLayout();
    }

    private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
    {
        // ApplySelectedTabDpiLayout works only on the selected tab, so every tab change needs a
        // new pass.
        QueueTabLayout();
    }

    private void FormAdvancedOptions_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Only an unconfirmed close with changes asks the user. If "Yes" runs the OK handler and
        // saving fails or is cancelled there, closing is cancelled, so the edits stay open.
        if (DialogResult != DialogResult.OK && IsDirty)
        {
            // "No" falls through and lets the form close, discarding the edits.
            var res = AvaMessageBox.Show(AVAUI.Properties.Resources.DefaultQSaveChanges, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
            if (res == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }

            if (res == DialogResult.Yes)
            {
                // PerformClick runs buttonOK_Click, which sets DialogResult.OK only after saving
                // and committing succeed.
                buttonOK.PerformClick();
                e.Cancel = DialogResult != DialogResult.OK;
            }
        }
    }

    #endregion

    #region programoptionenevents

    private void checkBoxForm_CheckedChanged(object sender, EventArgs e)
    {
    }


    #endregion

    #region projektoptionenevents

    private void checkBoxHideVarZZControls_CheckedChanged(object sender, EventArgs e)
    {
        // Written to the project config at once, not only on OK, so UpdateVarZzColumnOption reads
        // the new value.
        _projectConfig.HideVarZZControls = checkBoxHideVarZZControls.Checked;
        UpdateVarZzColumnOption();
    }

    private void UpdateVarZzColumnOption()
    {
        // Uses the same rule as SaveViewOptions, so a disabled checkbox is also skipped when
        // saving.
        var disabled = VarZzUiVisibility.IsHidden(_projectConfig, _canHideVarZzControls, _selectedMode);
        checkBoxZzVar.Enabled = !disabled;
        // An empty string clears the tooltip once the column may be shown again; without a tooltip
        // instance nothing is set.
        _varZzToolTip?.SetToolTip(checkBoxZzVar, disabled ? VarZzText("VarZZColumnHidden") : "");
    }


    #endregion

    #region Angebotsprüfungevents
    #endregion

    #region Anbieterinformationevents

    #endregion

    #region sonstigeoptionenevents

    private void buttonOK_Click(object sender, EventArgs e)
    {
        // On failure the dialog stays open and no config is committed.
        if (!SaveAllOptions())
        {
            FormUtils.ShowMessageBoxWarning(AVAUI.Properties.Resources.FixErrorsInOrderToContinue);
            return;
        }

        // Taken from the dialog's objects against Dc's live configs, so each flag reflects what
        // this dialog changed.
        var dgvSpiegelVisibilityChanged = !_prgConfig.ColumnShownSpiegelGridIsEqual(Dc.ConfigPrg);
        var nfpChanged = NumberFormatsChanged;
        // The |= keeps a flag already set by SaveAdvancedOptions for the Abrechnung price setting.
        _mainFormNeedsUpdate |= _projectConfig.HideVarZZControls != Dc.Config.HideVarZZControls;

        var renderingModeChanged = false;
        // Number formats, general UI settings or LB browser columns all require the LP selection
        // grid to refresh.
        if (nfpChanged || !_prgConfig.UiP.IsEqual(Dc.ConfigPrg.UiP) ||
            !_prgConfig.ColumnShownLbBrowserIsEqual(Dc.ConfigPrg))
            _lpAuswahlNeedsUpdate = true;
        if (nfpChanged || !_prgConfig.UiP.IsEqual(Dc.ConfigPrg.UiP) || !_prgConfig.ColumnShownMainIsEqual(Dc.ConfigPrg))
            _mainFormNeedsUpdate = true;

        // These settings only take effect after a restart; Cancel returns before committing and
        // leaves the dialog open.
        if (_prgConfig.DisableBackgroundImagesFormMain != Dc.ConfigPrg.DisableBackgroundImagesFormMain ||
            _sysConfig.GaebVersion != Dc.ConfigSys.GaebVersion ||
            !_prgConfig.UiP.IsEqual(Dc.ConfigPrg.UiP) || !_prgConfig.UiTbFormat.IsEqual(Dc.ConfigPrg.UiTbFormat))
        {
            var res = AvaMessageBox.Show(
                AVAUI.Properties.Resources.FormAdvancedOptions_QSettingsRequireRestart,
                ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (res == DialogResult.Cancel) return;
        }

        if (avaPathSettings.IsDirty)
        {
            // Changed paths need a restart; answering No returns and commits nothing.
            var dialogResult = AvaMessageBox.Show(AVAUI.Properties.Resources.FormAdvancedOptions_QChangePathSettingsAndRestart,
                ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.No)
                return;
            // Marks that a restart has to be requested after the commit.
            renderingModeChanged = true;
        }

        // If committing fails, no update events are raised and the dialog stays open.
        if (!CommitChanges())
            return;

        if (renderingModeChanged)
            LeaveApplication?.Invoke(this, new LeaveApplicationEventArgs(ProgramCloseMode.RestartProgram, true));

        if (dgvSpiegelVisibilityChanged)
            DataGridSpiegelVisibilityChanged?.Invoke(this, new EventArgs());
        if (_lpAuswahlNeedsUpdate)
            UpdateDataGridLpAuswahl?.Invoke(this, new EventArgs());
        if (_mainFormNeedsUpdate)
            UpdateDataGridMain?.Invoke(this, new EventArgs());

        // Set before Close, so FormClosing sees OK and does not prompt again.
        DialogResult = DialogResult.OK;
        Close();
    }

    private void buttonSaveConfigAll_Click(object sender, EventArgs e)
    {
        // The save dialog's filter is set for the all-config case before any validation.
        saveFileDialogConfig.Filter = AVAUI.Properties.Resources.FormAdvancedOptions_FilterAllConfigSave;
        if (!SaveAllOptions())
        {
            // Errors are recorded on _ae and no file dialog is shown.
            _ae.OnError("Einstellungen speichern", ErrorType.Error, AVAUI.Properties.Resources.FixErrorsInOrderToContinue);
        }
        else
        {
            // Cancelling the file dialog returns here and skips the text box refresh.
            if (saveFileDialogConfig.ShowDialog() != DialogResult.OK) return;
            // The project config is written before the program config.
            SaveProjectConfig();
            SaveProgramConfig();
        }
        SetConfigTextBox();
    }

    /// <summary>
    ///     Lädt eine Konfiguration aus einer Datei
    /// </summary>
    private void buttonLoadConfigAll_Click(object sender, EventArgs e)
    {
        // The chosen file name is used only as a base: either config part is loaded only when a
        // file with that base name and its extension exists.
        openFileDialogConfig.Filter = AVAUI.Properties.Resources.FormAdvancedOptions_FilterAllConfig;
        if (openFileDialogConfig.ShowDialog() == DialogResult.OK)
        {
            try
            {
                // Choosing, for example, X.cpm loads X.cpt as well if it exists next to it; a
                // missing partner file is skipped without an error.
                if (File.Exists(Path.ChangeExtension(openFileDialogConfig.FileName, ".cpt")))
                    LoadProjectConfig();
                if (File.Exists(Path.ChangeExtension(openFileDialogConfig.FileName, ".cpm")))
                    LoadProgramConfig();
            }
            catch (Exception ex)
            {
                // An exception from either load is recorded as fatal against the chosen file, and
                // a failure in the project part skips the program part.
                _ae.OnErrorFile(openFileDialogConfig.FileName, ErrorType.Fatal, ex.Message);
            }

            // The form is refreshed only when _ae reports success; the report or error message is
            // shown in both cases.
            if (_ae.IsSuccessful(false)) RefreshForm();
            AvaError.ShowReportConfirmationOrError(Dc, AVAUI.Properties.Resources.FormAdvancedOptions_ConfigurationLoadedSuccessfully,
                AVAUI.Properties.Resources.FormAdvancedOptions_ConfigurationLoadingFailed, _ae, true);
        }

        SetConfigTextBox();
    }

    private void buttonSchriftartenAusdruck_Click(object sender, EventArgs e)
    {
        // The print options dialog receives the same config objects, so its edits go into this
        // dialog's configuration; its result is not checked.
        var f = new FormAdvancedOptionsPrint(Dc, _projectConfig, _prgConfig);
        f.ShowDialog();
    }

    private void SetConfigTextBox()
    {
        // Names that differ only in case count as one, so "Büro" and "büro" show "Büro"; "A" and
        // "B" show "A, B", and a missing name shows as "Standard".
        textBoxConfigAll.Text = _prgConfig.DisplayName.Equals(_projectConfig.DisplayName, StringComparison.OrdinalIgnoreCase)
            ? _prgConfig.DisplayName
            : (string.IsNullOrEmpty(_prgConfig.DisplayName) ? "Standard" : _prgConfig.DisplayName) + ", " +
              (string.IsNullOrEmpty(_projectConfig.DisplayName) ? "Standard" : _projectConfig.DisplayName);
    }

    private void buttonDefaultValuesAll_Click(object sender, EventArgs e)
    {
        // Only this dialog's references are replaced with fresh default objects; RefreshForm then
        // shows those defaults in every control.
        _prgConfig = new ProgramConfig();
        _projectConfig = new ProjectConfig();
        RefreshForm();
        FormUtils.ShowMessageBoxInformation(AVAUI.Properties.Resources.FormAdvancedOptions_ResetedProjectandProgramToFactorySettings);
    }

    private void preisIndexControl_PreisIndexChanged(object sender, EventArgs e)
    {
        // Price indexes are written to the project config as soon as they change, not when saving.
        _projectConfig.PreisIndexes = preisIndexControl.Value;
    }

    private void checkBoxRoundMengen_CheckedChanged(object sender, EventArgs e)
    {
        // The rounding options can only be edited while rounding is switched on.
        groupBoxRoundMengen.Enabled = checkBoxRoundMengen.Checked;
    }

    private void trackBarRoundTeilwert_ValueChanged(object sender, EventArgs e)
    {
        // The multiplier is ten to the power of the slider position, for example position 2 gives
        // 100 and position 0 gives 1.
        textBoxRoundMultiplier.DecimalValue = (decimal)Math.Pow(10, trackBarRoundTeilwert.Value);
    }


    private void buttonContactDb_Click(object sender, EventArgs e)
    {
        // A null result, for example when no file is picked, keeps the previous path.
        textBoxContactDb.Text = ContactManager.OpenContactDbFile(Dc.ConfigSys.PathCompanies)
                                ?? textBoxContactDb.Text;
    }
    #endregion
}
