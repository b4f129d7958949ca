#nullable disable
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LanbeVio.DataTypes.Project.Enums;

/// <summary>
/// Preisbildungsverfahren
/// </summary>
[Serializable]
public enum Preisbildungsverfahren
{
    /// <summary>
    /// Preisangabeverfahren
    /// </summary>
    [XmlEnum(Name = "0")]
    [EnumMember(Value = "0")]
    Preisangebotsverfahren = 0,
    /// <summary>
    /// Preisaufschlagsverfahren
    /// </summary>
    [XmlEnum(Name = "1")]
    [EnumMember(Value = "1")]
    Preisaufschlagsverfahren = 1
}
