using LanbeVio;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.UiControls;

namespace AVALibrary.PreisUi;

/// <summary>
/// Converts the prices, discounts and bidders' prices to another price-part mode, as set up in
/// the conversion control; OK runs the conversion and closes only when it succeeded.
/// </summary>
public class FormConvertPreisanteile : AvaForm
{
    private PreisConversionUi preisConversionUi;

    public FormConvertPreisanteile(DataControl dc, PreisanteileMode paOrg, PreisanteileMode paNew, PreisSpiegel preisSpiegel,
        PositionPreisCollection preise, NachlassCollection nachlaesse) : base(dc, null, false)
    {
        InitializeComponent();
        preisConversionUi.InitializeControl(dc, paOrg, paNew, preisSpiegel, preise, nachlaesse);
    }

    private void buttonOk_Click(object sender, EventArgs e)
    {
        if (!preisConversionUi.DoConversion())
            return;
        DialogResult = DialogResult.OK;
        Close();
    }

    private void InitializeComponent()
    {
        preisConversionUi = new PreisConversionUi { Dock = DockStyle.Fill, Name = "preisConversionUi" };
        var buttons = DialogButtonBar.Create(this, "Umrechnen", buttonOk_Click);
        SuspendLayout();
        ClientSize = new Size(520, 360);
        Controls.Add(preisConversionUi);
        Controls.Add(buttons);
        StartPosition = FormStartPosition.CenterParent;
        Text = "Preisanteile umrechnen";
        ResumeLayout(false);
    }
}
