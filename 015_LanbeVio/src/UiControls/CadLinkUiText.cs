/*
 * Looks up localized text in CadLinkStatusControl's resources and returns the key itself when
 * missing.
 */
using System.ComponentModel;

namespace LanbeVio.UiControls
{
    internal static class CadLinkUiText
    {
        static readonly ComponentResourceManager Resources = new(typeof(CadLinkStatusControl));
        public static string Get(string key) => Resources.GetString(key) ?? key;
    }
}
