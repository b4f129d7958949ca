using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LanbeVio.DataTypes.Project.Enums;

/// <summary>
/// Form der Datenrückgabe
/// </summary>
public enum LvForm
{
    /// <summary>
    /// Es können einzelne LVs aufgerufen werden
    /// </summary>
    [XmlEnum(Name = "0")]
    [EnumMember(Value = "0")]
    Standardform = 1,
    /// <summary>
    /// Die Daten werden aus anderen LVs, die hier ausgewählt werden, zusammengestellt
    /// </summary>
    [XmlEnum(Name = "1")]
    [EnumMember(Value = "1")]
    FreieForm = 2,
    /// <summary>
    /// Die Daten werden aus anderen LVs, die hier ausgewählt werden, zusammengestellt, OG werden umnummeriert
    /// </summary>
    [XmlEnum(Name = "2")]
    [EnumMember(Value = "2")]
    UmnumerierteStandardform = 3
}
