/*
 * Copies a billing period's start and end dates into two date pickers and writes the pickers back
 * to the period.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.UiControls;

namespace AVAAbrechnung.UiControls;

/// <summary>
/// Details panel of <see cref="FormAzEdit"/>: the start and end date of the chosen billing
/// period. An unchecked end date leaves the period open.
/// </summary>
public class SelectorDetailsAz : SelectorDetailsControl<AuswertungsZeitraum>
{
    private readonly DateTimePicker _pickerStart;
    private readonly DateTimePicker _pickerEnd;

    public SelectorDetailsAz()
    {
        var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3 };
        table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
        table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        table.Controls.Add(new Label { Text = "Beginn", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
        _pickerStart = new DateTimePicker { Format = DateTimePickerFormat.Short, Dock = DockStyle.Fill };
        table.Controls.Add(_pickerStart, 1, 0);
        table.Controls.Add(new Label { Text = "Ende", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
        _pickerEnd = new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true, Dock = DockStyle.Fill };
        table.Controls.Add(_pickerEnd, 1, 1);
        Controls.Add(table);
        Width = 220;
    }

    public override void SetForm(AuswertungsZeitraum az, bool enableForEditing)
    {
        base.SetForm(az, enableForEditing);
        // A null period returns after the base call and leaves both pickers as they were.
        if (az == null)
            return;
        // An invalid start date leaves the picker on its previous value, and SaveForm later stores
        // that value as the start.
        if (AvaDateTime.IsValid(az.StartDate))
            _pickerStart.Value = az.StartDate.ToDateTime();
        // Checked is set before Value, and Value is set only for a valid end date, so an open
        // period shows an unchecked picker.
        _pickerEnd.Checked = AvaDateTime.IsValid(az.EndDate);
        if (_pickerEnd.Checked)
            _pickerEnd.Value = az.EndDate.ToDateTime();
    }

    public override void SaveForm(AuswertungsZeitraum az)
    {
        az.StartDate = new AvaDateTime(_pickerStart.Value);
        // An unchecked picker saves AvaDateTime(false), whatever date it still shows.
        az.EndDate = _pickerEnd.Checked ? new AvaDateTime(_pickerEnd.Value) : new AvaDateTime(false);
    }
}
