/*
 * Lists a billing's invoices in a grid and tracks which invoice is selected. InitDataGrid sets up
 * the columns once and InitData supplies the billing. SetDataGridView returns without doing
 * anything until both have run, and after that it rebuilds all rows. Row changes map the hidden
 * Index cell back to an invoice through GetRechnungen. SelectedRechnungChanged is raised only when
 * a different object becomes selected. While rows are rebuilt, _filling keeps row-change events
 * from touching the selection.
 */
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes.Abre;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace AVAAbrechnung.UiControls;

/// <summary>
/// Grid of the invoices of a billing: one row per invoice, period by period, the periodic
/// invoice first and then the additional invoices of the period. Written from what
/// <see cref="RechnungControl"/> calls.
/// </summary>
public class AvaDataGridViewRechnung : AvaDataGridView
{
    private DataControl _dc;
    private AbreProjectData _abreData;
    private Rechnung _selectedRechnung;
    /// <summary>
    /// True only while SetDataGridView rebuilds the rows. OnSelectedRowChanged ignores events in
    /// that window.
    /// </summary>
    private bool _filling;

    /// <summary>Raised when another invoice becomes the selected one.</summary>
    public event EventHandler<EventArgsTyped<Rechnung>> SelectedRechnungChanged;

    /// <summary>
    /// The setter neither moves the row nor raises SelectedRechnungChanged. The grid follows at the
    /// next SetDataGridView.
    /// </summary>
    public Rechnung SelectedRechnung
    {
        get => _selectedRechnung;
        set => _selectedRechnung = value;
    }

    /// <summary>An invoice of a closed period is read-only.</summary>
    public bool CurrentRowIsReadOnly => _selectedRechnung?.Parent?.IsClosed ?? false;

    public void InitDataGrid(ProgramConfig cfg)
    {
        InitDataTable(cfg.UiP);
        InitDataColumns("Index", "Az", "Typ", "Titel", "Datum", "NummerIntern", "NummerExtern",
            "Entgelt".AsDecimal(), "Rechnungsbetrag".AsDecimal(), "Status");
        // The "Index" column holds the key for SetSingleSelect and UpdateSelection. It stays
        // hidden but must keep its name.
        SetColumn("Index", "Index", AvaDataType.Text, 10, false, true, false);
        SetColumn("Az", "AZ", AvaDataType.Text, 40, false, true, false);
        SetColumn("Typ", "Typ", AvaDataType.Text, 60, false, true, false);
        SetColumn("Titel", "Rechnung", AvaDataType.Text, 120, true, true, false);
        SetColumn("Datum", "Datum", AvaDataType.Text, 70, false, true, false);
        SetColumn("NummerIntern", "Nr. intern", AvaDataType.Text, 60, false, true, false);
        SetColumn("NummerExtern", "Nr. extern", AvaDataType.Text, 60, false, true, false);
        SetColumnNumber("Entgelt", "Entgelt", AvaDataType.Number2Digits, 12, true, DataGridViewContentAlignment.MiddleRight, true);
        SetColumnNumber("Rechnungsbetrag", "Rechnungsbetrag", AvaDataType.Number2Digits, 12, true, DataGridViewContentAlignment.MiddleRight, true);
        SetColumn("Status", "Status", AvaDataType.Text, 60, false, true, false);
        SetColumnVisibility("Index", false);
        SetSingleSelect("Index");
        // Subscribed here, so selection tracking starts only after InitDataGrid.
        SelectedRowChanged += OnSelectedRowChanged;
    }

    public void InitData(DataControl dc, AbreProjectData abreData)
    {
        _dc = dc;
        _abreData = abreData;
    }

    /// <summary>Fills the rows again from the billing and selects the current invoice again.</summary>
    public void SetDataGridView()
    {
        if (_abreData == null || DataTable == null)
            return;

        _filling = true;
        try
        {
            // Clearing first drops every old row. BeginLoadData suspends notifications and index
            // upkeep until EndLoadData.
            DataTable.BeginLoadData();
            DataTable.Rows.Clear();
            foreach (var rechnung in GetRechnungen())
            {
                var row = DataTable.NewRow();
                row["Index"] = rechnung.Index;
                row["Az"] = rechnung.Parent?.GetNumber() ?? "";
                row["Typ"] = rechnung.TitleShort;
                row["Titel"] = rechnung.Title;
                // The date is shown in the short format of the current culture.
                row["Datum"] = rechnung.Rechnungsdatum.ToShortDateString();
                row["NummerIntern"] = rechnung.RechnungsNumberInternal;
                row["NummerExtern"] = rechnung.RechnungsNumberExternal;
                row["Entgelt"] = rechnung.Entgelt;
                row["Rechnungsbetrag"] = rechnung.Rechnungsbetrag;
                row["Status"] = rechnung.RechnungsStatus.ToString();
                DataTable.Rows.Add(row);
            }
            DataTable.EndLoadData();
        }
        finally
        {
            // The finally block re-enables selection tracking even if a row fails to build.
            _filling = false;
        }

        // A selected invoice that no longer exists gives way to none.
        if (_selectedRechnung != null && !GetRechnungen().Contains(_selectedRechnung))
            _selectedRechnung = null;
        if (_selectedRechnung != null)
            SelectedIndex = _selectedRechnung.Index;
    }

    /// <summary>Only the columns that tell the invoices apart stay visible.</summary>
    public void HideNonBasicColumns()
    {
        // The columns are only hidden; SetDataGridView still fills their values.
        foreach (var name in new[] { "NummerIntern", "NummerExtern", "Entgelt", "Status" })
            SetColumnVisibility(name, false);
    }

    /// <summary>Selects the last row and makes its invoice the selected one.</summary>
    public new void SelectLastRow()
    {
        // Because of "new", only calls made through this type also update the selection; a call
        // through an AvaDataGridView reference runs only the base method.
        base.SelectLastRow();
        UpdateSelection();
    }

    /// <summary>
    /// This order — periods as in AzCol, and in each the partial invoice before the additional ones
    /// — is both the row order and the lookup source. The list is built anew on every call.
    /// </summary>
    private List<Rechnung> GetRechnungen()
    {
        var list = new List<Rechnung>();
        foreach (var az in _abreData.AzCol)
        {
            if (az.Abschlagsrechnung != null)
                list.Add(az.Abschlagsrechnung);
            list.AddRange(az.AdditionalRechnungen);
        }
        return list;
    }

    private void OnSelectedRowChanged(object sender, EventArgs e)
    {
        if (_filling)
            return;
        UpdateSelection();
    }

    private void UpdateSelection()
    {
        var row = SelectedRowIndex;
        // A row index of -1, one out of range, or an empty cell gives a null invoice, which clears
        // the selection.
        var index = row >= 0 && row < Rows.Count ? Rows[row].Cells["Index"].Value?.ToString() : null;
        // When several invoices share an Index, the first in list order wins.
        var rechnung = index == null ? null : GetRechnungen().FirstOrDefault(r => r.Index == index);
        // Reference comparison means that moving to the row of the already selected invoice, or
        // from no invoice to no invoice, raises nothing.
        if (ReferenceEquals(rechnung, _selectedRechnung))
            return;
        _selectedRechnung = rechnung;
        SelectedRechnungChanged?.Invoke(this, new EventArgsTyped<Rechnung>(rechnung));
    }
}
