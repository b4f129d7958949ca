#nullable disable
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LanbeVio.DataTypes.Project.Enums;

/// <summary>
/// Angebotsbezug
/// </summary>
[Serializable]
public enum LvAngebotsbezug
{
    /// <summary>
    /// Angebotsbezug ist die "Angebotsfrist"
    /// </summary>
    [XmlEnum(Name = "Angebotsfrist")]
    [EnumMember(Value = "Angebotsfrist")]
    Angebotsfrist = 0,
    /// <summary>
    /// Angebotsbezug ist die "Preisbasis"
    /// </summary>
    [XmlEnum(Name = "Preisbasis")]
    [EnumMember(Value = "Preisbasis")]
    Preisbasis = 1,
    /// <summary>
    /// Kein Angebotsbezug
    /// </summary>
    [XmlEnum(Name = "keiner")]
    [EnumMember(Value = "keiner")]
    Keiner = 2,
    /// <summary>
    /// Angebotsbezug ist "Angebotsfrist" und "Preisbasis"
    /// </summary>
    [XmlEnum(Name = "AngebotsfristUndPreisbasis")]
    [EnumMember(Value = "AngebotsfristUndPreisbasis")]
    AngebotsfristUndPreisbasis = 3,

    // Names the billing module (010) uses.
    Angebotsdatum = Angebotsfrist,
}
