using System;
using System.Windows.Forms;

namespace LanbeVio.UiControls;

/// <summary>
/// Custom menu item that handles F1 press itself and raises
/// <see cref="HelpButtonRaised"/> instead.
/// </summary>
public class PelvivioToolStripMenuItem : ToolStripMenuItem
{
    public event EventHandler? HelpButtonRaised;

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        if (keyData == Keys.F1)
        {
            HelpButtonRaised?.Invoke(this, EventArgs.Empty);
            // Returning true marks F1 as handled, so the base handling is skipped even with no
            // subscriber.
            return true;
        }

        return base.ProcessCmdKey(ref msg, keyData);
    }
}
