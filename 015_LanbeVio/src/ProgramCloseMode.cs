#nullable disable
namespace LanbeVio;

/// <summary>
/// Decides what happens after the main window closes.
/// </summary>
public enum ProgramCloseMode
{
    Close,
    Restart,
    StartLizenzInstall
}
