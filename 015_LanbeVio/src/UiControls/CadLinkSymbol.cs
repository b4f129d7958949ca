/*
 * Six symbols, Show (0) through Refresh (5), with no aliases.
 */
namespace LanbeVio.UiControls
{
    public enum CadLinkSymbol
    {
        Show,
        Isolate,
        Xray,
        Colors,
        Reset,
        Refresh
    }


}
