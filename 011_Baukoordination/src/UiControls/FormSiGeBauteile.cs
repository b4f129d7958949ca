using LanbeVio;
using LanbeVio.UiControls;
using Baukoordination.DataTypes;
using Baukoordination.Properties;

namespace Baukoordination.UiControls;

/// <summary>
/// The plan's building parts: new, edit, copy and remove. The first part takes all measures of
/// the plan; a copied part gets copies of the original's measures; removing a part in use removes
/// its measures too. The selector is told which part to show and when measures changed.
/// </summary>
public class FormSiGeBauteile : AvaForm
{
    private readonly SiGeClass _sige;
    private readonly LogicSiGeBauteil _logic;
    private readonly System.Windows.Forms.DataGridView _grid;
    private SiGeBauteil _selected;

    public event EventHandler<EventArgsTyped<SiGeBauteil>> SelectedBtUpdate;
    public event EventHandler BtProjektItemsChanged;

    public FormSiGeBauteile(DataControl dc, SiGeBauteil selected) : base(dc)
    {
        _sige = (SiGeClass)dc.SiGe;
        _logic = new LogicSiGeBauteil(_sige);
        _selected = selected;

        Text = "Bauteile";
        StartPosition = FormStartPosition.CenterParent;
        Size = new Size(520, 380);

        _grid = new System.Windows.Forms.DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            RowHeadersVisible = false,
            MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
        };
        _grid.Columns.Add("ColBt", Resources.FormSiGeBauteile_ColBt);
        _grid.Columns.Add("ColBezeichnung", Resources.FormSiGeBauteile_ColBezeichnung);
        _grid.Columns[0].FillWeight = 30;
        _grid.CellDoubleClick += (_, e) => { if (e.RowIndex >= 0) EditBauteil(FormSiGeBauteilItem.Mode.Edit); };

        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
        buttons.Controls.Add(NewButton("Schließen", (_, _) => Close()));
        buttons.Controls.Add(NewButton("Entfernen", (_, _) => RemoveBauteil()));
        buttons.Controls.Add(NewButton("Kopieren", (_, _) => EditBauteil(FormSiGeBauteilItem.Mode.Copy)));
        buttons.Controls.Add(NewButton("Bearbeiten", (_, _) => EditBauteil(FormSiGeBauteilItem.Mode.Edit)));
        buttons.Controls.Add(NewButton("Neu", (_, _) => EditBauteil(FormSiGeBauteilItem.Mode.New)));

        Controls.Add(_grid);
        Controls.Add(buttons);
        FillGrid();
    }

    private static AvaButton NewButton(string text, EventHandler onClick)
    {
        var button = new AvaButton { Text = text, AutoSize = true };
        button.Click += onClick;
        return button;
    }

    private SiGeBauteil CurrentRowBauteil => _grid.CurrentRow?.Tag as SiGeBauteil;

    private void FillGrid()
    {
        _grid.Rows.Clear();
        foreach (var bt in _sige.Bauteile)
        {
            int row = _grid.Rows.Add(bt.Nummer, bt.Bezeichnung);
            _grid.Rows[row].Tag = bt;
            if (bt == _selected) _grid.CurrentCell = _grid.Rows[row].Cells[0];
        }
    }

    private void EditBauteil(FormSiGeBauteilItem.Mode mode)
    {
        var original = mode == FormSiGeBauteilItem.Mode.New ? null : CurrentRowBauteil;
        if (mode != FormSiGeBauteilItem.Mode.New && original == null) return;

        using var form = new FormSiGeBauteilItem(Dc, _sige, original, mode);
        if (form.ShowDialog(this) != DialogResult.OK) return;

        var bt = form.CurrentBt;
        switch (mode)
        {
            case FormSiGeBauteilItem.Mode.New when _sige.Bauteile.Count == 0:
                // The first part takes every measure of the plan.
                _logic.AddFirstBauteil(bt);
                BtProjektItemsChanged?.Invoke(this, EventArgs.Empty);
                break;
            case FormSiGeBauteilItem.Mode.New:
                _sige.Bauteile.Add(bt);
                break;
            case FormSiGeBauteilItem.Mode.Edit:
                original.Update(bt);
                _sige.Bauteile.UpdateIndex();
                bt = original;
                break;
            case FormSiGeBauteilItem.Mode.Copy:
                _logic.CopyBauteil(original, bt);
                BtProjektItemsChanged?.Invoke(this, EventArgs.Empty);
                break;
        }

        _sige.IsDirty = true;
        _selected = bt;
        FillGrid();
        SelectedBtUpdate?.Invoke(this, new EventArgsTyped<SiGeBauteil>(bt));
    }

    private void RemoveBauteil()
    {
        var bt = CurrentRowBauteil;
        if (bt == null) return;

        if (_sige.Bauteile.Count == 1)
        {
            // Without parts the measures stay and lose their part.
            if (AvaMessageBox.Show(Resources.FormSiGeBauteile_QConfirmRemovalOfBauteile, ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            _logic.RemoveAllBauteile();
        }
        else if (_logic.IsBauteilInUse(bt))
        {
            if (AvaMessageBox.Show(Resources.FormSiGeBauteile_ConfirmDeletionOfWholeBauteil, ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            _logic.RemoveAllPositionsWithBauteil(bt);
        }
        else
        {
            _sige.Bauteile.Remove(bt);
        }

        _sige.IsDirty = true;
        _selected = _sige.Bauteile.Count > 0 ? _sige.Bauteile.First() : null;
        FillGrid();
        BtProjektItemsChanged?.Invoke(this, EventArgs.Empty);
        SelectedBtUpdate?.Invoke(this, new EventArgsTyped<SiGeBauteil>(_selected));
    }
}
