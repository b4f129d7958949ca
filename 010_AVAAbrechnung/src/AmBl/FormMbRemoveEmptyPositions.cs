/*
 * Asks which kinds of unused position lines are to be removed and exposes the three choices, which
 * the caller reads after the dialog closes with OK.
 */
using LanbeVio.UiControls;

namespace AVAAbrechnung.AmBl;

/// <summary>
/// Asks which position lines are removed: lines without quantity, repeated position lines, and
/// position lines without calculation lines. The caller removes them with
/// <c>LogicMb.RemoveEmptyPositionsFromMb</c>.
/// </summary>
public class FormMbRemoveEmptyPositions : Form
{
    private readonly CheckBox _checkBoxEmpty;
    private readonly CheckBox _checkBoxDuplicated;
    private readonly CheckBox _checkBoxWithoutLines;

    /// <summary>
    /// The properties read the checkboxes directly, so they hold only while the form is not
    /// disposed; all three start checked.
    /// </summary>
    public bool IsEmptyChecked => _checkBoxEmpty.Checked;
    public bool IsDuplicatedChecked => _checkBoxDuplicated.Checked;
    public bool IsWithoutLinesChecked => _checkBoxWithoutLines.Checked;

    /// <param name="amBl">True for measurement sheets, false for a quantity calculation.</param>
    public FormMbRemoveEmptyPositions(bool amBl)
    {
        // The flag changes only the title.
        Text = amBl ? "Nicht verwendete Positionen aus Aufmaßblättern entfernen" : "Nicht verwendete Positionen entfernen";
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MinimizeBox = MaximizeBox = false;
        StartPosition = FormStartPosition.CenterParent;
        ClientSize = new Size(400, 140);

        _checkBoxEmpty = new CheckBox { Text = "Positionen ohne Menge", Checked = true, Location = new Point(12, 12), AutoSize = true };
        _checkBoxDuplicated = new CheckBox { Text = "Mehrfach eingefügte Positionen", Checked = true, Location = new Point(12, 36), AutoSize = true };
        _checkBoxWithoutLines = new CheckBox { Text = "Positionen ohne Ansatzzeilen", Checked = true, Location = new Point(12, 60), AutoSize = true };
        // OK and Abbrechen close the dialog through their DialogResult alone; nothing checks the
        // choices, so OK with none checked is possible.
        var buttonOk = new AvaButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(232, 102), Size = new Size(75, 25) };
        var buttonCancel = new AvaButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(313, 102), Size = new Size(75, 25) };
        Controls.AddRange([_checkBoxEmpty, _checkBoxDuplicated, _checkBoxWithoutLines, buttonOk, buttonCancel]);
        // Enter and Escape act as OK and Abbrechen.
        AcceptButton = buttonOk;
        CancelButton = buttonCancel;
    }
}
