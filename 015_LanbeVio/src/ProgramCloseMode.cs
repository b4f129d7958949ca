#nullable disable
namespace LanbeVio;

/// <summary>
/// Decides what happens after the main window closes.
/// </summary>
public enum ProgramCloseMode
{
    Close,
    Restart,
    StartLizenzInstall,

    // Other names the callers use for the same modes.
    ApplicationExit = Close,
    ExitProgram = Close,
    RestartProgram = Restart,
    ProgramNew = Restart,
    Save = Restart,
    WithoutExitScrewUp = Restart,
    Cancel = Restart,
    EnvLoad = StartLizenzInstall,
    Discard = StartLizenzInstall
}
