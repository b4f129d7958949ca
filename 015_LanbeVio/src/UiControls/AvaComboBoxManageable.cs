/*
 * A drop-down list of items from a managed collection, optionally paired with an edit button that
 * opens a manager dialog. One of the two public InitializeComboBox overloads sets it up. The
 * collection-only overload removes the button and collapses its column. The manager overload
 * subscribes to the manager's ListUpdated and ValueChanged, restores and sizes the button. Both
 * store the ordering flag and call the private InitializeComboBox, which rebuilds the entries,
 * picks the selection and returns the chosen value. Manager updates rebuild the list while keeping
 * the current Value, and load, visibility and DPI hooks re-match the font to the parent form and
 * restyle the button.
 */
using LanbeVio.DataTypes;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace LanbeVio.UiControls
{
    /// <summary>
    /// Ein Combobox mit Editierbutton.
    /// </summary>
    public class AvaComboBoxManageable<T> : AvaUserControl where T : IManageableAvaCollectionItem
    {
        /// <summary>
        /// Known natural width for the edit column. This is not a magic initial
        /// value: WinForms scales the absolute column width when AutoScaleMode
        /// changes DPI, so repeated calculation would enlarge the button.
        /// </summary>
        private const int EditButtonColumnWidth = 35;

        private readonly ToolTip _editButtonToolTip;

        public AvaComboBoxManageable()
        {
            InitializeComponent();
            // When the designer container exists the tool tip is added to it, so disposing
            // components also disposes the tool tip; otherwise it stands alone.
            _editButtonToolTip = components != null ? new ToolTip(components) : new ToolTip();
            // Items with an empty Index are listed unless a caller turns this off before
            // initializing.
            ShowEmpty = true;
        }

        public event EventHandler<EventArgsTyped<T>> ValueChanged;

        public event EventHandler ListUpdated;

        public AvaCollection<T> CurrentItems;

        /// <summary>
        /// A non-null TypeAll is inserted as the first entry on every rebuild, ahead of the
        /// collection items.
        /// </summary>
        public T TypeAll;

        public bool ShowEmpty;

        /// <summary>
        /// Assigned only by the manager overload; QuickAdd tolerates it being null.
        /// </summary>
        protected FormAvaItemListManager<T> Fm;

        private bool _orderBySortId;

        public virtual T Value
        {
            get
            {
                // The cast yields null when nothing is selected.
                return (T)comboBox.SelectedItem;
            }

            set
            {
                // Matching is by display text, not reference, so an equal-text object from another
                // collection instance still selects the listed entry; null or no match leaves the
                // selection unchanged.
                if (value == null) return;

                var index = comboBox.FindStringExact(value.ToString());
                if (index != -1)
                    comboBox.SelectedIndex = index;
            }
        }

        public virtual T InitializeComboBox(AvaCollection<T> currentItems, bool orderBySortId, T selectedValue)
        {
            CurrentItems = currentItems;

            // richte ComboBox ohne Editierbutton ein
            if (tableLayoutPanel.Controls.Contains(buttonEdit))
                tableLayoutPanel.Controls.Remove(buttonEdit);
            // A zero-width second column lets the combo box take the full width.
            tableLayoutPanel.ColumnStyles[1].Width = 0;

            _orderBySortId = orderBySortId;

            return InitializeComboBox(selectedValue);
        }

        public virtual T InitializeComboBox(FormAvaItemListManager<T> fm, bool orderBySortId, string title, T selectedValue)
        {
            Fm = fm;
            // From here on, manager list changes rebuild this control and manager selections are
            // mirrored into it.
            Fm.ListUpdated += OnListUpdated;
            Fm.ValueChanged += OnValueChanged;

            CurrentItems = Fm.CurrentItems;

            // richte ComboBox mit Editierbutton ein
            if (!tableLayoutPanel.Controls.Contains(buttonEdit))
                tableLayoutPanel.Controls.Add(buttonEdit, 1, 0);
            tableLayoutPanel.ColumnStyles[1].Width = AvaLayout.Scale(EditButtonColumnWidth, this);
            // AccessibleName also stores the tool-tip text that OnLoad, OnVisibleChanged and
            // ApplyCustomDpiLayout re-apply later.
            buttonEdit.AccessibleName = title;
            ApplyEditButtonStyle(title);

            _orderBySortId = orderBySortId;

            return InitializeComboBox(selectedValue);
        }

        public void QuickAdd()
        {
            Fm?.QuickAdd();
        }

        protected virtual void OnValueChanged(object sender, EventArgsTyped<T> e)
        {
            // Setting Value changes SelectedIndex, which in turn raises this control's own
            // ValueChanged.
            Value = e.Value;
        }

        private void OnListUpdated(object sender, EventArgs e)
        {
            CurrentItems = Fm.CurrentItems;
            // Value is read before the rebuild clears the items, so the previous selection is
            // restored by text or key.
            InitializeComboBox(Value);
            ListUpdated?.Invoke(sender, e);
        }

        /// <summary>
        /// Rebuilds the entries, selects index 0, then tries selectedValue by display text and
        /// falls back to ManagerUiKeyCol; a non-null selectedValue is returned as passed, while
        /// null returns the first entry.
        /// </summary>
        private T InitializeComboBox(T selectedValue)
        {
            comboBox.Items.Clear();

            if (TypeAll != null)
                comboBox.Items.Add(TypeAll);

            if (CurrentItems != null)
                // alle Items hinzufügen, die nicht leer sind
                // solange das jeweilige ToString Probleme macht
                foreach (var item in _orderBySortId ? CurrentItems.GetListBySortId() : CurrentItems.ToList())
                {
                    if (item == null) continue;
                    // Only skipped when ShowEmpty is false; null items are always skipped.
                    if (!ShowEmpty && string.IsNullOrEmpty(item.Index)) continue;
                    if (!ItemFitsFilter(item)) continue;
                    comboBox.Items.Add(item);
                }

            // Selecting the first entry raises SelectedIndexChanged even if a later step changes
            // the selection again.
            if (comboBox.Items.Count > 0)
                comboBox.SelectedIndex = 0;

            if (selectedValue != null)
            {
                // In case the reference objects do not match, search for the selectedValue otherwise
                var index = comboBox.FindStringExact(selectedValue.ToString());
                if (index != -1)
                    comboBox.SelectedIndex = index;
                else
                    foreach (T item in comboBox.Items)
                    {
                        // The loop does not stop at a match, so when several entries share the key
                        // the last one stays selected.
                        if (item.ManagerUiKeyCol == selectedValue.ManagerUiKeyCol)
                            comboBox.SelectedIndex = comboBox.Items.IndexOf(item);
                    }

            }

            // With zero or one entry there is nothing to choose; for example TypeAll plus one item
            // gives two entries and keeps it enabled.
            comboBox.Enabled = comboBox.Items.Count > 1;

            if (selectedValue == null && comboBox.Items.Count > 0)
                selectedValue = (T)comboBox.Items[0];


            SyncFontWithParentForm();
            return selectedValue;
        }

        /// <summary>
        /// Override to hide items; the base accepts every item.
        /// </summary>
        protected virtual bool ItemFitsFilter(T selectedValue)
        {
            return true;
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fires for every index change, including those made during rebuilds.
            ValueChanged?.Invoke(this, new EventArgsTyped<T>(Value));
        }

        /// <summary>
        /// Allow user to cancel the edit action, if section is not signed.
        /// Do not want to reenable the button under certain conditions, because it is unreasonable for the user.
        /// </summary>
        public event CancelEventHandler EditButtonBeforeClick;

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            var cancelEventArgs = new CancelEventArgs();
            // A handler can set Cancel to keep the dialog from opening.
            EditButtonBeforeClick?.Invoke(this, cancelEventArgs);
            if (cancelEventArgs.Cancel) return;

            // The manager receives the current item's Index, or an empty string when nothing is
            // selected.
            Fm.InitialItem = Value != null ? Value.Index : "";
            Fm.CurrentItem = Value;

            // Edits made in the modal dialog return through the ListUpdated and ValueChanged
            // subscriptions.
            Fm.ShowDialog();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ApplyEditButtonStyle(buttonEdit?.AccessibleName);
            SyncFontWithParentForm();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The font check needs the parent form, so it only runs once the control is shown with
            // a handle outside the designer.
            if (Visible && !DesignMode && IsHandleCreated)
            {
                SyncFontWithParentForm();
                ApplyEditButtonStyle(buttonEdit?.AccessibleName);
            }
        }

        protected override void ApplyCustomDpiLayout()
        {
            // The standard height is 24 logical pixels scaled for this control's DPI.
            int standardHeight = AvaLayout.Scale(24, this);
            if (Dock != DockStyle.Fill)
            {
                // Anchored placements generated for the old host scale have
                // already been applied. Setting the known final height avoids
                // compounding that margin change by another Scale call.
                Height = standardHeight;
            }

            // Recomputed from the constant, and zero when the button has been removed from the
            // layout.
            tableLayoutPanel.ColumnStyles[1].Width = tableLayoutPanel.Controls.Contains(buttonEdit)
                ? AvaLayout.Scale(EditButtonColumnWidth, this)
                : 0;
            ApplyEditButtonStyle(buttonEdit?.AccessibleName);

            SyncFontWithParentForm();
            // Resetting the child sizes and re-running the layout lets the table pick up the new
            // font and column width.
            comboBox.ResetSize();
            buttonEdit.ResetSize();
            tableLayoutPanel.PerformLayout();
        }

        private void SyncFontWithParentForm()
        {
            // Only an AvaForm host is matched; other hosts keep the current font.
            if (!(FindForm() is AvaForm parentForm))
                return;

            // The 0.5-point tolerance ignores rounding differences: 9 against 9.25 keeps the font,
            // while 9 against 10 creates a new one.
            if (Math.Abs(Font.Size - parentForm.Font.Size) > 0.5f)
                Font = new System.Drawing.Font(Font.FontFamily, parentForm.Font.Size, Font.Style);

            // The combo box gets the font explicitly so it follows even when no new font was
            // created.
            comboBox.Font = Font;
            tableLayoutPanel?.PerformLayout();
        }

        private void ApplyEditButtonStyle(string toolTipText)
        {
            if (buttonEdit == null)
                return;

            // Keep the table cell stable at every host DPI and render the fixed
            // pencil glyph directly. Resizing/absolute-positioning the old UI
            // Studio image made it disappear in one DPI host context.
            buttonEdit.Text = string.Empty;
            buttonEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            buttonEdit.Margin = AvaLayout.Scale(new Padding(3, 0, 0, 0), this);
            buttonEdit.AutoSize = false;
            buttonEdit.UseVisualStyleBackColor = true;

            // Blank text leaves any earlier tool tip in place.
            if (!string.IsNullOrWhiteSpace(toolTipText))
                _editButtonToolTip.SetToolTip(buttonEdit, toolTipText);
        }

        private System.ComponentModel.IContainer components;
        private AvaComboBox comboBox;
        private TableLayoutPanel tableLayoutPanel;
        private AvaPenButton buttonEdit;

        /// <summary>
        /// Disposing components also disposes the tool tip when it was added to the container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column 1 starts at an absolute 35 pixels, matching EditButtonColumnWidth, and
        /// AutoScaleMode.Font rescales the control when its font changes.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBox = new AvaComboBox();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.buttonEdit = new AvaPenButton();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // comboBox
            //
            this.comboBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox.FormattingEnabled = true;
            this.comboBox.Location = new System.Drawing.Point(0, 0);
            this.comboBox.Margin = new Padding(0);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(63, 24);
            this.comboBox.TabIndex = 0;
            this.comboBox.SelectedIndexChanged += new EventHandler(this.comboBox_SelectedIndexChanged);
            //
            // tableLayoutPanel
            //
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel.Controls.Add(this.comboBox, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonEdit, 1, 0);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(98, 24);
            this.tableLayoutPanel.TabIndex = 1;
            //
            // buttonEdit
            //
            this.buttonEdit.Anchor = AnchorStyles.None;
            this.buttonEdit.Location = new System.Drawing.Point(66, 0);
            this.buttonEdit.Margin = new Padding(3, 0, 0, 0);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.TabIndex = 1;
            this.buttonEdit.Text = "";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);
            //
            // AvaComboBoxManageable
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.MaximumSize = new System.Drawing.Size(0, 0);
            this.MinimumSize = new System.Drawing.Size(0, 0);
            this.Name = "AvaComboBoxManageable";
            this.Size = new System.Drawing.Size(98, 24);
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
