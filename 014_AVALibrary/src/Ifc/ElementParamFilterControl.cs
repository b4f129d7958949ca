/*
 * Provides a WinForms control where the user picks IDS specifications in a grid, and answers
 * whether IFC elements, element links or file links pass that choice. InitControl must run first:
 * it stores the DataControl, builds assembly indexes from the loaded IFC files, resolves the
 * mapping rule file and fills the grid. Row selection writes IsSelected onto the specification
 * objects in _dc.Em.IdsData. The filter queries read that flag back through SelectedSpecs and may
 * also restrict matches to one file. Loading, saving, resetting, deleting and editing rules all
 * change _dc.Em.IdsData, rebuild the grid and raise FilterUpdated so the host can reapply the
 * filter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Ifc.Ids;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.Logics.Ifc.Import;
using LanbeVio.Logics.Ifc.Ids;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Ifc.Ids;
using AVALibrary.Properties;

namespace AVALibrary.Ifc
{
    public class ElementParamFilterControl : AvaUserControl

    {
        /// <summary>
        /// Keeps the full index for unrestricted matching and rebuilds the restricted index from
        /// the loaded files whose FileName equals the restriction path. Needs _dc to be assigned;
        /// InitControl calls it only after setting _dc.
        /// </summary>
        public void SetAssemblyIndex(IfcAssemblyIndex assemblies)
        {
            _assemblies = assemblies;
            _restrictedAssemblies = new IfcAssemblyIndex(_dc.Em.IfcFilesLoaded.Where(f => f.FileName == _ifcFilePathRestriction));
        }

        /// <summary>
        /// Null until InitControl runs; most handlers dereference it without a check.
        /// </summary>
        private DataControl _dc;

        /// <summary>
        /// Mapping rule file used to derive each specification's category, and from that its grid
        /// icon; reread on every grid rebuild.
        /// </summary>
        private AvaRuleFile _avaRule;

        private readonly ElementIconHandler _imageHandler = new();

        /// <summary>
        /// File path that FileFits compares against ordinally while ShowOnlyCurrentFile is on.
        /// </summary>
        private string _ifcFilePathRestriction = "";

        /// <summary>
        /// Index passed to IdsPartFilter.Matches; SpecsMatch picks _restrictedAssemblies instead
        /// while ShowOnlyCurrentFile is on.
        /// </summary>
        private IfcAssemblyIndex _assemblies;
        private IfcAssemblyIndex _restrictedAssemblies;
        /// <summary>
        /// Newline-joined key of the mapping names already warned about, so the same mixed
        /// combination warns only once; cleared when fewer than two mappings are loaded.
        /// </summary>
        private string _lastMappingWarning;
        /// <summary>
        /// Grid state saved when the filter is switched off and restored when it is switched back
        /// on.
        /// </summary>
        private AvaDataGridUserState _lastFilterSetting;
        /// <summary>
        /// Holds at most one open rule editor per DataControl; the weak table does not keep the
        /// DataControl alive.
        /// </summary>
        private static readonly ConditionalWeakTable<DataControl, FormIdsRuleSimple> RuleEditors = new();
        /// <summary>
        /// Serializes specification conditions into text snapshots in RuleSnapshot.
        /// </summary>
        private static readonly global::System.Xml.Serialization.XmlSerializer RuleSerializer = new(typeof(Specification));
        /// <summary>
        /// Logical widths in unscaled pixels; FitSpecsGridToAvailableWidth multiplies them by the
        /// DPI scale, e.g. at 1.5 the widths become 45, 180, 450 and 75.
        /// </summary>
        private const int SpecsImageLogicalWidth = 30;
        private const int SpecsNameLogicalWidth = 120;
        private const int SpecsContentLogicalMinWidth = 300;
        private const int SpecsContentLogicalFloorWidth = 50;

        public ElementParamFilterControl()
        {
            InitializeComponent();
            // Creating components here, if the designer did not, lets Dispose free the tooltip
            // along with the other components.
            var toolTip = new ToolTip(components ??= new Container());
            SetText(buttonResetFilter, Resources.ElementParamFilterControl_RestoreDefaultFilters);
            SetText(buttonLoadIds, Resources.ElementParamFilterControl_LoadIdsFile);
            SetText(buttonSaveIds, Resources.ElementParamFilterControl_SaveIdsFile);
            checkBoxAnd.Text = Resources.ElementParamFilterControl_ButtonModeOr;
            InitializeDpiAwareButtonImages();
            CaptureDesignerLayoutBaseline();
            // The Content column's minimum width depends on the grid width, so every resize
            // recomputes it.
            dataGridViewSpecs.SizeChanged += (_, _) => FitSpecsGridToAvailableWidth();

            // The three buttons show only an icon, so the caption becomes the accessible name and
            // the tooltip instead of visible text.
            void SetText(Button button, string text)
            {
                button.AccessibleName = text;
                toolTip.SetToolTip(button, text);
            }
        }

        private void InitializeDpiAwareButtonImages()
        {
            foreach (var button in new[] { buttonResetFilter, buttonLoadIds, buttonSaveIds })
            {
                button.ImageAlign = ContentAlignment.MiddleCenter;
                // Registers each icon at a 16x16 logical size so it rescales with DPI.
                DpiLayout.RegisterDpiAwareButtonImage(button, new Size(16, 16));
            }
        }

        /// <summary>
        /// Returns an empty list when there is no IDS data, no Specifications or no list, so
        /// callers never see null.
        /// </summary>
        private List<Specification> SelectedSpecs()
        {
            return _dc.Em.IdsData?.Specifications?.SpecificationList?
                .Where(s => s.IsSelected).ToList() ??
                [];
        }

        /// <summary>
        /// With no specification selected, every element passes. In And mode an element must match
        /// all selected specs, otherwise any one. Example: with A and B selected and an element
        /// matching only A, And mode rejects it and Or mode accepts it.
        /// </summary>
        private bool SpecsMatch(IfcContentInfo content, List<Specification> specs)
        {
            if (specs.Count == 0)
            {
                return true;
            }

            return checkBoxAnd.Checked
                ? specs.All(s => IdsPartFilter.Matches(s, content, ShowOnlyCurrentFile ? _restrictedAssemblies : _assemblies))
                : specs.Any(s => IdsPartFilter.Matches(s, content, ShowOnlyCurrentFile ? _restrictedAssemblies : _assemblies));
        }

        /// <summary>
        /// Returns the IDs to hide, not the ones to show. An element is hidden if it fails the file
        /// restriction, or if the filter is active and it fails SpecsMatch. With "show all" on and
        /// no file restriction, nothing is hidden and no element is checked.
        /// </summary>
        public List<Guid> GetFilteredIds(IfcContentCollection contentList)
        {
            if (radioButtonNoFilter.Checked && !ShowOnlyCurrentFile)
            {
                return [];
            }

            var specs = SelectedSpecs();
            return contentList
                .Where(c => !FileFits(c) || (!radioButtonNoFilter.Checked && !SpecsMatch(c, specs)))
                .Select(c => c.ElementId)
                .ToList();
        }

        /// <summary>
        /// A file link passes when at least one of its element links passes both the file check
        /// and, if filtering is active, the specification check.
        /// </summary>
        public bool FilterFits(IfcFileLink link)
        {
            var specs = SelectedSpecs();
            return link.ElementLinks.Any(el => FileFits(el.IfcFile) && (radioButtonNoFilter.Checked || SpecsMatch(el, specs)));
        }

        public bool FilterFits(IfcElementLink content)
        {
            return FileFits(content.IfcFile) && (radioButtonNoFilter.Checked || SpecsMatch(content, SelectedSpecs()));
        }

        /// <summary>
        /// Content passes if any of its file paths equals the restriction path.
        /// </summary>
        private bool FileFits(IfcContent content)
        {
            return !ShowOnlyCurrentFile || content.FilePaths.Any(file => FileFits(file.FileName));
        }

        private bool FileFits(string ifcFilePath)
        {
            if (!ShowOnlyCurrentFile)
            {
                return true;
            }

            // Ordinal comparison, so paths that differ only in letter case do not match.
            return string.CompareOrdinal(ifcFilePath, _ifcFilePathRestriction) == 0;
        }

        /// <summary>
        /// Setting this changes the checkbox; when the value changes, its CheckedChanged handler
        /// raises FilterUpdated.
        /// </summary>
        public bool ShowOnlyCurrentFile
        {
            get => checkBoxOnlyCurrentFile.Checked;
            set => checkBoxOnlyCurrentFile.Checked = value;
        }

        public bool ShowOnlyCurrentFileVisible
        {
            get => checkBoxOnlyCurrentFile.Visible;
            set => checkBoxOnlyCurrentFile.Visible = value;
        }

        /// <summary>
        /// May run before InitControl; in that case SetAssemblyIndex builds the restricted index
        /// later from the stored path.
        /// </summary>
        public void InitRestrictionIfcFile(string file)
        {
            _ifcFilePathRestriction = file;
            if (_dc != null)
            {
                _restrictedAssemblies = new IfcAssemblyIndex(_dc.Em.IfcFilesLoaded.Where(f => f.FileName == file));
            }
        }

        /// <summary>
        /// The order matters: _dc must be set before SetAssemblyIndex reads it, and the columns
        /// must exist before SetDataGridViewConditions adds rows.
        /// </summary>
        public void InitControl(DataControl dc)
        {
            _dc = dc;
            SetAssemblyIndex(new IfcAssemblyIndex(dc.Em.IfcFilesLoaded));
            _avaRule = GetAvaRule();
            InitDataGridViewConditions();
            SetDataGridViewConditions();
        }

        /// <summary>
        /// Collects the distinct mapping names of the loaded files (a missing one counts as ""),
        /// and resolves only the first, so mixed mappings use the first one. Example: files mapped
        /// A, A, B give [A, B], key "A\nB", and rule A. Only when warn is true does it show the
        /// mixed-mapping warning (once per key) and report load errors.
        /// </summary>
        private AvaRuleFile GetAvaRule(bool warn = false)
        {
            var ae = new AvaError("IDS-Zuordnung");
            var mappings = _dc.Em.IfcFilesLoaded.Select(f => f.FileInfo?.AvaRul ?? "").Distinct(StringComparer.Ordinal).ToList();
            var rule = _dc.Em.GetAvaRuleFile(mappings.FirstOrDefault(), ae);
            var key = string.Join("\n", mappings);
            if (mappings.Count < 2)
            {
                _lastMappingWarning = null;
            }
            if (warn && mappings.Count > 1 && _lastMappingWarning != key)
            {
                AvaMessageBox.Show(
                    string.Format(
                        new ComponentResourceManager(typeof(ElementParamFilterControl)).GetString("MixedMappingsWarning")!,
                        rule),
                    ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                _lastMappingWarning = key;
            }
            if (warn) ae.ShowReportWhenError(_dc, "Fehler beim Laden der IFC-Zuordnung");
            return rule;
        }
        
        /// <summary>
        /// Image is added as a byte[] column before InitDataColumns creates the text columns. The
        /// hidden Id column maps rows back to specifications, and Content is the only column that
        /// fills the remaining width.
        /// </summary>
        private void InitDataGridViewConditions()
        {
            dataGridViewSpecs.InitDataTable((ParamsUi)_dc.ConfigPrg.UiP);
            dataGridViewSpecs.DataTable.Columns.Add("Image", typeof(byte[]));
            dataGridViewSpecs.InitDataColumns(["Id", "Name", "Content"]);

            dataGridViewSpecs.SetHiddenColumn("Id");
            dataGridViewSpecs.SetColumn("Image", "", AvaDataType.Image, SpecsImageLogicalWidth, false, true, false, false);
            dataGridViewSpecs.SetColumnPadding("Image", 5);
            dataGridViewSpecs.SetColumn("Name", "Name", AvaDataType.Text, SpecsNameLogicalWidth, false, true, false, false);
            dataGridViewSpecs.SetColumnWrap("Name", true);
            dataGridViewSpecs.SetColumnHoverToolTip("Name", true);
            dataGridViewSpecs.SetColumn("Content", "Inhalt", AvaDataType.Text, SpecsContentLogicalMinWidth, true, true, false, false);
            dataGridViewSpecs.SetColumnWrap("Content", true);
            dataGridViewSpecs.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewSpecs.SetMultiSelect("Id");
            if (IsHandleCreated)
            {
                // Deferred with BeginInvoke so the widths are computed after the grid has its
                // final layout.
                BeginInvoke(new MethodInvoker(FitSpecsGridToAvailableWidth));
            }
        }

        /// <summary>
        /// Reapplies the grid's DPI layout, then refits the columns once the new sizes have
        /// settled.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            dataGridViewSpecs.ApplyDpiLayout();
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(FitSpecsGridToAvailableWidth));
            }
        }

        /// <summary>
        /// Sets the two fixed columns to their scaled widths and gives Content a minimum width that
        /// fits the remaining space. Example at scale 1 with a 400px grid: 400-30-120 = 250
        /// available, min(300, 250) = 250, which is at least the floor of 50, so 250. With a 170px
        /// grid: 20 available, which is below the floor, so the minimum stays 20.
        /// </summary>
        private void FitSpecsGridToAvailableWidth()
        {
            if (!IsHandleCreated || dataGridViewSpecs.IsDisposed)
            {
                return;
            }

            var image = dataGridViewSpecs.GetColumn("Image");
            var name = dataGridViewSpecs.GetColumn("Name");
            var content = dataGridViewSpecs.GetColumn("Content");
            if (image == null || name == null || content == null)
            {
                return;
            }

            // Falls back to 1 when the scale factor is not positive, so the widths never become
            // zero or negative.
            var scale = DpiLayout.ScaleFactor.Width > 0 ? DpiLayout.ScaleFactor.Width : 1;
            // Adding 0.5 before truncating rounds positive widths to the nearest pixel.
            image.Width = (int)(SpecsImageLogicalWidth * scale + 0.5f);
            name.Width = (int)(SpecsNameLogicalWidth * scale + 0.5f);

            // Fill the client area minus the fixed columns, then retain useful width for
            // Content.
            var availableWidth = Math.Max(1,
                (dataGridViewSpecs.DisplayRectangle.Width > 0
                    ? dataGridViewSpecs.DisplayRectangle.Width
                    : dataGridViewSpecs.ClientSize.Width) - image.Width - name.Width);
            var contentMinimum = (int)(SpecsContentLogicalMinWidth * scale + 0.5f);
            var contentFloor = (int)(SpecsContentLogicalFloorWidth * scale + 0.5f);
            var contentTarget = Math.Min(contentMinimum, availableWidth);
            // The floor applies only when there is room for it; otherwise the minimum may shrink
            // to the available width so the grid still fits.
            if (availableWidth >= contentFloor)
            {
                contentTarget = Math.Max(contentFloor, contentTarget);
            }

            content.MinimumWidth = Math.Max(1, contentTarget);
        }

        /// <summary>
        /// Handler for the hidden reset button: switches to "show all", rebuilds the grid and
        /// notifies the host.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            radioButtonNoFilter.Checked = true;
            SetDataGridViewConditions();
            FilterUpdated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Rebuilds the grid from _dc.Em.IdsData and keeps the user's selection. The selection
        /// handler is detached so that clearing and adding rows does not rewrite IsSelected or
        /// raise FilterUpdated for each row; the finally block reattaches it even on the early
        /// return. That early return leaves the grid empty and skips the deferred refit.
        /// </summary>
        private void SetDataGridViewConditions()
        {
            _avaRule = GetAvaRule();
            IdsXmlHandler.UpdateDefaultStairFilters(_dc.Em.IdsData?.Specifications, _avaRule);
            textBoxLoadedFile.Text = _dc.Em.IdsPath;
            dataGridViewSpecs.SelectedRowsChanged -= dataGridViewSpecs_SelectedRowsChanged;
            try
            {
                dataGridViewSpecs.StoreUserState(AvaDataGridUserState.RMode.SelectedRows);
                dataGridViewSpecs.DataTable.Rows.Clear();
                if (_dc.Em.IdsData?.Specifications?.SpecificationList == null)
                {
                    return;
                }

                dataGridViewSpecs.DataTable.BeginLoadData();
                try
                {
                    var id = 0;
                    // create new rows
                    foreach (var spec in _dc.Em.IdsData.Specifications.SpecificationList)
                    {
                        var rowNew = dataGridViewSpecs.DataTable.NewRow();
                        // Ids are renumbered from 0 on every rebuild, so a spec's Id equals its
                        // list position; GetSpecification relies on this to find a row's spec.
                        spec.Id = id++;
                        rowNew["Id"] = spec.Id;
                        rowNew["Image"] = FormUtils.ImageToByteArray(_imageHandler.IfcContentToBauteilImage(GetSpecificationCategory(spec)));
                        rowNew["Name"] = spec.Name;
                        rowNew["Content"] = spec.ToContentString();

                        dataGridViewSpecs.DataTable.Rows.Add(rowNew);
                    }

                }
                finally
                {
                    dataGridViewSpecs.DataTable.EndLoadData();
                }

                // Restores the selection saved before the rows were cleared; the explicit handler
                // call then copies it into IsSelected and raises FilterUpdated once.
                dataGridViewSpecs.RestoreUserState();
                dataGridViewSpecs_SelectedRowsChanged(this, EventArgs.Empty);
            }
            finally
            {
                dataGridViewSpecs.SelectedRowsChanged += dataGridViewSpecs_SelectedRowsChanged;
            }

            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(FitSpecsGridToAvailableWidth));
            }
        }

        /// <summary>
        /// Shared by the hidden apply button and by the "only current file" checkbox.
        /// </summary>
        private void buttonApplyFilter_Click(object sender, EventArgs e)
        {
            FilterUpdated?.Invoke(this, EventArgs.Empty);
        }

        #region IDS

        private void buttonCheckRequirements_Click(object sender, EventArgs e)
        {
            IdsCheckRequested?.Invoke(this, EventArgs.Empty);
        }
        
        /// <summary>
        /// Marks each grid row's spec as selected exactly when its row is in the multi-selection,
        /// then notifies the host.
        /// </summary>
        private void dataGridViewSpecs_SelectedRowsChanged(object sender, EventArgs e)
        {
            if (_dc.Em.IdsData?.Specifications?.SpecificationList == null)
            {
                return;
            }
            // update specifications:
            // set all to not selected and set selected to selected
            foreach (DataGridViewRow row in dataGridViewSpecs.Rows)
            {
                var spec = GetSpecification(row.Index);
                if (spec != null)
                {
                    spec.IsSelected = dataGridViewSpecs.SelectedRowsMulti.Contains(row);
                }
            }

            FilterUpdated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reloads the IDS file at IdsPath. An empty path, or a load that returns null, falls back
        /// to the default filters. Load errors collect in the caller's AvaError for the caller to
        /// report.
        /// </summary>
        public void UpdateIds(AvaError ae)
        {
            _dc.Em.IdsData = string.IsNullOrEmpty(_dc.Em.IdsPath) ? null : IdsXmlHandler.Load(_dc.Em.IdsPath, ae);

            if (_dc.Em.IdsData == null)
            {
                InitializeDefaultFilters();
                return;
            }
            SetDataGridViewConditions();
            FilterUpdated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Tries three sources in turn: the entity read by IdsPartFilter, then the applicability
        /// entity, then the spec's own category. A null spec stops after the second step.
        /// </summary>
        private ElementCategory GetSpecificationCategory(Specification spec)
        {
            if (IdsPartFilter.TryRead(spec, out var entity, out _))
            {
                return IdsSimpleConditionMapper.GetCategory(_avaRule, entity);
            }

            var category = IdsSimpleConditionMapper.GetCategory(_avaRule, spec?.Applicability?.Entity);
            if (category != ElementCategory.Unknown || spec == null)
            {
                return category;
            }

            return spec.GetElementCategory(_avaRule);
        }

        /// <summary>
        /// Returns null for an out-of-range row or a row without an Id, so callers only need a null
        /// check.
        /// </summary>
        private Specification GetSpecification(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= dataGridViewSpecs.Rows.Count)
            {
                return null;
            }

            var idObject = dataGridViewSpecs.GetDataRow(rowIndex)?["Id"];
            if (idObject == null || idObject == DBNull.Value)
            {
                return null;
            }
            var id = Convert.ToInt32(idObject);
            return _dc.Em.IdsData?.Specifications?.SpecificationList?.FirstOrDefault(s => s.Id == id);
        }

        /// <summary>
        /// Writes back to the file the data came from; does nothing when there is no path, and
        /// shows save failures in a message box.
        /// </summary>
        public void SaveIds()
        {
            if (string.IsNullOrEmpty(_dc.Em.IdsPath))
            {
                return;
            }

            try
            {
                IdsXmlHandler.Save(_dc.Em.IdsPath, _dc.Em.IdsData);
            }
            catch (Exception ex)
            {
                AvaMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Both radio buttons share this handler. Only the newly checked one passes the guard, so
        /// each switch is handled once. Switching off saves the grid state and greys the grid;
        /// switching on restores its colours and state.
        /// </summary>
        private void radioButtonFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is not RadioButton radio || !radio.Checked)
            {
                return;
            }
            dataGridViewSpecs.Enabled = radioButtonFilter.Checked;

            dataGridViewSpecs.CleanStyles();
            if (!dataGridViewSpecs.Enabled)
            {
                _lastFilterSetting = dataGridViewSpecs.StoreUserState(AvaDataGridUserState.RMode.SetAll);
                dataGridViewSpecs.DefaultCellStyle.BackColor = SystemColors.Control;
                dataGridViewSpecs.DefaultCellStyle.ForeColor = SystemColors.GrayText;
                dataGridViewSpecs.EnableHeadersVisualStyles = false;
            }
            else
            {
                dataGridViewSpecs.DefaultCellStyle.BackColor = SystemColors.Window;
                dataGridViewSpecs.DefaultCellStyle.ForeColor = SystemColors.ControlText;
                dataGridViewSpecs.EnableHeadersVisualStyles = true;
                dataGridViewSpecs.RestoreUserState(_lastFilterSetting);
            }

            FilterUpdated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Clicking the toggle flips between And and Or matching and updates its caption to the
        /// current mode.
        /// </summary>
        private void checkBoxAnd_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxAnd.Text = checkBoxAnd.Checked ? Resources.ElementParamFilterControl_ButtonModeAnd : Resources.ElementParamFilterControl_ButtonModeOr;
            FilterUpdated?.Invoke(this, EventArgs.Empty);
        }

        private void buttonResetFilter_Click(object sender, EventArgs e)
        {
            // If IdsData is null the comparison is false, so defaults load without asking.
            // Existing rules need explicit confirmation, and No is the default button.
            if (_dc.Em.IdsData?.Specifications.SpecificationList.Count > 0 &&
                MessageBox.Show(this, Resources.ElementParamFilterControl_ConfirmReplaceRules,
                    ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }

            InitializeDefaultFilters();
        }

        /// <summary>
        /// Replaces all rules with defaults generated from the current mapping; passing true to
        /// GetAvaRule may show the mixed-mapping warning. Clearing IdsPath makes SaveIds a no-op
        /// until a file is chosen.
        /// </summary>
        private void InitializeDefaultFilters()
        {
            var ae = new AvaError("Filter zurücksetzen");
            _dc.Em.IdsData = new LanbeVio.DataTypes.Ifc.Ids.Ids
            {
                Specifications = IdsXmlHandler.GenerateDefaultSpecifications(GetAvaRule(true))
            };
            _dc.Em.IdsPath = "";
            ae.ShowReportWhenError(_dc, "Fehler beim Initialisieren der Standardfilter");
            SetDataGridViewConditions();
            FilterUpdated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The append/replace dialog is offered in append mode only when rules already exist, and
        /// the user may change that choice. Appending merges rules by name and keeps the current
        /// path; replacing takes over both the data and the file path. Exceptions go into the error
        /// report, and the grid is rebuilt in either case.
        /// </summary>
        private void buttonLoadIds_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            var ae = new AvaError("Datei laden");
            try
            {
                var append = _dc.Em.IdsData != null && _dc.Em.IdsData.Specifications.SpecificationList.Count > 0;
                var childForm = new FormIdsFileAddAppend(_dc, openFileDialog.FileName, append);
                if (childForm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                var id = childForm.Data;
                append = childForm.Append;
                if (append && _dc.Em.IdsData != null)
                {
                    foreach (var spec in id.Specifications.SpecificationList)
                    {
                        // Each added spec joins the list checked next, so a name repeated inside
                        // the loaded file is also added only once.
                        if (_dc.Em.IdsData.Specifications.SpecificationList.All(s => s.Name != spec.Name))
                        {
                            _dc.Em.IdsData.Specifications.SpecificationList.Add(spec);
                        }
                    }
                }
                else
                {
                    _dc.Em.IdsData = id;
                    _dc.Em.IdsPath = openFileDialog.FileName;
                }
            }
            catch (Exception ex)
            {
                ae.OnError(openFileDialog.FileName, ErrorType.Error, ex.Message, System.Array.Empty<object>());
            }

            ae.ShowReportWhenError(_dc, "Fehler beim Laden der IDS-Datei");
            SetDataGridViewConditions();
            FilterUpdated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only Cancel aborts. After a successful save the new file becomes the current IDS path
        /// and is shown in the text box.
        /// </summary>
        private void buttonSaveIds_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            try
            {
                IdsXmlHandler.Save(saveFileDialog.FileName, _dc.Em.IdsData);
                AvaMessageBox.Show(Resources.ElementParamFilterControl_SavedIdsFileSuccessfully, ProductConfig.Instance.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                textBoxLoadedFile.Text = saveFileDialog.FileName;
                _dc.Em.IdsPath = saveFileDialog.FileName;
            }
            catch (Exception ex)
            {
                AvaMessageBox.Show(ex.Message);
            }
        }

        private void buttonNewSpec_Click(object sender, EventArgs e)
        {
            ShowRuleEditor(null);
        }

        /// <summary>
        /// Opens the editor for the focused row; a row without a matching spec is ignored.
        /// </summary>
        private void buttonEditSpec_Click(object sender, EventArgs e)
        {
            if (dataGridViewSpecs.SelectedRowIndex < 0)
            {
                return;
            }

            var spec = GetSpecification(dataGridViewSpecs.SelectedRowIndex);
            if (spec == null)
            {
                return;
            }

            ShowRuleEditor(spec);
        }

        /// <summary>
        /// Serializes every condition of a spec into one string so the editor can later detect
        /// whether the rule changed underneath it; null for a null spec.
        /// </summary>
        private static string RuleSnapshot(Specification spec)
        {
            if (spec == null) return null;
            using var xml = new StringWriter(System.Globalization.CultureInfo.InvariantCulture);
            foreach (var condition in IdsConditionGroup.Conditions(spec))
            {
                RuleSerializer.Serialize(xml, condition);
            }
            return xml.ToString();
        }

        /// <summary>
        /// Builds the same newline-joined key as GetAvaRule, to detect later whether the set of
        /// loaded mappings has changed.
        /// </summary>
        private string MappingNames() => string.Join("\n", _dc.Em.IfcFilesLoaded
            .Select(f => f.FileInfo?.AvaRul ?? "").Distinct(StringComparer.Ordinal));

        /// <summary>
        /// Compares two mappings structurally: IsEqual, the same keys in the same order, and the
        /// same categories, property keys and PSets. The key checks run first, so the lookups into
        /// current.Map only run once matching keys are confirmed.
        /// </summary>
        private static bool MappingMatches(AvaRuleFile original, AvaRuleFile current) =>
            original.IsEqual(current) && original.Map.Keys.SequenceEqual(current.Map.Keys)
            && original.Map.All(pair => pair.Value.Category == current.Map[pair.Key].Category
                && pair.Value.PropertyMaps.Keys.SequenceEqual(current.Map[pair.Key].PropertyMaps.Keys)
                && pair.Value.PropertyMaps.All(p => p.Value.PSet == current.Map[pair.Key].PropertyMaps[p.Key].PSet));

        /// <summary>
        /// Copies Entity and PSet for the attribute map and each property map onto a new copy, so
        /// editing the working mapping leaves the source untouched.
        /// </summary>
        private static AvaRuleFile CopyMapping(AvaRuleFile source)
        {
            var result = new AvaRuleFile(source);
            foreach (var pair in source.Map)
            {
                result.Map[pair.Key].AttributeMap.Entity = pair.Value.AttributeMap.Entity;
                result.Map[pair.Key].AttributeMap.PSet = pair.Value.AttributeMap.PSet;
                foreach (var property in pair.Value.PropertyMaps)
                {
                    result.Map[pair.Key].PropertyMaps[property.Key].Entity = property.Value.Entity;
                    result.Map[pair.Key].PropertyMaps[property.Key].PSet = property.Value.PSet;
                }
            }
            return result;
        }

        /// <summary>
        /// Opens the modeless rule editor, or brings the existing editor for this DataControl to
        /// the front. The editor gets a validity callback that stays true only while the project,
        /// manager, IDS object, specification list and this control are the same instances as at
        /// opening. The edited rule must still be in the list with unchanged conditions, and the
        /// mappings must exist and be unchanged.
        /// </summary>
        private void ShowRuleEditor(Specification currentSpec)
        {
            if (IsDisposed || Disposing || _dc == null) return;
            if (RuleEditors.TryGetValue(_dc, out var existing))
            {
                existing.BringToFront();
                existing.Activate();
                return;
            }
            var dc = _dc;
            // Identity of the state the modeless editor was opened over. A swap of
            // project, IDS, rule list, manager or control instance invalidates it.
            var project = dc.Project;
            var manager = dc.Em;
            var ids = manager.IdsData;
            var specs = ids?.Specifications;
            var rules = specs?.SpecificationList;
            var original = RuleSnapshot(currentSpec);
            // Work on a private copy so the "mapping unchanged" check compares against
            // the exact mapping the edit started with.
            var mapping = CopyMapping(GetAvaRule(true));
            var mappingNames = MappingNames();
            var host = FindForm();
            // The callback re-snapshots currentSpec on each call, so changes made elsewhere to the
            // edited rule's conditions invalidate the editor.
            var form = new FormIdsRuleSimple(dc, IfcVersion.Ifc2X3, mapping, currentSpec, () =>
                    IsDisposed == false && Disposing == false && ReferenceEquals(_dc, dc)
                    && ReferenceEquals(dc.Project, project) && ReferenceEquals(dc.Em, manager)
                    && ReferenceEquals(manager.IdsData, ids)
                    && ReferenceEquals(ids?.Specifications, specs)
                    && ReferenceEquals(specs?.SpecificationList, rules)
                    && (currentSpec == null
                        || ((rules?.Contains(currentSpec) ?? false) && RuleSnapshot(currentSpec) == original))
                    && manager.AvaRulFiles is { Count: > 0 }
                    && MappingNames() == mappingNames
                    && MappingMatches(mapping, GetAvaRule()));
            // Registered before Show: if Show throws, Dispose runs the Disposed handler below,
            // which removes the entry again.
            RuleEditors.Add(dc, form);
            // The modeless editor can outlive this control (pane removed). Tie
            // the editor's lifetime to the host: nothing below may race on a disposed host.
            EventHandler hostDisposed = (_, _) =>
            {
                if (!form.IsDisposed) form.Close();
                form.Dispose();
            };
            // Closes and disposes the editor when this control is disposed, so the editor never
            // acts on a disposed host.
            Disposed += hostDisposed;
            // Unsubscribes from the host and frees the slot, so the next request opens a fresh
            // editor.
            form.Disposed += (_, _) =>
            {
                Disposed -= hostDisposed;
                RuleEditors.Remove(dc);
            };
            // Uses the captured manager rather than _dc.Em. Only a new rule is appended, creating
            // missing containers on the way; for an existing rule the grid is just rebuilt.
            form.RuleSaved += (_, _) =>
            {
                if (currentSpec == null)
                {
                    manager.IdsData ??= new LanbeVio.DataTypes.Ifc.Ids.Ids { Specifications = new Specifications() };
                    manager.IdsData.Specifications ??= new Specifications();
                    manager.IdsData.Specifications.SpecificationList ??= [];
                    manager.IdsData.Specifications.SpecificationList.Add(form.CurrentRule);
                }
                SetDataGridViewConditions();
                FilterUpdated?.Invoke(this, EventArgs.Empty);
            };
            try
            {
                if (host == null)
                {
                    form.Show();  // no host window handle - truly modeless
                }
                else
                {
                    form.Show(host);  // owned but not modal: host keeps working
                }
            }
            catch
            {
                // Disposing runs the cleanup handlers before the exception propagates.
                form.Dispose();
                throw;
            }
        }

        private void buttonDeleteSpec_Click(object sender, EventArgs e)
        {
            // Specs are resolved before any removal, because the grid rows and their Ids change
            // after the next rebuild.
            var selectedSpecs = dataGridViewSpecs.SelectedRowsMulti.Select(x => GetSpecification(x.Index)).Where(s => s != null).ToList();
            if (selectedSpecs.Count == 0)
            {
                return;
            }

            if (AvaMessageBox.Show(string.Format(Resources.ElementParamFilterControl_QConfirmRemoveOfSelctedRules, selectedSpecs.Count),
                    ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            foreach (var spec in selectedSpecs)
            {
                // Removes by reference, so only the selected objects are dropped even if other
                // rules share their names.
                _dc.Em.IdsData.Specifications.SpecificationList.Remove(spec);
            }
            SetDataGridViewConditions();
            FilterUpdated?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        /// <summary>
        /// Owns the tooltip created in the constructor as well as any designer components.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            var dataGridViewCellStyle3 = new DataGridViewCellStyle();
            var resources = new ComponentResourceManager(typeof(ElementParamFilterControl));
            tableLayoutPanel = new TableLayoutPanel();
            textBoxLoadedFile = new AbisTextBox();
            radioButtonFilter = new RadioButton();
            buttonDeleteSpec = new AvaButton();
            buttonEditSpec = new AvaButton();
            label1 = new Label();
            buttonApplyIfcSettings = new AvaButton();
            dataGridViewSpecs = new AvaDataGridView();
            buttonResetParamFilter = new AvaButton();
            checkBoxOnlyCurrentFile = new CheckBox();
            buttonCheckRequirements = new AvaButton();
            buttonAddSpec = new AvaButton();
            radioButtonNoFilter = new RadioButton();
            checkBoxAnd = new CheckBox();
            flowLayoutPanel1 = new FlowLayoutPanel();
            buttonResetFilter = new AvaButton();
            buttonLoadIds = new AvaButton();
            buttonSaveIds = new AvaButton();
            openFileDialog = new OpenFileDialog();
            saveFileDialog = new SaveFileDialog();
            tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)dataGridViewSpecs).BeginInit();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 5;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 126F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.Controls.Add(textBoxLoadedFile, 1, 0);
            tableLayoutPanel.Controls.Add(radioButtonFilter, 1, 2);
            tableLayoutPanel.Controls.Add(buttonDeleteSpec, 4, 1);
            tableLayoutPanel.Controls.Add(buttonEditSpec, 3, 1);
            tableLayoutPanel.Controls.Add(label1, 0, 0);
            tableLayoutPanel.Controls.Add(buttonApplyIfcSettings, 3, 4);
            tableLayoutPanel.Controls.Add(dataGridViewSpecs, 0, 3);
            tableLayoutPanel.Controls.Add(buttonResetParamFilter, 4, 4);
            tableLayoutPanel.Controls.Add(checkBoxOnlyCurrentFile, 0, 1);
            tableLayoutPanel.Controls.Add(buttonCheckRequirements, 0, 4);
            tableLayoutPanel.Controls.Add(buttonAddSpec, 2, 1);
            tableLayoutPanel.Controls.Add(radioButtonNoFilter, 0, 2);
            tableLayoutPanel.Controls.Add(checkBoxAnd, 4, 2);
            tableLayoutPanel.Controls.Add(flowLayoutPanel1, 4, 0);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 5;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new Size(547, 692);
            tableLayoutPanel.TabIndex = 17;
            // 
            // textBoxLoadedFile
            // 
            tableLayoutPanel.SetColumnSpan(textBoxLoadedFile, 3);
            textBoxLoadedFile.DelayedTextChangedTimeout = 3000;
            textBoxLoadedFile.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxLoadedFile.InputMask = TextBoxInputMask.None;
            textBoxLoadedFile.Location = new Point(129, 3);
            textBoxLoadedFile.Name = "textBoxLoadedFile";
            textBoxLoadedFile.ReadOnly = true;
            textBoxLoadedFile.TabIndex = 51;
            // 
            // radioButtonFilter
            // 
            radioButtonFilter.AutoSize = true;
            radioButtonFilter.Checked = true;
            tableLayoutPanel.SetColumnSpan(radioButtonFilter, 3);
            radioButtonFilter.Location = new Point(129, 62);
            radioButtonFilter.Margin = new Padding(3, 0, 3, 0);
            radioButtonFilter.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonFilter.Name = "radioButtonFilter";
            radioButtonFilter.Size = new Size(79, 19);
            radioButtonFilter.TabIndex = 48;
            radioButtonFilter.TabStop = true;
            radioButtonFilter.Text = @"Filter aktiv";
            radioButtonFilter.UseVisualStyleBackColor = true;
            radioButtonFilter.CheckedChanged += radioButtonFilter_CheckedChanged;
            // 
            // buttonDeleteSpec
            // 
            buttonDeleteSpec.Location = new Point(444, 33);
            buttonDeleteSpec.Name = "buttonDeleteSpec";
            buttonDeleteSpec.Anchor = AnchorStyles.Left;
            buttonDeleteSpec.TabIndex = 46;
            buttonDeleteSpec.Text = @"Löschen";
            buttonDeleteSpec.UseVisualStyleBackColor = true;
            buttonDeleteSpec.Click += buttonDeleteSpec_Click;
            // 
            // buttonEditSpec
            // 
            buttonEditSpec.Location = new Point(338, 33);
            buttonEditSpec.Name = "buttonEditSpec";
            buttonEditSpec.Anchor = AnchorStyles.Left;
            buttonEditSpec.TabIndex = 45;
            buttonEditSpec.Text = @"Bearbeiten";
            buttonEditSpec.UseVisualStyleBackColor = true;
            buttonEditSpec.Click += buttonEditSpec_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.Font = new Font("Segoe UI", 9.5F, FontStyle.Bold);
            label1.Location = new Point(3, 0);
            label1.Name = "label1";
            label1.Size = new Size(SpecsNameLogicalWidth, SpecsImageLogicalWidth);
            label1.TabIndex = 39;
            label1.Text = @"IFC-Element-Filter";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // buttonApplyIfcSettings
            // 
            buttonApplyIfcSettings.Location = new Point(338, 665);
            buttonApplyIfcSettings.Name = "buttonApplyIfcSettings";
            buttonApplyIfcSettings.TabIndex = 18;
            buttonApplyIfcSettings.Text = @"Anwenden";
            buttonApplyIfcSettings.UseVisualStyleBackColor = true;
            buttonApplyIfcSettings.Visible = false;
            buttonApplyIfcSettings.Click += buttonApplyFilter_Click;
            // 
            // dataGridViewSpecs
            // 
            dataGridViewSpecs.AllowUserToAddRows = false;
            dataGridViewSpecs.AllowUserToDeleteRows = false;
            dataGridViewSpecs.AllowUserToResizeColumns = false;
            dataGridViewSpecs.AllowUserToResizeRows = false;
            dataGridViewSpecs.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dataGridViewSpecs.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewSpecs.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableLayoutPanel.SetColumnSpan(dataGridViewSpecs, 5);
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dataGridViewSpecs.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewSpecs.Dock = DockStyle.Fill;
            dataGridViewSpecs.EnableCompactMode = false;
            dataGridViewSpecs.Location = new Point(3, 87);
            dataGridViewSpecs.MultiSelect = false;
            dataGridViewSpecs.Name = "dataGridViewSpecs";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Segoe UI", 9F);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            dataGridViewSpecs.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dataGridViewSpecs.RowHeadersVisible = false;
            dataGridViewSpecs.SelectedIndex = "";
            dataGridViewSpecs.SelectionMode = AvaSelectionMode.MultiSelection;
            dataGridViewSpecs.Size = new Size(541, 572);
            dataGridViewSpecs.TabIndex = 43;
            dataGridViewSpecs.VirtualMode = true;
            // 
            // buttonResetParamFilter
            // 
            buttonResetParamFilter.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonResetParamFilter.Location = new Point(444, 665);
            buttonResetParamFilter.Name = "buttonResetParamFilter";
            buttonResetParamFilter.TabIndex = 13;
            buttonResetParamFilter.Text = @"Zurücksetzen";
            buttonResetParamFilter.UseVisualStyleBackColor = true;
            buttonResetParamFilter.Visible = false;
            buttonResetParamFilter.Click += buttonReset_Click;
            // 
            // checkBoxOnlyCurrentFile
            // 
            checkBoxOnlyCurrentFile.AutoSize = true;
            checkBoxOnlyCurrentFile.Anchor = AnchorStyles.Left;
            checkBoxOnlyCurrentFile.Location = new Point(3, 33);
            checkBoxOnlyCurrentFile.Margin = new Padding(3, 2, 3, 2);
            checkBoxOnlyCurrentFile.Name = "checkBoxOnlyCurrentFile";
            checkBoxOnlyCurrentFile.Size = new Size(SpecsNameLogicalWidth, 24);
            checkBoxOnlyCurrentFile.TabIndex = 1;
            checkBoxOnlyCurrentFile.Text = Resources.ElementParamFilterControl_OnlyActiveFile;
            checkBoxOnlyCurrentFile.UseVisualStyleBackColor = true;
            checkBoxOnlyCurrentFile.Visible = false;
            checkBoxOnlyCurrentFile.CheckedChanged += buttonApplyFilter_Click;
            // 
            // buttonCheckRequirements
            // 
            buttonCheckRequirements.Location = new Point(3, 665);
            buttonCheckRequirements.Name = "buttonCheckRequirements";
            buttonCheckRequirements.TabIndex = 42;
            buttonCheckRequirements.Text = @"IDS-Prüfung";
            buttonCheckRequirements.UseVisualStyleBackColor = true;
            buttonCheckRequirements.Visible = false;
            buttonCheckRequirements.Click += buttonCheckRequirements_Click;
            // 
            // buttonAddSpec
            // 
            buttonAddSpec.Location = new Point(232, 33);
            buttonAddSpec.Name = "buttonAddSpec";
            buttonAddSpec.Anchor = AnchorStyles.Left;
            buttonAddSpec.TabIndex = 44;
            buttonAddSpec.Text = @"Neue Regel";
            buttonAddSpec.UseVisualStyleBackColor = true;
            buttonAddSpec.Click += buttonNewSpec_Click;
            // 
            // radioButtonNoFilter
            // 
            radioButtonNoFilter.AutoSize = true;
            radioButtonNoFilter.Location = new Point(3, 62);
            radioButtonNoFilter.Margin = new Padding(3, 0, 3, 0);
            radioButtonNoFilter.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonNoFilter.Name = "radioButtonNoFilter";
            radioButtonNoFilter.Size = new Size(89, 19);
            radioButtonNoFilter.TabIndex = 47;
            radioButtonNoFilter.Text = @"Alles zeigen";
            radioButtonNoFilter.UseVisualStyleBackColor = true;
            radioButtonNoFilter.CheckedChanged += radioButtonFilter_CheckedChanged;
            // 
            // checkBoxAnd
            // 
            checkBoxAnd.Appearance = Appearance.Button;
            checkBoxAnd.AutoSize = true;
            checkBoxAnd.Location = new Point(441, 60);
            checkBoxAnd.Margin = new Padding(0);
            checkBoxAnd.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxAnd.Name = "checkBoxAnd";
            checkBoxAnd.Size = new Size(86, 24);
            checkBoxAnd.TabIndex = 49;
            checkBoxAnd.Text = @"Modus: Oder";
            checkBoxAnd.UseVisualStyleBackColor = true;
            checkBoxAnd.CheckedChanged += checkBoxAnd_CheckedChanged;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Controls.Add(buttonResetFilter);
            flowLayoutPanel1.Controls.Add(buttonLoadIds);
            flowLayoutPanel1.Controls.Add(buttonSaveIds);
            flowLayoutPanel1.Dock = DockStyle.Fill;
            flowLayoutPanel1.Location = new Point(441, 0);
            flowLayoutPanel1.Margin = new Padding(0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(106, SpecsImageLogicalWidth);
            flowLayoutPanel1.TabIndex = 52;
            // 
            // buttonResetFilter
            // 
            buttonResetFilter.Image = (Image)resources.GetObject("buttonResetFilter.Image");
            buttonResetFilter.Location = new Point(3, 3);
            buttonResetFilter.Name = "buttonResetFilter";
            buttonResetFilter.Role = ButtonRole.NoText;
            buttonResetFilter.TabIndex = 50;
            buttonResetFilter.UseVisualStyleBackColor = true;
            buttonResetFilter.Click += buttonResetFilter_Click;
            // 
            // buttonLoadIds
            // 
            buttonLoadIds.Image = Resources.OpenFile_16x16;
            buttonLoadIds.Location = new Point(39, 3);
            buttonLoadIds.Name = "buttonLoadIds";
            buttonLoadIds.Role = ButtonRole.NoText;
            buttonLoadIds.TabIndex = 51;
            buttonLoadIds.UseVisualStyleBackColor = true;
            buttonLoadIds.Click += buttonLoadIds_Click;
            // 
            // buttonSaveIds
            // 
            buttonSaveIds.Image = (Image)resources.GetObject("buttonSaveIds.Image");
            buttonSaveIds.Location = new Point(75, 3);
            buttonSaveIds.Name = "buttonSaveIds";
            buttonSaveIds.Role = ButtonRole.NoText;
            buttonSaveIds.TabIndex = 52;
            buttonSaveIds.UseVisualStyleBackColor = true;
            buttonSaveIds.Click += buttonSaveIds_Click;
            // 
            // openFileDialog
            // 
            openFileDialog.Filter = @"Information Delivery Specification (IDS)-Datei (*.ids)|*.ids|Alle Dateien (*.*)|*.*";
            // 
            // saveFileDialog
            // 
            saveFileDialog.Filter = @"Information Delivery Specification (IDS)-Datei (*.ids)|*.ids|Alle Dateien (*.*)|*.*";
            // 
            // ElementParamFilterControl
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Font = new Font("Segoe UI", 9.5F);
            Name = "ElementParamFilterControl";
            Size = new Size(547, 692);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)dataGridViewSpecs).EndInit();
            flowLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Raised after every change that can alter the filter result; the host should then call
        /// GetFilteredIds or FilterFits again.
        /// </summary>
        public event EventHandler FilterUpdated;
        /// <summary>
        /// Raised by the hidden IDS check button; the check itself runs in the host.
        /// </summary>
        public event EventHandler IdsCheckRequested;

        private TableLayoutPanel tableLayoutPanel;
        private Label label1;
        private AvaButton buttonApplyIfcSettings;
        private CheckBox checkBoxOnlyCurrentFile;
        private AvaButton buttonResetParamFilter;
        private AvaButton buttonCheckRequirements;
        /// <summary>
        /// Each row holds one specification, linked to it through the hidden Id column.
        /// </summary>
        private AvaDataGridView dataGridViewSpecs;
        private AvaButton buttonAddSpec;
        private AvaButton buttonEditSpec;
        private AvaButton buttonDeleteSpec;
        /// <summary>
        /// The two radio buttons switch between "show all" and filtering by the selected
        /// specifications.
        /// </summary>
        private RadioButton radioButtonNoFilter;
        private RadioButton radioButtonFilter;
        /// <summary>
        /// Checked means And mode (all selected specs must match), unchecked means Or mode.
        /// </summary>
        private CheckBox checkBoxAnd;
        private AbisTextBox textBoxLoadedFile;
        private AvaButton buttonResetFilter;
        private OpenFileDialog openFileDialog;
        private FlowLayoutPanel flowLayoutPanel1;
        private AvaButton buttonLoadIds;
        private AvaButton buttonSaveIds;
        private SaveFileDialog saveFileDialog;


    }
}
