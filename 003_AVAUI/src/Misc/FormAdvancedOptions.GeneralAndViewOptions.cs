/*
 * Backs the general and view pages of the advanced options dialog and moves settings between the
 * controls, working copies and the live data context. LoadGeneralOptions and LoadViewOptions copy
 * values from the working copies _projectConfig and _prgConfig into the controls. SaveAllOptions
 * writes the controls back into those copies, but only while the error provider holds no errors.
 * CommitChanges then compares the copies with Dc's current configuration, installs them in Dc and
 * raises events only for the areas that differ. The profile save and load methods write or read
 * the working copies as files with fixed extensions, and EnsureTabContentFits grows the form so
 * the selected tab's content fits.
 */
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Internal;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AVALibrary;
using AVAUI.Properties;

namespace AVAUI.Misc
{
    public partial class FormAdvancedOptions : AvaForm
    {
        /// <summary>
        /// Only the selected tab is measured. The form grows by the amount the content exceeds the
        /// page's client area, clamped at zero, so it never shrinks: a 600x500 minimum, 10x10
        /// padding and a 580x480 client area give a growth of 30 by 30.
        /// </summary>
        private void EnsureTabContentFits()
        {
            // AutoScroll is enabled on all three pages so that content the form cannot grow to fit
            // within the working area can still be reached by scrolling.
            tabPageView.AutoScroll = true;
            tabPageAdvanced.AutoScroll = true;
            tabPagePaths.AutoScroll = true;

            if (tabControl.SelectedTab == tabPageView)
            {
                // The value returned by FitNumberDisplayEditors is added to the table's measured
                // visible height. It is called before the size is built so its adjustment is
                // included.
                int adjustment = FitNumberDisplayEditors();
                var minSize = new Size(
                    DpiLayout.GetControlBaselineWidth(tableLayoutPanel3),
                    DpiLayout.GetTableLayoutVisibleBaselineHeight(tableLayoutPanel3) + adjustment);
                // Top docking lets the panel keep the height set here instead of being stretched
                // or squeezed to the page, as Fill would do, so the page scrolls rather than
                // clipping rows.
                tableLayoutPanel3.Dock = DockStyle.Top;
                tableLayoutPanel3.MinimumSize = minSize;
                tableLayoutPanel3.Height = minSize.Height;
                // Padding.Size holds the summed horizontal and vertical padding, so the scroll
                // range also covers the page's padding on both sides.
                tabPageView.AutoScrollMinSize = minSize + tabPageView.Padding.Size;
                GrowFormWithinWorkingArea(
                    Math.Max(0, tabPageView.AutoScrollMinSize.Width - tabPageView.ClientSize.Width),
                    Math.Max(0, tabPageView.AutoScrollMinSize.Height - tabPageView.ClientSize.Height));
            }
            else if (tabControl.SelectedTab == tabPageAdvanced)
            {
                // Same steps as the View tab, but without an extra height adjustment.
                var minSize = new Size(
                    DpiLayout.GetControlBaselineWidth(tableLayoutPanelAdvanced),
                    DpiLayout.GetTableLayoutVisibleBaselineHeight(tableLayoutPanelAdvanced));
                tableLayoutPanelAdvanced.Dock = DockStyle.Top;
                tableLayoutPanelAdvanced.MinimumSize = minSize;
                tableLayoutPanelAdvanced.Height = minSize.Height;
                tabPageAdvanced.AutoScrollMinSize = minSize + tabPageAdvanced.Padding.Size;
                GrowFormWithinWorkingArea(
                    Math.Max(0, tabPageAdvanced.AutoScrollMinSize.Width
                        - tabPageAdvanced.ClientSize.Width),
                    Math.Max(0, tabPageAdvanced.AutoScrollMinSize.Height
                        - tabPageAdvanced.ClientSize.Height));
            }
            else if (tabControl.SelectedTab == tabPagePaths)
            {
                // Vertical: standard shrink/restore the same as all
                EnsureControlContentFits(tableLayoutPanel1, fitWidth: false);

                // Horizontal: measure the panel's width at its minimum height so it is unaffected by
                // the wrapping that occurs when the parent TableLayoutPanel clamps the panel height.
                // This gives the true one-row width of the button bar, and Math.Max(0, ...) means the
                // form only grows and never shrinks horizontally.
                EnsurePathTabWidthFits();
            }
        }

        /// <summary>
        /// Measures the true content width of <see cref="avaPathSettings"/> using an arbitrarily large
        /// height constraint, so the parent TableLayoutPanel's height clamping cannot cause FlowLayoutPanel
        /// to wrap into two rows and report a shorter-but-taller content width. Grows the form only when
        /// the measured width exceeds the currently available panel width; never shrinks it.
        /// </summary>
        private void EnsurePathTabWidthFits()
        {
            // Worked case: a natural width of 900 with 820 available grows the form by 80; a
            // natural width of 700 gives a delta of 0 and leaves the form unchanged.
            int naturalWidth = avaPathSettings.GetPreferredSize(
                new Size(int.MaxValue, avaPathSettings.Height)).Width;
            int availableWidth = tableLayoutPanel1.ClientSize.Width;
            int widthDelta = Math.Max(0, naturalWidth - availableWidth);
            GrowFormWithinWorkingArea(widthDelta, 0); // Never shrink.
        }

        /// <summary>
        /// Both update flags are set before SetForm reloads the dialog, so any refresh is recorded
        /// as needing an update of the main form and of the LP selection.
        /// </summary>
        private void RefreshForm()
        {
            _mainFormNeedsUpdate = true;
            _lpAuswahlNeedsUpdate = true;
            SetForm();
        }

        private bool SaveAllOptions()
        {
            // Any entry in the error provider means a control holds invalid input. Nothing is
            // saved then, and false leaves both working copies untouched.
            if (avaErrorProvider.Count > 0)
            {
                return false;
            }

            // These four calls write only into the working copies; Dc itself is changed later by
            // CommitChanges. Errors they collect in _ae are reported once, afterwards.
            SaveGeneralOptions();
            SaveViewOptions();
            SaveAdvancedOptions();
            SavePathSettings();
            AvaError.ShowReportWhenError(Dc, Resources.FormAdvancedOptions_TitleConfigurationEditing, _ae, true);
            return true;
        }

        private bool CommitChanges()
        {
            // Ask the user about modifying the Leistungsverzeichnis when this restriction is changed
            if (!ExternalFormCalls.PerformPreisanteilRestriction(Dc, ref Dc.Config.Preisanteile, PreisanteileChanged)) {
                // When the restriction step declines, the commit stops before any configuration is
                // replaced, so Dc keeps its previous state.
                return false;
            }

            // Every change flag compares a working copy with Dc's live configuration. They must
            // all be taken before the assignments below replace Dc's configuration. Price indexes
            // are compared through MD5 keys of both collections rather than element by element.
            bool indexChanged = Md5Hasher.GenerateKey( _projectConfig.PreisIndexes)
                != Md5Hasher.GenerateKey(Dc.Config.PreisIndexes);
            bool autoSaveChanged = _prgConfig.AutoSaveMin != Dc.ConfigPrg.AutoSaveMin;
            bool mroChanged = !_projectConfig.Mro.IsEqual(Dc.Config.Mro);
            // Both the position number formatting and the unit superscript setting affect the main
            // grid display, so either change counts as a UI change.
            bool uiChanged = !Dc.ConfigPrg.PosNumberFormatting.IsEqual(_prgConfig.PosNumberFormatting)
                             || Dc.ConfigPrg.EhAntiSuperscript != _prgConfig.EhAntiSuperscript;
            bool importedFilesChanged = !_importedPreisDateien.IsEqual(Dc.Prt.GetImportedPreisdateien());
            bool contactsChanged = _projectConfig.ContactDbFile != Dc.Config.ContactDbFile;

            // The capture is handed all open forms together with the old and new UiP settings
            // before the configuration is swapped. The returned action runs only after the new
            // program configuration and the globals are in place.
            Action numberBackup = NumberFormatsChanged
                ? NumberDisplayRefresh.Capture(Application.OpenForms.Cast<Control>(), Dc.ConfigPrg.UiP, _prgConfig.UiP)
                : null;

            // From here on, Dc.Config is the _projectConfig object itself, so later writes to
            // Dc.Config, such as the table names below, land in the working copy as well.
            Dc.Config = _projectConfig;
            Dc.ConfigSys = _sysConfig;

            Dc.ConfigPrg = _prgConfig;
            // UpdateVarZzVisibility and InitGlobals run after ConfigPrg is replaced so that they
            // read the new program settings.
            Dc.UpdateVarZzVisibility();
            Globals.InitGlobals(Dc.ConfigPrg);

            numberBackup?.Invoke();

            // The autosave event is raised only when it has a subscriber and the autosave minutes
            // actually differ.
            if (AutoSaveSpanChanged != null && autoSaveChanged)
            {
                AutoSaveSpanChanged(this, EventArgs.Empty);
            }

            // The selected tables are compared by reference with the tables Dc.Prt currently
            // holds. On a change the event carries the new table, and its name is stored as last
            // selected, or "" when no table is chosen.
            if (UpdatePreistabelle != null && !ReferenceEquals(priceTableSelectorEst.Value, Dc.Prt.SelectedPreistabelleEst))
            {
                UpdatePreistabelle(this, new EventArgsTyped<Preistabelle>(priceTableSelectorEst.Value));
                Dc.Config.LastSelectedSchaetzpreistabelle = priceTableSelectorEst.Value?.Name ?? "";
            }

            if (UpdatePreistabelle != null && !ReferenceEquals(priceTableSelectorCalc.Value, Dc.Prt.SelectedPreistabelleCalc))
            {
                UpdatePreistabelle(this, new EventArgsTyped<Preistabelle>(priceTableSelectorCalc.Value));
                Dc.Config.LastSelectedKalkPreistabelle = priceTableSelectorCalc.Value?.Name ?? "";
            }

            if (UpdatePreisIndex != null && indexChanged)
            {
                UpdatePreisIndex(this, EventArgs.Empty);
            }

            // This check must come before the grid refresh below: a rounding change also sets
            // uiChanged, so the main grid is redrawn even when no formatting changed.
            if (mroChanged && RoundingChanged != null)
            {
                RoundingChanged(this, EventArgs.Empty);
                uiChanged = true;
            }
            if (uiChanged && UpdateDataGridMain != null)
            {
                UpdateDataGridMain(this, EventArgs.Empty);
            }
            // importedFilesChanged was computed from _importedPreisDateien against Dc.Prt's list
            // before the swap, so Dc.Prt is updated only when the two differ.
            if (importedFilesChanged)
            {
                Dc.Prt.UpdateImportedFiles(_importedPreisDateien);
            }
            if (contactsChanged)
            {
                // LoadContacts runs on a worker task, but this call blocks for at most
                // VersionSpecific.SyncTimeOutMs. If loading takes longer, the method returns true
                // while loading continues. An exception thrown within that time surfaces here as
                // an AggregateException.
                Task.Run(() => Dc.ContactMgr.LoadContacts(_projectConfig.ContactDbFile)).Wait(VersionSpecific.SyncTimeOutMs);
            }

            return true;
        }

        /// <summary>
        /// Each control is enabled only when the matching Est, Calc or Comparison module is owned.
        /// The controls are disabled, not hidden.
        /// </summary>
        private void ApplyLicenceRestrictions()
        {
            groupBoxKos.Enabled = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Est);
            groupBoxAngebot.Enabled = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Calc);
            groupBoxPreisspiegel.Enabled = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Comparison);

            groupBoxAnsichtPreisspiegelBieterliste.Enabled = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Comparison);

            // The chained assignment gives all three checkboxes the result of a single ownership
            // check.
            checkBoxPreisanteile.Enabled =
                checkBoxEinheitspreis.Enabled =
                    checkBoxPositionspreis.Enabled = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Calc);

            checkBoxMittelpreis.Enabled =
                checkBoxPositionspreisKs.Enabled =
                    checkBoxPreisStreuung.Enabled =
                        checkBoxMindestpreis.Enabled = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Est);

            checkBoxPreisanteileLb.Enabled =
                checkBoxEinheitspreisLb.Enabled = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Calc);

            checkBoxSchaetzpreisPreisanteileLb.Enabled =
                checkBoxMittelpreisLb.Enabled =
                    checkBoxPreisstreuungLb.Enabled =
                        checkBoxMindestpreisLb.Enabled = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Est);
        }

        /// <summary>
        /// Searches recursively: each CheckBox gets the handler, and any other control with
        /// children is descended into, while a CheckBox's own children are not searched. Calling it
        /// twice on the same tree attaches the handler twice, so it then fires twice per change.
        /// </summary>
        private void AddCheckboxHandlerToAllControls(Control ctrl)
        {
            foreach (Control c in ctrl.Controls)
            {
                if (c is CheckBox box)
                {
                    box.CheckedChanged += checkBoxForm_CheckedChanged;
                }
                else if (c.Controls.Count > 0)
                {
                    AddCheckboxHandlerToAllControls(c);
                }
            }
        }

        private void LoadGeneralOptions()
        {
            // Fills the general page from the working copies, not from Dc, so options edited
            // before a commit are shown.
            SetConfigTextBox();

            priceTableSelectorCalc.InitControl(Dc, Preistabelle.Type.KalkuliertePreise, Dc.Prt.SelectedPreistabelleCalc);
            Dc.AccessControl.GetLicenseCount(ProgramModule.Calc);
            priceTableSelectorEst.InitControl(Dc, Preistabelle.Type.Schaetzpreise, Dc.Prt.SelectedPreistabelleEst);

            preisIndexControl.InitPreisIndexEingabe(_projectConfig.PreisanteilNames, _projectConfig.PreisIndexes, _projectConfig.Preisanteile);

            if (Dc.AccessControl.GetLicenseCount(ProgramModule.Est) > 0)
            {
                // The price index event is subscribed only when at least one Est licence exists.
                preisIndexControl.PreisIndexChanged += preisIndexControl_PreisIndexChanged;
            }

            // Clearing first keeps repeated loads from adding duplicate entries.
            comboBoxValidate.Items.Clear();
            var resources = new ComponentResourceManager(typeof(FormAdvancedOptions));
            // Enum.GetValues yields an aliased value once per name, so Distinct keeps one entry
            // per value. First throws an InvalidOperationException if none of a value's names has
            // a resource text.
            foreach (int item in Enum.GetValues(typeof(ValidatorType)).Cast<int>().Distinct())
            {
                // Items are added in enum order, so SelectedIndex equals the ValidatorType value;
                // the cast below and the one in SaveGeneralOptions depend on that order. A value
                // has several names; the one with a text in the resources is shown.
                comboBoxValidate.Items.Add(Enum.GetNames(typeof(ValidatorType))
                    .Where(name => (int)Enum.Parse(typeof(ValidatorType), name) == item)
                    .Select(name => resources.GetString("Validator." + name)).First(text => text != null));
            }

            // This relies on the index mapping above. A stored Validator value beyond the item
            // count makes the ComboBox throw an ArgumentOutOfRangeException.
            comboBoxValidate.SelectedIndex = (int)_projectConfig.Validator;
            // The maximum is set before any value is assigned, so the clamp two lines below
            // already uses 100 as its upper bound.
            numericUpDownLastProjects.Maximum = 100;
            // The values are clamped because NumericUpDown throws on a value outside
            // Minimum..Maximum. For example, a stored RecentProjectCount of 150 is shown as 100.
            numericUpDownAutosave.Value = Math.Clamp(_prgConfig.AutoSaveMin, (int)numericUpDownAutosave.Minimum, (int)numericUpDownAutosave.Maximum);
            numericUpDownLastProjects.Value = Math.Clamp(_prgConfig.RecentProjectCount, (int)numericUpDownLastProjects.Minimum, (int)numericUpDownLastProjects.Maximum);
            checkBoxRoundMengen.Checked = _projectConfig.Mro.EnableRound;
            textBoxRoundAufschlag.DecimalValue = _projectConfig.Mro.RoundAufschlag;
            // A zero or negative multiplier falls back to the default of a fresh
            // SettingsMengenRounding.
            decimal multiplierValue = _projectConfig.Mro.RoundMultiplier;
            if (multiplierValue <= 0.0M)
            {
                multiplierValue = new SettingsMengenRounding().RoundMultiplier;
            }

            // The track bar position is the decimal exponent of the multiplier, truncated toward
            // zero and then clamped to the bar's range. For example, 0.01 gives -2, and 0.05
            // (log10 of about -1.30) gives -1.
            trackBarRoundTeilwert.Value = Math.Clamp((int)Math.Log10((double)multiplierValue), trackBarRoundTeilwert.Minimum, trackBarRoundTeilwert.Maximum);
            // The handler is called directly because ValueChanged does not fire when the value
            // assigned equals the current one, and the dependent display must still be updated.
            trackBarRoundTeilwert_ValueChanged(trackBarRoundTeilwert, EventArgs.Empty);
            checkBoxRoundUp.Checked = _projectConfig.Mro.RoundAlwaysUp;
            checkBoxRoundStk.Checked = _projectConfig.Mro.AllowRoundOfStk;
            checkBoxRoundVe.Checked = _projectConfig.Mro.AllowRoundOfVe;
            textBoxContactDb.Text = _projectConfig.ContactDbFile;

            eurobauLoginControl.SetControl(Dc, _prgConfig);
        }

        private void SaveGeneralOptions()
        {
            // With no selection (index -1), the validator keeps its previous value.
            if (comboBoxValidate.SelectedIndex >= 0)
            {
                _projectConfig.Validator = (ValidatorType)comboBoxValidate.SelectedIndex;
            }

            _prgConfig.AutoSaveMin = (int)numericUpDownAutosave.Value;
            _prgConfig.RecentProjectCount = (int)numericUpDownLastProjects.Value;
            _projectConfig.PreisIndexes = preisIndexControl.Value;
            _projectConfig.Mro.EnableRound = checkBoxRoundMengen.Checked;
            _projectConfig.Mro.RoundMultiplier = textBoxRoundMultiplier.DecimalValue;
            _projectConfig.Mro.RoundAufschlag = textBoxRoundAufschlag.DecimalValue;
            _projectConfig.Mro.RoundAlwaysUp = checkBoxRoundUp.Checked;
            _projectConfig.Mro.AllowRoundOfStk = checkBoxRoundStk.Checked;
            _projectConfig.Mro.AllowRoundOfVe = checkBoxRoundVe.Checked;
            // ChangeExtension forces the .cbd extension: "kontakte.txt" and "kontakte" both become
            // "kontakte.cbd", while an empty box stays empty.
            _projectConfig.ContactDbFile = Path.ChangeExtension(textBoxContactDb.Text, ".cbd");

            eurobauLoginControl.SaveControl(_prgConfig);
        }

        private void SaveProgramConfig()
        {
            // The profile's display name is taken from the chosen file name without its extension.
            _prgConfig.DisplayName = Path.GetFileNameWithoutExtension(saveFileDialogConfig.FileName);
            Dc.ConfigPrg = _prgConfig;
            FileSaver fileSaver = new FileSaver(Dc, _ae);
            // The live program configuration is written to its standard location first. Only when
            // that succeeds is the written file copied to the chosen path with the .cpm extension.
            fileSaver.WritePrgConfig();

            if (_ae.IsSuccessful(false))
            {
                FileHandler.CopyFile(Path.Combine(ConfigLoadHandler.GetConfigPath(), ProductConfig.Instance.ProgramCfgFileName), Path.ChangeExtension(saveFileDialogConfig.FileName, ".cpm"), _ae);
            }
        }

        private void SaveProjectConfig()
        {
            // The display name is taken from the chosen file, and the working copy becomes live
            // before a new ProjectConfig is built from it.
            _projectConfig.DisplayName = Path.GetFileNameWithoutExtension(saveFileDialogConfig.FileName);
            Dc.Config = _projectConfig;
            ProjectConfig projectConfig = new ProjectConfig(Dc.Config);
            // ResetAllKopfzeile is called on the new ProjectConfig, not on Dc.Config, and only
            // that new object is written, always with the .cpt extension.
            projectConfig.ResetAllKopfzeile();
            string filePathAndName = Path.ChangeExtension(saveFileDialogConfig.FileName, ".cpt");
            FileSaver.WriteProjectConfig(filePathAndName, projectConfig, _ae);
            // Only after a successful write and a Yes answer is the profile copied into
            // Globals.PathLocal under the standard project configuration file name.
            if (_ae.IsSuccessful(false) && DialogResult.Yes == AvaMessageBox.Show(Resources.FormAdvancedOptions_QUseThisProfileAsStandard, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo))
            {
                FileHandler.CopyFile(filePathAndName, Path.Combine(Globals.PathLocal, ProductConfig.Instance.AvaProjectCfgFileName), _ae);
            }
        }

        /// <summary>
        /// Lädt die Programmkonfigurationsdatei.
        /// </summary>
        private void LoadProgramConfig()
        {
            // The .cpm extension is forced whatever the dialog returned, and the loaded result
            // replaces the working program copy.
            _prgConfig = FileLoader.LoadProgramConfig(Path.ChangeExtension(openFileDialogConfig.FileName, ".cpm"), _ae);
        }
        /// <summary>
        /// Lädt die Projektkonfigurationsdatei.
        /// </summary>
        private void LoadProjectConfig()
        {
            _projectConfig = FileLoader.LoadProjectConfig(Path.ChangeExtension(openFileDialogConfig.FileName, ".cpt"), _ae);
            // On a failed load, the price table selectors keep their current values.
            if (!_ae.IsSuccessful(false)) return;
            // The "as" casts yield null when the named table is not of the expected subtype, and
            // the selector then holds no table.
            priceTableSelectorCalc.Value = Dc.Prt.GetPreistabelle(_projectConfig.LastSelectedKalkPreistabelle, Preistabelle.Type.KalkuliertePreise) as PreistabelleCalc;
            priceTableSelectorEst.Value = Dc.Prt.GetPreistabelle(_projectConfig.LastSelectedSchaetzpreistabelle, Preistabelle.Type.Schaetzpreise) as PreistabelleEst;
        }

        private void LoadViewOptions()
        {
            // Fills the view page from the working program copy.
            checkBoxEinheitAntiSuperscript.Checked = _prgConfig.EhAntiSuperscript;
            checkBoxShowGrundpositionLangtextInStichwort.Checked = _prgConfig.ShowGrundpositionLangtextInStichwort;
            numberSeparatorControlMengen.SetControl(_prgConfig.UiP.NfpMengen);
            numberSeparatorControlPreise.SetControl(_prgConfig.UiP.NfpPreise);

            checkBoxGridlines.Checked = _prgConfig.UiP.ShowGridMainWindows;
            // Entries are matched by key against the Hg, Og, Lg and Ulg type names, and any other
            // key is ignored. Color.Empty means no background, so the color checkbox is cleared.
            // Bold is ticked only for exactly FontStyle.Bold, so Bold|Italic reads as not bold.
            foreach (AvaDgvCellFormattingSettings item in _prgConfig.UiP.GridFormattingHeadline)
            {
                if (item.Key == PosTyp.Hg.Name)
                {
                    checkBoxHgColor.Checked = item.BgColor != Color.Empty;
                    colorPickEditHg.Color = item.BgColor;
                    checkBoxHgBold.Checked = item.FStyle == FontStyle.Bold;
                }
                else if (item.Key == PosTyp.Og.Name)
                {
                    checkBoxOgColor.Checked = item.BgColor != Color.Empty;
                    colorPickEditOg.Color = item.BgColor;
                    checkBoxOgBold.Checked = item.FStyle == FontStyle.Bold;
                }
                else if (item.Key == PosTyp.Lg.Name)
                {
                    checkBoxLgColor.Checked = item.BgColor != Color.Empty;
                    colorPickEditLg.Color = item.BgColor;
                    checkBoxLgBold.Checked = item.FStyle == FontStyle.Bold;
                }
                else if (item.Key == PosTyp.Ulg.Name)
                {
                    checkBoxUlgColor.Checked = item.BgColor != Color.Empty;
                    colorPickEditUlg.Color = item.BgColor;
                    checkBoxUlgBold.Checked = item.FStyle == FontStyle.Bold;
                }
            }

            colorPickEditNumber.Color = _prgConfig.UiTbFormat.NumberColor;
            colorPickEditPercent.Color = _prgConfig.UiTbFormat.PercentColor;
            checkBoxTextBoxPercentSymbol.Checked = _prgConfig.UiTbFormat.ShowPercentSymbol;
            colorPickEditMenge.Color = _prgConfig.UiTbFormat.MengenColor;
            colorPickEditPreise.Color = _prgConfig.UiTbFormat.PreisColor;
            checkBoxTextBoxCurrencySymbol.Checked = _prgConfig.UiTbFormat.ShowCurrencySymbol;

            // Modes whose integer value is above 7 return here, leaving every module-specific
            // column and price option below unchanged.
            if ((int)_selectedMode > 7)
            {
                return;
            }

            groupBoxAnsichtSpaltenHauptfenster.Text = string.Format(Resources.FormAdvancedOptions_TitleModuleSpecific, FormUtils.NameFromProgramModule(_selectedMode));
            // Both price groups are hidden in Comparison mode.
            groupBoxViewKostenschaetzungPreise.Visible = groupBoxViewAnbotlegungpreise.Visible = _selectedMode != ProgramModule.Comparison;
            checkBoxStichwort.Checked = _prgConfig.FMainShowStichwort.IsShown(_selectedMode);
            checkBoxEinheit.Checked = _prgConfig.FMainShowEinheit.IsShown(_selectedMode);
            checkBoxMenge.Checked = _prgConfig.FMainShowMenge.IsShown(_selectedMode);
            checkBoxLuecken.Checked = _prgConfig.FMainShowLuecken.IsShown(_selectedMode);
            checkBoxPosart.Checked = _prgConfig.FMainShowPositionsart.IsShown(_selectedMode);
            checkBoxZzVar.Checked = _prgConfig.FMainShowZzVar.IsShown(_selectedMode);

            UpdateVarZzColumnOption();

            // The three flags share one tri-state box: all shown gives Checked, none shown gives
            // Unchecked, and a mix such as Wesentliche and Regie without Garantie gives
            // Indeterminate.
            if (_prgConfig.FMainShowWesentliche.IsShown(_selectedMode)
                && _prgConfig.FMainShowGarantie.IsShown(_selectedMode)
                && _prgConfig.FMainShowRegie.IsShown(_selectedMode))
            {
                checkBoxWesentlichGarantieRegie.CheckState = CheckState.Checked;
            }
            else if (!_prgConfig.FMainShowWesentliche.IsShown(_selectedMode)
                     && !_prgConfig.FMainShowGarantie.IsShown(_selectedMode)
                     && !_prgConfig.FMainShowRegie.IsShown(_selectedMode))
            {
                checkBoxWesentlichGarantieRegie.CheckState = CheckState.Unchecked;
            }
            else
            {
                checkBoxWesentlichGarantieRegie.CheckState = CheckState.Indeterminate;
            }

            checkBoxLeistungsteil.Checked = _prgConfig.FMainShowLeistungsteil.IsShown(_selectedMode);
            checkBoxKostengruppe.Checked = _prgConfig.FMainShowKostengruppe.IsShown(_selectedMode);
            checkBoxTax.Checked = _prgConfig.FMainShowTax.IsShown(_selectedMode);

            // Calc options are read only when Calc is owned; otherwise the boxes keep their
            // current state and ApplyLicenceRestrictions disables them.
            if (Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Calc))
            {
                // Enabling the price-share box depends on Dc.Config's live Preisanteile mode, not
                // on the working copy: it is disabled when the mode is KeinePreisanteile.
                checkBoxPreisanteile.Enabled = Dc.Config.Preisanteile != PreisanteileMode.KeinePreisanteile;
                checkBoxPreisanteile.Checked = _prgConfig.FMainShowPreisanteile.IsShown(_selectedMode);
                checkBoxEinheitspreis.Checked = _prgConfig.FMainShowEinheitspreis.IsShown(_selectedMode);
                checkBoxPositionspreis.Checked = _prgConfig.FMainShowPositionspreis.IsShown(_selectedMode);
            }

            if (Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Est))
            {
                checkBoxPreisanteileEst.Checked = _prgConfig.FMainShowPreisanteileKs.IsShown(_selectedMode);
                checkBoxMittelpreis.Checked = _prgConfig.FMainShowMittelpreis.IsShown(_selectedMode);
                checkBoxPositionspreisKs.Checked = _prgConfig.FMainShowPositionspreisKs.IsShown(_selectedMode);
                checkBoxPreisHistoryKs.Checked = _prgConfig.FMainShowPreisHistoryKs.IsShown(_selectedMode);
                checkBoxPreisStreuung.Checked = _prgConfig.FMainShowPreisStreuung.IsShown(_selectedMode);
                checkBoxMindestpreis.Checked = _prgConfig.FMainShowMinPreis.IsShown(_selectedMode);
            }

            if (Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Calc))
            {
                // The LV browser options are always read for PosSelection mode, whatever
                // _selectedMode is.
                checkBoxPreisanteileLb.Checked = _prgConfig.FLbBrowserShowPreisanteile.IsShown(LbBrowserMode.PosSelection);
                checkBoxEinheitspreisLb.Checked = _prgConfig.FLbBrowserShowEinheitspreis.IsShown(LbBrowserMode.PosSelection);
            }

            if (Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Est))
            {
                checkBoxSchaetzpreisPreisanteileLb.Checked = _prgConfig.FLbBrowserShowPreisanteileKs.IsShown(LbBrowserMode.PosSelection);
                checkBoxMittelpreisLb.Checked = _prgConfig.FLbBrowserShowMittelpreis.IsShown(LbBrowserMode.PosSelection);
                checkBoxPreisstreuungLb.Checked = _prgConfig.FLbBrowserShowPreisstreuung.IsShown(LbBrowserMode.PosSelection);
                checkBoxMindestpreisLb.Checked = _prgConfig.FLbBrowserShowMinPreis.IsShown(LbBrowserMode.PosSelection);
            }

            if (Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Comparison))
            {
                // The price comparison sums are plain flags, not per-module settings, so they do
                // not depend on _selectedMode.
                checkBoxEndsumme.Checked = _prgConfig.FMainSpiegelShowLvSumme;
                checkBoxEndnachlass.Checked = _prgConfig.FMainSpiegelShowEndnachlass;
                checkBoxNettosumme.Checked = _prgConfig.FMainSpiegelShowNettosumme;
                checkBoxUstSumme.Checked = _prgConfig.FMainSpiegelShowUst;
                checkBoxBruttosumme.Checked = _prgConfig.FMainSpiegelShowBruttosumme;
                checkBoxSkonto.Checked = _prgConfig.FMainSpiegelShowSkonto;
            }
        }
    }
}
