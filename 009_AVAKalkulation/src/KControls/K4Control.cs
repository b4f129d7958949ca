using LanbeVio;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.UiControls;

namespace AVAKalkulation.KControls;

/// <summary>
/// K4 sheet: the material lines of the calculation with their prices and surcharges.
/// </summary>
public class K4Control : AvaUserControl
{
    private DataControl? _dc;
    private KalkulationData? _cd;
    private readonly DataGridView dataGridView;
    private readonly BindingSource bindingSource = new();
    private readonly Button buttonNew;
    private readonly Button buttonDelete;

    public K4Control()
    {
        dataGridView = new DataGridView
        {
            Dock = DockStyle.Fill,
            AutoGenerateColumns = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            DataSource = bindingSource
        };
        buttonNew = new Button { Text = "Neu", AutoSize = true };
        buttonDelete = new Button { Text = "Löschen", AutoSize = true };
        buttonNew.Click += (_, _) => AddLine();
        buttonDelete.Click += (_, _) => RemoveLine();
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        buttons.Controls.Add(buttonNew);
        buttons.Controls.Add(buttonDelete);
        Controls.Add(dataGridView);
        Controls.Add(buttons);
        dataGridView.CellValueChanged += (_, _) => { if (_cd != null) _cd.IsDirty = true; dataGridView.Invalidate(); };
        dataGridView.DataError += (_, e) => e.ThrowException = false;
    }

    public void InitControl(DataControl dc, KalkulationData cd)
    {
        _dc = dc;
        _cd = cd;
        UpdateContent();
    }

    public void UpdateContent()
    {
        bindingSource.DataSource = _cd == null ? new List<K4Line>() : _cd.K4.Lines.ToList();
        bindingSource.ResetBindings(true);
    }

    private void AddLine()
    {
        if (_cd == null)
            return;
        var line = new K4Line
        {
            ZaNr = K4Line.GetNextFreeNumber(_cd.K4.Lines),
            ZbName = K4Line.GetDefaultName(_cd.K4.Lines)
        };
        _cd.K4.Lines.Add(line);
        _cd.IsDirty = true;
        UpdateContent();
    }

    private void RemoveLine()
    {
        if (_cd == null || bindingSource.Current is not K4Line line)
            return;
        _cd.K4.Lines.Remove(line);
        _cd.IsDirty = true;
        UpdateContent();
    }
}
