#nullable disable
namespace LanbeVio.DataTypes.Pos.Menge;

/// <summary>
/// GAEB Mengentyper
/// </summary>
public enum MType
{
	// nicht angegeben
	None = 0,
	// nur vorgegebene Menge, ist nicht weiter zu verwenden
	Input = 1,
	// als Mengenberechnung: Mengenberechnung in der Position vorhanden
	// als Mengenzeile	: vor dem Laden wurde in einer Position eine Baubeschreibung vorgefunden
	// als LB-Element: in einer LB-Position befindet sich eine Baubeschreibung
	Mengenberechnung = 2,
	// als LB-Element: in einer LB-Position befindet sich ein Element
	Element = 3,
	// in einer LB-Position ist die (evaluierte) Mengenberechnung gespeichert (kalk. Feld), wird beim Speichern nicht behalten
	Raumbuch = 4,
	// Position als Minutenposition gekennzeichnet, Menge kann nicht bearbeitet werden, ist disabled
	Disabled = 5,

	// Names the billing module (010) uses.
	Abgerechnet = 6,
	All = None,
	Estimated = 8,
	MeasuredResultValue = 9,
}
