using LanbeVio;
using LanbeVio.UiControls;

namespace AVAUI.General;

/// <summary>
/// Confirmation before a developer function of the main window (debug tab, random test data) runs,
/// since these are reached by a key combination and change the project.
/// </summary>
internal static class DevPrompt
{
    public static bool ContinueDevMode() =>
        AvaMessageBox.Show("Entwicklerfunktion ausführen? Sie kann die Projektdaten verändern.", ProductConfig.Instance.ProgramName,
            MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
}
