/*
 * Holds the wall property definitions and groups them into three ordered lists: IFC attributes,
 * common property set entries and base quantities. WallIfcContent and WallUnitedIfcContent walk
 * the lists in that order and hand out consecutive positions, so the order of entries in each list
 * decides where a property appears. Count is kept outside the lists and is added by the united
 * container, not by WallIfcContent.
 */
using LanbeVio.Logics;
using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.DataTypes.Ifc.Wall;

public static class AvaElementPropertyWallConst
{
    /// <summary>
    /// PredefinedType is typed by the IfcWallType enum rather than by a PropertyType value.
    /// </summary>
    public static PropertyDefinition PredefinedType = new PropertyDefinition("PredefinedType", "Typ", typeof(IfcWallType));

    /// <summary>
    /// Static fields initialise in text order, so each list must stay below the fields it names; if
    /// a list were moved above them, it would hold null entries.
    /// </summary>
    public static List<PropertyDefinition> WallAttributes =
    [
        PredefinedType,
    ];

    /// <summary>
    /// The descriptive and flag properties carry no Massencode, and yes/no flags such as
    /// Combustible and LoadBearing use Bool.
    /// </summary>
    public static PropertyDefinition Reference = new PropertyDefinition("Reference", "Bauteiltyp", AvaElementProperty.PropertyType.String);
    public static PropertyDefinition Status = new PropertyDefinition("Status", "Status", typeof(IfcElementStatus));
    public static PropertyDefinition AcousticRating = new PropertyDefinition("AcousticRating", "Schallschutzklasse", AvaElementProperty.PropertyType.String);
    public static PropertyDefinition FireRating = new PropertyDefinition("FireRating", "Feuerwiderstandsklasse", AvaElementProperty.PropertyType.String);
    public static PropertyDefinition Combustible = new PropertyDefinition("Combustible", "Brennbares Material", AvaElementProperty.PropertyType.Bool);
    public static PropertyDefinition SurfaceSpreadOfFlame = new PropertyDefinition("SurfaceSpreadOfFlame", "Brandverhalten", AvaElementProperty.PropertyType.String);
    public static PropertyDefinition ThermalTransmittance = new PropertyDefinition("ThermalTransmittance", "U-Wert", AvaElementProperty.PropertyType.String);
    public static PropertyDefinition IsExternal = new PropertyDefinition("IsExternal", "Außenbauteil", AvaElementProperty.PropertyType.Bool);
    public static PropertyDefinition LoadBearing = new PropertyDefinition("LoadBearing", "Tragendes Bauteil", AvaElementProperty.PropertyType.Bool);
    public static PropertyDefinition ExtendToStructure = new PropertyDefinition("ExtendToStructure", "Raumhohe Wand", AvaElementProperty.PropertyType.Bool);
    public static PropertyDefinition Compartmentation = new PropertyDefinition("Compartmentation", "Brandabschnittsdefinierendes Bauteil", AvaElementProperty.PropertyType.Bool);

    /// <summary>
    /// Eleven entries: in WallIfcContent they take positions 4 to 14, and in WallUnitedIfcContent
    /// positions 3 to 13.
    /// </summary>
    public static List<PropertyDefinition> WallCommon =
    [
        Reference,
        Status,
        AcousticRating,
        FireRating,
        Combustible,
        SurfaceSpreadOfFlame,
        ThermalTransmittance,
        IsExternal,
        LoadBearing,
        ExtendToStructure,
        Compartmentation,
    ];

    /// <summary>
    /// Each base quantity is a DecimalNumber tied to its own Massencode, with gross and net
    /// variants mapping to separate codes; for example, GrossVolume maps to BruttoVolumen and
    /// NetVolume to Volumen.
    /// </summary>
    public static PropertyDefinition Length = new PropertyDefinition("Length", "Länge", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Laenge);
    /// <summary>
    /// Width and Height pass PropertyStackMode.List, while the other base quantities leave out the
    /// stack mode argument.
    /// </summary>
    public static PropertyDefinition Width = new PropertyDefinition("Width", "Mauerstärke", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Staerke, PropertyStackMode.List);
    public static PropertyDefinition Height = new PropertyDefinition("Height", "Höhe", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Hoehe, PropertyStackMode.List);
    public static PropertyDefinition GrossFootprintArea = new PropertyDefinition("GrossFootprintArea", "Bruttogrundfläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.BruttoGrundflaeche);
    public static PropertyDefinition NetFootprintArea = new PropertyDefinition("NetFootprintArea", "Nettogrundfläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Grundflaeche);
    public static PropertyDefinition GrossSideArea = new PropertyDefinition("GrossSideArea", "Bruttomauerfläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.BruttoFlaeche);
    public static PropertyDefinition NetSideArea = new PropertyDefinition("NetSideArea", "Nettomauerfläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Flaeche);
    public static PropertyDefinition GrossVolume = new PropertyDefinition("GrossVolume", "Bruttovolumen", AvaElementProperty.PropertyType.DecimalNumber, Massencode.BruttoVolumen);
    public static PropertyDefinition NetVolume = new PropertyDefinition("NetVolume", "Nettovolumen", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Volumen);
    public static PropertyDefinition GrossWeight = new PropertyDefinition("GrossWeight", "Bruttogewicht", AvaElementProperty.PropertyType.DecimalNumber, Massencode.BruttoGewicht);
    public static PropertyDefinition NetWeight = new PropertyDefinition("NetWeight", "Nettogewicht", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Gewicht);

    /// <summary>
    /// Eleven entries: positions 15 to 25 in WallIfcContent and 14 to 24 in WallUnitedIfcContent.
    /// </summary>
    public static List<PropertyDefinition> WallBaseQuantities =
    [
        Length,
        Width,
        Height,
        GrossFootprintArea,
        NetFootprintArea,
        GrossSideArea,
        NetSideArea,
        GrossVolume,
        NetVolume,
        GrossWeight,
        NetWeight
    ];

    /// <summary>
    /// Count is an integer Number mapped to Massencode.Anzahl; WallUnitedIfcContent places it at
    /// position 1 and fills it per element in PopulateProperties.
    /// </summary>
    public static PropertyDefinition Count = new PropertyDefinition("Count", "Anzahl", AvaElementProperty.PropertyType.Number, Massencode.Anzahl);
}
