/*
 * The dialog lists the price-input errors stored on the bidder, one row per error with its place
 * and message. The list is read when the dialog opens and again after clearing. Clearing empties
 * the bidder's own collection at once, and neither closing button restores it.
 */
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.UiControls;
using AVAUI.Properties;

namespace AVAUI.Spiegel;

/// <summary>
/// The bidder's price input protocol: the errors noted while its prices were entered or
/// imported. Clearing empties the bidder's list, which hides the protocol button again.
/// </summary>
public class FormPreiseingabeProtokoll : AvaForm
{
    private readonly BieterSpiegel _bieter;
    private readonly ListView _list = new() { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

    public FormPreiseingabeProtokoll(DataControl dc, BieterSpiegel bieter) : base(dc)
    {
        _bieter = bieter;
        // Bidder numbers are padded to two digits in the title.
        Text = $"Eingabe-Protokoll Bieter {bieter.BieterNumber:00} - {bieter.Name}";
        Size = new System.Drawing.Size(700, 400);
        StartPosition = FormStartPosition.CenterParent;
        _list.Columns.Add("Position", 150);
        _list.Columns.Add("Meldung", 500);

        var buttonClear = new AvaButton { Text = "Protokoll löschen", AutoSize = true };
        var buttonClose = new AvaButton { Text = Resources.Okay, DialogResult = DialogResult.OK };
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
        buttons.Controls.Add(buttonClose);
        buttons.Controls.Add(buttonClear);
        Controls.Add(_list);
        Controls.Add(buttons);
        AcceptButton = buttonClose;
        buttonClear.Click += (_, _) =>
        {
            // The bidder's own list is emptied, not a copy of it, and the refill then shows an
            // empty list.
            _bieter.PreisInputErrors.Clear();
            FillList();
        };
        FillList();
    }

    private void FillList()
    {
        _list.Items.Clear();
        // The errors appear in the order the collection holds them.
        foreach (var error in _bieter.PreisInputErrors)
            _list.Items.Add(new ListViewItem(new[] { error.Place, error.Message }));
    }
}
