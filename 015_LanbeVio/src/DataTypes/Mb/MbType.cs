#nullable disable
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LanbeVio.DataTypes.Mb
{

	// Dieser Enum wird für die DBA-Serialisierung verwendet und darf nicht erweitert oder verändert werden

	/// <summary>
	/// Art der Mb-Collection
	/// </summary>
	[Serializable]
	public enum MbType
	{
		/// <summary>
		/// Nicht gesetzt
		/// </summary>
		[XmlEnum(Name = "0")]	
		[EnumMember(Value = "0")] None = 0,
		/// <summary>
		/// Mengenberechnung im Projektbaum
		/// </summary>
		[XmlEnum(Name = "1")]
		[EnumMember(Value = "1")] Ausschreibung = 1,
		/// <summary>
		/// Mengenberechnung in der Kalkulation
		/// </summary>
		[XmlEnum(Name = "2")]
		[EnumMember(Value = "2")] Kalkulation = 2,
		/// <summary>
		/// Mengenberechnung in der Abrechnung
		/// </summary>
		[XmlEnum(Name = "3")]
		[EnumMember(Value = "3")] Abrechnung = 3,
		/// <summary>
		/// Hilfsberechnung in der Abrechnung
		/// </summary>
		[XmlEnum(Name = "4")]
		[EnumMember(Value = "4")] AbrechnungHilfsberechnung = 4,
		/// <summary>
		/// Globale Hilfsberechnung in der Abrechnung
		/// </summary>
		[XmlEnum(Name = "5")]
		[EnumMember(Value = "5")] AbrechnungGlobaleHilfsberechnung = 5,

		// Names the billing module (010) uses.
		AbrNurTh = Abrechnung,
		Mb = Ausschreibung,
		Kommentar = Abrechnung,
		Abrechnungspositionen = Abrechnung,
		AuflistungOhneRest = Abrechnung,
		Zusammenfassung = AbrechnungHilfsberechnung,
		ZusammenstellungAbrechnungsmengen = Abrechnung,
		AusmassBerechnung = AbrechnungGlobaleHilfsberechnung,
		Kt = Abrechnung,
	}
}
