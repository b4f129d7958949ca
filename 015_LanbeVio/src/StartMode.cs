/*
 * Start modes; Normal comes first, so an unset value means Normal.
 */
#nullable disable
namespace LanbeVio;

public enum StartMode
{
    Normal,
    SiGe,
    Abre,
    KostenKontrolle,
    Kalk
}
