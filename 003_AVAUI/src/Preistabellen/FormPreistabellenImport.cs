/*
 * Dialog that copies prices from a chosen calculated-price table into the project's local prices.
 * The selector starts on the current calculated table and cannot create new ones. On OK, prices
 * are set in replace or complement mode, listeners are notified, a message that depends on the
 * count is shown, and the form closes.
 */
using LanbeVio;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using AVALibrary.PreistabelleUi;
using AVAUI.Properties;
using System;
using System.Windows.Forms;

namespace AVAUI.Preistabellen;

public partial class FormPreistabellenImport : AvaForm
{
    /// <summary>
    ///     Speichert die geänderte Preistabelle (mit den neu berechneten Preise)
    /// </summary>
    public event EventHandler<EventArgsTyped<Preistabelle>>? UpdatePreistabelle;

    public event EventHandler? UpdateFormMain;

    public event EventHandler? UpdateAngebot;

    #region Constructor

    public FormPreistabellenImport(DataControl dc)
        : base(dc, "157", false)
    {
        InitializeComponent();
    }

    #endregion Constructor

    private void FormPreistabellenImport_Load(object sender, EventArgs e)
    {
        priceTableSelector.InitControl(Dc, Preistabelle.Type.KalkuliertePreise, Dc.Prt.SelectedPreistabelleCalc);

        Text = Resources.FormPreistabellenImport_HeaderImport;
    }

    private void buttonOK_Click(object sender, EventArgs e)
    {
        var importPrt = priceTableSelector.Value as PreistabelleCalc;
        // Replace mode follows radioButtonReplace. The returned number of prices set decides which
        // message follows.
        int cntPrices = LogicPreistabelle.SetLocalPreisFromPreistabelle(Dc.Project, Dc.Config, importPrt, radioButtonReplace.Checked);
        // This event and the first UpdateFormMain are raised even when no price was set.
        UpdatePreistabelle?.Invoke(this, new EventArgsTyped<Preistabelle>(importPrt));

        UpdateFormMain?.Invoke(this, null);
        if (cntPrices == 0)
        {
            FormUtils.ShowMessageBoxWarning("Es wurden keine neuen Preise importiert!");
        }
        else
        {
            // With prices set, UpdateFormMain is raised a second time, together with
            // UpdateAngebot.
            UpdateFormMain?.Invoke(this, EventArgs.Empty);
            UpdateAngebot?.Invoke(this, EventArgs.Empty);
            FormUtils.ShowMessageBoxInformation($"{cntPrices} Preise erfolgreich importiert!");
        }

        // The dialog closes in both cases, even when the count is zero.
        Close();
    }
}
