/*
 * Text export choices; None comes first, so an unset value means None.
 */
#nullable disable
namespace LanbeVio.Config.Settings;

public enum TextExportMode
{
	None,
	KurzundLangtext,
	Kurztext,
	Langtext
}
