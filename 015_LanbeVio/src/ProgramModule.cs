#nullable disable
namespace LanbeVio;

/// <summary>
/// Explicit values leave gaps at 8 to 19; keep numbers stable when stored or compared as integers.
/// </summary>
public enum ProgramModule
{
    None = 0,
    Ausschreibung = 1,
    Anbotlegung = 2,
    Kalkulation = 3,
    Angebotspruefung = 4,
    Kostenschaetzung = 5,
    Abrechnung = 6,
    Debug = 7,
    Mengenberechnung = 20,
    Baukoordination = 21,
    Kostenkontrolle = 22
}
