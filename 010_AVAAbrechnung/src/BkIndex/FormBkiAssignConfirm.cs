/*
 * Asks the user to confirm applying the positions and reports the answer as Yes, No or Cancel
 * through DialogResult, with the checkbox choice available from CreateUnusedLts.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

using LanbeVio;
using LanbeVio.UiControls;

namespace AVAAbrechnung.BkIndex;

public partial class FormBkiAssignConfirm : AvaForm
{
    public FormBkiAssignConfirm(DataControl dc)
        : base(dc, "6184", false)
    {
        InitializeComponent();
    }

    // Properties
    public bool CreateUnusedLts => checkBoxCreateUnusedLTs.Checked;

    // Ereignisbehandlungsroutinen
    private void FormBkAssignConfirm_Load(object? sender, EventArgs e)
    {
        // The question icon is drawn at load time, converted to a bitmap for the picture box.
        pictureBox.Image = SystemIcons.Question.ToBitmap();
    }

    private void buttonYes_Click(object sender, EventArgs e)
    {
        // Overrides the Cancel result preset on this button in the designer, so the caller sees
        // Yes.
        DialogResult = DialogResult.Yes;
    }

    private void buttonNo_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.No;
        Close();
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
    }

    private void pictureBox_Click(object sender, EventArgs e)
    {
    }
}
