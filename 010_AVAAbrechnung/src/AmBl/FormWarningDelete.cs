using LanbeVio;
using LanbeVio.UiControls;

namespace AVAAbrechnung.AmBl;

/// <summary>
/// Asks whether the lines assigned to a deleted position line are deleted with it: Yes deletes
/// them, No keeps them, Cancel stops the deletion. "Nicht mehr fragen" switches the question off
/// in the program settings. Used by the measurement sheets and by the quantity calculation.
/// </summary>
public class FormWarningDelete : AvaForm
{
    public enum Mode
    {
        /// <summary>A position line of a measurement sheet.</summary>
        AmBl,
        /// <summary>A position line of a quantity calculation.</summary>
        DeletePosition
    }

    private readonly Mode _mode;
    private readonly CheckBox _checkBoxDontAsk;

    public FormWarningDelete(DataControl dc, Mode mode, int lineCount) : base(dc, null, false)
    {
        _mode = mode;
        Text = "Zeilen löschen";
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MinimizeBox = MaximizeBox = false;
        StartPosition = FormStartPosition.CenterParent;
        ClientSize = new Size(420, 130);

        var label = new Label
        {
            Text = $"Der Position sind {lineCount} weitere Zeile(n) zugeordnet.\nSollen diese Zeilen ebenfalls gelöscht werden?",
            Location = new Point(12, 12),
            Size = new Size(396, 40)
        };
        _checkBoxDontAsk = new CheckBox { Text = "Nicht mehr fragen", Location = new Point(12, 58), AutoSize = true };
        var buttonYes = new AvaButton { Text = "Ja", DialogResult = DialogResult.Yes, Location = new Point(168, 92), Size = new Size(75, 25) };
        var buttonNo = new AvaButton { Text = "Nein", DialogResult = DialogResult.No, Location = new Point(250, 92), Size = new Size(75, 25) };
        var buttonCancel = new AvaButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(332, 92), Size = new Size(75, 25) };
        Controls.AddRange([label, _checkBoxDontAsk, buttonYes, buttonNo, buttonCancel]);
        AcceptButton = buttonYes;
        CancelButton = buttonCancel;
        FormClosed += OnFormClosed;
    }

    private void OnFormClosed(object sender, FormClosedEventArgs e)
    {
        // The setting is kept only for an answer, not for a cancelled deletion.
        if (!_checkBoxDontAsk.Checked || DialogResult == DialogResult.Cancel)
            return;
        if (_mode == Mode.AmBl)
            Dc.ConfigPrg.DisableAmBlPosDeleteWarning = true;
        else
            Dc.ConfigPrg.DisableMbPosDeleteWarning = true;
    }
}
