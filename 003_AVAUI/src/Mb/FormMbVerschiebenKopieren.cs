/*
 * A fixed-size dialog that asks whether selected calculation lines are copied or moved and after
 * which line they go in. The caller reads the answer through Action and TargetLine after the
 * dialog closes. The passed mode sets only the title and the starting choice.
 */
using System;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.UiControls;

namespace AVAUI.Mb;

/// <summary>
/// Asks whether the selected calculation lines are copied or moved, and before which line they go.
/// </summary>
public class FormMbVerschiebenKopieren : AvaForm
{
    /// <summary>
    /// Action only ever returns None, Kopieren or Verschieben. The other values matter only when
    /// passed to the constructor.
    /// </summary>
    public enum Mode
    {
        None,
        Kopieren,
        Verschieben,
        VerschiebenDrag,
        KopierenSammelposition,
        VerschiebenSammelposition
    }

    private readonly RadioButton radioButtonCopy;
    private readonly RadioButton radioButtonMove;
    private readonly TextBox textBoxSource;
    private readonly NumericUpDown numericUpDownTarget;

    public FormMbVerschiebenKopieren(DataControl dc, int currentLineNumber, int selectedLineCount, Mode mode)
        : base(dc, null, false)
    {
        // Only Mode.Verschieben gives the move title and a checked move button. Every other value,
        // including the other move modes, starts on copy.
        Text = mode == Mode.Verschieben ? "Zeilen verschieben" : "Zeilen kopieren";
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;

        var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
        radioButtonCopy = new RadioButton { Text = "Kopieren", AutoSize = true, Checked = mode != Mode.Verschieben };
        radioButtonMove = new RadioButton { Text = "Verschieben", AutoSize = true, Checked = mode == Mode.Verschieben };
        textBoxSource = new TextBox
        {
            ReadOnly = true,
            Width = 220,
            Text = Properties.Resources.FormMbVerschiebenKopieren_SelectedLineText
                   + (selectedLineCount > 1 ? Properties.Resources.FormMbVerschiebenKopieren_SuffixPlusAdditional : "")
        };
        // Negative line numbers are clamped, so -1 starts at 0. The maximum of int.MaxValue keeps
        // the cast in TargetLine from overflowing.
        numericUpDownTarget = new NumericUpDown { Minimum = 0, Maximum = int.MaxValue, Width = 100, Value = Math.Max(0, currentLineNumber) };
        var buttonOkay = new AvaButton { Text = "OK", DialogResult = DialogResult.OK };
        var buttonCancel = new AvaButton { Text = "Abbrechen", DialogResult = DialogResult.Cancel };

        table.Controls.Add(radioButtonCopy, 0, 0);
        table.Controls.Add(radioButtonMove, 1, 0);
        table.Controls.Add(new Label { Text = "Quelle", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
        table.Controls.Add(textBoxSource, 1, 1);
        table.Controls.Add(new Label { Text = "Einfügen nach Zeile", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
        table.Controls.Add(numericUpDownTarget, 1, 2);
        var buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
        buttons.Controls.Add(buttonCancel);
        buttons.Controls.Add(buttonOkay);
        table.Controls.Add(buttons, 0, 3);
        // The button row spans both columns so it lines up under the whole table.
        table.SetColumnSpan(buttons, 2);
        Controls.Add(table);
        AcceptButton = buttonOkay;
        CancelButton = buttonCancel;
    }

    /// <summary>
    /// Move takes precedence over copy. None is returned only if neither radio button is checked.
    /// </summary>
    public Mode Action => radioButtonMove.Checked ? Mode.Verschieben : radioButtonCopy.Checked ? Mode.Kopieren : Mode.None;

    /// <summary>
    /// NumericUpDown holds a decimal value, and with no decimal places it casts to an int without
    /// loss.
    /// </summary>
    public int TargetLine => (int)numericUpDownTarget.Value;
}
