/*
 * Shows and edits the invoice summary-sheet print settings held in a
 * DruckParamsPositionAbrechnung. On Load, SetForm copies the settings into the controls, and the
 * current billing data and configuration decide which options can be changed. The CheckedChanged
 * handlers keep the dependent group boxes enabled or disabled to match their checkboxes. Only the
 * Okay button calls SaveForm, which writes the control values back into the same settings object.
 * Cancel closes the form and leaves the settings as they were.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.UiControls;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung;

public partial class FormRechnungSummenblatt : AvaForm
{
    /// <summary>
    /// Settings object that SetForm reads from and SaveForm writes back into.
    /// </summary>
    private readonly DruckParamsPositionAbrechnung _dp;

    private static string UiText(string key)
    {
        // Builds a new resource manager on every call and looks up the key in this form's
        // resources; the designer uses it for the text of checkBoxAngewiesenComponents.
        return new ComponentResourceManager(typeof(FormRechnungSummenblatt)).GetString(key);
    }
    public FormRechnungSummenblatt(DataControl dc, DruckParamsPositionAbrechnung dp) : base(dc, null, false)
    {
        _dp = dp;
        // Runs after _dp is assigned, so the settings are ready before the Load event calls
        // SetForm.
        InitializeComponent();
    }

    private void FormRechnungSummenblatt_Load(object sender, EventArgs e)
    {
        SetForm();
    }

    private void SetForm()
    {
        //summeLeistung
        checkBoxAuftragssumme.Checked = _dp.PrintAuftragssumme;
        colorPickEditAuftragssumme.Color = _dp.BgColorAuftragssumme;
        // Setting this to false does not check Brutto itself; Brutto stays checked only because it
        // is checked by default.
        radioButtonAuftragNetto.Checked = _dp.PrintAuftragssummeNetto;

        // Has no default branch, so an unlisted mode keeps the default selection, MainAndZusatz.
        switch (_dp.AuftragsSumDisplay)
        {
            case AuftragssummeDisplayMode.Auftrag:          radioButtonAuftraegeUnited.Checked = true;       break;
            case AuftragssummeDisplayMode.MainAndZusatz: radioButtonAuftraegeMainAndZusatz.Checked = true; break;
            case AuftragssummeDisplayMode.Detailed:      radioButtonAuftraegeDetailed.Checked = true;     break;
        }
        // Abfrage ob Zusatzaufträge vorkommen
        groupBoxAuftraegeDisplayMode.Enabled = checkBoxAuftragssumme.Checked && Dc.AbreData.ZusatzauftragCol.Count > 0;
        // Detailed can only be chosen when at least one Zusatzauftrag exists.
        radioButtonAuftraegeDetailed.Enabled = Dc.AbreData.ZusatzauftragCol.Count > 0;
        
        //Angewiesen
        checkBoxAngewiesenComponents.Checked = _dp.PrintAngewiesenComponents;
        groupBoxAngewieseneBetraege.Enabled = checkBoxAngewiesenComponents.Checked;
        colorPickEditAngewiesen.Color = _dp.BgColorAngewiesen;
        checkBoxNettoSummeAngewiesen.Checked = _dp.PrintNettoSummeAngewiesen;
        
        //Aufschläge
        colorPickEditNettoAufAbschlag.Color = _dp.BgColorNettoAufAbschlag;
        colorPickEditBruttoAufAbschlag.Color = _dp.BgColorBruttoAufAbschlag;
        
        //SkontoAufstellung
        checkBoxSkontoAufteilung.Enabled = Dc.AbreData.AzCol.IsSkontoInAnyAbschlagsrechnung();
        // When Skonto is not possible, the stored Skonto colour and flag are not loaded, and
        // SaveForm leaves them unchanged.
        if (checkBoxSkontoAufteilung.Enabled)
        {
            colorPickEditSkonto.Color = _dp.BgColorSkonto;
            checkBoxSkontoAufteilung.Checked = _dp.PrintSkontoAufteilung;
        }

        //Kostenträgeraufstellung
        checkBoxKostentraegerAufteilung.Enabled = Dc.AbreData.KostentraegerCol.Count > 0 && Dc.Config.EnableKostentraegerAufteilung;
        if (checkBoxKostentraegerAufteilung.Enabled)
        {
            checkBoxKostentraegerAufteilung.Checked = _dp.PrintKostentraegerAufteilung;
        }
    }

    private void SaveForm()
    {
        // Colours are read through the Color properties but stored as HTML colour strings.
        _dp.BgColorAuftragssummeHtml = System.Drawing.ColorTranslator.ToHtml(colorPickEditAuftragssumme.Color);
        _dp.PrintAuftragssumme = checkBoxAuftragssumme.Checked;
        _dp.PrintAuftragssummeNetto = radioButtonAuftragNetto.Checked;

        // If no radio button is checked, AuftragsSumDisplay keeps its previous value.
        if      (radioButtonAuftraegeUnited.Checked)          _dp.AuftragsSumDisplay = AuftragssummeDisplayMode.Auftrag;
        else if (radioButtonAuftraegeMainAndZusatz.Checked)   _dp.AuftragsSumDisplay = AuftragssummeDisplayMode.MainAndZusatz;
        else if (radioButtonAuftraegeDetailed.Checked)        _dp.AuftragsSumDisplay = AuftragssummeDisplayMode.Detailed;
        
        _dp.PrintAngewiesenComponents = checkBoxAngewiesenComponents.Checked;
        _dp.BgColorAngewiesenHtml = System.Drawing.ColorTranslator.ToHtml(colorPickEditAngewiesen.Color);
        _dp.PrintNettoSummeAngewiesen = checkBoxNettoSummeAngewiesen.Checked;

        _dp.BgColorNettoAufAbschlagHtml = System.Drawing.ColorTranslator.ToHtml(colorPickEditNettoAufAbschlag.Color);
        _dp.BgColorBruttoAufAbschlagHtml = System.Drawing.ColorTranslator.ToHtml(colorPickEditBruttoAufAbschlag.Color);

        
        if (checkBoxSkontoAufteilung.Enabled)
        {
            _dp.BgColorSkontoHtml = System.Drawing.ColorTranslator.ToHtml(colorPickEditSkonto.Color);
            _dp.PrintSkontoAufteilung = checkBoxSkontoAufteilung.Checked;
        }
        // Checks the configuration flag again, so an option that is switched off is never
        // overwritten.
        if (checkBoxKostentraegerAufteilung.Enabled && Dc.Config.EnableKostentraegerAufteilung)
        {
            _dp.PrintKostentraegerAufteilung = checkBoxKostentraegerAufteilung.Checked;
        }
    }

    private void buttonOkay_Click(object sender, EventArgs e)
    {
        // SaveForm still runs after this line because this handler keeps running until it returns.
        DialogResult = DialogResult.OK;
        SaveForm();
        Close();
    }



    private void checkBoxAngewieseneBetraege_CheckedChanged(object sender, EventArgs e)
    {
        groupBoxAngewieseneBetraege.Enabled = checkBoxAngewiesenComponents.Checked;
    }

    private void checkBoxSkontoAufteilung_CheckedChanged(object sender, EventArgs e)
    {
        // Also runs on EnabledChanged, so disabling the checkbox also disables the group, even
        // while it is checked.
        groupBoxSkontoZusammenstellung.Enabled = checkBoxSkontoAufteilung.Checked && checkBoxSkontoAufteilung.Enabled;

    }

    private void checkBoxAuftragssumme_CheckedChanged(object sender, EventArgs e)
    {
        groupBoxAuftragssumme.Enabled = checkBoxAuftragssumme.Checked;
        // Uses the same rule as SetForm, so the display-mode group stays disabled when there are
        // no Zusatzaufträge.
        groupBoxAuftraegeDisplayMode.Enabled = checkBoxAuftragssumme.Checked && Dc.AbreData.ZusatzauftragCol.Count > 0;
        radioButtonAuftraegeDetailed.Enabled = Dc.AbreData.ZusatzauftragCol.Count > 0;
    }
}
