#nullable disable
namespace LanbeVio;

/// <summary>
/// Selects which help page is opened.
/// </summary>
public enum HelpContext
{
    Main,
	Baukoordination,
	Formel,

	// Names the billing module (010) uses.
	PosTextMb = Formel,
	NoPositionTextMb = Main,
}
