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

	// The coordination program's windows name their pages; all open its help.
	Sige = Baukoordination,
	Details = Baukoordination,
	Projektkenndaten = Baukoordination,
	Optionen = Baukoordination,
	FormSiGePruefliste = Baukoordination,
	SiGeTexteErfassen = Baukoordination,
	// Names the billing module (010) uses.
	PosTextMb = Formel,
	NoPositionTextMb = Main,
}
