/*
 * Defines the property definitions for elements of unknown category. Each static field pairs an
 * internal property name with a German display label, a value type and, for numeric quantities, a
 * Massencode. UnknownIfcContent builds its property list from these fields, so one
 * PropertyDefinition instance is shared by every unknown-category container.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.DataTypes.Ifc.Unknown;

public static class AvaElementPropertyUnknownConst
{
    /// <summary>
    /// The string definitions have no Massencode argument; in this class only the numeric Value
    /// fields and Count carry one.
    /// </summary>
    public static PropertyDefinition PredefinedType = new PropertyDefinition("PredefinedType", "Typ", AvaElementProperty.PropertyType.String);
    public static PropertyDefinition Reference = new PropertyDefinition("Reference", "Bauteilbezeichnung", AvaElementProperty.PropertyType.String);
    /// <summary>
    /// Status is typed by the IfcElementStatus enum rather than by a PropertyType value.
    /// </summary>
    public static PropertyDefinition Status = new PropertyDefinition("Status", "Status", typeof(IfcElementStatus));
    public static PropertyDefinition Attribute1 = new PropertyDefinition("Attribute1", "Eigenschaft1", AvaElementProperty.PropertyType.String);
    public static PropertyDefinition Attribute2 = new PropertyDefinition("Attribute2", "Eigenschaft2", AvaElementProperty.PropertyType.String);
    public static PropertyDefinition Attribute3 = new PropertyDefinition("Attribute3", "Eigenschaft3", AvaElementProperty.PropertyType.String);
    public static PropertyDefinition Attribute4 = new PropertyDefinition("Attribute4", "Eigenschaft4", AvaElementProperty.PropertyType.String);
    public static PropertyDefinition Value1 = new PropertyDefinition("Value1", "Wert1", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Wert1);
    public static PropertyDefinition Value2 = new PropertyDefinition("Value2", "Wert2", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Wert2);
    public static PropertyDefinition Value3 = new PropertyDefinition("Value3", "Wert3", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Wert3);
    public static PropertyDefinition Value4 = new PropertyDefinition("Value4", "Wert4", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Wert4);
    /// <summary>
    /// Count is an integer Number rather than a DecimalNumber and maps to Massencode.Anzahl.
    /// </summary>
    public static PropertyDefinition Count = new PropertyDefinition("Count", "Anzahl", AvaElementProperty.PropertyType.Number, Massencode.Anzahl);
}
