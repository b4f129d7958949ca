using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;

namespace AVAKalkulation.KControls;

/// <summary>
/// K4 sheet: the material lines of the calculation with their prices and surcharges, one row a
/// line, the columns lettered as on the printed sheet. Name, unit, prices and percentages are
/// entered; the amounts are worked out from them.
/// </summary>
public class K4Control : AvaUserControl
{
    private DataControl? _dc;
    private KalkulationData? _cd;
    private readonly KLineGrid<K4Line> dataGridView;

    public K4Control()
    {
        AvaDataType price = AvaDataGridView.DigitsToDataType(KalkGlobals.DigitsK4Preis, true);
        AvaDataType percent = AvaDataType.Percent2Digits;
        dataGridView = new KLineGrid<K4Line>("dataGridView",
            (nameof(K4Line.ZaNr), "Nr [A]", AvaDataType.Number0Digits, false),
            (nameof(K4Line.ZbName), "Materialbezeichnung [B]", AvaDataType.Text, true),
            (nameof(K4Line.ZcEinheit), "Einheit [C]", AvaDataType.Text, true),
            (nameof(K4Line.ZdPreisAbLieferer), "Preis ab Lieferer [D]", price, true),
            (nameof(K4Line.ZeTransportkosten), "Transportkosten [E]", price, true),
            (nameof(K4Line.ZfMaterialkostenFreiBau), "Materialkosten frei Bau [F]", price, false),
            (nameof(K4Line.ZgZuschlagMaterialgemeinkosten), "Materialgemeinkosten [G]", percent, true),
            (nameof(K4Line.ZhZuschlagMaterialgemeinkostenOnBase), "Materialgemeinkosten [H]", price, false),
            (nameof(K4Line.ZiZuschlagLadearbeitManipulation), "Ladearbeit und Manipulation [I]", percent, true),
            (nameof(K4Line.ZjZuschlagLadearbeitManipulationOnBase), "Ladearbeit und Manipulation [J]", price, false),
            (nameof(K4Line.ZkZuschlagNebenmaterial), "Nebenmaterial [K]", percent, true),
            (nameof(K4Line.ZlZuschlagNebenmaterialOnBase), "Nebenmaterial [L]", price, false),
            (nameof(K4Line.ZmZuschlagVerlust), "Verlust [M]", percent, true),
            (nameof(K4Line.ZnZuschlagVerlustOnBase), "Verlust [N]", price, false),
            (nameof(K4Line.ZoMaterialkosten), "Materialkosten [O]", price, false),
            (nameof(K4Line.ZpZuschlag), "Gesamtzuschlag [P]", percent, true),
            (nameof(K4Line.ZqMaterialpreis), "Materialpreis [Q]", price, false));
        dataGridView.AddTo(this, "", NewLine, () =>
        {
            _cd!.IsDirty = true;
            // resources that took their price from a deleted line
            var err = new AvaError("Verknüpfungen aktualisieren");
            _cd.Bm.RefreshAllRefs(_cd, err);
            err.ShowReportWhenError(_dc!, "Verknüpfungen aktualisieren");
            UpdateContent();
        });
        dataGridView.LineChanged += (_, _) => _cd!.IsDirty = true;
    }

    public void InitControl(DataControl dc, KalkulationData cd)
    {
        _dc = dc;
        _cd = cd;
        dataGridView.InitColumns(dc.ConfigPrg.UiP);
        UpdateContent();
    }

    public void UpdateContent()
    {
        dataGridView.SetLines(_cd?.K4.Lines);
        // a surcharge linked to a K2 line comes from there
        foreach (DataGridViewRow row in dataGridView.Rows)
            row.Cells[nameof(K4Line.ZpZuschlag)].ReadOnly = dataGridView.LineAt(row.Index)?.K2Ref != null;
    }

    private K4Line? NewLine()
    {
        var line = new K4Line
        {
            ZaNr = K4Line.GetNextFreeNumber(_cd!.K4.Lines),
            ZbName = K4Line.GetDefaultName(_cd.K4.Lines)
        };
        // none when all numbers or names are taken
        return line.ZaNr == 0 || line.ZbName == null ? null : line;
    }
}
