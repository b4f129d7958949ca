/*
 * Manages the list of Leistungsteil items in a grid where each item fills one row per configured
 * price part, keyed "index:pricepart". A details selector follows the price part of the selected
 * row. The shared _updatingGrid flag keeps grid rebuilds and selector changes from feeding back
 * into each other. A banner counts items that no position references, leaving out items added in
 * this session, and offers a cleanup that removes them and shows a report. On commit, the
 * collection is written back to the management object and position numbers are remapped through
 * the old-to-new map.
 */
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary.Selectors;
using System.ComponentModel;
using System.Data;

namespace AVALibrary.GroupUi
{
    public class FormLeistungsteile : FormAvaItemListManager<Leistungsteil>
    {
        /// <summary>
        /// Height in unscaled units; it goes through DpiLayout.ScaleHeight before it is applied to
        /// the banner.
        /// </summary>
        private const int UnusedBannerLogicalHeight = 20;

        private readonly FormGenericListManagerData<Leistungsteil> _data;
        private readonly ILeistungsteilManagement _ilm;
        private readonly SelectorDetailsLeistungsteil _details;
        /// <summary>
        /// Set while the grid is rebuilt or edited in code, so the row-enter and price-part
        /// handlers don't start selection logic of their own.
        /// </summary>
        private bool _updatingGrid;
        private Panel _panelUnusedLeistungsteile;
        /// <summary>
        /// Two-digit numbers of items added in this form; they stay out of the unused count and the
        /// cleanup until they are removed again.
        /// </summary>
        private readonly HashSet<string> _newlyAddedNumbers = new();
        public event EventHandler PositionsUpdated;

        /// <summary>
        /// Empty or null position values are skipped. The result is compared against Number
        /// formatted "00", so item number 3 matches the position value "03".
        /// </summary>
        private HashSet<string> GetUsedNumbers()
        {
            HashSet<string> usedNumbers = new();
            foreach (string number in _ilm.Positions.Select(p => p.Leistungsteil).Where(l => !string.IsNullOrEmpty(l)))
                usedNumbers.Add(number);
            return usedNumbers;
        }

        /// <summary>
        /// Number and description validation come from the shared Validator. Select mode is on only
        /// when ilm is LvProjectData. A null selectedValue preselects nothing.
        /// </summary>
        public FormLeistungsteile(DataControl dc, ILeistungsteilManagement ilm, Leistungsteil selectedValue) : base(dc, "59")
        {
            _ilm = ilm;
            _data = new FormGenericListManagerData<Leistungsteil>(ilm.Leistungsteile, "Leistungsteile", "Nr.", "Bezeichnung");

            Validator validator = Validator.InitializeValidator(dc, Ae);
            _data.ValidateIdCol = validator.CheckLeistungsteilNummer;
            _data.ValidateDataCol = validator.CheckLeistungsteilBezeichnung;

            _data.WindowSize = dc.ConfigMch.WsFormLeistungsteile;
            _data.SelectMode = ilm is LvProjectData;
            _data.InitialSelectedItem = selectedValue?.Index ?? "";
            _data.MinimumFormSize = new Size(880, 520);

            _details = new SelectorDetailsLeistungsteil(dc);
            _details.PricePartChanged += DetailsPricePartChanged;
            // An assignment change rewrites only the Type and caption cells, not the whole grid.
            _details.AssignmentChanged += (_, _) => RefreshAssignmentRows();

            _data.PropertyControl = _details;
            _data.ShowPropertyInButtonCol = true;
            InitData(_data);
        }

        /// <summary>
        /// Kept within 1..6, so a configured 0 gives 1 and an 8 gives 6. AddItemRows indexes
        /// PreisanteilNames and WarenkorbZ up to this count minus one.
        /// </summary>
        private int PricePartCount => Math.Clamp((int)Dc.Config.Preisanteile, 1, 6);

        /// <summary>
        /// "07:2" gives "07", a key without a colon is returned whole, and null gives "".
        /// </summary>
        protected override string GetItemKey(string rowKey) => rowKey?.Split(':')[0] ?? "";

        /// <summary>
        /// Uses the selector's current price part, so selecting this key lands on the row that
        /// matches the details panel.
        /// </summary>
        protected override string GetRowKey(string itemKey) => $"{itemKey}:{_details.SelectedPricePart}";

        protected override void InitAdditionalDtColumns(DataTable dt)
        {
            dt.Columns.Add("RowKey");
            dt.Columns.Add("PricePartIndex", typeof(int));
            dt.Columns.Add("PricePart");
            dt.Columns.Add("Type");
            dt.Columns.Add("AssignmentCaption");
        }

        /// <summary>
        /// Sorting is disabled on every column, so an item's rows stay together in the order they
        /// were added.
        /// </summary>
        protected override void InitAdditionalDvgItems(AvaDataGridView dgv)
        {
            ComponentResourceManager rm = new(typeof(FormLeistungsteile));
            dgv.SetSingleSelect("RowKey", true);
            dgv.SetColumnVisibility("RowKey", false);
            dgv.SetColumnVisibility("PricePartIndex", false);
            dgv.SetColumn("PricePart", rm.GetString("PricePartHeader"), AvaDataType.STRING, 110, false, true);
            dgv.SetColumn("Type", rm.GetString("TypeHeader"), AvaDataType.STRING, 40, false, true);
            dgv.SetColumn("AssignmentCaption", rm.GetString("AssignmentCaptionHeader"), AvaDataType.STRING, 200, true, true);

            foreach (DataGridViewColumn column in dgv.Columns)
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// With three price parts, item "05" gets rows "05:0", "05:1" and "05:2". Each row shares
        /// the item columns set by SetRow.
        /// </summary>
        protected override void AddItemRows(Leistungsteil item)
        {
            for (int i = 0; i < PricePartCount; i++)
            {
                DataRow dr = DataGridView.DataTable.NewRow();
                SetRow(dr, item);
                dr["RowKey"] = $"{item.Index}:{i}";
                dr["PricePartIndex"] = i;
                dr["PricePart"] = Dc.Config.PreisanteilNames[i];
                SetAssignmentRow(dr, item.WarenkorbZ[i]);
                DataGridView.DataTable.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Index becomes "I", Warenkorb becomes "W", and any other type becomes "F".
        /// </summary>
        private static void SetAssignmentRow(DataRow row, WarenkorbZuordnung assignment)
        {
            row["Type"] = assignment.Type switch
            {
                WarenkorbTyp.Index => "I",
                WarenkorbTyp.Warenkorb => "W",
                _ => "F"
            };
            row["AssignmentCaption"] = assignment.Bezeichnung;
        }

        /// <summary>
        /// If the rebuild leaves no row selected but items exist, the first row is selected and its
        /// item becomes current. The details panel is then loaded and synced to the selected row's
        /// price part. The finally block clears the flag even when the rebuild throws.
        /// </summary>
        protected override void SetDataGrid(string newIndex = null)
        {
            _updatingGrid = true;
            try
            {
                base.SetDataGrid(newIndex);
                if (DataGridView.SelectedRowIndex < 0 && CurrentItems.Count > 0)
                {
                    DataGridView.SelectFirstRow();
                    CurrentItem = CurrentItems[SelectedItemKey];
                }
                _details.SetForm(CurrentItem, false);
                OnSelectedItemRowChanged(DataGridView.SelectedRowIndex);
            }
            finally
            {
                _updatingGrid = false;
            }
        }

        protected override void OnDataGridViewRowEnterForward(object sender, DataGridViewCellEventArgs e)
        {
            if (_updatingGrid)
                return;
            base.OnDataGridViewRowEnterForward(sender, e);
        }

        /// <summary>
        /// An index of -1 or one past the end is ignored. The previous flag value is restored
        /// rather than cleared, because SetDataGrid calls this with the flag already set.
        /// </summary>
        protected override void OnSelectedItemRowChanged(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= DataGridView.Rows.Count)
                return;
            bool oldUpdating = _updatingGrid;
            _updatingGrid = true;
            try
            {
                _details.SelectedPricePart = (int)DataGridView.Rows[rowIndex].Cells["PricePartIndex"].Value;
            }
            finally
            {
                _updatingGrid = oldUpdating;
            }
        }

        /// <summary>
        /// Only user-driven price-part changes move the grid selection. During grid updates the
        /// selector follows the grid instead, which avoids a loop.
        /// </summary>
        private void DetailsPricePartChanged(object sender, EventArgs e)
        {
            if (!_updatingGrid && CurrentItem != null)
                DataGridView.SelectedIndex = GetRowKey(CurrentItem.Index);
        }

        /// <summary>
        /// Rows whose Key column no longer names a current item are left unchanged.
        /// </summary>
        private void RefreshAssignmentRows()
        {
            foreach (DataRow row in DataGridView.DataTable.Rows)
            {
                if (CurrentItems.Contains((string)row["Key"]))
                    SetAssignmentRow(row, CurrentItems[(string)row["Key"]].WarenkorbZ[(int)row["PricePartIndex"]]);
            }
        }

        protected override void OnDataGridViewCellEndEditForward(object sender, DataGridViewCellEventArgs e)
        {
            _updatingGrid = true;
            try
            {
                base.OnDataGridViewCellEndEditForward(sender, e);
            }
            finally
            {
                _updatingGrid = false;
            }
        }

        /// <summary>
        /// Every row that shares the edited row's item key is rewritten from CurrentItem and gets a
        /// RowKey built from the new index. Renaming "03" to "04" turns "03:0" and "03:1" into
        /// "04:0" and "04:1". The selection is then put back on the row for the selector's price
        /// part.
        /// </summary>
        protected override void OnDataGridViewCellEdit(object sender, DataGridViewCellEventArgs e)
        {
            string itemKey = GetItemKey((string)DataGridView.Rows[e.RowIndex].Cells["RowKey"].Value);
            bool oldUpdating = _updatingGrid;
            _updatingGrid = true;
            try
            {
                foreach (DataRow row in DataGridView.DataTable.Rows)
                {
                    if (GetItemKey((string)row["RowKey"]) != itemKey)
                        continue;
                    SetRow(row, CurrentItem);
                    row["RowKey"] = $"{CurrentItem.Index}:{row["PricePartIndex"]}";
                }
                DataGridView.SelectedIndex = GetRowKey(CurrentItem.Index);
            }
            finally
            {
                _updatingGrid = oldUpdating;
            }
        }

        /// <summary>
        /// The banner's visibility is decided before ApplyManagerLayout, so the minimum height
        /// includes the banner when it shows.
        /// </summary>
        protected override void OnLoad()
        {
            _panelUnusedLeistungsteile = FormUtils.CreateInlineBanner("jetzt bereinigen", (s, e) => OnRemoveUnusedClick());
            ApplyUnusedBannerDpiLayout();
            Controls.Add(_panelUnusedLeistungsteile);
            RefreshUnusedBanner();
            ApplyManagerLayout();
        }

        protected override void ApplyCustomDpiLayout()
        {
            base.ApplyCustomDpiLayout();
            ApplyUnusedBannerDpiLayout();
            ApplyManagerLayout();
        }

        /// <summary>
        /// At 150% scaling with a visible 30 px banner, the minimum size becomes 1320 by 780 + 30.
        /// </summary>
        private void ApplyManagerLayout()
        {
            TableLayoutPanel.ColumnStyles[2].Width = DpiLayout.ScaleWidth(160);
            MinimumSize = new Size(
                DpiLayout.ScaleWidth(880),
                DpiLayout.ScaleHeight(520) + (_panelUnusedLeistungsteile?.Visible == true ? _panelUnusedLeistungsteile.Height : 0));
        }

        /// <summary>
        /// Skipped until OnLoad has created the banner.
        /// </summary>
        private void ApplyUnusedBannerDpiLayout()
        {
            if (_panelUnusedLeistungsteile != null)
                FormUtils.SetInlineBannerHeightAfterDpiScale(_panelUnusedLeistungsteile, DpiLayout.ScaleHeight(UnusedBannerLogicalHeight));
        }

        /// <summary>
        /// Dropping the number means a later item that reuses it is treated as an ordinary existing
        /// item.
        /// </summary>
        protected override void OnRemoveItem(Leistungsteil lt)
        {
            _newlyAddedNumbers.Remove(lt.Number.ToString("00"));
        }

        /// <summary>
        /// With four items, positions using "01" and "02", and "04" added in this session, the
        /// banner reports one unused item ("03").
        /// </summary>
        private void RefreshUnusedBanner()
        {
            HashSet<string> usedNumbers = GetUsedNumbers();
            // The count excludes sections added in this session, as does the cleanup list.
            int unusedCount = CurrentItems.Count(lt => !usedNumbers.Contains(lt.Number.ToString("00")) && !_newlyAddedNumbers.Contains(lt.Number.ToString("00")));

            if (ShouldShowUnusedBanner(CurrentItems.Count, unusedCount))
                FormUtils.ShowInlineBanner(_panelUnusedLeistungsteile, $"{unusedCount} nicht verwendete Leistungsteil(e) gefunden.");
            else
                FormUtils.ShowInlineBanner(_panelUnusedLeistungsteile, "");
        }

        /// <summary>
        /// A single item is never reported, which matches the cleanup that always keeps one item.
        /// </summary>
        private static bool ShouldShowUnusedBanner(int itemCount, int unusedCount) => itemCount > 1 && unusedCount > 0;

        /// <summary>
        /// After the user confirms, each unused item is made current and removed through
        /// Remove(false), with one information entry per item. The report is shown and the banner
        /// is recounted afterwards.
        /// </summary>
        private void OnRemoveUnusedClick()
        {
            List<Leistungsteil> unuseds = GetUnusedItemsForCleanup();
            if (unuseds.Count == 0) return;

            if (AvaMessageBox.Show(string.Format(Properties.Resources.FormLeistungsteile_QConfirmRemovedUnusedLt, unuseds.Count),
                ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            AvaError als = new("Leistungsteile bereinigen");
            int removed = 0;
            foreach (Leistungsteil lt in unuseds)
            {
                CurrentItem = lt;
                Remove(false);
                als.OnInformation("Leistungsteil löschen", "Leistungsteil {0} gelöscht!", lt.Number.ToString("00"));
                removed++;
            }
            if (removed == 0)
                als.OnError("Leistungsteil löschen", ErrorType.Fatal, "Es wurden keine Leistungsteile entfernt.");

            als.ShowReportConfirmationOrError(Dc, "Leistungsteile erfolgreich bereinigt", "Löschen fehlgeschlagen");
            RefreshUnusedBanner();
        }

        /// <summary>
        /// If every item is unused, one is kept so the list doesn't end up empty: the current item,
        /// or the first unused item when there is no current one. With three items and none used,
        /// two are returned.
        /// </summary>
        private List<Leistungsteil> GetUnusedItemsForCleanup()
        {
            HashSet<string> usedNumbers = GetUsedNumbers();
            List<Leistungsteil> unuseds = CurrentItems.Where(lt => !usedNumbers.Contains(lt.Number.ToString("00")) && !_newlyAddedNumbers.Contains(lt.Number.ToString("00"))).ToList();
            if (unuseds.Count == CurrentItems.Count && unuseds.Count > 0)
                unuseds.Remove(CurrentItem ?? unuseds[0]);
            return unuseds;
        }

        protected override void AfterRemoveItem()
        {
            RefreshUnusedBanner();
        }

        /// <summary>
        /// The number is recorded after the base add has made the new item current.
        /// </summary>
        protected override void AfterAddClick()
        {
            base.AfterAddClick();
            if (CurrentItem != null)
                _newlyAddedNumbers.Add(CurrentItem.Number.ToString("00"));
        }

        /// <summary>
        /// Positions found in OldToNewMap take the new number, for example "03" becoming "02".
        /// PositionsUpdated is raised once, and only if at least one position changed.
        /// </summary>
        protected override void CommitData()
        {
            _ilm.Leistungsteile = (LeistungsteilCollection)CurrentItems;

            bool mapUsed = false;
            foreach (Position position in _ilm.Positions)
            {
                if (!string.IsNullOrEmpty(position.Leistungsteil) && _data.OldToNewMap.TryGetValue(position.Leistungsteil, out string newNumber))
                {
                    position.Leistungsteil = newNumber;
                    mapUsed = true;
                }
            }

            if (mapUsed)
                PositionsUpdated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The stored size is read back by the constructor through WsFormLeistungsteile the next
        /// time the form opens.
        /// </summary>
        protected override void SaveWindowSizeOnClose(string windowSize)
        {
            Dc.ConfigMch.WsFormLeistungsteile = windowSize;
        }

        /// <summary>
        /// Both warnings go to Ae, and the method itself returns true. The usage count compares
        /// positions with the original item's number, which positions still hold while a rename is
        /// uncommitted.
        /// </summary>
        protected override bool ValidateRemoveItem()
        {
            if (CurrentItems.Count == 1)
                Ae.OnError("Leistungsteil löschen", ErrorType.Warning, "Es muss mindestens ein Leistungsteil existieren");

            int posCount = _ilm.Positions.Count(p => p.Leistungsteil == GetOriginalItem().Number.ToString("00"));
            if (posCount > 0)
                Ae.OnError("Leistungsteil löschen", ErrorType.Warning, "Dieser Leistungsteil wird von {0} Positionen verwendet und kann daher nicht gelöscht werden", posCount);

            return true;
        }
    }
}
