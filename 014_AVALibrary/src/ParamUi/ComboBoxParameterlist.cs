/*
 * Offers the parameter lists of a ParameterVariableManager in a drop-down and keeps the chosen
 * list loaded. InitControl must run first, since every other method uses the stored DataControl
 * and manager. Any selection change, by the user or by code, raises BeforeValueChanged, loads the
 * list through the manager and raises ValueChanged with the loaded instance. The button opens
 * FormParameterlisten modally; its list updates refill the box and its value changes move the
 * selection, which runs the same load path.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using EventArgs = System.EventArgs;

namespace AVALibrary.ParamUi
{
    /// <summary>
    /// Zeigt die Parameterlisten als Liste mit Button für den FormParameterLists an
    /// </summary>
    public class ComboBoxParameterlist : AvaUserControl
    {
        private AvaComboBox comboBoxParameterLists;
        private AvaButton button;
        private DataControl _dc;
        private ParameterVariableManager _pvm;
        /// <summary>
        /// Holds the list as returned by the manager after loading, which can be a different
        /// instance from the item shown in the box.
        /// </summary>
        private ParameterList? _selectedParameterList;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;

        /// <summary>
        /// Fired, when user has changed a value, before the value of the variable changes
        /// Usefull to trigger a store of the undo information
        /// </summary>
        public event EventHandler BeforeValueChanged;
        public event EventHandler<EventArgsTyped<ParameterList>> ValueChanged;

        /// <summary>
        /// Setting null, or setting while the box is empty, is ignored, so this property cannot
        /// clear the selection; an actual change reaches the SelectedIndexChanged handler and
        /// reloads the list.
        /// </summary>
        public ParameterList? Value
        {
            get => this.comboBoxParameterLists.SelectedItem as ParameterList;
            set
            {
                if (this.comboBoxParameterLists.Items.Count > 0 && value != null)
                {
                    this.comboBoxParameterLists.SelectedItem = value;
                }
            }
        }

        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        public ComboBoxParameterlist()
        {
            this.InitializeComponent();
        }

        public void InitControl(DataControl dc, ParameterVariableManager pvm)
        {
            this._dc = dc;
            this._pvm = pvm;
            // The first list is preselected; with no lists or a null collection nothing is loaded
            // and the box stays without selection.
            this._selectedParameterList = _pvm.ParameterLists?.FirstOrDefault();
            this.LoadCurrentParameterListe();
            this.SetComboBox(this._selectedParameterList);
        }

        private void SetComboBox(ParameterList? selectedItem)
        {
            this.comboBoxParameterLists.Items.Clear();
            if (_pvm.ParameterLists != null)
            {
                foreach (var pl in _pvm.ParameterLists)
                {
                    this.comboBoxParameterLists.Items.Add(pl);
                }
            }
            this.comboBoxParameterLists.Enabled = true;
            // Replaces the designer's editable DropDown with DropDownList so only listed entries
            // can be chosen.
            this.comboBoxParameterLists.DropDownStyle = ComboBoxStyle.DropDownList;
            if (selectedItem == null)
            {
                return;
            }
            this.comboBoxParameterLists.SelectedItem = selectedItem;
        }

        private void comboBoxParameterlists_SelectedIndexChanged(object? sender, EventArgs e)
        {
            // Raised while the field still holds the old list, so listeners can store undo
            // information first.
            BeforeValueChanged?.Invoke(this, System.EventArgs.Empty);
            _selectedParameterList = Value;
            this.LoadCurrentParameterListe();
            ValueChanged?.Invoke(this, new EventArgsTyped<ParameterList>(_selectedParameterList));
        }

        private void LoadCurrentParameterListe()
        {
            if (_selectedParameterList != null)
            {
                AvaError error = new AvaError("Parameterliste laden");
                _pvm.LoadParameterliste(_selectedParameterList, error);
                // Swaps in the manager's entry with the same Index so later code works on the
                // loaded data; a null result keeps the old reference.
                _selectedParameterList = _pvm.GetParameterList(_selectedParameterList.Index) ?? _selectedParameterList;
                error.ShowReportWhenError(_dc, "Fehler beim Laden der Paramterliste", true);
            }
        }

        private void button_Click(object? sender, System.EventArgs e)
        {
            var form = new FormParameterlisten(_dc, _pvm, _selectedParameterList);
            form.ValueChanged += FormParameterListOnValueChanged;
            form.ListUpdated += FormParameterListOnListUpdated;
            // ShowDialog blocks until the dialog closes, so both handlers are attached only for
            // the dialog's lifetime.
            form.ShowDialog();
            form.ListUpdated -= FormParameterListOnListUpdated;
            form.ValueChanged -= FormParameterListOnValueChanged;
        }

        private void FormParameterListOnListUpdated(object? sender, EventArgs e)
        {
            // Value is read before SetComboBox clears the items, so the previous selection is
            // chosen again after the refill.
            this.SetComboBox(Value);
        }

        private void FormParameterListOnValueChanged(object? sender, EventArgsTyped<ParameterList> e)
        {
            _selectedParameterList = e.Value;
            // If the index changes, this raises the SelectedIndexChanged handler, which reloads
            // the list and replaces the field with the manager's instance.
            Value = e.Value;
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

        private void InitializeComponent()
        {
            this.comboBoxParameterLists = new AvaComboBox();
            this.button = new AvaButton();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxParameterLists
            // 
            this.comboBoxParameterLists.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.comboBoxParameterLists.FormattingEnabled = true;
            this.comboBoxParameterLists.Location = new System.Drawing.Point(117, 0);
            this.comboBoxParameterLists.Margin = new Padding(0);
            this.comboBoxParameterLists.DropDownStyle = ComboBoxStyle.DropDown;
            this.comboBoxParameterLists.Name = "comboBoxParameterLists";
            this.comboBoxParameterLists.TabIndex = 0;
            this.comboBoxParameterLists.SelectedIndexChanged +=
                new System.EventHandler(this.comboBoxParameterlists_SelectedIndexChanged);
            // 
            // button
            // 
            this.button.Location = new System.Drawing.Point(0, 0);
            this.button.Margin = new System.Windows.Forms.Padding(0, 0, 4, 1);
            this.button.Name = "button";
            this.button.Role = ButtonRole.Cancel;
            this.button.TabIndex = 1;
            this.button.Text = "Parameterlisten ...";
            this.button.UseVisualStyleBackColor = true;
            this.button.Click += new System.EventHandler(this.button_Click);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 146F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.comboBoxParameterLists, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.button, 0, 0);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(315, 25);
            this.tableLayoutPanel.TabIndex = 2;
            // 
            // ComboBoxParameterlist
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "ComboBoxParameterlist";
            this.Size = new System.Drawing.Size(315, 25);
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
