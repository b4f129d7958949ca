/*
 * Shows the Hauptgruppen of an ILvManagement in a read-only grid keyed by their number, and lets
 * the user pick one, create, edit or copy one through FormHauptgruppeNew, delete an unused one,
 * unite the Obergruppen below all of them, or remove the Hauptgruppe level. Each change is applied
 * to _lgm, after which SetDataGrid rebuilds the grid and SetSelectedHgInDgv reselects a row.
 * Callers learn of changes through two events: ProjectPositionsUpdated when positions or structure
 * changed, and SelectedHgUpdate with the chosen Hauptgruppe, raised on closing and with null after
 * deletions.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Properties;
using System;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Pos.Enums;

namespace AVALibrary.GroupUi
{
    public partial class FormHauptgruppe : AvaForm
    {
        /// <summary>
        /// Raised when positions or structure changed; it is also handed to FormHauptgruppeNew so
        /// the sub-form can raise it.
        /// </summary>
        public event EventHandler ProjectPositionsUpdated;
        /// <summary>
        /// Carries the Hauptgruppe to select elsewhere, or null when the previous one may no longer
        /// exist.
        /// </summary>
        public event EventHandler<EventArgsTyped<Hauptgruppe>> SelectedHgUpdate;
        /// <summary>
        /// Row to preselect on load; null selects the last row.
        /// </summary>
        private readonly Hauptgruppe _initialHauptgruppe;
        private readonly ILvManagement _lgm;
        /// <summary>
        /// When false, the dialog only allows picking: create, edit, copy and delete stay disabled.
        /// </summary>
        private readonly bool _allowCreateNew;

        public FormHauptgruppe(DataControl dc, bool allowCreateNew, ILvManagement lgm, Hauptgruppe initialHauptgruppe) : base(dc, "WsFormHauptgruppe", "14", false)
        {
            _allowCreateNew = allowCreateNew;
            _lgm = lgm;
            _initialHauptgruppe = initialHauptgruppe;
            InitializeComponent();
            // Must follow InitializeComponent, since it writes texts into controls created there.
            SetSettingSpecificStrings();
        }

        private void FormHauptgruppe_Load(object sender, EventArgs e)
        {
            // Disabling buttonDelete also blocks the Delete key, which goes through its
            // PerformClick.
            buttonEdit.Enabled = buttonKopieren.Enabled = buttonDelete.Enabled = buttonNeueHG.Enabled = _allowCreateNew;
            // Columns must exist before SetDataGrid writes rows, and rows before a selection can
            // be made.
            InitDataGrid();
            SetDataGrid();
            SetSelectedHgInDgv(_initialHauptgruppe);
        }

        private void SetSettingSpecificStrings()
        {
            Text = VersionSpecific.HgShort;
            buttonNeueHG.Text = string.Format(Resources.NewXxx, VersionSpecific.HgShort);
            checkBoxUniteOg.Text = string.Format(Resources.FormHauptgruppe_UniteAllXStructures, VersionSpecific.OgShort);
            buttonRemoveStructureLevel.Text = string.Format(Resources.RemoveXxLevel, VersionSpecific.HgShort);
        }

        private void InitDataGrid()
        {
            dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
            // The keys HG, Name and LB are the ones SetDataGrid writes and SetSelectedHgInDgv
            // searches, so renaming one here means renaming it there too.
            dataGridView.InitDataColumns("HG", "Name", "LB");
            dataGridView.SetColumn("HG", VersionSpecific.HgShort, AvaDataType.String, 40, false, true, true, false);
            dataGridView.SetColumn("Name", Resources.FormHauptgruppe_ColName, AvaDataType.String, 80, true, true, true, false);
            dataGridView.SetColumn("LB", Resources.FormHauptgruppe_ColLb, AvaDataType.String, 40, false, true, true, false);
            // GetSelectedHauptgruppe uses the grid's SelectedIndex as a key into
            // _lgm.Hauptgruppen, so the column named here decides what that key holds.
            dataGridView.SetSingleSelect("HG");
            dataGridView.ContextMenuItems = new ContextMenuMapContainer();
            dataGridView.InitExportOutput(Dc, VersionSpecific.HgShort);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonNeueHG_Click(object sender, EventArgs e)
        {
            using (var form = new FormHauptgruppeNew(Dc, null, FormHauptgruppeNew.FormMode.New, _lgm))
            {
                // The positions event is forwarded only when positions exist but no Hauptgruppe
                // does yet.
                if (_lgm.Positions.Count > 0 && _lgm.Hauptgruppen.Count == 0)
                {
                    // Adds the delegate the event holds at this moment, so only handlers already
                    // subscribed are called, and nothing is added while it has none.
                    form.UpdateProjektPositions += ProjectPositionsUpdated;
                }
                // After a save, UpdateHg rebuilds the grid and selects the Hauptgruppe the
                // sub-form reports.
                form.UpdateHauptgruppe += UpdateHg;

                form.ShowDialog();
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            var selectedHauptgruppe = GetSelectedHauptgruppe();
            if (selectedHauptgruppe == null)
            {
                return;
            }

            // Collects the outcome of both branches so that one report is shown at the end.
            var error = new AvaError($"{string.Format(Resources.TitleStructureDelete, VersionSpecific.Hg)}");
            // A Hauptgruppe still used by positions is kept, and only an information entry is
            // recorded.
            if (selectedHauptgruppe.IsHgInUse(_lgm.Positions))
            {
                error.OnError($"{VersionSpecific.HgShort} {selectedHauptgruppe.Nummer}", ErrorType.Information, $"{string.Format(Resources.StructureIsInUse, VersionSpecific.Hg)}");
            }
            else
            {
                // The index is taken before the rebuild so the selection stays in place: deleting
                // row 0 of three selects the new row 0, while deleting row 2 of three leaves two
                // rows and falls back to the last one, index 1.
                var i = dataGridView.SelectedRowIndex;
                var logicGroup = new LogicGroup(_lgm);
                logicGroup.RemoveHauptgruppe(selectedHauptgruppe);
                // Removal comes first, then the Obergruppen are updated for it, with any problems
                // recorded in error.
                logicGroup.UpdateObergruppenAfterRemovedHauptgruppe(selectedHauptgruppe, error);
                // Null tells listeners that the previous selection may be gone.
                SelectedHgUpdate?.Invoke(this, new EventArgsTyped<Hauptgruppe>(null));
                SetDataGrid();
                SetSelectedHgInDgv(i);
            }
            error.ShowReportWhenError(Dc, $"{string.Format(Resources.StructureCanNotBeDeleted, VersionSpecific.Hg)}");
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            var selectedHauptgruppe = GetSelectedHauptgruppe();
            if (selectedHauptgruppe == null)
            {
                return;
            }

            using (var form = new FormHauptgruppeNew(Dc, selectedHauptgruppe, FormHauptgruppeNew.FormMode.Edit, _lgm))
            {
                // Unlike creating, edit and copy always forward the positions event.
                form.UpdateProjektPositions += ProjectPositionsUpdated;
                form.UpdateHauptgruppe += UpdateHg;

                form.ShowDialog();
            }
        }

        private void buttonKopieren_Click(object sender, EventArgs e)
        {
            var selectedHauptgruppe = GetSelectedHauptgruppe();
            if (selectedHauptgruppe == null)
            {
                return;
            }
            using (var form = new FormHauptgruppeNew(Dc, selectedHauptgruppe, FormHauptgruppeNew.FormMode.Copy, _lgm))
            {
                form.UpdateProjektPositions += ProjectPositionsUpdated;
                form.UpdateHauptgruppe += UpdateHg;

                form.ShowDialog();
            }
        }

        private void FormHauptgruppe_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including the window's close box, so the current row, or null
            // when none resolves, is reported whichever way the dialog ends.
            SelectedHgUpdate?.Invoke(this, new EventArgsTyped<Hauptgruppe>(GetSelectedHauptgruppe()));
        }

        private void SetSelectedHgInDgv(Hauptgruppe hg)
        {
            var foundIndex = -1;
            // With an empty grid there is nothing to select.
            if (dataGridView.RowCount == 0)
            {
                return;
            }
            if (hg != null)
            {
                // A Hauptgruppe missing from the grid yields -1, like null, and so selects the
                // last row.
                foundIndex = dataGridView.GetRowPerColumnValue("HG", hg.Nummer)?.Index ?? -1;
            }
            SetSelectedHgInDgv(foundIndex);
        }

        private void SetSelectedHgInDgv(int rowIndex = -1)
        {
            // Out-of-range indexes, such as 5 in a four-row grid, also fall back to the last row.
            if (rowIndex != -1 && dataGridView.RowCount > rowIndex)
            {
                dataGridView.SelectRow(rowIndex);
            }
            else
            {
                dataGridView.SelectLastRow();
            }
        }

        private void UpdateHg(object sender, EventArgsTyped<Hauptgruppe> e)
        {
            SetDataGrid();
            SetSelectedHgInDgv(e.Value);
        }

        private void dataGridView_DeleteKeyPressed(object sender, EventArgs e)
        {
            // Goes through the button so that the Delete key does nothing while the button is
            // disabled.
            buttonDelete.PerformClick();
        }

        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double-click confirms only when the row resolves to a Hauptgruppe.
            if (GetSelectedHauptgruppe() != null)
            {
                buttonOk.PerformClick();
            }
        }

        /// <summary>
        /// Fills the grid with the main groups (number, name, text book), keyed by the number; the
        /// checkbox shows whether the groups below are united everywhere.
        /// </summary>
        private void SetDataGrid()
        {
            // Bulk load: the DataTable suspends notifications and index upkeep until EndLoadData.
            dataGridView.DataTable.BeginLoadData();
            dataGridView.DataTable.Rows.Clear();
            foreach (Hauptgruppe hauptgruppe in _lgm.Hauptgruppen)
            {
                var row = dataGridView.DataTable.NewRow();
                row["HG"] = hauptgruppe.Nummer;
                row["Name"] = hauptgruppe.Bezeichnung;
                // This text is built from the Obergruppen rather than read from the Hauptgruppe
                // alone.
                row["LB"] = hauptgruppe.GetLeistungsbuchString(_lgm.Obergruppen);
                dataGridView.DataTable.Rows.Add(row);
            }
            dataGridView.DataTable.EndLoadData();
            // The count check is needed because All is true for an empty list; with no
            // Hauptgruppen the box stays unchecked.
            checkBoxUniteOg.Checked = _lgm.Hauptgruppen.Count > 0 && _lgm.Hauptgruppen.All(hg => _lgm.GetUnitedOg(hg));
        }

        /// <summary>
        /// Unites (or separates) the groups below every main group, as the upper-group dialog does
        /// for one main group.
        /// </summary>
        private void checkBoxUniteOg_Click(object sender, EventArgs e)
        {
            var avaError = new AvaError(string.Format(Resources.StructureUnited, VersionSpecific.OgPlural));
            var changed = false;
            // |= rather than || keeps every Hauptgruppe processed even after one has reported a
            // change.
            foreach (Hauptgruppe hauptgruppe in _lgm.Hauptgruppen)
                changed |= _lgm.OgZusammenfassen(Dc, hauptgruppe, checkBoxUniteOg.Checked, avaError);
            avaError.ShowReportWhenError(Dc, string.Format(Resources.FormHgOg_ErrorUnitingStructureX, VersionSpecific.OgPlural), false);
            // Listeners are told only when at least one Hauptgruppe actually changed.
            if (changed)
                ProjectPositionsUpdated?.Invoke(this, EventArgs.Empty);
            // Rebuilding also resets the box to the real state, so if uniting failed for one
            // Hauptgruppe the box can end up unchecked.
            SetDataGrid();
        }

        private Hauptgruppe GetSelectedHauptgruppe()
        {
            // Returns null when the grid's key matches no Hauptgruppe, for example with no row
            // selected.
            return _lgm.Hauptgruppen.Contains(dataGridView.SelectedIndex) ? _lgm.Hauptgruppen[dataGridView.SelectedIndex] : null;
        }

        private void buttonRemoveStructureLevel_Click(object sender, EventArgs e)
        {
            var error = new AvaError(buttonRemoveStructureLevel.Text);
            // Only a result of PosTyp.Hg means the Hauptgruppe level was removed; any other result
            // leaves the dialog open and just shows the report.
            if (LogicGroup.OptimizeStructure(_lgm, error) == PosTyp.Hg)
            {
                this.ProjectPositionsUpdated?.Invoke(this, EventArgs.Empty);
                this.SelectedHgUpdate?.Invoke(this, new EventArgsTyped<Hauptgruppe>(null));
                error.ShowReportWhenError(Dc, $"{string.Format(Resources.StructureCanNotBeDeleted, VersionSpecific.Hg)}");
                // Closing also runs FormHauptgruppe_FormClosing, which raises SelectedHgUpdate
                // once more with whatever the grid then selects.
                Close();
            }
            else
            {
                error.ShowReportWhenError(Dc, $"{string.Format(Resources.StructureCanNotBeDeleted, VersionSpecific.Hg)}");
            }
        }
    }
}
