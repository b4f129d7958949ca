/*
 * A list box that can ignore mouse clicks and, in restriction mode, works as a multi-select filter
 * whose selection converts to and from a list of string keys. SetRestrictionItems selects the
 * items whose public "Index" property matches a key, and GetRestrictionItems reads those keys
 * back. The empty key stands for the unassigned entry, which AddUnassignedEntryRestrictedMode puts
 * at position 0. Ctrl+A toggles the whole selection, and the selection-changed handler keeps at
 * least one item selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LanbeVio.UiControls
{
    public class AvaListBox : ListBox
    {
        private const int WM_LBUTTONDOWN = 0x201;
        private const int WM_LBUTTONDBLCLK = 0x203;

        /// <summary>
        /// When true, WndProc drops left-button down and double-click messages, so the mouse cannot
        /// change the selection; other messages, keyboard input included, still reach the base list
        /// box.
        /// </summary>
        public bool BlockSelectionInteraction { get; set; }

        private bool _restrictionMode;

        public bool RestrictionMode
        {
            get => _restrictionMode;
            // Turning the mode on forces MultiSimple selection; turning it off leaves
            // SelectionMode as it was.
            set
            {
                _restrictionMode = value;
                if (_restrictionMode)
                {
                    SelectionMode = SelectionMode.MultiSimple;
                }
            }
        }

        public string? UnassignedEntriesName { get; set; }

        /// <summary>
        /// Does nothing when no name is set, and inserts the entry only once. SetRestrictionItems
        /// assumes this entry is at index 0 when it maps the empty key.
        /// </summary>
        public void AddUnassignedEntryRestrictedMode()
        {
            if (string.IsNullOrEmpty(this.UnassignedEntriesName))
            {
                return;
            }

            if (!this.Items.Contains(this.UnassignedEntriesName))
            {
                this.Items.Insert(0, this.UnassignedEntriesName);
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (BlockSelectionInteraction)
            {
                if (m.Msg == WM_LBUTTONDOWN ||
                    m.Msg == WM_LBUTTONDBLCLK)
                {
                    return;
                }
            }

            base.WndProc(ref m);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true keeps the base class from also handling Ctrl+A. With 3 items all
            // selected, each is deselected; otherwise all are selected. Deselecting everything can
            // make OnSelectedIndexChanged select item 0 again.
            if (RestrictionMode && keyData == (Keys.A | Keys.Control))
            {
                // Select all elements, or select none if all are already selected.
                var allSelected = (this.Items.Count > 0) && (this.SelectedItems.Count == this.Items.Count);

                for (int i = 0; i < this.Items.Count; i++)
                {
                    this.SetSelected(i, !allSelected);
                }

                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnKeyDown(KeyEventArgs? e)
        {
            base.OnKeyDown(e);

            // Marks Ctrl+A as handled so it is not processed again as a normal key press after
            // ProcessCmdKey has toggled the selection.
            if (RestrictionMode && e != null && e.Control && e.KeyCode == Keys.A)
            {
                e.Handled = true;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);

            // Keeps at least one item selected. Selecting item 0 raises this handler again, but
            // the count is then 1, so there is no loop.
            if (RestrictionMode && this.SelectedItems.Count == 0 && this.Items.Count > 0)
            {
                this.SetSelected(0, true);
            }
        }

        public void SetRestrictionItems(List<string>? items)
        {
            if (!RestrictionMode) return;

            // A null or empty list means no restriction, so every item is selected.
            this.ClearSelected();
            if (items == null || items.Count == 0)
            {
                for (int i = 0; i < this.Items.Count; i++)
                {
                    this.SetSelected(i, true);
                }
                return;
            }

            foreach (var item in items)
            {
                if (item == "" && !string.IsNullOrEmpty(UnassignedEntriesName))
                {
                    this.SetSelected(0, true);
                }
                else
                {
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        var listItem = this.Items[i];
                        if (listItem != null)
                        {
                            // Items are matched by reflection on a property named "Index",
                            // compared as text through ToString. Only the first matching item is
                            // selected, and items without that property never match.
                            var indexProp = listItem.GetType().GetProperty("Index");
                            var value = indexProp?.GetValue(listItem)?.ToString();
                            if (value == item)
                            {
                                this.SetSelected(i, true);
                                break;
                            }
                        }
                    }
                }
            }
        }

        public List<string>? GetRestrictionItems()
        {
            if (!RestrictionMode) return null;
            // A full selection returns null, the same value SetRestrictionItems treats as "select
            // all", so a round trip keeps the meaning.
            if (this.Items.Count > 0 && this.SelectedItems.Count == this.Items.Count) return null;

            var result = new List<string>();
            foreach (var item in this.SelectedItems)
            {
                if (item is string strItem && strItem == UnassignedEntriesName)
                {
                    result.Add("");
                }
                else
                {
                    var indexProp = item?.GetType().GetProperty("Index");
                    // Only Index values that are strings are collected; any other value type is
                    // skipped.
                    var value = indexProp?.GetValue(item) as string;
                    if (value != null)
                    {
                        result.Add(value);
                    }
                }
            }
            return result;
        }
    }
}
