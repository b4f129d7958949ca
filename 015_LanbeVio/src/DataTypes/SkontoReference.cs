#nullable disable
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LanbeVio.DataTypes;

/// <summary>
/// Summe nach welcher die SKonti gerechnet werden
/// </summary>
[Serializable]
public enum SkontoReference
{
	/// <summary>
	/// Noch nicht initialisiert
	/// </summary>
	[XmlEnum(Name = "0")]
	[EnumMember(Value = "0")]
	None = 0,
	/// <summary>
	/// GesamtSumme
	/// </summary>
	[XmlEnum(Name = "1")]
	[EnumMember(Value = "1")]
	GesamtSumme = 1,
	/// <summary>
	/// GesamtSummeNachRuecklass
	/// </summary>
	[XmlEnum(Name = "2")]
	[EnumMember(Value = "2")]
	GesamtSummeNachRuecklass = 2,
	/// <summary>
	/// Rechnungsbetrag
	/// </summary>
	[XmlEnum(Name = "3")]
	[EnumMember(Value = "3")]
	Rechnungsbetrag = 3,

	// Names the billing module (010) uses.
	Abschlagsberechtigt = 4,
	GesamtanspruchBrutto = 5,
	Leistungsstichtag = 6,
}
