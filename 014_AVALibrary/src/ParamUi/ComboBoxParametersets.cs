/*
 * Shows the parameter sets of one ParameterList in a drop-down, ordered by sort id, and lets them
 * be edited in the FormParameterSets dialog. InitControl stores only the DataControl; SetComboBox
 * must be called with a list before the button is used, because the dialog and its callbacks rely
 * on that list. Each selection change is forwarded as ValueChanged, and after the dialog reports a
 * list update, ParameterSetsUpdated reports how set names map from old to new. ReadOnly disables
 * the box and hides the button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.UiControls;
using EventArgs = System.EventArgs;

namespace AVALibrary.ParamUi
{
    /// <summary>
    /// Zeigt die Parameterliste als ComboBox an
    /// </summary>
    public class ComboBoxParametersets : AvaUserControl
    {
        private AvaComboBox comboBox;
        private AvaButton button;
        private DataControl _dc;
        private ParameterList? _selectedPl;
        /// <summary>
        /// Kept in a field so SetComboBox can apply the enabled state again after each refill.
        /// </summary>
        private bool _readOnly;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;

        /// <summary>
        /// Fired, wenn sich der ParameterSet geändert hat
        /// </summary>
        public event EventHandler<EventArgsTyped<ParameterSet>> ValueChanged;
        public event EventHandler<EventArgsTyped<Dictionary<string, string>>> ParameterSetsUpdated;

        public bool ReadOnly
        {
            get => _readOnly;
            set
            {
                _readOnly = value;
                ApplyReadOnlyMode();
            }
        }

        /// <summary>
        /// Setting null, or setting while the box is empty, is ignored and leaves the current
        /// selection.
        /// </summary>
        public ParameterSet? Value
        {
            get => this.comboBox.SelectedItem as ParameterSet;
            set
            {
                if (this.comboBox.Items.Count > 0 && value != null)
                {
                    this.comboBox.SelectedItem = value;
                }
            }
        }

        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        public ComboBoxParametersets()
        {
            this.InitializeComponent();
            _readOnly = false;
        }

        public void InitControl(DataControl dc)
        {
            this._dc = dc;
        }

        public void SetComboBox(ParameterList selectedPl, ParameterSet? selectedSet)
        {
            _selectedPl = selectedPl;
            this.comboBox.Items.Clear();
            // Throws if the list has no ParameterSets collection.
            foreach (var set in selectedPl.ParameterSets!.GetListBySortId())
            {
                this.comboBox.Items.Add(set);
            }
            this.comboBox.Enabled = !_readOnly;
            this.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            if (selectedSet == null)
            {
                return;
            }
            // Matches by the displayed text, not by reference, so a set with the same name from
            // another instance is found; with no match FindStringExact returns -1, which clears
            // the selection. A changed index raises ValueChanged.
            this.comboBox.SelectedIndex = this.comboBox.FindStringExact(selectedSet.Bezeichnung);
        }

        private void comboBoxParameterlists_SelectedIndexChanged(object? sender, EventArgs e)
        {
            // Value is null when nothing is selected, for example after a name lookup without a
            // match.
            ValueChanged?.Invoke(this, new EventArgsTyped<ParameterSet>(Value));
        }

        private void button_Click(object? sender, EventArgs e)
        {
            var form = new FormParameterSets(_dc, _selectedPl!, this.comboBox.SelectedItem as ParameterSet);
            form.ValueChanged += FormParameterListOnValueChanged;
            form.ListUpdated += FormParameterListOnListUpdated;
            form.ShowDialog();
            form.ListUpdated -= FormParameterListOnListUpdated;
            form.ValueChanged -= FormParameterListOnValueChanged;
        }

        private void FormParameterListOnListUpdated(object? sender, EventArgs e)
        {
            // The sender is the dialog, so it is cast back to read its CurrentItem as the new
            // selection.
            this.SetComboBox(_selectedPl!, ((FormParameterSets) sender!).CurrentItem);
            // Maps each set's original name, or its current name if no original is kept, to its
            // current name, so listeners can follow renames; ToDictionary throws if two sets yield
            // the same key.
            ParameterSetsUpdated?.Invoke(this,
                new EventArgsTyped<Dictionary<string, string>>(((FormParameterSets) sender!).CurrentItems!.ToDictionary(
                    x => x.OrgBezeichnung ?? x.Bezeichnung, y => y.Bezeichnung)));
        }

        private void FormParameterListOnValueChanged(object? sender, EventArgsTyped<ParameterSet> e)
        {
            // Refills the box from the list before selecting; if the index changes, the selection
            // raises ValueChanged through the index-change handler.
            this.SetComboBox(_selectedPl!, e.Value);
        }

        private void ApplyReadOnlyMode()
        {
            if (_readOnly)
            {
                this.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                this.comboBox.Enabled = false;
                this.button.Visible = false;
            }
            else
            {
                // DropDownStyle is left as it is when leaving read-only mode.
                this.comboBox.Enabled = true;
                this.button.Visible = true;
            }
        }

        /// <summary> Clean up any resources being used.</summary>
        /// <param name="disposing">True wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBox = new AvaComboBox();
            this.button = new AvaPenButton();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox
            // 
            this.comboBox.Anchor = ((AnchorStyles) ((AnchorStyles.Left | AnchorStyles.Right)));
            this.comboBox.FormattingEnabled = true;
            this.comboBox.Location = new System.Drawing.Point(0, 0);
            this.comboBox.Margin = new Padding(0);
            this.comboBox.DropDownStyle = ComboBoxStyle.DropDown;
            this.comboBox.Name = "comboBox";
            this.comboBox.TabIndex = 0;
            this.comboBox.SelectedIndexChanged +=
                new System.EventHandler(this.comboBoxParameterlists_SelectedIndexChanged);
            // 
            // button
            // 
            this.button.Location = new System.Drawing.Point(141, 0);
            this.button.Margin = new System.Windows.Forms.Padding(3, 0, 0, 1);
            this.button.Name = "button";
            this.button.TabIndex = 1;
            this.button.Text = "";
            this.button.UseVisualStyleBackColor = true;
            this.button.Click += new System.EventHandler(this.button_Click);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel.Controls.Add(this.comboBox, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.button, 1, 0);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(168, 22);
            this.tableLayoutPanel.TabIndex = 2;
            // 
            // ComboBoxParametersets
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ComboBoxParametersets";
            this.Size = new System.Drawing.Size(168, 22);
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
