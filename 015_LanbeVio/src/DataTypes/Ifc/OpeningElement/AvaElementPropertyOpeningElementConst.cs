/*
 * Holds the shared property definitions for opening elements, each pairing an IFC name with a
 * display label and a value type, grouped into one attribute list, a common list and a
 * base-quantity list. The single and merged opening-element content classes walk these lists in
 * the order given, so the order of each list sets the sort numbers of the rows they build. Count
 * stands outside every list and is added only by the merged variant.
 */
using System.Collections.Generic;
using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.DataTypes.Ifc.OpeningElement;

public static class AvaElementPropertyOpeningElementConst
{
    // EigeneAttribute-Bezeichnungen aus dem IfcOpeningElement
    public static PropertyDefinition PredefinedType = new("PredefinedType", "Typ", typeof(IfcOpeningElementType));

    /// <summary>
    /// Adding, removing or reordering entries in any of the three lists shifts the sort numbers
    /// that both content classes assign to every row after the change.
    /// </summary>
    public static List<PropertyDefinition> OpeningElementAttributes = [PredefinedType];

    // Common-Bezeichnungen aus dem IfcOpeningElement
    public static PropertyDefinition Reference = new("Reference", "Bauteiltyp", AvaElementProperty.PropertyType.String, null, PropertyStackMode.None);

    public static PropertyDefinition Status = new("Status", "Status", typeof(IfcElementStatus));

    public static PropertyDefinition Purpose = new("Purpose", "Verwendung", AvaElementProperty.PropertyType.String, null, PropertyStackMode.None);

    public static PropertyDefinition FireExit = new("FireExit", "Notausgang", AvaElementProperty.PropertyType.Bool, null, PropertyStackMode.None);

    public static PropertyDefinition ProtectedOpening = new("ProtectedOpening", "Geschützte Öffnung", AvaElementProperty.PropertyType.Bool, null, PropertyStackMode.None);

    /// <summary>
    /// The five common entries follow PredefinedType in both layouts, so their position here fixes
    /// their sort numbers there.
    /// </summary>
    public static List<PropertyDefinition> OpeningElementCommon =
    [
        Reference,
        Status,
        Purpose,
        FireExit,
        ProtectedOpening
    ];

    // BaseQuantities für IfcOpeningElement
    public static PropertyDefinition Width = new("Width", "Breite", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Breite, PropertyStackMode.List);

    public static PropertyDefinition Height = new("Height", "Höhe", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Hoehe, PropertyStackMode.List);

    public static PropertyDefinition Depth = new("Depth", "Tiefe", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Tiefe, PropertyStackMode.List);

    public static PropertyDefinition Area = new("Area", "Fläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Flaeche, PropertyStackMode.None);

    public static PropertyDefinition Volume = new("Volume", "Volumen", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Volumen, PropertyStackMode.None);

    public static List<PropertyDefinition> OpeningElementBaseQuantities =
    [
        Width,
        Height,
        Depth,
        Area,
        Volume
    ];

    /// <summary>
    /// Count is in no list, so the single-element layout never shows it; the merged layout adds it
    /// first, with sort number 1.
    /// </summary>
    public static PropertyDefinition Count = new("Count", "Anzahl", AvaElementProperty.PropertyType.Number, Massencode.Anzahl, PropertyStackMode.None);
}
