#nullable disable
namespace LanbeVio.DataTypes.Project.Enums;

/// <summary>
/// Art der Rechnung
/// </summary>
public enum ReType
{
	/// <summary>
	/// Noch nicht initialisiert
	/// </summary>
	None = 0,
	/// <summary>
	/// Abschlagsrechnung
	/// </summary>
	Abschlagsrechnung = 1,
	/// <summary>
	/// Einzelrechnung
	/// </summary>
	Einzelrechnung = 2,
	/// <summary>
	/// Regierechnung
	/// </summary>
	Regierechnung = 3,
	/// <summary>
	/// Schlussrechnung
	/// </summary>
	Schlussrechnung = 4,
	/// <summary>
	/// Teilschlussrechnung
	/// </summary>
	Teilschlussrechnung = 5,
	/// <summary>
	/// Nur Mengenermittlung, es wird keine Rechnung dazugehängt (Rechnungstext, bzw. Rechnungsnettosumme im Vertragstext)
	/// </summary>
	NurMengenermittlung = 6
}
