namespace LanbeVio.AvaText;

/// <summary>
/// Art der Aktionen
/// </summary>
public enum LueckenFilter
{
	/// <summary>
	/// Es darf nur Alle-Lücken verwendet werden
	/// </summary>
	AllLuecken,
	/// <summary>
	/// Es darf nur Ausschreiber-Lücken verwendet werden
	/// </summary>
	AusschreiberlueckenAsText,
	/// <summary>
	/// Other names of AllLuecken used by the writers: no gap is turned into text.
	/// </summary>
	AlleLuecken = AllLuecken,
	Keine = AllLuecken,
	KeineLuecken = AllLuecken,
	AusschreiberlueckenAsLuecken = AllLuecken
}
