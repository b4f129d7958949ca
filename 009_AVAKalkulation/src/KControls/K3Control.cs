using LanbeVio;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.UiControls;

namespace AVAKalkulation.KControls;

/// <summary>
/// K3 sheet: wages and personnel costs of the chosen sheet - the wage lines, the working-time
/// lines, the rates of the sheet with its results, and the direct personnel costs.
/// </summary>
public class K3Control : AvaUserControl
{
    private DataControl? _dc;
    private KalkulationData? _cd;
    private K3Data? _k3;
    private readonly DataGridView gridLohn;
    private readonly DataGridView gridArbeitszeit;
    private readonly PropertyGrid propertyGrid;
    private readonly Button buttonDpnk;

    /// <summary>
    /// True when the shown sheet was changed since it was set.
    /// </summary>
    public bool IsDirty { get; set; }

    public K3Control()
    {
        gridLohn = NewGrid();
        gridArbeitszeit = NewGrid();
        propertyGrid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false };
        propertyGrid.PropertyValueChanged += (_, _) => Changed();
        buttonDpnk = new Button { Text = "Direkte Personalnebenkosten...", AutoSize = true, Dock = DockStyle.Top };
        buttonDpnk.Click += (_, _) => EditDpnk();

        var right = new Panel { Dock = DockStyle.Fill };
        right.Controls.Add(propertyGrid);
        right.Controls.Add(buttonDpnk);
        var left = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
        left.Panel1.Controls.Add(gridLohn);
        left.Panel2.Controls.Add(gridArbeitszeit);
        var split = new SplitContainer { Dock = DockStyle.Fill };
        split.Panel1.Controls.Add(left);
        split.Panel2.Controls.Add(right);
        Controls.Add(split);
    }

    private DataGridView NewGrid()
    {
        var grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AutoGenerateColumns = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false
        };
        grid.CellValueChanged += (_, _) => Changed();
        grid.DataError += (_, e) => e.ThrowException = false;
        return grid;
    }

    public void InitControl(DataControl dc, KalkulationData cd)
    {
        _dc = dc;
        _cd = cd;
    }

    /// <summary>
    /// Shows the sheet; it is not dirty afterwards.
    /// </summary>
    public void SetData(K3Data? k3)
    {
        _k3 = k3;
        IsDirty = false;
    }

    public void UpdateControl()
    {
        gridLohn.DataSource = _k3?.LohnCol?.ToList();
        gridArbeitszeit.DataSource = _k3?.ArbeitszeitCol?.ToList();
        propertyGrid.SelectedObject = _k3;
        buttonDpnk.Enabled = _k3 != null && _dc != null;
    }

    private void Changed()
    {
        IsDirty = true;
        if (_cd != null)
            _cd.IsDirty = true;
        propertyGrid.Refresh();
    }

    private void EditDpnk()
    {
        if (_k3 == null || _dc == null)
            return;
        using var form = new FormK3Dpnk(_dc, _k3);
        if (form.ShowDialog(this) != DialogResult.OK)
            return;
        _k3.DpnkCol = form.DpnkLines;
        Changed();
    }
}
