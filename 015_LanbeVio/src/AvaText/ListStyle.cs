#nullable disable
namespace LanbeVio.AvaText;

// Dieser Enum wird für die DBA-Serialisierung verwendet und darf nicht erweitert oder verändert werden
public enum ListStyle // CSS-Standard
{
	/// <summary>
	/// Stored by ordinal, so reordering or inserting members changes saved files.
	/// </summary>
	disc,					// •(voll)
	circle,				// ○(leer)
	square,				// Ë(quadrat)
	/// <summary>
	/// Trailing underscore is needed because decimal is a C# keyword; the name must stay as is.
	/// </summary>
	decimal_,			// 1,2,3,... Wegen kalkulierten Felder (ListCounterAttributes) muss der Name geändert werden, da sonst unvorhersehbare Fehler passieren.
	lower_roman,	// i,ii,iii,...
	upper_roman,	// I,II,III,...
	lower_alpha,	// a,b,c,...
	upper_alpha		// A,B,C,...
}
