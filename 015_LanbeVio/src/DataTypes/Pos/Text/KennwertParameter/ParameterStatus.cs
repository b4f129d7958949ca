#nullable disable
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LanbeVio.DataTypes.Pos.Text.KennwertParameter;

// Dieser Enum wird für die DBA-Serialisierung verwendet und darf nicht erweitert oder verändert werden

/// <summary>
/// Autwertungsstatus eins Parameters
/// </summary>
[Serializable]
public  enum ParameterStatus
{
	/// <summary>
	/// Entwurf (noch nicht ausgewertet)
	/// </summary>
	[XmlEnum(Name="0")]
	[EnumMember(Value = "0")] Entwurf = 0,
	/// <summary>
	/// Auswertung freigegeben
	/// </summary>
	[XmlEnum(Name = "1")]
	[EnumMember(Value = "1")] Freigegeben = 1,
	/// <summary>
	/// Auswertung zurückgezogen (Parameter kann aber noch angefordert werden)
	/// </summary>
	[XmlEnum(Name = "2")]
	[EnumMember(Value = "2")] Zurueckgezogen = 2,
	/// <summary>
	/// Auswertung abgelehnt (Parameter nicht mehr anforderbar)
	/// </summary>
	[XmlEnum(Name = "3")]
	[EnumMember(Value = "3")] Abgelehnt = 3
}
