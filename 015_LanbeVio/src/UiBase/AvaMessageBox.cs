/*
 * Replaces MessageBox.Show with AvaMessageBoxDialog. The ownerless overload passes null to the
 * owner overload, which builds the dialog, shows it modally and disposes it on return;
 * GetButtonText gives the German caption for a button key.
 */
namespace LanbeVio.UiControls;

/// <summary>
/// The program's message box: the overloads of <see cref="MessageBox.Show(string)"/>, shown with
/// the program's own dialog and German button texts.
/// </summary>
public static class AvaMessageBox
{
    private static readonly Dictionary<string, string> ButtonTexts = new()
    {
        ["ButtonOK"] = "OK",
        ["ButtonCancel"] = "Abbrechen",
        ["ButtonAbort"] = "Abbrechen",
        ["ButtonRetry"] = "Wiederholen",
        ["ButtonIgnore"] = "Ignorieren",
        ["ButtonYes"] = "Ja",
        ["ButtonNo"] = "Nein"
    };

    /// <summary>Text of a button named by its resource key.</summary>
    public static string GetButtonText(string resourceKey)
    {
        // An unknown key comes back unchanged as the text. A null key is looked up as an empty
        // string, is not found, and null is returned.
        return ButtonTexts.TryGetValue(resourceKey ?? "", out var text) ? text : resourceKey;
    }

    public static DialogResult Show(IWin32Window owner, string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK,
        MessageBoxIcon icon = MessageBoxIcon.None, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1,
        MessageBoxOptions options = 0)
    {
        // The caption defaults to an empty string, not null, so the program name replaces it only
        // when a caller passes null explicitly.
        using var dialog = new AvaMessageBoxDialog(text, caption ?? ProductConfig.Instance.ProgramName, buttons, icon, defaultButton, options, owner);
        // With no owner, the parameterless ShowDialog takes the currently active window as its
        // owner.
        return owner != null ? dialog.ShowDialog(owner) : dialog.ShowDialog();
    }

    public static DialogResult Show(string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK,
        MessageBoxIcon icon = MessageBoxIcon.None, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1,
        MessageBoxOptions options = 0)
    {
        return Show(null, text, caption, buttons, icon, defaultButton, options);
    }
}
