using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.UiControls;

namespace AVAAbrechnung.ImportExport;

/// <summary>
/// General options of the invoice export: whether the chosen invoice is exported with its
/// amounts or only the measured quantities without costs. The choice goes into the export
/// parameters' invoice type. Written from what <see cref="FormReExport"/> calls.
/// </summary>
public class ReGeneralOptions : AvaUserControl
{
    private readonly ComboBox _comboBoxTyp;
    private ExportParamsAbrechnung _ep;
    private Rechnung _rechnung;
    private bool _setting;

    /// <summary>Raised when the user switches between invoice and quantities only.</summary>
    public event EventHandler RechnungsTypChanged;

    public ReGeneralOptions()
    {
        _comboBoxTyp = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        _comboBoxTyp.SelectedIndexChanged += ComboBoxTypOnSelectedIndexChanged;
        Controls.Add(_comboBoxTyp);
    }

    public void InitControl(ExportParamsAbrechnung ep, Rechnung r)
    {
        _ep = ep;
        SetForm(r);
    }

    /// <summary>Offers the type of the given invoice and the quantities-only export.</summary>
    public void SetForm(Rechnung r)
    {
        _rechnung = r;
        _setting = true;
        try
        {
            _comboBoxTyp.Items.Clear();
            if (r != null)
                _comboBoxTyp.Items.Add(r.Title);
            _comboBoxTyp.Items.Add("Mengenermittlung ohne Kosten");
            // The export keeps the type it has; a quantities-only export stays one.
            var quantitiesOnly = r == null || _ep?.RechnungsTyp == ReType.NurMengenermittlung;
            _comboBoxTyp.SelectedIndex = quantitiesOnly ? _comboBoxTyp.Items.Count - 1 : 0;
            if (_ep != null)
                _ep.RechnungsTyp = quantitiesOnly ? ReType.NurMengenermittlung : r.RechnungsTyp;
        }
        finally
        {
            _setting = false;
        }
    }

    private void ComboBoxTypOnSelectedIndexChanged(object sender, EventArgs e)
    {
        if (_setting || _ep == null)
            return;
        var quantitiesOnly = _rechnung == null || _comboBoxTyp.SelectedIndex == _comboBoxTyp.Items.Count - 1;
        _ep.RechnungsTyp = quantitiesOnly ? ReType.NurMengenermittlung : _rechnung.RechnungsTyp;
        RechnungsTypChanged?.Invoke(this, EventArgs.Empty);
    }
}
