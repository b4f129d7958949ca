/*
 * Declares the shared property definitions for beams and groups them into three ordered lists:
 * attributes, common properties and base quantities, with Count kept apart from every list. The
 * content classes walk these lists in that order and number each property as they go, so a
 * definition's position in its list fixes its number. Each list holds the same instances as the
 * named fields, so a definition is built once and reused by every content class that reads it.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.DataTypes.Ifc.Beam
{
    public static class AvaElementPropertyBeamConst
    {
        #region Attributes

        /// <summary>
        /// PredefinedType and Status pass an enum type through typeof rather than a PropertyType
        /// value, so they take a different constructor path from the numeric and boolean
        /// definitions.
        /// </summary>
        public static PropertyDefinition PredefinedType = new(name: "PredefinedType", designation: "Typ", type: typeof(IfcBeamType));

        /// <summary>
        /// Static initializers run in textual order, so every list must stay below the fields it
        /// contains; moved above them, it would capture null entries.
        /// </summary>
        public static List<PropertyDefinition> BeamAttributes =
        [
            PredefinedType
        ];

        #endregion

        #region Common

        public static PropertyDefinition Reference = new(name: "Reference", designation: "Bauteiltyp");

        public static PropertyDefinition Status = new(name: "Status", designation: "Status", type: typeof(IfcElementStatus));

        /// <summary>
        /// Span, Slope and Roll, like CrossSectionArea below, are the beam definitions given
        /// PropertyStackMode.List; all other definitions here leave stackMode at the constructor's
        /// default.
        /// </summary>
        public static PropertyDefinition Span = new(name: "Span", designation: "Spannweite", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.Spannweite, stackMode: PropertyStackMode.List);
        public static PropertyDefinition Slope = new(name: "Slope", designation: "Neigungswinkel", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.Neigungswinkel, stackMode: PropertyStackMode.List);
        public static PropertyDefinition Roll = new(name: "Roll", designation: "Kippwinkel", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.Kippwinkel, stackMode: PropertyStackMode.List);

        public static PropertyDefinition IsExternal = new("IsExternal", "Außenbauteil", type: AvaElementProperty.PropertyType.Bool);
        /// <summary>
        /// ThermalTransmittance, like Reference and FireRating, passes no type, so its kind comes
        /// from the constructor's default.
        /// </summary>
        public static PropertyDefinition ThermalTransmittance = new("ThermalTransmittance", "U-Wert");
        public static PropertyDefinition LoadBearing = new("LoadBearing", "Tragendes Bauteil", type: AvaElementProperty.PropertyType.Bool);
        public static PropertyDefinition FireRating = new("FireRating", "Feuerwiderstandsklasse");

        /// <summary>
        /// Nine entries; with Count and one attribute before them they take numbers 5 to 13 in
        /// BeamIfcContent and 3 to 11 in BeamUnitedIfcContent.
        /// </summary>
        public static List<PropertyDefinition> BeamCommon =
        [
            Reference,

            Status,

            Span,
            Slope,
            Roll,

            IsExternal,
            ThermalTransmittance,
            LoadBearing,
            FireRating,
        ];

        #endregion

        #region Quantities

        public static PropertyDefinition Length = new(name: "Length", designation: "Länge", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.Laenge);
        public static PropertyDefinition CrossSectionArea = new(name: "CrossSectionArea", designation: "Querschnittsfläche", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.Querschnittsflaeche, stackMode: PropertyStackMode.List);
        public static PropertyDefinition OuterSurfaceArea = new(name: "OuterSurfaceArea", designation: "Mantelfläche", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.Mantelflaeche);
        public static PropertyDefinition GrossSurfaceArea = new(name: "GrossSurfaceArea", designation: "Gesamtoberfläche", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.BruttoOberflaeche);
        public static PropertyDefinition NetSurfaceArea = new(name: "NetSurfaceArea", designation: "Nettooberfläche", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.Oberflaeche);
        public static PropertyDefinition GrossVolume = new(name: "GrossVolume", designation: "Bruttovolumen", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.BruttoVolumen);
        public static PropertyDefinition NetVolume = new(name: "NetVolume", designation: "Nettovolumen", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.Volumen);
        public static PropertyDefinition GrossWeight = new(name: "GrossWeight", designation: "Bruttogewicht", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.BruttoGewicht);
        public static PropertyDefinition NetWeight = new(name: "NetWeight", designation: "Nettogewicht", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.Gewicht);

        public static List<PropertyDefinition> BeamBaseQuantities =
        [
            Length,
            CrossSectionArea,
            OuterSurfaceArea,
            GrossSurfaceArea,
            NetSurfaceArea,
            GrossVolume,
            NetVolume,
            GrossWeight,
            NetWeight
        ];

        #endregion

        /// <summary>
        /// Count is in no list, so each content class that needs it adds it by hand before walking
        /// the lists.
        /// </summary>
        public static PropertyDefinition Count = new(name: "Count", designation: "Anzahl", type: AvaElementProperty.PropertyType.Number, massencode: Massencode.Anzahl);
    }
}
