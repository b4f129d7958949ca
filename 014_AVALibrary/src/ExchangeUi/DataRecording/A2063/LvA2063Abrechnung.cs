/*
 * Loads and saves the Angebotsbezug choice and the Preisbasis and Angebotsfrist dates of an LV's
 * Kenndaten, alongside an embedded LvA2063Allgemein control that is loaded and saved first.
 * SetForm keeps the Kenndaten object from the ExportSpecificUi, and SaveForm writes the pickers
 * and radio buttons back into that same object, so SetForm must run before SaveForm. The radio
 * handler switches which date picker is enabled.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Project.Kenndaten;
using AVALibrary.Selectors;
using System;

namespace AVALibrary.ExchangeUi.DataRecording.A2063;

public partial class LvA2063Abrechnung : AvaExportDataRecordingControl
{
    public LvA2063Abrechnung()
    {
        InitializeComponent();
    }

    public override void SetForm(ExportSpecificUi eid)
    {
        _lvKenndaten = eid.ParamsLv.Kenndaten;

        lvA2063Allgemein.SetForm(eid);

        if (_lvKenndaten.Angebotsbezug == LanbeVio.DataTypes.Project.Enums.LvAngebotsbezug.Angebotsfrist)
        {
            radioButtonAngebotsfrist.Checked = true;
        }
        else
        {
            radioButtonPreisbasis.Checked = true;
        }

        // If the stored date is not valid, the pickers keep their designer defaults, and SaveForm
        // will then write those defaults back.
        if (_lvKenndaten.AngebotsfristDate.IsValid())
        {
            dateTimePickerAngebotsfristDate.Value = _lvKenndaten.AngebotsfristDate.ToDateTime();
            dateTimePickerAngebotsfristTime.Value = _lvKenndaten.AngebotsfristDate.ToDateTime();
        }

        if (_lvKenndaten.PreisbasisDate.IsValid())
        {
            dateTimePickerPreisbasis.Value = _lvKenndaten.PreisbasisDate.ToDateTime();
        }
    }

    public override void SaveForm()
    {
        lvA2063Allgemein.SaveForm();

        _lvKenndaten.PreisbasisDate = new AvaDateTime(dateTimePickerPreisbasis.Value, false);
        // The date part of one picker is combined with the time of day of the other, e.g. 9.2.
        // from the date picker plus 14:30 from the time picker gives 9.2. 14:30.
        _lvKenndaten.AngebotsfristDate = new AvaDateTime(dateTimePickerAngebotsfristDate.Value.Date + dateTimePickerAngebotsfristTime.Value.TimeOfDay, true);

        // If neither radio button is checked, Angebotsbezug keeps its previous value.
        if (radioButtonAngebotsfrist.Checked)
        {
            _lvKenndaten.Angebotsbezug = LanbeVio.DataTypes.Project.Enums.LvAngebotsbezug.Angebotsfrist;
        }
        else if (radioButtonPreisbasis.Checked)
        {
            _lvKenndaten.Angebotsbezug = LanbeVio.DataTypes.Project.Enums.LvAngebotsbezug.Preisbasis;
        }
    }

    public override bool HasError()
    {
        return false;
    }

    public override void OnPreisSourceChanged(object sender, EventArgsTyped<PreisSelectorUi> e)
    {
        lvA2063Allgemein.SetBieter(e.Value.Value);
    }

    private void radioButton_CheckedChanged(object sender, EventArgs e)
    {
        if (radioButtonPreisbasis.Checked)
        {
            dateTimePickerPreisbasis.Enabled = true;
            dateTimePickerAngebotsfristDate.Enabled = false;
        }

        if (radioButtonAngebotsfrist.Checked)
        {
            dateTimePickerPreisbasis.Enabled = false;
            dateTimePickerAngebotsfristDate.Enabled = true;
        }
    }
}
