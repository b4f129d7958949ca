using LanbeVio;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAKalkulation.Properties;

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
    private readonly KLineGrid<K3LohnLine> gridLohn;
    private readonly KLineGrid<K3ArbeitszeitLine> gridArbeitszeit;
    private readonly PropertyGrid propertyGrid;
    private readonly Button buttonDpnk;

    /// <summary>
    /// True when the shown sheet was changed since it was set.
    /// </summary>
    public bool IsDirty { get; set; }

    public K3Control()
    {
        AvaDataType price = AvaDataGridView.DigitsToDataType(KalkGlobals.DigitsK3Preis, true);
        gridLohn = new KLineGrid<K3LohnLine>("gridLohn",
            (nameof(K3LohnLine.Nr), Resources.K3Control_ColNr, AvaDataType.Number0Digits, false),
            (nameof(K3LohnLine.Gruppe), Resources.K3Control_ColGruppe, AvaDataType.Text, true),
            (nameof(K3LohnLine.Bezeichnung), Resources.K3Control_ColBezeichnung, AvaDataType.Text, true),
            (nameof(K3LohnLine.KvEntgelt), Resources.K3Control_ColKvEntgelt, price, true),
            (nameof(K3LohnLine.Anzahl), Resources.K3Control_ColAnzahl, AvaDataType.Number2Digits, true),
            (nameof(K3LohnLine.Anteil), Resources.K3Control_ColAnteil, AvaDataType.Number3Digits, true),
            (nameof(K3LohnLine.GewichtWert), Resources.K3Control_ColWert, price, false));
        gridArbeitszeit = new KLineGrid<K3ArbeitszeitLine>("gridArbeitszeit",
            (nameof(K3ArbeitszeitLine.Nr), Resources.K3Control_ArbeitszeitColNr, AvaDataType.Number0Digits, false),
            (nameof(K3ArbeitszeitLine.Bezeichnung), Resources.K3Control_ArbeitszeitColBezeichnung, AvaDataType.Text, true),
            (nameof(K3ArbeitszeitLine.Zuschlag), Resources.K3Control_ArbeitszeitColZuschlag, AvaDataType.Percent2Digits, true),
            (nameof(K3ArbeitszeitLine.Stunden), Resources.K3Control_ArbeitszeitColStunden, AvaDataType.Number2Digits, true));
        gridLohn.LineChanged += (_, property) => LohnChanged(property == nameof(K3LohnLine.Anzahl));
        gridArbeitszeit.LineChanged += (_, _) => Changed();
        propertyGrid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false };
        propertyGrid.PropertyValueChanged += (_, _) => Changed();
        buttonDpnk = new Button { Text = "Direkte Personalnebenkosten...", AutoSize = true, Dock = DockStyle.Top };
        buttonDpnk.Click += (_, _) => EditDpnk();

        var right = new Panel { Dock = DockStyle.Fill };
        right.Controls.Add(propertyGrid);
        right.Controls.Add(buttonDpnk);
        var left = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
        gridLohn.AddTo(left.Panel1, "Lohn",
            () => new K3LohnLine { Nr = K3LohnLine.GetNextFreeNumber(_k3!.LohnCol), Bezeichnung = Resources.BmLohnDefaultName + K3LohnLine.GetNextFreeNumber(_k3.LohnCol) },
            () => LohnChanged(true));
        gridArbeitszeit.AddTo(left.Panel2, "Arbeitszeit",
            () => new K3ArbeitszeitLine { Nr = _k3!.ArbeitszeitCol.GetNextFreeNumber() }, Changed);
        var split = new SplitContainer { Dock = DockStyle.Fill };
        split.Panel1.Controls.Add(left);
        split.Panel2.Controls.Add(right);
        Controls.Add(split);
    }

    public void InitControl(DataControl dc, KalkulationData cd)
    {
        _dc = dc;
        _cd = cd;
        gridLohn.InitColumns(dc.ConfigPrg.UiP);
        gridArbeitszeit.InitColumns(dc.ConfigPrg.UiP);
    }

    /// <summary>
    /// Shows the sheet; it is not dirty afterwards.
    /// </summary>
    public void SetData(K3Data? k3)
    {
        _k3 = k3;
        UpdateControl();
        IsDirty = false;
    }

    public void UpdateControl()
    {
        gridLohn.SetLines(_k3?.LohnCol);
        gridArbeitszeit.SetLines(_k3?.ArbeitszeitCol);
        propertyGrid.SelectedObject = _k3;
        buttonDpnk.Enabled = _k3 != null && _dc != null;
    }

    /// <summary>
    /// A wage line changed; unless the sheet is weighted by hand, the shares follow the counts.
    /// </summary>
    private void LohnChanged(bool counts)
    {
        if (counts && _k3 is { GewichtungManuell: false })
            _k3.LohnCol.ReCalcAnteil();
        gridLohn.ShowValues();
        Changed();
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
