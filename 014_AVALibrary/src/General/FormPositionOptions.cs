/*
 * Shows and edits the properties of one or more positions picked in a grid, and sends every change
 * back to the host through events. The host calls InitData first and then SetPosition with the
 * selected rows. SetPosition resolves the rows into positions and makes the first one the
 * reference. SetForm then fills the controls from that reference, blanking any field on which the
 * selection disagrees. Edit handlers write changes back to each selected position and raise
 * GridPositionsUpdated so the grid can refresh. The detail control's FormIsCurrentlySet flag is
 * raised while controls are filled, so handlers fired by those programmatic updates return early.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Parser;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.RichEdit;
using AVALibrary.GroupUi;
using AVALibrary.Properties;
using AVALibrary.Selectors;
using DevExpress.XtraRichEdit;

namespace AVALibrary.General
{
    public partial class FormPositionOptions : AvaForm
    {
        #region Member

        /// <summary>
        /// Supplies the quantity, unit and price area. It also holds the shared selection
        /// (Positions) and the FormIsCurrentlySet flag that every handler here checks.
        /// </summary>
        private readonly IPosOptionsDetailControl _detailControl;
        /// <summary>
        /// Set by InitData. It must be set before SetPosition or any edit handler runs, because
        /// they all read _lvm.Positions.
        /// </summary>
        private ILvManagement _lvm;
        private ILeistungsteilManagement _ltm;
        /// <summary>
        /// First resolved position of the selection. It is the value that every other selected
        /// position is compared against and the source of all single-value fields.
        /// </summary>
        private Position _pos;
        /// <summary>
        /// Previously selected tab. SelectedIndexChanged only reports the new tab, so this field is
        /// how leaving the notes page is detected.
        /// </summary>
        private TabPage _lastSelectedTabPage;

        /// <summary>
        /// Raised after any change so the host can redraw the affected grid rows. The payload is
        /// normally the whole current selection.
        /// </summary>
        public event EventHandler<EventArgsTyped<PositionCollection>> GridPositionsUpdated;
        public event EventHandler PreisChanged;
        public event EventHandler<EventArgsTyped<bool>> MengeFocused;
        public event EventHandler UpdateCalculation;
        public event EventHandler FocusParent;
        public event EventHandler<EventArgsTyped<Position>> CallFormMengenberechnungPos;
        public event EventHandler<EventArgsTyped<Position>> CallFormPosSelection;
        public event EventHandler<EventArgsTyped<Position>> CallFormLueckenPos;
        public event EventHandler<EventArgsTyped<PositionCollection>> LeistungsteilChanged;
        public event KeyEventHandler SendKeys;

        private readonly A2063Validator _validator = new();

        /// <summary>
        /// The tax row is only offered when the configuration holds more than one tax entry.
        /// </summary>
        private bool SteueranteilVisible => Dc.Config.Taxes.Count > 1;
        /// <summary>
        /// Remembers the last visibility given to the tax row, so ApplyDynamicLayoutState can apply
        /// it again after a DPI change.
        /// </summary>
        private bool _taxRowVisible;

        #endregion

        #region Constructors and Destructors

        public FormPositionOptions(DataControl dc, IPosOptionsDetailControl detailControl)
            : base(dc, "WsFormPosOptionen")
        {
            InitializeComponent();
            // Textierung and Luecken are re-parented into this right-to-left strip. A control
            // added to a new Controls collection leaves its old parent, so they no longer occupy
            // their own cells in row 6. Textierung is added first and therefore sits rightmost.
            var positionActionBar = new FlowLayoutPanel
            {
                Name = "positionActionBar",
                Dock = DockStyle.Top,
                FlowDirection = FlowDirection.RightToLeft,
                WrapContents = false,
                Margin = Padding.Empty
            };
            positionActionBar.Controls.Add(buttonTextierung);
            positionActionBar.Controls.Add(buttonLuecken);
            tableLayoutPanel.Controls.Add(positionActionBar, 0, 6);
            tableLayoutPanel.SetColumnSpan(positionActionBar, 4);
            _detailControl = detailControl;

            // Only a detail control that is also an AvaUserControl is placed in row 3, spanning
            // all four columns. The row height is set from the detail control in either case.
            if (detailControl is AvaUserControl detailUserControl)
            {
                tableLayoutPanel.Controls.Add(detailUserControl, 0, 3);
                detailUserControl.Dock = DockStyle.Fill;
                detailUserControl.Margin = Padding.Empty;
                tableLayoutPanel.SetColumnSpan(detailUserControl, 4);
            }

            tableLayoutPanel.RowStyles[3].Height = detailControl.LogicalLayoutHeight;
            // Starts visible until the first SetForm decides from the configuration and the
            // selection.
            _taxRowVisible = true;

            _leistungsteilSelector.InitializeLtSelector(Dc, false);
            _leistungsteilSelector.SelectedLtChanged += LeistungsteilSelectorSelectedLeistungsteilChanged;
            _leistungsteilSelector.PositionsUpdated += OnPositionsUpdated;

            // The detail control takes over the shared Gesamtmenge button, Menge box and Einheit
            // box. This happens before the tax selector is given the detail control.
            _detailControl.InitControl(Dc, buttonObergruppenmengen, textBoxMenge, textBoxEinheit);

            taxSelector.InitControl(Dc, detailControl);
            taxSelector.UpdatePosition += OnPositionsUpdated;
        }

        #endregion

        #region public methods

        public void InitData(ILvManagement lvm, ILeistungsteilManagement ltm)
        {
            _lvm = lvm;
            _ltm = ltm;

            // Each child receives the same LV data, so all of them work on one position
            // collection.
            _leistungsteilSelector.InitData(ltm);
            _detailControl.InitData(_lvm);
            taxSelector.InitData(_lvm);
        }

        public void CallFormOgMengen()
        {
            if (_pos == null)
                return;
            // The current Variantengruppe is passed only when the LV data is project data;
            // otherwise null is passed.
            var formObergruppenMengen = new FormObergruppenMengen(Dc, _lvm, _pos, (_lvm as LvProjectData)?.CurrentVariantengruppe);
            // Handlers are attached before the modal ShowDialog and detached once it returns, so
            // the dialog only reaches this form while it is open.
            formObergruppenMengen.LvPositionsUpdated += FormOgmOnLvPositionsUpdated;
            formObergruppenMengen.FormPosUpdate += UpdateMenge;
            formObergruppenMengen.CallFormMengenberechnungPos += OnCallMengenberechnungPos;
            formObergruppenMengen.ShowDialog();
            formObergruppenMengen.FormPosUpdate -= UpdateMenge;
            formObergruppenMengen.LvPositionsUpdated -= FormOgmOnLvPositionsUpdated;
            formObergruppenMengen.CallFormMengenberechnungPos -= OnCallMengenberechnungPos;
        }

        public void SetPosition(List<DataGridViewRow> selectedRows)
        {
            // Pending edits are committed while Positions still holds the old selection. SaveNotes
            // therefore writes the notes to the positions they were typed for, and this order must
            // stay before Positions is replaced.
            _detailControl.ManualLeave();
            SaveNotes();

            var sortedUnitedOgPosDictionary = _lvm.Positions.GetUnitedOgPosDictionary();
            _detailControl.Positions = new PositionCollection();

            // Each row is resolved through the same two lookups. A united Og index maps to its
            // group, and only the group's first position stands in for it; any other index is
            // looked up in the LV directly.
            if (selectedRows.Count == 1)
            {
                string posIndex = selectedRows[0].Cells["PosIndex"].Value?.ToString() ?? "";
                if (PositionsIndexClass.IsOgUnitedIndex(posIndex) && sortedUnitedOgPosDictionary.TryGetValue(posIndex, out var pc)) 
                    _detailControl.Positions.Add(pc.FirstOrDefault());
                else if (_lvm.Positions.Contains(posIndex))
                    _detailControl.Positions.Add(_lvm.Positions[posIndex]);
            }
            else
            {
                foreach (DataGridViewRow row in selectedRows)
                {
                    // As in the single-row path, a null cell value counts as an empty index. Rows
                    // found in neither lookup are skipped.
                    var posIndex = row.Cells["PosIndex"].Value?.ToString() ?? "";
                    if (PositionsIndexClass.IsOgUnitedIndex(posIndex) && sortedUnitedOgPosDictionary.TryGetValue(posIndex, out var pc))
                        _detailControl.Positions.Add(pc.FirstOrDefault());
                    else if (_lvm.Positions.Contains(posIndex))
                        _detailControl.Positions.Add(_lvm.Positions[posIndex]);
                }
            }

            // With an empty result, _pos becomes null and SetForm returns without touching the
            // controls.
            _pos = _detailControl.Positions.FirstOrDefault();
            SetForm();
        }

        private void OnPositionsUpdated(object sender, EventArgs e)
        {
            GridPositionsUpdated?.Invoke(this, new EventArgsTyped<PositionCollection>(_detailControl.Positions));
        }

        private void LeistungsteilSelectorSelectedLeistungsteilChanged(object sender, EventArgsTyped<Leistungsteil> e)
        {
            // The selected Lt is stored even while the form is being filled. Only the write-back
            // to the positions is skipped in that case.
            _lvm.SelectedLt = e.Value;
            if (_detailControl.FormIsCurrentlySet)
                return;

            var error = new AvaError("LV-Position bearbeiten");
            foreach (var pos in _detailControl.Positions)
            {
                // The Lt number is validated only for positions with a set Einheit, formatted to
                // two digits (5 becomes "05"). Other positions get an empty error collection,
                // which clears the marker.
                if (EinheitClass.IsSet(pos.Einheit))
                    avaErrorProvider.SetError(_leistungsteilSelector, _validator.CheckLeistungsteilNummer(e.Value.Number.ToString("00"), ""));
                else
                    avaErrorProvider.SetError(_leistungsteilSelector, new ErrorDataCollection());

                // A position takes the new Leistungsteil only while the error provider holds no
                // errors. When the Leistungsteil has no Index, an empty string is stored.
                if (avaErrorProvider.Count == 0)
                {
                    pos.Leistungsteil = e.Value.Index ?? "";
                    LogicPos.UpdatePosition(_lvm, pos, LogicPos.UpdateProperty.Leistungsteil, error);
                }
            }

            // Both events are raised with the whole selection after the loop, including when no
            // position changed.
            GridPositionsUpdated?.Invoke(sender, new EventArgsTyped<PositionCollection>(_detailControl.Positions));
            LeistungsteilChanged?.Invoke(sender, new EventArgsTyped<PositionCollection>(_detailControl.Positions));
            error.ShowReportWhenError(Dc, "Fehler beim Editieren der Positionseigenschaften", true);
        }

        private void FormOgmOnLvPositionsUpdated(object sender, EventArgs e)
        {
            SetForm();
            OnPositionsUpdated(sender, EventArgs.Empty);
        }

        #endregion

        #region private methods

        public void SetForm()
        {
            // An empty or unset selection leaves the form unchanged.
            if (_detailControl.Positions == null || _detailControl.Positions.Count < 1)
                return;

            // The previous flag value is restored in finally rather than set to false. A SetForm
            // that runs inside another guarded section, such as the one in textBoxMfv_TextChanged,
            // therefore keeps that section's suppression.
            bool detailControlFormIsCurrentlySet = _detailControl.FormIsCurrentlySet;
            _detailControl.FormIsCurrentlySet = true;
            try
            {
                SetSettingSpecificStrings();
                SetFormMulti();
            }
            finally
            {
                _detailControl.FormIsCurrentlySet = detailControlFormIsCurrentlySet;
            }
            // Repaints the tab headers so the bold marker on the notes tab follows the newly shown
            // position.
            tabControl.Invalidate();
        }

        private void SetNotiz()
        {
            var error = new AvaError("LV-Position bearbeiten");
            // Notes are editable only when every selected position is a LeistungsPosition;
            // otherwise the editor is read-only.
            devXEditorNotiz.Mode = _detailControl.Positions.All(p => p is LeistungsPosition) ? RichEditMode.EditOnly : RichEditMode.ReadOnly;
            devXEditorNotiz.Clear();
            devXEditorNotiz.SetText(Dc, _pos.Notiz, Dc.ConfigPrg.UiP.FLangtext, false, error, new IRefItem("Position - Notiz"));
            error.ShowReportWhenError(Dc, "Fehler beim Editieren der Positionseigenschaften", true);
        }

        private void SetFormMulti()
        {
            // Starts from the reference position and becomes true as soon as any selected position
            // has a set Einheit. This one value drives the enabled state of MFKZ, tax, Lt and the
            // detail area.
            var ogMengenbergMengeIsSet = EinheitClass.IsSet(_pos?.Einheit);
            bool regieIsEqual = true, garantieIsEqual = true, stichwortIsEqual = true,
                mfvIsEqual = true, artIsEqual = true, einheitIsEqual = true, notizIsEqual = true;
            // Each flag stays true only while every position matches the reference. For example,
            // Stichwort "A" and "B" set stichwortIsEqual to false, and the box is then shown
            // empty.
            foreach (var pos in _detailControl.Positions)
            {
                regieIsEqual = regieIsEqual && pos.IsRegiePosition == _pos.IsRegiePosition;
                garantieIsEqual = garantieIsEqual && pos.IsGarantiePosition == _pos.IsGarantiePosition;
                stichwortIsEqual = stichwortIsEqual && pos.Stichwort == _pos.Stichwort;
                mfvIsEqual = mfvIsEqual && pos.Mehrfachkennzahl == _pos.Mehrfachkennzahl;
                artIsEqual = artIsEqual && pos.Art == _pos.Art;
                einheitIsEqual = einheitIsEqual && EinheitClass.IsEqual(pos.Einheit, _pos.Einheit);

                ogMengenbergMengeIsSet |= EinheitClass.IsSet(pos.Einheit);
                notizIsEqual = notizIsEqual && LargeString.IsEqual(pos.Notiz, _pos.Notiz, StringComparison.CurrentCulture);
            }

            // A single position shows its printed number, with the united-Og flag of its
            // Hauptgruppe. Several positions show the resource text formatted with their count,
            // for example 3.
            textBoxPosition.Text = _detailControl.Positions.Count == 1 ? 
                _pos.PrintPosNumber(_lvm.GetUnitedOg(_pos.Hauptgruppe), "Z") : string.Format(Resources.FormPositionOptions_XPositionsSelected, _detailControl.Positions.Count);
            textBoxStichwort.Text = stichwortIsEqual ? _pos.Stichwort : "";

            textBoxMFKZ.Text = mfvIsEqual ? _pos.Mehrfachkennzahl : "";
            // MFKZ can be edited when the reference already has one, when any selected Einheit is
            // set, or when the reference has Positionsluecken.
            textBoxMFKZ.Enabled = !string.IsNullOrEmpty(_pos.Mehrfachkennzahl) || ogMengenbergMengeIsSet || _pos.Positionsluecken.Count > 0;

            _detailControl.SetControl(ogMengenbergMengeIsSet);
            _detailControl.SetPosition(_pos, ogMengenbergMengeIsSet, einheitIsEqual);

            SetTaxRow(SteueranteilVisible, ogMengenbergMengeIsSet);
            SetLtRow(ogMengenbergMengeIsSet);
            ApplyDynamicLayoutState();

            // Notes are loaded only when all selected notes are equal. With differing notes the
            // editor is cleared and locked, so no single text can overwrite them.
            if (notizIsEqual)
                SetNotiz();
            else
            {
                devXEditorNotiz.Mode = RichEditMode.ReadOnly;
                devXEditorNotiz.Clear();
            }

            // Lücken and Textierung act on one position only, so they are disabled for any
            // selection of two or more.
            buttonLuecken.Enabled = _detailControl.Positions.Count == 1 && _pos.ArePosLueckenAvailable(LogicLuecken.GetCurrentLueckenAccess(Dc, null));
            // Textierung also needs Typ at or above Lg in the PosTyp order, and at least one of
            // three things: a Zusatzposition, editing of standard positions enabled in the
            // configuration, or a local Leistungsbuch.
            buttonTextierung.Enabled = _detailControl.Positions.Count == 1 && _pos.Typ >= PosTyp.Lg &&
                (_pos.IsZusatzposition || Dc.ConfigPrg.EnableEditStandardPos || _pos.Leistungsbuch.IsLocalLb());
        }

        private void SetSettingSpecificStrings()
        {
            buttonObergruppenmengen.Text = string.Format(Resources.StructureDashMengen, VersionSpecific.OgShort);
        }

        private void SetTaxRow(bool visible, bool enabled)
        {
            _taxRowVisible = visible;
            taxSelector.Visible = visible;
            DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel,
                tableLayoutPanel.GetRow(taxSelector), visible);

            // A hidden tax row keeps its enabled state and selection unchanged.
            if (!visible)
                return;

            taxSelector.Enabled = enabled;
            if (enabled)
                taxSelector.SelectTaxComboBoxItem();
        }

        /// <summary>
        /// The Lt row is always shown; only whether it is enabled depends on a set Einheit. When
        /// enabled, it is synced to the reference position's Leistungsteil.
        /// </summary>
        private void SetLtRow(bool enabled)
        {
            _leistungsteilSelector.Visible = true;
            _leistungsteilSelector.Enabled = enabled;
            if (enabled)
                _leistungsteilSelector.SetLeistungsteil(_pos.Leistungsteil);
            DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel,
                tableLayoutPanel.GetRow(_leistungsteilSelector), true);
        }

        /// <summary>
        /// Runs after DPI scaling so the row visibility and form height are worked out again at the
        /// new scale.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            ApplyDynamicLayoutState();
        }

        private void ApplyDynamicLayoutState()
        {
            buttonObergruppenmengen.Font = AvaLayout.GetStandardTextFont(this);
            if (_detailControl is Control detailControl)
                detailControl.Margin = Padding.Empty;
            DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel,
                new Control[] { taxSelector }, _taxRowVisible);
            DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel,
                new Control[] { _leistungsteilSelector }, true);
            _detailControl.ApplyDynamicLayoutState();

            // Runs last, so the form height is computed from the row visibilities set just above.
            ResizeToVisibleControls();
        }

        private void ResizeToVisibleControls()
        {
            // Before the handle exists the sizes are not final. Load calls this path again once
            // the form exists.
            if (!IsHandleCreated)
                return;

            var visibleDetailHeight = _detailControl.VisibleLayoutHeight;
            tableLayoutPanel.RowStyles[3].Height = visibleDetailHeight;

            // Adds up the visible rows. Row 3 uses the detail control's visible height, and every
            // other absolute row with a nonzero height adds its baseline height. If the six other
            // rows each give 30 and the detail height is 200, the table needs 380.
            int visibleTableLayoutHeight = 0;
            for (var rowIndex = 0; rowIndex < tableLayoutPanel.RowStyles.Count; rowIndex++)
            {
                if (rowIndex == 3)
                {
                    visibleTableLayoutHeight += visibleDetailHeight;
                    continue;
                }

                var rowStyle = tableLayoutPanel.RowStyles[rowIndex];
                if (rowStyle.SizeType == SizeType.Absolute && rowStyle.Height > 0)
                    visibleTableLayoutHeight += DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, rowIndex);
            }

            // The space the tab control adds around the table, such as its header, is kept as a
            // non-negative extra on top of the rows.
            var tabContentSpare = Math.Max(0,
                tabControl.ClientSize.Height - tableLayoutPanel.Height);
            var tabContentHeight = visibleTableLayoutHeight + tabContentSpare;
            var targetClientHeight = tabContentHeight;
            // Window height equals the current frame (window height minus client height) plus the
            // target client height.
            var targetWindowHeight = Height - ClientSize.Height + targetClientHeight;
            var targetMinimumSize = new Size(MinimumSize.Width, targetWindowHeight);
            // The form enforces MinimumSize on every size change. When shrinking, the minimum is
            // lowered first so the smaller client size is not clamped; when growing, the size is
            // set first and the minimum raised after it.
            if (targetWindowHeight < MinimumSize.Height)
            {
                MinimumSize = targetMinimumSize;
                ClientSize = new Size(ClientSize.Width, tabContentHeight);
            }
            else
            {
                ClientSize = new Size(ClientSize.Width, tabContentHeight);
                MinimumSize = targetMinimumSize;
            }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Escape with no modifier held closes the form, which saves the notes through
            // FormClosing.
            if (ModifierKeys == Keys.None && keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        private void FormPositionOptions_Click(object sender, EventArgs e)
        {
            Focus();
        }

        private void FormPositionOptionen_Load(object sender, EventArgs e)
        {
            // This copies the delegate held by GridPositionsUpdated at load time. Handlers must
            // therefore be attached to this form before it loads for the detail control's updates
            // to reach them.
            _detailControl.GridPositionsUpdated += GridPositionsUpdated;
            _detailControl.CallMengenberechnungPos += OnCallMengenberechnungPos;
            _detailControl.PreisChanged += (s, ev) => PreisChanged?.Invoke(s, ev);
            _detailControl.OnLoad();

            // Showing the notes page once and then switching back goes through
            // SelectedIndexChanged. That records the notes page as the last tab, so the switch
            // back calls SaveNotes whenever a position is set.
            tabControl.SelectedTab = tabPageNotes;
            tabControl.SelectedTab = tabPageProperties;
            ApplyDynamicLayoutState();
        }

        private void FormPositionOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveNotes();
            // Tells the host the Menge box no longer has focus, since its LostFocus may not come
            // before the form closes.
            MengeFocused?.Invoke(this, new EventArgsTyped<bool>(false));
        }

        private void textBoxMenge_GotFocus(object sender, EventArgs e)
        {
            MengeFocused?.Invoke(this, new EventArgsTyped<bool>(true));
            // An editable box swaps the value shown with two decimals for the unrounded quantity,
            // so editing starts from the exact number.
            if (textBoxMenge.Enabled && !textBoxMenge.ReadOnly)
            {
                textBoxMenge.DecimalValue = _detailControl.MengeNotRounded;
                textBoxMenge.SelectAll();
            }
        }

        private void textBoxMenge_LostFocus(object sender, EventArgs e)
        {
            // Leaving with the exact value unchanged, or with no position, writes nothing.
            if (textBoxMenge.DecimalValue == _detailControl.MengeNotRounded || _pos == null)
                return;

            foreach (var pos in _detailControl.Positions)
            {
                // The box holds the total quantity. Only the input share is stored: the total
                // minus the sum of the non-input shares. For example, typing 100 with non-input
                // shares of 40 stores 60.
                if (EinheitClass.IsSet(pos.Einheit))
                {
                    if (Dc.CurrentModule == ProgramModule.ANB)
                    {
                        // In the ANB module the quantity can only be changed for a Variante group.
                        // In that case the input share is computed and stored for that group.
                        if (_lvm is LvProjectData projectData && projectData.CurrentVariantengruppe is { VarType: VarType.Variante } vg)
                        {
                            var ogSumme = pos.GetSumNonInput(vg);
                            var mengeInVarItem = textBoxMenge.DecimalValue - ogSumme;

                            pos.SetMenge(MType.Input, mengeInVarItem, vg);
                        }
                        else
                        {
                            // This branch leaves the handler without reaching UpdateMenge, with or
                            // without a warning.
                            if (_lvm.GetUnitedOg(pos.Hauptgruppe) || !EinheitClass.IsSet(pos.Einheit) || _detailControl.FormIsCurrentlySet)
                                return;
                            FormUtils.ShowMessageBoxWarning(Resources.FormPositionOptions_WarningMengenChangeOnlyAvailableForVariantsInAngebotspruefung);
                        }
                    }
                    else
                    {
                        var ogSumme = pos.GetSumNonInput(null);
                        var inputMenge = textBoxMenge.DecimalValue - ogSumme;
                        if (Dc.CurrentModule == ProgramModule.Abrechnung)
                        {
                            // Settlement positions store the total through SetGesamtmenge. It uses
                            // the selected Zusatzauftrag when the collection contains it, and null
                            // otherwise.
                            if (_lvm is AbreProjectData apd && pos is AbrePosition abrePos)
                                abrePos.SetGesamtmenge(inputMenge, apd.ZusatzauftragCol.Contains(apd.SelectedZa) ? apd.ZusatzauftragCol[apd.SelectedZa] : null);
                            else
                                pos.SetMenge(MType.Input, inputMenge);
                        }
                        else
                        {
                            pos.SetMenge(MType.Input, inputMenge);
                        }
                    }
                }
            }

            // Refreshes the detail area and notifies the host once, after all positions are
            // written.
            UpdateMenge(this, EventArgs.Empty);
        }

        private void textBoxMfv_TextChanged(object sender, EventArgs e)
        {
            // Text set by SetForm must not be treated as a user edit.
            if (_detailControl.FormIsCurrentlySet)
                return;

            var error = new AvaError("LV-Position bearbeiten");
            avaErrorProvider.ClearError();

            string posIndexLastChanged = null;
            foreach (var pos in _detailControl.Positions)
            {
                // Each position is changed on a copy of its stored entry. UpdatePosition receives
                // both the copy and the original.
                var oldPos = _lvm.Positions[pos.PosIndex];
                var mvPos = oldPos.Copy();
                mvPos.Mehrfachkennzahl = textBoxMFKZ.Text;
                // The check runs against the whole LV, and a position is updated only while the
                // error provider holds no errors.
                avaErrorProvider.SetError(textBoxMFKZ, A2063Validator.CheckMfv(textBoxMFKZ.Text, pos, _lvm.Positions));

                if (avaErrorProvider.Count == 0)
                {
                    LogicPos.UpdatePosition(_lvm, mvPos, LogicPos.UpdateProperty.Mfv, error, oldPos);
                    // The copy's PosIndex of the first successful update is kept, so that position
                    // can be looked up again after the indexes are rebuilt.
                    posIndexLastChanged ??= mvPos.PosIndex;
                }
            }

            // If nothing was accepted, the field returns to the reference value. The guard is
            // raised first because setting Text raises this handler again.
            if (posIndexLastChanged == null)
            {
                _detailControl.FormIsCurrentlySet = true;
                textBoxMFKZ.Text = _pos.Mehrfachkennzahl;
                _detailControl.FormIsCurrentlySet = false;
            }
            else
            {
                _lvm.UpdateCollectionIndexes();
                // Only the one looked-up position is sent to the grid, not the whole selection.
                GridPositionsUpdated?.Invoke(this, new EventArgsTyped<PositionCollection>([_lvm.Positions[posIndexLastChanged]]));
                SetForm();
                textBoxMFKZ.Focus();
            }

            error.ShowReportWhenError(Dc, "Fehler beim Ändern der Mehrfachverwendung", true);
        }

        private void UpdateMenge(object sender, EventArgs e)
        {
            bool einheitIsEqual = true;
            foreach (var pos in _detailControl.Positions)
            {
                einheitIsEqual = einheitIsEqual && EinheitClass.IsEqual(pos.Einheit, _pos.Einheit);
            }
            _detailControl.SetPosition(_pos, EinheitClass.IsSet(_pos?.Einheit), einheitIsEqual);
            _detailControl.SetControl(EinheitClass.IsSet(_pos?.Einheit));
            // When the Obergruppen-Mengen dialog sends the change, UpdateCalculation is not
            // raised.
            if (sender is not FormObergruppenMengen)
                UpdateCalculation?.Invoke(this, EventArgs.Empty);

            GridPositionsUpdated?.Invoke(this, new EventArgsTyped<PositionCollection>(_detailControl.Positions));
        }

        private void UpdateLuecken()
        {
            SetForm();
            GridPositionsUpdated?.Invoke(this, new EventArgsTyped<PositionCollection>(_detailControl.Positions));
        }

        private void buttonObergruppenMengen_Click(object sender, EventArgs e)
        {
            // A flat-styled button means the quantity is typed in directly. Focus goes to the
            // Menge box instead of opening the dialog.
            if (((Button)sender).FlatStyle == FlatStyle.Flat)
            {
                textBoxMenge.Focus();
                return;
            }
            CallFormOgMengen();
        }

        public void OnCallMengenberechnungPos(object sender, EventArgsTyped<Obergruppe> e)
        {
            // FocusParent is raised before the lookup, so it also fires when the warning then
            // stops the call.
            FocusParent?.Invoke(this, EventArgs.Empty);
            var pos = _pos;
            if (_lvm.GetUnitedOg(pos.Hauptgruppe))
            {
                // For a united Hauptgruppe, a copy of the reference moved into the requested
                // Obergruppe gives the PosIndex of the matching position in that group.
                var posId = new LeistungsPosition(_pos) { Obergruppe = e.Value }.PosIndex;
                if (!_lvm.Positions.Contains(posId))
                {
                    FormUtils.ShowMessageBoxWarning("Position existiert in dieser Obergruppe nicht!");
                    return;
                }
                pos = _lvm.Positions[posId];
            }
            CallFormMengenberechnungPos?.Invoke(sender, new EventArgsTyped<Position>(pos));
        }

        private void buttonTextierung_Click(object sender, EventArgs e)
        {
            CallFormPosSelection?.Invoke(this, new EventArgsTyped<Position>(_pos));
        }

        private void buttonLuecken_Click(object sender, EventArgs e)
        {
            CallFormLueckenPos?.Invoke(this, new EventArgsTyped<Position>(_pos));
            // Runs after the event's handlers return, so the gaps changed in the Lücken dialog are
            // shown.
            UpdateLuecken();
        }

        public void FocusMenge(bool ogUnited)
        {
            if (ogUnited)
            {
                // PerformClick goes through the click handler, so the flat-style check still
                // chooses between the dialog and the Menge box.
                buttonObergruppenmengen.PerformClick();
            }
            else
            {
                textBoxMenge.Focus();
                textBoxMenge.SelectAll();
            }
        }

        private void FormPositionOptions_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see these keys first. Enter, Up and Down are passed to the
            // host, except inside the notes editor where they edit text.
            var fireKeys = ActiveControl != devXEditorNotiz && e.KeyCode is Keys.Enter or Keys.Up or Keys.Down;
            if (fireKeys)
            {
                e.Handled = true;
                // Clearing ActiveControl takes focus off the current field before the keys are
                // forwarded, then focus returns to the form.
                ActiveControl = null;
                SendKeys?.Invoke(this, e);
                Focus();
            }
        }

        private void SaveNotes()
        {
            // Nothing is saved from a read-only editor, during SetForm, without a selection, or
            // without a loaded document. This keeps notes that differ across a selection from
            // being overwritten.
            if (devXEditorNotiz.Mode == RichEditMode.ReadOnly || _detailControl.FormIsCurrentlySet || _detailControl.Positions == null
                || devXEditorNotiz.RichEditControl.Document == null)
                return;

            var langtext = devXEditorNotiz.Save().LangtextInternal;
            if (_pos != null)
                _pos.Notiz = langtext;

            // Every selected position receives its own LargeString built from the same saved text.
            foreach (var pos in _detailControl.Positions)
            {
                pos.Notiz = new LargeString(langtext);
            }
        }

        private void tabControl_DrawItem(object sender, DrawItemEventArgs e)
        {
            var g = e.Graphics;
            var tabPage = tabControl.TabPages[e.Index];

            {
                Font font = tabControl.Font;
                var format = new StringFormat
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                };

                string text = "";

                var layout = new RectangleF(e.Bounds.X, e.Bounds.Y + 2, e.Bounds.Width, e.Bounds.Height - 2);

                using var back = new SolidBrush(SystemColors.Control);
                // The notes tab title is drawn in bold when the shown position has a non-empty
                // note.
                if (_pos != null && !LargeString.IsEmpty(_pos.Notiz) && tabPage == tabPageNotes)
                {
                    font = new Font(font, FontStyle.Bold);
                }

                g.FillRectangle(back, e.Bounds);

                using var fore = new SolidBrush(SystemColors.ControlText);
                g.DrawString(tabPage.Text + text, font, fore, layout, format);

                // Only the bold font created here is disposed; the tab control's own font stays in
                // use.
                if (font != tabControl.Font)
                {
                    font.Dispose();
                }
            }
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Notes are saved whenever the user leaves the notes tab.
            if (_lastSelectedTabPage == tabPageNotes && _pos != null)
                SaveNotes();
            _lastSelectedTabPage = tabControl.SelectedTab;
        }

        #endregion
    }
}
