#nullable disable
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LanbeVio.DataTypes.Project.Enums;

/// <summary>
/// Art des LVs
/// </summary>
[Serializable]
public enum LvType
{
    /// <summary>
    /// Ausschreibung
    /// </summary>
    [XmlEnum(Name = "Ausschreibung")]
    [EnumMember(Value = "Ausschreibung")]
    Ausschreibung = 0,
    /// <summary>
    /// Angebot
    /// </summary>
    [XmlEnum(Name = "Angebot")]
    [EnumMember(Value = "Angebot")]
    Angebot = 1,
    /// <summary>
    /// Entwurf
    /// </summary>
    [XmlEnum(Name = "Entwurf")]
    [EnumMember(Value = "Entwurf")]
    Entwurf = 2,
    /// <summary>
    /// Kostenschätzung
    /// </summary>
    [XmlEnum(Name = "Kostenschaetzung")]
    [EnumMember(Value = "Kostenschaetzung")]
    Kostenschaetzung = 3,
    /// <summary>
    /// Alternativangebot
    /// </summary>
    [XmlEnum(Name = "Alternativangebot")]
    [EnumMember(Value = "Alternativangebot")]
    Alternativangebot = 4,
    /// <summary>
    /// Abänderungsangebot
    /// </summary>
    [XmlEnum(Name = "Abaenderungsangebot")]
    [EnumMember(Value = "Abaenderungsangebot")]
    Abaenderungsangebot = 5,
    /// <summary>
    /// Vertrag
    /// </summary>
    [XmlEnum(Name = "Vertrag")]
    [EnumMember(Value = "Vertrag")]
    Vertrag = 6,
    /// <summary>
    /// Abrechnung
    /// </summary>
    [XmlEnum(Name = "Abrechnung")]
    [EnumMember(Value = "Abrechnung")]
    Abrechnung = 7,
    /// <summary>
    /// Zusatzangebot
    /// </summary>
    [XmlEnum(Name = "Zusatzangebot")]
    [EnumMember(Value = "Zusatzangebot")]
    Zusatzangebot = 8,
    /// <summary>
    /// Angebot zur Vertragsanpassung
    /// </summary>
    [XmlEnum(Name = "Vertragsanpassung")]
    [EnumMember(Value = "Vertragsanpassung")]
    Vertragsanpassung = 9,
    /// <summary>
    /// Keine LV-Datei(es gibt LV im komprimierten Text)
    /// </summary>
    [XmlEnum(Name = "None")]
    [EnumMember(Value = "None")]
    None = 10,
		/// <summary>
		/// Nur die LV-Daten
		/// </summary>
		[XmlEnum(Name = "LVDaten")]
		[EnumMember(Value = "LVDaten")]
		LvDaten = 11,

		// Names the billing module (010) uses.
		A2063Lv = 12,
		BuildingData = 13,
		Gaeb90Lv = 14,
		Lx2 = 15,
		Lx3 = 16,
}
