/*
 * Shows the program, project and system settings in a tabbed dialog and edits them in working
 * configs built from the DataControl's configs, which reach the DataControl only through OK or a
 * profile save. Loading runs in steps: the path settings control is created first, then the Set*
 * methods copy working-config values into the controls. SaveAllOptions does the reverse and is
 * called before every comparison or save, so the working configs match the controls at that
 * moment. OK compares against the DataControl, may ask for a restart, commits and raises events.
 * The profile buttons save, load or reset the working configs and repaint the form through
 * RefreshForm, while ApplyCustomDpiLayout rescales the designer's fixed sizes from logical pixel
 * values.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Baukoordination.DataTypes;
using Baukoordination.FileOperations;
using Baukoordination.Properties;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Internal;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using LanbeVio.UiControls.FontDialog;
using AVALibrary.PrintUi.TabFormat.Components;
using AVALibrary.Selectors.UserPathProfile;


namespace Baukoordination
{
    public partial class FormSiGeOptions : AvaForm
    {
        /// <summary>
        /// Logical, unscaled sizes used in two places: InitializeComponent builds the general tab's
        /// left column and row heights from them, and ApplyCustomDpiLayout passes the same values
        /// through AvaLayout.Scale, so changing one value affects both.
        /// </summary>
        public const int LogicalGeneralLeftColumnWidth = 530;
        public const int LogicalProfileRowHeight = 60;
        public const int LogicalGeneralRowHeight = 139;
        /// <summary>
        /// Derived from the contact row height: 60 + 150 = 210 logical pixels for the table
        /// settings row; a const may refer to one declared below it.
        /// </summary>
        public const int LogicalTableSettingsRowHeight = LogicalContactRowHeight + 150;
        public const int LogicalContactRowHeight = 60;
        public const int LogicalTemplateRowHeight = 90;

        /// <summary>
        /// Error collector for the dialog; the save, load and OK paths add errors to it and later
        /// query it with IsSuccessful or show its report.
        /// </summary>
        private readonly AvaError _ae;
        /// <summary>
        /// Working configs edited by the dialog. Reset and profile load replace them wholesale, and
        /// only CommitChanges, SaveProgramConfig and SaveProjectConfig pass them on to Dc.
        /// </summary>
        private ProjectConfig _projectConfig;
        private ProgramConfig _prgConfig;
        private readonly SystemConfig _sysConfig;
        /// <summary>
        /// Created on first use in HandleFontSelection and reused for every later font choice.
        /// </summary>
        private AvaFontDialog _fontDialog;
        /// <summary>
        /// Set only by RefreshForm, after a reset or a profile load; buttonOK_Click then raises
        /// UpdateDataGridMain.
        /// </summary>
        private bool _mainFormNeedsUpdate;


        /// <summary>
        /// Raised from buttonOK_Click with ProgramCloseMode.Restart when the grid display settings
        /// or the path settings changed and the user agreed to a restart.
        /// </summary>
        public event EventHandler<LeaveApplicationEventArgs> LeaveApplication;
        /// <summary>
        /// Raised from CommitChanges when the autosave minutes differ from Dc's value, before the
        /// new config is assigned to Dc.
        /// </summary>
        public event EventHandler AutoSaveSpanChanged;
        public event EventHandler UpdateDataGridMain;

        /// <summary>
        /// Read by FormAdvancedOptions_FormClosing to decide whether to ask about unsaved changes.
        /// </summary>
        private bool IsDirty
        {
            get
            {
                // Reading this property writes the current control values into the working
                // configs. The project config and the program settings are compared with Dc's
                // configs, and any exception from the comparison counts as "not dirty".
                SaveAllOptions();
                try
                {
                    // Only the project config and these program settings take part: grid display
                    // config, autosave minutes, recent project count and the two template paths;
                    // the system and path settings are not part of this check.
                    return !Dc.Config.IsEqual(_projectConfig) || !_prgConfig.UiPSiGe.IsEqual(Dc.ConfigPrg.UiPSiGe)
                        || _prgConfig.AutoSaveMin != Dc.ConfigPrg.AutoSaveMin
                        || _prgConfig.RecentProjectCount != Dc.ConfigPrg.RecentProjectCount
                        || _prgConfig.TemplatePreSiGe != Dc.ConfigPrg.TemplatePreSiGe
                        || _prgConfig.TemplatePreSiGeFuture != Dc.ConfigPrg.TemplatePreSiGeFuture;
                }
                catch { return false; }
            }
        }

        public FormSiGeOptions(DataControl dc)
            : base(dc, "23", false)
        {
            // The working configs are constructed from Dc's current ones; the dialog edits these
            // fields, and Dc receives them only through the commit and save paths.
            _projectConfig = new ProjectConfig(dc.Config);
            _sysConfig = new SystemConfig(Dc.ConfigSys);
            _prgConfig = new ProgramConfig(Dc.ConfigPrg);
            _mainFormNeedsUpdate = false;
            _ae = new AvaError("Baukoordination - Optionen");
            HelpContext = HelpContext.Optionen;

            // Creates the controls that the loading steps in LoadContentAsync later fill.
            InitializeComponent();

            EnableLoading(LoadingText("LoadingTitle"));
        }

        protected override void ApplyCustomDpiLayout()
        {
            base.ApplyCustomDpiLayout();

            // Each size set here is a logical value passed through AvaLayout.Scale for this form,
            // overwriting the size InitializeComponent gave the same row or column.
            tableLayoutPanelMain.RowStyles[1].Height = AvaLayout.Scale(30, this);

            // The bottom action buttons are owned by TableLayoutPanel3. AvaLayout provides
            // the role-based button cell size; additional non-button cells keep their Designer sizes.
            tableLayoutPanel3.ColumnStyles[1].Width = AvaLayout.Scale(AvaLayout.GetButtonCellWidth(ButtonRole.Confirm), this);
            // Cancel sits in column 2 and gets the same Confirm role width as OK in column 1.
            tableLayoutPanel3.ColumnStyles[2].Width = AvaLayout.Scale(AvaLayout.GetButtonCellWidth(ButtonRole.Confirm), this);

            tableLayoutPanelGeneralTab.ColumnStyles[0].Width = AvaLayout.Scale(LogicalGeneralLeftColumnWidth, this);
            // The five logical heights line up with the first five rows of the general tab; the
            // sixth row keeps its 100 percent style and takes the remaining space.
            int[] baseRowHeights = { LogicalProfileRowHeight, LogicalGeneralRowHeight, LogicalTableSettingsRowHeight, LogicalContactRowHeight, LogicalTemplateRowHeight };
            for (int i = 0; i < baseRowHeights.Length; i++)
            {
                tableLayoutPanelGeneralTab.RowStyles[i].SizeType = SizeType.Absolute;
                tableLayoutPanelGeneralTab.RowStyles[i].Height = AvaLayout.Scale(baseRowHeights[i], this);
            }

            // Zero right margin, where each text box borders the icon button cell to its right.
            foreach (var textBox in new[] { textBoxConfig, textBoxContactDb, textBoxTemplatePreSiGe, textBoxTemplatePreFuture })
                textBox.Margin = AvaLayout.Scale(new Padding(3, 3, 0, 3), this);

            foreach (var numeric in new Control[] { numericUpDownAutosave, numericUpDownLastProjects })
            {
                numeric.Margin = AvaLayout.Scale(new Padding(3), this);
                // The numeric boxes also get AvaLayout's standard text font, unlike the other
                // controls scaled here.
                numeric.Font = AvaLayout.GetStandardTextFont(numeric);
            }

            // Column 1 holds the load icon button, columns 2 and 3 the save and reset buttons,
            // each sized for the role InitializeComponent set on it.
            tableLayoutPanelProfile.ColumnStyles[1].Width = AvaLayout.Scale(AvaLayout.IconButton.Width, this);
            tableLayoutPanelProfile.ColumnStyles[2].Width = AvaLayout.Scale(AvaLayout.GetButtonCellWidth(ButtonRole.Secondary), this);
            tableLayoutPanelProfile.ColumnStyles[3].Width = AvaLayout.Scale(AvaLayout.GetButtonCellWidth(ButtonRole.SecondaryDestructive), this);
            SetStandardRows(tableLayoutPanelProfile, 1);
            tableLayoutPanelGeneral.RowStyles[0].Height = AvaLayout.Scale(80, this);
            tableLayoutPanelGeneral.RowStyles[1].Height = AvaLayout.Scale(30, this);
            tableLayoutPanelAutoSave.ColumnStyles[1].Width = AvaLayout.Scale(100, this);
            tableLayoutPanelRecentProjects.ColumnStyles[1].Width = AvaLayout.Scale(80, this);
            // Only the first row of these panels is forced to 30 logical pixels; their
            // percent-sized second rows keep the designer style.
            SetStandardRows(tableLayoutPanelAutoSave, 1);
            SetStandardRows(tableLayoutPanelRecentProjects, 1);
            tableLayoutPanelContactDb.ColumnStyles[1].Width = AvaLayout.Scale(AvaLayout.IconButton.Width, this);
            SetStandardRows(tableLayoutPanelContactDb, 1);
            tableLayoutPanelTemplatePre.ColumnStyles[0].Width = AvaLayout.Scale(150, this);
            tableLayoutPanelTemplatePre.ColumnStyles[2].Width = AvaLayout.Scale(AvaLayout.IconButton.Width, this);
            SetStandardRows(tableLayoutPanelTemplatePre, 2);

            // Column 0, holding the colour check boxes and the number format control, keeps its
            // designer style; rows 0 and 1 at 45 each hold the number format control, which spans
            // both.
            tableLayoutPanelPreisdarstellung.ColumnStyles[1].Width = AvaLayout.Scale(47, this);
            tableLayoutPanelPreisdarstellung.ColumnStyles[2].Width = AvaLayout.Scale(120, this);
            tableLayoutPanelPreisdarstellung.ColumnStyles[3].Width = AvaLayout.Scale(93, this);
            tableLayoutPanelPreisdarstellung.RowStyles[0].Height = AvaLayout.Scale(45, this);
            tableLayoutPanelPreisdarstellung.RowStyles[1].Height = AvaLayout.Scale(45, this);
            // Rows 2 to 4 are the Leistung, Gefaehrdung and Massnahme rows, one per content type.
            for (int row = 2; row <= 4; row++)
                tableLayoutPanelPreisdarstellung.RowStyles[row].Height = AvaLayout.Scale(30, this);
        }

        /// <summary>
        /// Forces the first count rows of table to absolute 30 logical pixels; rows past count keep
        /// their style. count must not exceed the table's RowStyles.Count, or the indexer throws.
        /// </summary>
        private void SetStandardRows(TableLayoutPanel table, int count)
        {
            for (int i = 0; i < count; i++)
            {
                table.RowStyles[i].SizeType = SizeType.Absolute;
                table.RowStyles[i].Height = AvaLayout.Scale(30, this);
            }
        }

        /// <summary>
        /// Repaints every control group from the working configs; RefreshForm uses it after they
        /// are replaced, while the initial load runs the same steps one by one in LoadContentAsync.
        /// </summary>
        private void SetForm()
        {
            SetGeneralOptions();
            SetTableOptions();
            SetFileOptions();
            SetPathOptions();
        }

        private void SetGeneralOptions()
        {
            SetConfigTextBox();
            // Value is assigned before Maximum is raised to 100; NumericUpDown throws
            // ArgumentOutOfRangeException for a value outside the Minimum to Maximum range in
            // force at that moment, which comes from the resources or the defaults.
            numericUpDownAutosave.Value = _prgConfig.AutoSaveMin;
            numericUpDownLastProjects.Value = _prgConfig.RecentProjectCount;
            numericUpDownLastProjects.Maximum = 100;
        }

        private void SetTableOptions()
        {
            numberSeparatorControlMengen.SetControl(_prgConfig.UiPSiGe.NfpMengen);
            checkBoxGridlines.Checked = _prgConfig.UiPSiGe.ShowGridMainWindows;
            // Only entries whose Key equals one of the three content-type names are used; other
            // keys are skipped. Color.Empty means no background colour, and bold shows only when
            // FStyle is exactly Bold, so Bold combined with Italic reads as not bold. Setting
            // Checked raises checkBoxColor_CheckedChanged when the value changes, which enables or
            // disables the matching picker.
            foreach (var item in _prgConfig.UiPSiGe.GridSiGeFormattingSettings)
            {
                if (item.Key == nameof(SiGeItem.ContentType.Leistung))
                {
                    checkBoxLeistungColor.Checked = item.BgColor != System.Drawing.Color.Empty;
                    colorPickEditLeistung.Color = item.BgColor;
                    checkBoxLeistungBold.Checked = item.FStyle == System.Drawing.FontStyle.Bold;
                }
                else if (item.Key == nameof(SiGeItem.ContentType.Gefaehrdung))
                {
                    checkBoxGefaehrdungColor.Checked = item.BgColor != System.Drawing.Color.Empty;
                    colorPickEditGefaehrdung.Color = item.BgColor;
                    checkBoxGefaehrdungBold.Checked = item.FStyle == System.Drawing.FontStyle.Bold;
                }
                else if (item.Key == nameof(SiGeItem.ContentType.Massnahme))
                {
                    checkBoxMassnahmeColor.Checked = item.BgColor != System.Drawing.Color.Empty;
                    colorPickEditMassnahme.Color = item.BgColor;
                    checkBoxMassnahmeBold.Checked = item.FStyle == System.Drawing.FontStyle.Bold;
                }
            }
        }

        private void SetFileOptions()
        {
            // The contact database path comes from the project config, the two template paths from
            // the program config.
            textBoxContactDb.Text = _projectConfig.ContactDbFile;
            textBoxTemplatePreSiGe.Text = _prgConfig.TemplatePreSiGe;
            textBoxTemplatePreFuture.Text = _prgConfig.TemplatePreSiGeFuture;
        }
        private void SetPathOptions()
        {
            // avaPathSettings must already exist, which CreateContentControlsAsync ensures during
            // loading; it works on the working system config in Global mode.
            avaPathSettings.InitializeAvaPathSettings(Dc, _sysConfig, AvaPathSettings.ControlMode.Global, true);
        }

        /// <summary>
        /// Marks the main grid for an update on OK and reloads all controls from the working
        /// configs.
        /// </summary>
        private void RefreshForm()
        {
            _mainFormNeedsUpdate = true;
            SetForm();
        }
        private bool SaveAllOptions()
        {
            // Inverse of the Set* methods. An unchecked colour box stores Color.Empty, which
            // SetTableOptions later reads back as unchecked.
            _prgConfig.AutoSaveMin = (int)numericUpDownAutosave.Value;
            _prgConfig.RecentProjectCount = (int)numericUpDownLastProjects.Value;
            numberSeparatorControlMengen.SaveControl(_prgConfig.UiPSiGe.NfpMengen);
            _prgConfig.UiPSiGe.ShowGridMainWindows = checkBoxGridlines.Checked;
            _prgConfig.UiPSiGe.GridFormatLeistungSettings = new AvaDgvCellFormattingSettings(nameof(SiGeItem.ContentType.Leistung),
                checkBoxLeistungColor.Checked ? colorPickEditLeistung.Color : System.Drawing.Color.Empty, System.Drawing.Color.Empty, checkBoxLeistungBold.Checked
                );
            _prgConfig.UiPSiGe.GridFormatGefaehrdungSettings = new AvaDgvCellFormattingSettings(nameof(SiGeItem.ContentType.Gefaehrdung),
                checkBoxGefaehrdungColor.Checked ? colorPickEditGefaehrdung.Color : System.Drawing.Color.Empty, System.Drawing.Color.Empty, checkBoxGefaehrdungBold.Checked
                );
            _prgConfig.UiPSiGe.GridFormatMassnahmeSettings = new AvaDgvCellFormattingSettings(nameof(SiGeItem.ContentType.Massnahme),
                checkBoxMassnahmeColor.Checked ? colorPickEditMassnahme.Color : System.Drawing.Color.Empty, System.Drawing.Color.Empty, checkBoxMassnahmeBold.Checked
                );
            // The contact file extension is forced to cbd: "Daten\kontakte.xml" becomes
            // "Daten\kontakte.cbd", and a name without an extension gets ".cbd" appended.
            _projectConfig.ContactDbFile = Path.ChangeExtension(textBoxContactDb.Text, "cbd");
            _prgConfig.TemplatePreSiGe = textBoxTemplatePreSiGe.Text;
            _prgConfig.TemplatePreSiGeFuture = textBoxTemplatePreFuture.Text;
            return true;
        }
        private bool CommitChanges()
        {
            // Both comparisons read Dc's old configs, so they must run before the assignments
            // below replace them.
            bool startAutoSaveTimer = _prgConfig.AutoSaveMin != Dc.ConfigPrg.AutoSaveMin;
            if (AutoSaveSpanChanged != null & startAutoSaveTimer)
                AutoSaveSpanChanged(this, EventArgs.Empty);

            // Both sides pass through ConvertUtils.NormalizeString first, so only a difference
            // that survives normalization counts as a change and triggers the reload.
            bool contactDbChanged = ConvertUtils.NormalizeString(_projectConfig.ContactDbFile)
                != ConvertUtils.NormalizeString(Dc.Config.ContactDbFile);

            Dc.Config = _projectConfig;
            Dc.ConfigSys = _sysConfig;
            Dc.ConfigPrg = _prgConfig;

            if (contactDbChanged)
            {
                // Contacts load on a thread-pool task and the dialog blocks for at most
                // VersionSpecific.SyncTimeOutMs; after that timeout the method returns while the
                // load keeps running.
                var loadContactsTask = Task.Run(() => Dc.ContactMgr.LoadContacts(Dc.Config.ContactDbFile));
                loadContactsTask.Wait(VersionSpecific.SyncTimeOutMs);
            }

            return true;
        }

        /// <summary>
        /// Returns the font picked in the shared dialog, using the TextBlock font type when
        /// advanced is true and Standard otherwise; callers fall back to the current font with ??
        /// when null comes back.
        /// </summary>
        private PrintFormatObject HandleFontSelection(PrintFormatObject fpo, bool advanced)
        {
            // ensure exclusive instance
            if (_fontDialog == null)
            {
                _fontDialog = new AvaFontDialog(Dc);
                // Adding the dialog to components makes the Dispose override dispose it with the
                // form; components is created here if it is still null.
                if (components == null)
                    components = new Container();
                components.Add(_fontDialog);
            }
            return PrintFormatObject.HandleFontSelection(_fontDialog, fpo, advanced ? PrintFormatObject.FontType.TextBlock : PrintFormatObject.FontType.Standard);
        }

        // Form specific methods

        private static string LoadingText(string key)
        {
            // Looks up a string in this form's resources by key; used for the captions of the
            // loading steps.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSiGeOptions));
            return resources.GetString(key);
        }

        /// <summary>
        /// Creates the path settings control in a UI step and places it on the path tab. This is
        /// the only place the field is assigned, so it must finish before SetPathOptions runs and
        /// before buttonOK_Click reads avaPathSettings.IsDirty.
        /// </summary>
        protected Task CreateContentControlsAsync(AvaLoadingContext loading)
        {
            return loading.RunUiStepAsync(LoadingText("LoadingPathControl"), () =>
            {
                avaPathSettings = new AvaPathSettings
                {
                    ButtonSetPathGlobalVisible = true,
                    CheckBoxAlternativeProjectsChecked = false,
                    CheckBoxAlternativeProjectsVisible = false,
                    Name = "avaPathSettings"
                };

                ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSiGeOptions));
                resources.ApplyResources(avaPathSettings, "avaPathSettings");
                tabPagePath.Controls.Add(avaPathSettings);
            });
        }

        /// <summary>
        /// Order matters: the path control comes first, then the dialogs' start folders and the
        /// general, table, file and path groups, each as a separate step with its own caption.
        /// </summary>
        protected override async Task LoadContentAsync(AvaLoadingContext loading)
        {
            await CreateContentControlsAsync(loading);

            await loading.RunUiStepAsync(LoadingText("LoadingGeneral"), () =>
            {
                saveFileDialogConfig.InitialDirectory = _sysConfig.PathTemplates;
                openFileDialogConfig.InitialDirectory = _sysConfig.PathTemplates;
                SetGeneralOptions();
            });

            await loading.RunUiStepAsync(LoadingText("LoadingTable"), SetTableOptions);
            await loading.RunUiStepAsync(LoadingText("LoadingFiles"), SetFileOptions);
            await loading.RunUiStepAsync(LoadingText("LoadingPaths"), SetPathOptions);
        }

        private void FormAdvancedOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A dialog already ended with OK closes without a prompt; otherwise reading IsDirty
            // writes the control values into the working configs before comparing.
            if (DialogResult == DialogResult.OK || !IsDirty)
                return;
            // Cancel keeps the form open, No closes and drops the edits, Yes runs the OK path.
            DialogResult dr = AvaMessageBox.Show(Resources.FormSiGeOptions_QSaveChanges, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);
            if (dr == DialogResult.Cancel)
                e.Cancel = true;
            // user desired to save changes THEN continue to close
            else if (dr == DialogResult.Yes)
            {
                buttonOK.PerformClick();
                // If the OK path stopped early, for example because the restart question was
                // answered No, DialogResult is not OK and closing is cancelled.
                if (DialogResult != DialogResult.OK)
                    e.Cancel = true;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Control values go into the working configs first, so the comparisons below see the
            // latest edits.
            if (!SaveAllOptions())
            {
                _ae.ShowReportWhenError(Dc, Resources.FormSiGeOptions_FailSavingSettings, true);
                return;
            }

            bool leaveApplication = false;
            // A changed grid display config or changed path settings needs a restart; answering No
            // returns with nothing committed and the dialog still open.
            if (!_prgConfig.UiPSiGe.IsEqual(Dc.ConfigPrg.UiPSiGe) || avaPathSettings.IsDirty)
            {
                if (AvaMessageBox.Show(Resources.FormSiGeOptions_CommittingNewSettingsRequireAppRestartQProceed,
                    ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) is DialogResult.No)
                    return;

                leaveApplication = true;
            }

            // Committing before either event lets the handlers read the new configs from Dc.
            if (!CommitChanges())
                return;
            if (leaveApplication)
                LeaveApplication?.Invoke(this, new LeaveApplicationEventArgs(ProgramCloseMode.Restart, leaveRequestNeedsConfirmation: true));
            if (_mainFormNeedsUpdate)
                UpdateDataGridMain?.Invoke(this, EventArgs.Empty);

            // Setting OK before Close makes FormAdvancedOptions_FormClosing return at once without
            // asking again.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonFontMainWindows_Click(object sender, EventArgs e)
        {
            // The chosen font goes only into the working program config; a null result keeps the
            // current font.
            _prgConfig.UiPSiGe.FMainWindow = HandleFontSelection(_prgConfig.UiPSiGe.FMainWindow, false) ?? _prgConfig.UiPSiGe.FMainWindow;
        }

        private void buttonFontLangtextWindows_Click(object sender, EventArgs e)
        {
            _prgConfig.UiPSiGe.FLangtext = HandleFontSelection(_prgConfig.UiPSiGe.FLangtext, true) ?? _prgConfig.UiPSiGe.FLangtext;
        }

        /// <summary>
        /// Shared by the three colour check boxes: each colour picker is enabled only while its own
        /// box is checked. Senders that are not check boxes are ignored.
        /// </summary>
        private void checkBoxColor_CheckedChanged(object sender, EventArgs e)
        {
            if (!(sender is CheckBox thisCheckBox))
                return;

            if (sender == checkBoxLeistungColor)
                colorPickEditLeistung.Enabled = thisCheckBox.Checked;
            if (sender == checkBoxGefaehrdungColor)
                colorPickEditGefaehrdung.Enabled = thisCheckBox.Checked;
            if (sender == checkBoxMassnahmeColor)
                colorPickEditMassnahme.Enabled = thisCheckBox.Checked;
        }

        // file/profile
        private  void buttonSaveConfigAll_Click(object sender, EventArgs e)
        {
            // Saves both working configs as a named profile. If SaveAllOptions reports failure, an
            // information error is raised and nothing is written; the config text box is refreshed
            // in every case.
            saveFileDialogConfig.Filter = Resources.FormSiGeOptions_FilterAllConfigSave;
            if (!SaveAllOptions())
            {
                _ae.OnError("Einstellungen speichern", ErrorType.Information, Resources.FormSiGeOptions_DealWithErrorsInOrderToContinue);
            }
            else
            {
                if (saveFileDialogConfig.ShowDialog() != DialogResult.OK)
                    return;
                SaveProgramConfig();
                SaveProjectConfig();
            }
            SetConfigTextBox();
        }

        private void SaveProgramConfig()
        {
            // The profile name is the chosen file name without folder or extension, for example
            // "Baustelle" for "Baustelle.cfg". Dc.ConfigPrg is replaced at once, before OK is
            // pressed, and the FileSaver built on Dc then writes the program config.
            _prgConfig.DisplayName = Path.GetFileNameWithoutExtension(saveFileDialogConfig.FileName);
            Dc.ConfigPrg = new ProgramConfig(_prgConfig);
            textBoxConfig.Text = _prgConfig.DisplayName;

            var fileSaver = new FileSaver(Dc, _ae);
            fileSaver.WritePrgConfig();

            // Only after a successful write is the program config file from the config folder
            // copied beside the chosen file with extension .cpm, so "Profile\Baustelle.cfg" yields
            // "Profile\Baustelle.cpm".
            if (_ae.IsSuccessful(false))
                FileHandler.CopyFile(Path.Combine(ConfigLoadHandler.GetConfigPath(), ProductConfig.Instance.ProgramCfgFileName),
                    Path.ChangeExtension(saveFileDialogConfig.FileName, ".cpm"), _ae);
        }

        private void SaveProjectConfig()
        {
            // Like the program config, the project config takes the file name as display name and
            // replaces Dc.Config immediately; it is written to the chosen file itself.
            _projectConfig.DisplayName = Path.GetFileNameWithoutExtension(saveFileDialogConfig.FileName);
            Dc.Config = new ProjectConfig(_projectConfig);

            FileSaver.WriteProjectConfig(saveFileDialogConfig.FileName, _projectConfig, _ae);

            // After a successful write the user may make this profile the default, which copies
            // the file to Globals.PathLocal under the SiGe project config name from ProductConfig.
            if (_ae.IsSuccessful(false) && DialogResult.Yes == AvaMessageBox.Show(Resources.FormSiGeOptions_QUseThisProfileAsDefault,
                    ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo))
            {
                FileHandler.CopyFile(saveFileDialogConfig.FileName, Path.Combine(Globals.PathLocal,
                    ProductConfig.Instance.SiGeProjectCfgFileName), _ae);
            }
        }
        private void SetConfigTextBox()
        {
            // Shows one name when both display names match ignoring case, otherwise "program,
            // project" with "Standard" for an empty name: "Alpha" and "alpha" give "Alpha", while
            // "Alpha" and "Beta" give "Alpha, Beta".
            textBoxConfig.Text = _prgConfig.DisplayName.Equals(_projectConfig.DisplayName, StringComparison.OrdinalIgnoreCase)
                ? _prgConfig.DisplayName : string.Format("{0}, {1}", string.IsNullOrEmpty(_prgConfig.DisplayName) ? "Standard" : _prgConfig.DisplayName,
                string.IsNullOrEmpty(_projectConfig.DisplayName) ? "Standard" : _projectConfig.DisplayName);
        }

        private void buttonResetToDefault_Click(object sender, EventArgs e)
        {
            // Default-constructed program and project configs replace the working ones; the system
            // config is kept, and Dc stays unchanged until OK commits.
            _prgConfig = new ProgramConfig();
            _projectConfig = new ProjectConfig();
            RefreshForm();
            FormUtils.ShowMessageBoxInformation(Resources.FormSiGeOptions_ResettedSettingsToSydanixDefault);
        }

        private void buttonLoadConfig_Click(object sender, EventArgs e)
        {
            openFileDialogConfig.Filter = Resources.FormSiGeOptions_FilterAllConfigSave;
            if (openFileDialogConfig.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The chosen file only locates the profile: a project config loads if a .cpts
                    // file with the same base name exists, a program config if one with
                    // ProgramConfigSiGe.FileExtension exists, and a missing part keeps its current
                    // working config. Exceptions are recorded in _ae instead of propagating.
                    if (File.Exists(Path.ChangeExtension(openFileDialogConfig.FileName, ".cpts")))
                        LoadProjectConfig();
                    if (File.Exists(Path.ChangeExtension(openFileDialogConfig.FileName, ProgramConfigSiGe.FileExtension)))
                        LoadProgramConfig();
                }
                catch (Exception ex)
                {
                    _ae.OnErrorFile(openFileDialogConfig.FileName, ErrorType.Error, ex.Message);
                }

                // The form is refreshed only when no error was recorded, and the success or
                // failure report is shown either way.
                if (_ae.IsSuccessful(false))
                    RefreshForm();
                AvaError.ShowReportConfirmationOrError(Dc, Resources.FormSiGeOptions_ProfileLoadedSuccessfully,
                    Resources.FormSiGeOptions_ProfileLoadingFailed, _ae, true);
            }
            SetConfigTextBox();
        }

        private void LoadProgramConfig()
        {
            // Replaces the working program config with what FileHandlerSiGe returns for the chosen
            // file, reporting problems to _ae.
            _prgConfig = FileHandlerSiGe.LoadProgramConfig(openFileDialogConfig.FileName, _ae);
        }

        private void LoadProjectConfig()
        {
            // Same for the working project config.
            _projectConfig = FileHandlerSiGe.LoadProjectConfig(openFileDialogConfig.FileName, _ae);
        }

        private void buttonContactDb_Click(object sender, EventArgs e)
        {
            // A null result from the picker keeps the current path.
            textBoxContactDb.Text = ContactManager.OpenContactDbFile(Dc.ConfigSys.PathCompanies) ?? textBoxContactDb.Text;
        }

        private void buttonTemplatePreSiGe_Click(object sender, EventArgs e)
        {
            // Opens in the system config's SiGe folder; the picked path goes into the text box and
            // reaches the program config on the next SaveAllOptions, while Cancel leaves the text
            // unchanged.
            var openFileDialog = new OpenFileDialog { Filter = Resources.FormSiGe_FileFilter, InitialDirectory = Dc.ConfigSys.PathSiGe };
            if (openFileDialog.ShowDialog() == DialogResult.OK)
                textBoxTemplatePreSiGe.Text = openFileDialog.FileName;
        }

        private void buttonTemplatePreFuture_Click(object sender, EventArgs e)
        {
            // Same as the SiGe template button, for the second template path.
            var openFileDialog = new OpenFileDialog { Filter = Resources.FormSiGe_FileFilter, InitialDirectory = Dc.ConfigSys.PathSiGe };
            if (openFileDialog.ShowDialog() == DialogResult.OK)
                textBoxTemplatePreFuture.Text = openFileDialog.FileName;
        }
    }
}
