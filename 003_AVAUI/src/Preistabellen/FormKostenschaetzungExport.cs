/*
 * Dialog that picks an estimated-price table, a price index and whether to weigh in existing
 * prices. It packs these with the project into export settings and hands them to the price-table
 * logic. In Spiegel mode the price comparison is first computed for the project's variants and
 * exported only if that computation reported no errors. Otherwise the project's own estimated
 * prices are exported. OK closes the form only when Export reports success.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.UiControls;
using AVALibrary.PreistabelleUi;
using AVAUI.Properties;

namespace AVAUI.Preistabellen;

/// <summary>
/// Export of prices into an estimated-price table: from the cost estimate (the project's estimated
/// prices) or from the price comparison (the prices of the active bidders). Each price goes into
/// the table's price history under the chosen price index; existing prices are kept or weighed in
/// as chosen.
/// </summary>
public class FormKostenschaetzungExport : AvaForm
{
    public enum Mode
    {
        Kostenschaetzung,
        Spiegel
    }

    private readonly Mode _mode;
    private readonly PreistabelleSelector priceTableSelector = new() { Dock = DockStyle.Top };
    private readonly PreisIndexControl preisIndexControl = new() { Dock = DockStyle.Top };
    /// <summary>
    /// Ticked by default in the constructor.
    /// </summary>
    private readonly CheckBox checkBoxConsiderExisting = new() { Text = "Vorhandene Preise berücksichtigen", AutoSize = true, Dock = DockStyle.Top };

    public FormKostenschaetzungExport(DataControl dc, Mode mode) : base(dc, "WsFormKostenschaetzungExport", null)
    {
        _mode = mode;
        Text = mode == Mode.Spiegel
            ? Resources.FormKostenschaetzungExport_TitleExportFromSpiegel
            : Resources.FormKostenschaetzungExport_TitleExportFromKostenschaetzung;
        Size = new System.Drawing.Size(500, 260);
        StartPosition = FormStartPosition.CenterParent;

        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
        var buttonCancel = new AvaButton { Text = Resources.Cancel, DialogResult = DialogResult.Cancel };
        var buttonOk = new AvaButton { Text = Resources.Okay };
        buttons.Controls.Add(buttonCancel);
        buttons.Controls.Add(buttonOk);
        Controls.Add(checkBoxConsiderExisting);
        Controls.Add(preisIndexControl);
        Controls.Add(priceTableSelector);
        Controls.Add(buttons);
        CancelButton = buttonCancel;
        buttonOk.Click += (_, _) =>
        {
            if (Export())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        };

        // Only estimated-price tables are offered, and the one currently selected for that type is
        // preselected.
        priceTableSelector.InitControl(dc, Preistabelle.Type.Schaetzpreise, dc.Prt.GetSelectedPreistabelle(Preistabelle.Type.Schaetzpreise));
        preisIndexControl.InitPreisIndexEingabe(dc.Config.PreisanteilNames, dc.Config.PreisIndexes, dc.Config.Preisanteile);
        checkBoxConsiderExisting.Checked = true;
    }

    /// <summary>Runs the export; false when no table is chosen or it failed, with the form's message.</summary>
    public bool Export()
    {
        var ae = new AvaError(Text);
        // The as-cast gives null both when no table is chosen and when the chosen table is not a
        // PreistabelleEst.
        var settings = new SettingsExportToKostenschaetzung
        {
            Prt = priceTableSelector.Value as PreistabelleEst,
            Project = Dc.Project,
            ConsiderExistingPrice = checkBoxConsiderExisting.Checked,
            Preisanteile = Dc.Config.Preisanteile
        };
        settings.InitPreisIndex(preisIndexControl.Value);

        if (_mode == Mode.Spiegel)
        {
            var cs = new CalculatedSpiegel(Dc.Project.Varianten);
            cs.CalculateSpiegel(Dc, Dc.Project, new SettingsCalculation(Dc.Config.DpPosSpiegel, Dc.Config), ae);
            // A failed comparison skips the export, and its errors go to the report below.
            if (ae.IsSuccessful())
                LogicSpiegel.SpiegelToEstimatedPreistabelle(Dc, cs, settings, ae);
        }
        else
        {
            // Only estimates tied to a position and holding data are exported; OfType leaves out
            // other kinds in the collection.
            var items = Dc.Project.ProjektSchaetzpreise.OfType<SchaetzDatenPreisProjekt>()
                .Where(sdp => sdp.ParentPos != null && !sdp.IsEmpty()).ToList();
            LogicPreistabelle.ExportKostenschaetzungToPreistabelle(Dc, items, settings, ae);
        }

        // Shows the confirmation or the errors; its result decides whether the dialog closes.
        return AvaError.ShowReportConfirmationOrError(Dc, "Preise in Preistabelle exportiert!",
            "Fehler beim Export der Preise", ae);
    }
}
