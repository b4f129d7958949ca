/*
 * Edits the schedule entries (Bauzeit) of a set of project positions through a grid that serves as
 * the working copy. InitControl must run first: it builds the grid's table, columns and delete-key
 * handling, and sets up the Bauteil selector. SetControl then stores the items, project positions
 * and Bauteile that every later call shares, and fills the grid. Adding, removing and editing rows
 * changes only the grid. SaveZeitplan writes the rows back by rebuilding each item's Bauzeit list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;

using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using Baukoordination.DataTypes;
using Baukoordination.Properties;

namespace Baukoordination.UiControls
{
    public partial class ZeitplanControl : AvaUserControl
    {
        private DataControl _dc;
        /// <summary>
        /// When true, the BT column and the Bauteil selector are shown, and saved rows may be
        /// attached to the matching position of another Bauteil.
        /// </summary>
        private bool _bauteilUnited;
        private SiGeBauteil _selectedBauteil;
        private SiGeBauteilCollection _bauteile;
        private SiGeItemProjektCollection _projectItems;
        private SiGeItemProjektCollection _itemsToEdit;

        /// <summary>
        /// Raised only when the add button inserts a new position after the user confirms the
        /// prompt.
        /// </summary>
        public event EventHandler<EventArgsTyped<SiGeItemProjekt>> NewPosition;

        public ZeitplanControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set-only. The Bauteil selector is not part of the disabled set.
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                dateTimePickerTo.Enabled = dateTimePickerFrom.Enabled = buttonAddDate.Enabled =
                    buttonRemoveDate.Enabled = !value;
                dataGridViewZeitplan.ReadOnly = value;
            }
        }

        [ExcludeFromCodeCoverage]
        public void InitControl(DataControl dc)
        {
            // The grid must be initialised before SetControl, because SetDataGridViewZeitplan
            // clears and fills the DataTable created here.
            _dc = dc;

            InitDataGridDate();

            siGeBtSelectorDate.InitBtSelector(_dc, null, false, true);
        }

        [ExcludeFromCodeCoverage]
        private void InitDataGridDate()
        {
            dataGridViewZeitplan.InitDataTable(_dc.ConfigPrg.UiPSiGe);
            dataGridViewZeitplan.InitDataColumns("Id", "Index", "BT", "Start", "Dauer", "Ende", "Anmerkung");

            // Routing the Delete key to the remove button makes both paths remove rows the same
            // way.
            dataGridViewZeitplan.DeleteKeyPressed += AvaDataGridViewZeitplanOnDeleteKeyPressed;
            dataGridViewZeitplan.InitializeControl("Index", "Start", "Ende", "Dauer");

            dataGridViewZeitplan.SetColumn("Id", Resources.ZeitplanControl_ColId, AvaDataType.Text, 40, false, true,
                true, false);

            // The hidden Index column stays in the table because single selection is keyed on it.
            dataGridViewZeitplan.SetHiddenColumn("Index");

            dataGridViewZeitplan.SetColumn("BT", Resources.ZeitplanControl_ColBauteil, AvaDataType.Text, 50, false,
                false, true, false);

            dataGridViewZeitplan.SetColumn("Start", Resources.ZeitplanControl_ColStartdatum, AvaDataType.Text, 90,
                false, false, true, false);

            dataGridViewZeitplan.SetColumn("Dauer", Resources.ZeitplanControl_ColDuration, AvaDataType.Text, 70, false,
                false, true, false);

            dataGridViewZeitplan.SetColumn("Ende", Resources.ZeitplanControl_ColEnddatum, AvaDataType.Text, 90, false,
                false, true, false);

            dataGridViewZeitplan.SetColumn("Anmerkung", Resources.ZeitplanControl_ColAnmerkung, AvaDataType.Text,
                90, true, false, true, false);
            
            dataGridViewZeitplan.SetSingleSelect("Index");
        }

        public void SetControl(List<SiGeItemProjektMain> itemsToEdit, SiGeClass siGe)
        {
            // The spread copies the caller's items into a new collection, so later edits to the
            // caller's list do not change the set this control saves into.
            _itemsToEdit = [.. itemsToEdit];
            _projectItems = siGe.ProjectItems;
            _selectedBauteil = siGe.SelectedBauteil;
            _bauteile = siGe.Bauteile;
            _bauteilUnited = siGe.BauteileUnited;

            // In united mode the first column is widened to a DPI-scaled 110 and the selector is
            // put back. Otherwise the column width is 0 and the selector is removed, so the date
            // pickers share the freed width.
            if (_bauteilUnited)
            {
                tableLayoutPanelZeitplanInsert.ColumnStyles[0].Width = DpiLayout.ScaleWidth(110);
                tableLayoutPanelZeitplanInsert.Controls.Add(siGeBtSelectorDate);
                siGeBtSelectorDate.Value = _selectedBauteil;
            }
            else
            {
                tableLayoutPanelZeitplanInsert.ColumnStyles[0].Width = 0f;
                tableLayoutPanelZeitplanInsert.Controls.Remove(siGeBtSelectorDate);
            }

            SetDataGridViewZeitplan();
        }

        private void SetDataGridViewZeitplan()
        {
            // Rows are cleared first so that repeated SetControl calls do not stack rows. The BT
            // visibility is set even when the early return below follows.
            dataGridViewZeitplan.DataTable.Rows.Clear();
            dataGridViewZeitplan.SetColumnVisibility("BT", _bauteilUnited);

            if (_itemsToEdit.Count == 0) return;
            dataGridViewZeitplan.DataTable.BeginLoadData();

            // Entries are de-duplicated by compare string across all items, and ids count only the
            // rows actually added. For example, item A with entries x and y plus item B with x
            // gives rows 000 (x) and 001 (y).
            var id = 0;
            var dates = new List<string>();
            foreach (var i in _itemsToEdit)
                if (i is SiGeItemProjektMain main)
                    foreach (var a in main.Bauzeit)
                        if (!dates.Contains(a.GetCompareString()))
                        {
                            SetRowZeitplan(a, ref id);
                            dates.Add(a.GetCompareString());
                            id++;
                        }

            dataGridViewZeitplan.DataTable.EndLoadData();
            dataGridViewZeitplan.PerformFormat();
        }

        private void SetRowZeitplan(SiGeBauzeitItem x, ref int id)
        {
            var row = dataGridViewZeitplan.DataTable.NewRow();

            // Three-digit ids (7 becomes "007") match the format that GetNextFreeId searches and
            // that SaveZeitplan parses back.
            row["Id"] = id.ToString("000");
            row["Index"] = x.Index;
            // The BT cell is left empty when the entry's parent has no Bauteil.
            row["BT"] = x.Parent.Bauteil != null ? x.Parent.Bauteil.Nummer : "";
            // Start, Dauer and Ende are not written directly; the grid receives them through
            // SetRow as a one-entry collection keyed by the entry's index.
            dataGridViewZeitplan.SetRow(row, new AvaDataGridViewBauzeit.BauzeitDataChangedEventArgs()
            {
                Id = x.Index,
                BauzeitData = AvaDataGridViewBauzeit.BauzeitDataAppointment.InitCollection([x], x.Index)
            });

            row["Anmerkung"] = x.Anmerkung;
            dataGridViewZeitplan.DataTable.Rows.Add(row);
        }

        /// <summary>
        /// Passing activeItems replaces the target list. Every target item gets the full set of
        /// grid rows, so all edited positions end up with the same schedule. Before SetControl has
        /// run, the list is null and nothing is written.
        /// </summary>
        public void SaveZeitplan(List<SiGeItemProjektMain> activeItems = null)
        {
            if (activeItems != null) _itemsToEdit = [.. activeItems];

            foreach (var x in _itemsToEdit?.ToList() ?? [])
                if (x is SiGeItemProjektMain main)
                {
                    // The old entries are dropped and rebuilt from the rows, so a row removed from
                    // the grid disappears from every item.
                    main.Bauzeit.Clear();
                    foreach (DataGridViewRow r in dataGridViewZeitplan.Rows)
                    {
                        var item = new SiGeBauzeitItem(main)
                        {
                            Parent = main,
                            Id = int.Parse(r.Cells["Id"].Value.ToString()),
                            Anmerkung = r.Cells["Anmerkung"].Value.ToString()
                        };

                        // The entry's Parent may switch to the position with the same template in
                        // the row's Bauteil. The entry is still added to this item's own Bauzeit.
                        if (_bauteilUnited)
                        {
                            var bt = r.Cells["BT"].Value.ToString();
                            if (_bauteile.Contains(bt))
                            {
                                var index = SiGeItemProjekt.GetIndexProject(_bauteile[bt], main.IndexTemplate, "", "",
                                    "");
                                if (_projectItems.Contains(index)) item.Parent = _projectItems[index];

                                item.BauteilIndex = bt;
                            }
                        }

                        // Start or Ende text that does not parse leaves that date unset. Entries
                        // that end up empty are skipped below.
                        if (DateTime.TryParse((string)r.Cells["Start"].Value, out var newDate))
                            item.StartDate = new AvaDateTime(newDate, false);
                        if (DateTime.TryParse((string)r.Cells["Ende"].Value, out newDate))
                            item.EndDate = new AvaDateTime(newDate, false);

                        if (!item.IsEmpty())main.Bauzeit.Add(item);
                    }
                }
        }

        private void buttonAddDate_Click(object sender, EventArgs e)
        {
            // Writing the grid back first means the items reflect the current rows before the
            // target position is worked out.
            SaveZeitplan();

            var main = _itemsToEdit.FirstOrDefault() as SiGeItemProjektMain;
            SiGeBauzeitItem item;
            // The Bauteil number comes from the selector in united mode, otherwise from the
            // selected Bauteil, and falls back to "" when none is set.
            var btNr = _bauteilUnited
                ? siGeBtSelectorDate.Value != null ? siGeBtSelectorDate.Value.Nummer : ""
                : _selectedBauteil != null
                    ? _selectedBauteil.Nummer
                    : "";

            if (_bauteilUnited)
            {
                var po = GetSiGePositionThroughUnitedAndBauteil(btNr, main);

                // A null result means no position with the same keywords exists in that Bauteil.
                // On Yes, the inserted position becomes the target; on No, the first edited item
                // stays the target.
                if (po == null)
                {
                    po = new SiGeItemProjektMain(main) { Bauteil = _bauteile[btNr] };
                    if (DialogResult.Yes ==
                        AvaMessageBox.Show(
                            string.Format(Resources.FormSiGeDetails_QPositionNotYetInsertedInBtXInsertNow,
                                po.BauteilDisplay),
                            ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo))
                    {
                        main =
                            (SiGeItemProjektMain)SiGePosInserter.InsertPositions(_projectItems, po,
                                SiGeItem.DataType.Main, siGeBtSelectorDate.Value);
                        NewPosition?.Invoke(this, new EventArgsTyped<SiGeItemProjekt>(main));
                    }
                }
                else
                {
                    main = po;
                }
            }

            // Equal from and to dates pass this check; only a start after the end is rejected.
            if (dateTimePickerFrom.Value > dateTimePickerTo.Value)
            {
                FormUtils.ShowMessageBoxError(@"Bauzeit kann keine negative Dauer haben!");
                return;
            }

            item = new SiGeBauzeitItem(main)
            {
                Parent = main,
                Id = GetNextFreeId(),
                StartDate = new AvaDateTime(dateTimePickerFrom.Value, false),
                EndDate = new AvaDateTime(dateTimePickerTo.Value, false)
            };

            // Only a grid row is created. The items change at the next SaveZeitplan.
            SetRowZeitplan(item, ref item.Id);
        }

        /// <summary>
        /// Returns the smallest id from 1 to 998 not yet used by any row. For example, rows 000,
        /// 001 and 003 give 2. Returns 0 when all 998 ids are taken.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private int GetNextFreeId()
        {
            var ids = new List<string>();
            foreach (DataGridViewRow r in dataGridViewZeitplan.Rows)
                ids.Add(r.Cells["Id"].Value.ToString());

            for (var i = 1; i < 999; i++)
                if (!ids.Contains(i.ToString("000")))
                    return i;

            return 0;
        }

        /// <summary>
        /// Looks up the position that has the same Leistung, Gefaehrdung, Massnahme and Mfv in the
        /// given Bauteil. An empty number returns the input unchanged, and an unknown index returns
        /// null.
        /// </summary>
        private SiGeItemProjektMain GetSiGePositionThroughUnitedAndBauteil(string btNr, SiGeItemProjektMain siMain)
        {
            if (!string.IsNullOrEmpty(btNr))
            {
                var index = SiGeItemProjekt.GetIndexProject(_bauteile[btNr], siMain.Leistung.Stichwort,
                    siMain.Gefaehrdung.Stichwort, siMain.Massnahme.Stichwort, siMain.Mfv);

                if (_projectItems.Contains(index))
                    siMain = _projectItems[index] as SiGeItemProjektMain;
                else
                    siMain = null;
            }

            return siMain;
        }

        /// <summary>
        /// Removing a row affects the items only when SaveZeitplan runs next.
        /// </summary>
        private void buttonRemoveDate_Click(object sender, EventArgs e)
        {
            var dgvr = dataGridViewZeitplan.CurrentRow;
            if (dgvr == null || dgvr.IsNewRow) return;

            dataGridViewZeitplan.Rows.Remove(dgvr);
        }

        private void AvaDataGridViewZeitplanOnDeleteKeyPressed(object sender, EventArgs e)
        {
            buttonRemoveDate.PerformClick();
        }

        /// <summary>
        /// Only the BT column is checked, and only in united mode with at least one Bauteil. Error
        /// text is reset first so that a corrected value clears the earlier message.
        /// </summary>
        private void dataGridViewZeitplan_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var item = dataGridViewZeitplan[e.ColumnIndex, e.RowIndex];
            item.ErrorText = string.Empty;
            if (_bauteile.Count > 0 && _bauteilUnited)
            {
                if (dataGridViewZeitplan.IsColIndexOneOfColumns(e.ColumnIndex, ["BT"]))
                {
                    var bt = e.FormattedValue.ToString();
                    if (!_bauteile.Contains(bt))
                        item.ErrorText = Resources.FormSiGeDetails_BauteilNotExisting;

                    // The key is the Bauteil number, a dot and the item index; for example, "2"
                    // and "X" give "2.X". If several checks fail, the last message wins. The edit
                    // is not cancelled, so the cell keeps the value and only shows the error.
                    foreach (var siGe in _itemsToEdit)
                    {
                        var index = bt + "." + siGe.Index;
                        if (!_projectItems.Contains(index))
                            item.ErrorText = string.Format(
                                Resources.FormSiGeDetails_PositionIsNotExistingInBauteilX, bt);
                    }
                }
            }

            if (!string.IsNullOrEmpty(item.ErrorText))
                FormUtils.ShowMessageBoxWarning(item.ErrorText);
        }
    }
}
