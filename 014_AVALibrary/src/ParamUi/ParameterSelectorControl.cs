/*
 * Lists a parameter list's parameters sorted by set name and then by identifier. Each list item
 * carries its ParameterDef as Tag, so a selection maps back to the object. New, Edit and
 * double-click open a modal dialog around a ParameterDetailControl; after OK, SetForm rebuilds the
 * whole list and reselects the parameter. Delete asks for confirmation, removes the parameter from
 * the list's collection and reloads. New and Delete do nothing until SetForm has been given a
 * list.
 */
using LanbeVio;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.UiControls;

namespace AVALibrary.ParamUi
{
    /// <summary>
    /// Lists the parameters of a parameter list by set and selects one; with AllowNewEditDelete a
    /// parameter can be added, edited (in the parameter detail control) or removed. Changes go into
    /// the list handed in.
    /// </summary>
    public class ParameterSelectorControl : AvaUserControl
    {
        public enum Mode
        {
            ParameterManagement
        }

        private DataControl _dc;
        private Mode _mode;
        private ParameterList _list;
        /// <summary>
        /// Hiding the buttons also turns off editing by double-click, because the double-click
        /// handler checks this flag.
        /// </summary>
        private bool _allowNewEditDelete = true;

        private ListView listViewParameter;
        private FlowLayoutPanel panelButtons;
        private Button buttonNew, buttonEdit, buttonDelete;

        public ParameterSelectorControl()
        {
            InitializeComponent();
        }

        public bool AllowNewEditDelete
        {
            get => _allowNewEditDelete;
            set
            {
                _allowNewEditDelete = value;
                panelButtons.Visible = value;
            }
        }

        public ParameterDef SelectedParameter
        {
            // Multi-select is off, so the first selected item is the only one; the result is null
            // when nothing is selected.
            get => listViewParameter.SelectedItems.Count > 0 ? listViewParameter.SelectedItems[0].Tag as ParameterDef : null;
            set => Select(value?.Set?.Bezeichnung, value?.Kennung);
        }

        public void InitControl(DataControl dc, Mode mode)
        {
            _dc = dc;
            _mode = mode;
        }

        /// <summary>
        /// Shows the list and selects the parameter of that set and identifier, or the first one.
        /// </summary>
        public void SetForm(ParameterList list, string setBezeichnung, string kennung)
        {
            _list = list;
            listViewParameter.BeginUpdate();
            listViewParameter.Items.Clear();
            if (list?.Parameters != null)
                foreach (var parameter in list.Parameters.OrderBy(p => p.Set?.Bezeichnung ?? "").ThenBy(p => p.Kennung))
                {
                    var item = new ListViewItem(parameter.Set?.Bezeichnung ?? "") { Tag = parameter };
                    item.SubItems.Add(parameter.Kennung ?? "");
                    item.SubItems.Add(parameter.Bezeichnung ?? "");
                    listViewParameter.Items.Add(item);
                }
            listViewParameter.EndUpdate();
            Select(setBezeichnung, kennung);
            // Only New depends on whether a list is shown; Edit and Delete keep their state.
            buttonNew.Enabled = list != null;
        }

        /// <summary>
        /// The edits are taken over when they are made; nothing is pending here.
        /// </summary>
        public void SaveForm()
        {
        }

        private void Select(string setBezeichnung, string kennung)
        {
            ListViewItem match = null;
            foreach (ListViewItem item in listViewParameter.Items)
            {
                var parameter = (ParameterDef)item.Tag;
                // The identifier must always match, and a null set name accepts any set. For
                // example, Select(null, "A1") picks the first A1 in sort order.
                if (parameter.Kennung == kennung && (setBezeichnung == null || parameter.Set?.Bezeichnung == setBezeichnung))
                {
                    match = item;
                    break;
                }
            }

            // When nothing matches, the first item is selected; an empty list leaves nothing
            // selected.
            match ??= listViewParameter.Items.Count > 0 ? listViewParameter.Items[0] : null;
            if (match != null)
            {
                match.Selected = true;
                match.EnsureVisible();
            }
        }

        private bool EditParameter(ParameterDetailControl.Mode mode, ParameterDef parameter)
        {
            using var form = new Form
            {
                Text = "Parameter",
                StartPosition = FormStartPosition.CenterParent,
                Size = new Size(720, 560)
            };
            var detail = new ParameterDetailControl { Dock = DockStyle.Fill };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            var ok = new Button { Text = "OK" };
            var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            // Only the OK handler sets this, after the detail control has saved, so closing the
            // form any other way returns false.
            var saved = false;
            ok.Click += (_, _) =>
            {
                detail.SaveControl();
                saved = true;
                // Setting DialogResult on a modal form closes it.
                form.DialogResult = DialogResult.OK;
            };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            form.Controls.Add(detail);
            form.Controls.Add(buttons);
            form.CancelButton = cancel;
            // The detail control receives the whole list as well as the parameter being edited.
            detail.SetControl(_dc, mode, _list, parameter);
            return form.ShowDialog(this) == DialogResult.OK && saved;
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            if (_list == null)
                return;
            // The new parameter belongs to the shown list and takes the selected parameter's set,
            // or NichtDefiniert when nothing is selected.
            var parameter = new ParameterDef
            {
                ListId = _list.Kennung,
                Set = SelectedParameter?.Set ?? ParameterSet.NichtDefiniert
            };
            if (EditParameter(ParameterDetailControl.Mode.New, parameter))
                SetForm(_list, parameter.Set?.Bezeichnung, parameter.Kennung);
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            var parameter = SelectedParameter;
            if (parameter != null && EditParameter(ParameterDetailControl.Mode.Edit, parameter))
                SetForm(_list, parameter.Set?.Bezeichnung, parameter.Kennung);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            var parameter = SelectedParameter;
            if (parameter == null || _list == null)
                return;
            if (AvaMessageBox.Show($"Soll der Parameter {parameter.Kennung} entfernt werden?", ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            _list.Parameters.Remove(parameter);
            // With null for both arguments, Select picks the first parameter whose identifier is
            // null, or else the first item.
            SetForm(_list, null, null);
        }

        private void InitializeComponent()
        {
            listViewParameter = new ListView();
            panelButtons = new FlowLayoutPanel();
            buttonNew = new Button { Text = "Neu", Name = "buttonNew" };
            buttonEdit = new Button { Text = "Bearbeiten", Name = "buttonEdit" };
            buttonDelete = new Button { Text = "Entfernen", Name = "buttonDelete" };
            SuspendLayout();

            listViewParameter.Dock = DockStyle.Fill;
            listViewParameter.FullRowSelect = true;
            listViewParameter.HideSelection = false;
            listViewParameter.MultiSelect = false;
            listViewParameter.View = View.Details;
            listViewParameter.Columns.Add("Set", 120);
            listViewParameter.Columns.Add("Kennung", 100);
            listViewParameter.Columns.Add("Bezeichnung", 250);
            listViewParameter.Name = "listViewParameter";
            listViewParameter.DoubleClick += (s, e) =>
            {
                if (_allowNewEditDelete)
                    buttonEdit_Click(s, e);
            };

            buttonNew.Click += buttonNew_Click;
            buttonEdit.Click += buttonEdit_Click;
            buttonDelete.Click += buttonDelete_Click;
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Height = 32;
            panelButtons.Controls.AddRange(new Control[] { buttonNew, buttonEdit, buttonDelete });

            Controls.Add(listViewParameter);
            Controls.Add(panelButtons);
            Name = "ParameterSelectorControl";
            Size = new Size(500, 300);
            ResumeLayout(false);
        }
    }
}
