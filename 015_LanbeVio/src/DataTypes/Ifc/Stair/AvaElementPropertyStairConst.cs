/*
 * Defines the stair property definitions and groups them into ordered lists. StairIfcContent and
 * StairUnitedIfcContent walk Properties in list order and number each entry from a running index.
 * Moving, adding or removing an entry in that list shifts the index of every property that follows
 * it in both classes.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics.Ifc.Import;
using System;
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Ifc.Stair;

/// <summary>
/// Shortcut definitions for all stair properties 
/// </summary>
// ReSharper disable once InconsistentNaming
public static class AvaElementPropertyStairConst
{
    /// <summary>
    /// Unlike most entries, this one passes an enum type instead of a property type, stack mode or
    /// Massencode. The IfcStairType type is what describes the values this property can hold.
    /// </summary>
    public static readonly PropertyDefinition PredefinedType = new("PredefinedType", "Treppenform", typeof(IfcStairType));
    /// <summary>
    /// ObjectType and Count use PropertyStackMode.None, while the properties in Common use
    /// PropertyStackMode.List.
    /// </summary>
    public static readonly PropertyDefinition ObjectType = new("ObjectType", "Benutzerdefinierter Typ", AvaElementProperty.PropertyType.String, null, PropertyStackMode.None);

    /// <summary>
    /// Count is not part of any list below. StairUnitedIfcContent adds it on its own at index 1,
    /// ahead of Properties, and fills it per content in PopulateProperties.
    /// </summary>
    public static readonly PropertyDefinition Count = new("Count", "Anzahl", AvaElementProperty.PropertyType.Number, Massencode.Anzahl, PropertyStackMode.None);

    /// <summary>
    /// The entries from here to ThermalTransmittance make up Common, in the same order as they are
    /// declared.
    /// </summary>
    public static readonly PropertyDefinition Reference = new("Reference", "Bauteilbezeichnung", AvaElementProperty.PropertyType.String, null, PropertyStackMode.List);
    public static readonly PropertyDefinition Status = new("Status", "Status", typeof(IfcElementStatus));

    public static readonly PropertyDefinition NumberOfRiser = new PropertyDefinition("NumberOfRiser", "Anzahl der Steigungen", AvaElementProperty.PropertyType.Number, null, PropertyStackMode.List);
    public static readonly PropertyDefinition NumberOfTreads = new PropertyDefinition("NumberOfTreads", "Anzahl der Auftritte", AvaElementProperty.PropertyType.Number, null, PropertyStackMode.List);

    public static readonly PropertyDefinition RiserHeight = new PropertyDefinition("RiserHeight", "Steigungshöhe", AvaElementProperty.PropertyType.DecimalNumber, null, PropertyStackMode.List);
    public static readonly PropertyDefinition TreadLength = new PropertyDefinition("TreadLength", "Auftrittstiefe", AvaElementProperty.PropertyType.DecimalNumber, null, PropertyStackMode.List);

    public static readonly PropertyDefinition NosingLength = new PropertyDefinition("NosingLength", "Überstand", AvaElementProperty.PropertyType.DecimalNumber, null, PropertyStackMode.List);
    public static readonly PropertyDefinition WalkingLineOffset = new PropertyDefinition("WalkingLineOffset", "Abstand der Lauflinie", AvaElementProperty.PropertyType.DecimalNumber, null, PropertyStackMode.List);

    public static readonly PropertyDefinition TreadLengthAtOffset = new PropertyDefinition("TreadLengthAtOffset", "Auftritt an der Lauflinie", AvaElementProperty.PropertyType.DecimalNumber, null, PropertyStackMode.List);
    public static readonly PropertyDefinition TreadLengthAtInnerSide = new PropertyDefinition("TreadLengthAtInnerSide", "Auftritt an der Innenseite", AvaElementProperty.PropertyType.DecimalNumber, null, PropertyStackMode.List);

    public static readonly PropertyDefinition WaistThickness = new PropertyDefinition("WaistThickness", "Treppenplattendicke", AvaElementProperty.PropertyType.DecimalNumber, null, PropertyStackMode.List);
    public static readonly PropertyDefinition RequiredHeadroom = new PropertyDefinition("RequiredHeadroom", "Erforderliche Durchgangshöhe", AvaElementProperty.PropertyType.DecimalNumber, null, PropertyStackMode.List);

    public static readonly PropertyDefinition IsExternal = new PropertyDefinition("IsExternal", "Außenbauteil", AvaElementProperty.PropertyType.Bool, null, PropertyStackMode.List);
    public static readonly PropertyDefinition LoadBearing = new PropertyDefinition("LoadBearing", "Tragendes Bauteil", AvaElementProperty.PropertyType.Bool, null, PropertyStackMode.List);
    public static readonly PropertyDefinition FireExit = new PropertyDefinition("FireExit", "Fluchtweg", AvaElementProperty.PropertyType.Bool, null, PropertyStackMode.List);
    public static readonly PropertyDefinition HandicapAccessible = new PropertyDefinition("HandicapAccessible", "Barrierefrei", AvaElementProperty.PropertyType.Bool, null, PropertyStackMode.List);
    public static readonly PropertyDefinition HasNonSkidSurface = new PropertyDefinition("HasNonSkidSurface", "Rutschhemmend", AvaElementProperty.PropertyType.Bool, null, PropertyStackMode.List);

    public static readonly PropertyDefinition FireRating = new PropertyDefinition("FireRating", "Feuerwiderstandsklasse", AvaElementProperty.PropertyType.String, null, PropertyStackMode.List);
    public static readonly PropertyDefinition ThermalTransmittance = new PropertyDefinition("ThermalTransmittance", "U-Wert", AvaElementProperty.PropertyType.String, null, PropertyStackMode.List);

    /// <summary>
    /// The three quantity definitions pass a Massencode and no stack mode argument. Only these,
    /// Count and ObjectType differ from the common property pattern.
    /// </summary>
    public static readonly PropertyDefinition Length = new PropertyDefinition("Length", "Länge", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Laenge);
    public static readonly PropertyDefinition GrossVolume = new PropertyDefinition("GrossVolume", "Bruttovolumen", AvaElementProperty.PropertyType.DecimalNumber, Massencode.BruttoVolumen);
    public static readonly PropertyDefinition NetVolume = new PropertyDefinition("NetVolume", "Nettovolumen", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Volumen);

    /// <summary>
    /// Static readonly initializers run in textual order. Quantities and Common must therefore stay
    /// above Properties: if they were moved below it, they would still be null when Properties
    /// spreads them, and the type initializer would throw.
    /// </summary>
    public static readonly List<PropertyDefinition> Quantities = [Length, GrossVolume, NetVolume];
    /// <summary>
    /// Holds 19 entries. Properties copies these elements when the type is first used, so adding to
    /// this list later does not change Properties.
    /// </summary>
    public static readonly List<PropertyDefinition> Common =
    [
        Reference,
        Status,
        NumberOfRiser,
        NumberOfTreads,
        RiserHeight,
        TreadLength,
        NosingLength,
        WalkingLineOffset,
        TreadLengthAtOffset,
        TreadLengthAtInnerSide,
        WaistThickness,
        RequiredHeadroom,
        IsExternal,
        LoadBearing,
        FireExit,
        HandicapAccessible,
        HasNonSkidSurface,
        FireRating,
        ThermalTransmittance
    ];

    /// <summary>
    /// Holds 24 entries in this order: PredefinedType, ObjectType, the 19 common properties, then
    /// Length, GrossVolume and NetVolume. With StairUnitedIfcContent starting at index 2,
    /// PredefinedType gets index 2 and NetVolume gets index 25. StairIfcContent starts at 3, so its
    /// NetVolume gets index 26.
    /// </summary>
    public static readonly List<PropertyDefinition> Properties =
    [
        PredefinedType,
        ObjectType,
        .. Common,
        .. Quantities
    ];
}
