/*
 * Shows a radio-button pair that edits the PrintHgInNumber flag of a DruckParamsPosition, filled
 * by SetForm and written back by SaveForm, and reports each change through RadioButtonChecked.
 */
using System;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.UiControls;
using AVALibrary.Properties;

namespace AVALibrary.PrintUi.TabPrint.TabPrintComponents;

public partial class PrintOptionHgNumber : AvaUserControl
{
    public event EventHandler? RadioButtonChecked;

    public PrintOptionHgNumber()
    {
        InitializeComponent();
    }

    public void SetForm(DruckParamsPosition dp)
    {
        groupBoxHg.Text = string.Format(Resources.StructureDashNumber, VersionSpecific.HgPlural);
        // set checked
        radioButtonHgNumber.Checked = dp.PrintHgInNumber;
        radioButtonHgHeader.Checked = !dp.PrintHgInNumber;
    }

    public void SaveForm(DruckParamsPosition dp)
    {
        dp.PrintHgInNumber = radioButtonHgNumber.Checked;
    }

    private void radioButton_CheckedChanged(object? sender, EventArgs e)
    {
        if (sender is not RadioButton btn)
            return;

        // Both buttons share this handler and a switch fires it for the one losing and the one
        // gaining the check, so testing Checked raises the event once per switch.
        if (btn.Checked)
        {
            RadioButtonChecked?.Invoke(this, System.EventArgs.Empty);
        }
    }
}
