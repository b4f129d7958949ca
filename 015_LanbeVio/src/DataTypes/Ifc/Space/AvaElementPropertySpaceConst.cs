using LanbeVio.DataTypes;
using LanbeVio.Logics.Ifc.Import;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Ifc;


namespace LanbeVio.DataTypes.Ifc.Space
{
    /// <summary>
    /// Defines constant property templates for IFC Space elements.
    /// </summary>
    public static class AvaElementPropertySpaceConst { //NOSONAR

        /// <summary>
        /// Property definition for the Predefined Type of the space.
        /// </summary>
        public static PropertyDefinition PredefinedType = new PropertyDefinition("PredefinedType", "Typ", typeof(IfcSpaceType));
        /// <summary>
        /// Property definition for the Elevation with Flooring of the space.
        /// </summary>
        public static PropertyDefinition ElevationWithFlooring = new PropertyDefinition("ElevationWithFlooring", "Fußbodenoberkante", AvaElementProperty.PropertyType.DecimalNumber, Massencode.FussbodenOberkante); //NOSONAR
        /// <summary>
        /// List of property definitions related to space attributes.
        /// </summary>
        public static List<PropertyDefinition> SpaceAttributes = [
            PredefinedType,
            ElevationWithFlooring
        ];

        /// <summary>
        /// Property definition for space reference.
        /// </summary>
        public static PropertyDefinition Reference = new PropertyDefinition("Reference", "Raumtyp", AvaElementProperty.PropertyType.String, null!); //NOSONAR
        /// <summary>
        /// Property definition for whether the space is external.
        /// </summary>
        public static PropertyDefinition IsExternal = new PropertyDefinition("IsExternal", "Außenraum", AvaElementProperty.PropertyType.Bool, null!); //NOSONAR
        /// <summary>
        /// Property definition for gross planned area of the space.
        /// </summary>
        public static PropertyDefinition GrossPlannedArena = new PropertyDefinition("GrossPlannedArena", "Brutto-Nutzfläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.BruttoNutzflaeche); //NOSONAR
        /// <summary>
        /// Property definition for net planned area of the space.
        /// </summary>
        public static PropertyDefinition NetPlannedArea = new PropertyDefinition("NetPlannedArea", "Nutzfläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Nutzflaeche); //NOSONAR
        /// <summary>
        /// Property definition for whether the space is publicly accessible.
        /// </summary>
        public static PropertyDefinition PubliclyAccessible = new PropertyDefinition("PubliclyAccessible", "Öffentlich", AvaElementProperty.PropertyType.Bool, null!); //NOSONAR
        /// <summary>
        /// Property definition for whether the space is handicap accessible.
        /// </summary>
        public static PropertyDefinition HandicapAccessible = new PropertyDefinition("HandicapAccessible", "Behindertengerecht", AvaElementProperty.PropertyType.Bool, null!); //NOSONAR

        /// <summary>
        /// List of property definitions related to space common properties.
        /// </summary>
        public static List<PropertyDefinition> SpaceCommon = [
            Reference,
            IsExternal,
            GrossPlannedArena,
            NetPlannedArea,
            PubliclyAccessible,
            HandicapAccessible
        ];

        /// <summary>
        /// Property definition for the height of the space.
        /// </summary>
        public static PropertyDefinition Height = new PropertyDefinition("Height", "Höhe", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Hoehe, PropertyStackMode.List); //NOSONAR
        /// <summary>
        /// Property definition for the finish ceiling height of the space.
        /// </summary>
        public static PropertyDefinition FinishCeilingHeight = new PropertyDefinition("FinishCeilingHeight", "Lichte Höhe", AvaElementProperty.PropertyType.DecimalNumber, Massencode.LichteHoehe, PropertyStackMode.List); //NOSONAR
        /// <summary>
        /// Property definition for the finish floor height of the space.
        /// </summary>
        public static PropertyDefinition FinishFloorHeight = new PropertyDefinition("FinishFloorHeight", "Stärke Fussboden", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Staerke, PropertyStackMode.List); //NOSONAR
        /// <summary>
        /// Property definition for the gross perimeter of the space.
        /// </summary>
        public static PropertyDefinition GrossPerimeter = new PropertyDefinition("GrossPerimeter", "Bruttoumfang", AvaElementProperty.PropertyType.DecimalNumber, Massencode.BruttoUmfang); //NOSONAR
        /// <summary>
        /// Property definition for the net perimeter of the space.
        /// </summary>
        public static PropertyDefinition NetPerimeter = new PropertyDefinition("NetPerimeter", "Nettoumfang", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Umfang); //NOSONAR
        /// <summary>
        /// Property definition for the gross floor area of the space.
        /// </summary>
        public static PropertyDefinition GrossFloorArea = new PropertyDefinition("GrossFloorArea", "Bruttobodenfläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.BruttoGrundflaeche); //NOSONAR
        /// <summary>
        /// Property definition for the net floor area of the space.
        /// </summary>
        public static PropertyDefinition NetFloorArea = new PropertyDefinition("NetFloorArea", "Nettobodenfläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Grundflaeche); //NOSONAR
        /// <summary>
        /// Property definition for the gross wall area of the space.
        /// </summary>
        public static PropertyDefinition GrossWallArea = new PropertyDefinition("GrossWallArea", "Bruttowandfläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.BruttoWandflaeche); //NOSONAR
        /// <summary>
        /// Property definition for the net wall area of the space.
        /// </summary>
        public static PropertyDefinition NetWallArea = new PropertyDefinition("NetWallArea", "Nettowandfläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Wandflaeche); //NOSONAR
        /// <summary>
        /// Property definition for the gross ceiling area of the space.
        /// </summary>
        public static PropertyDefinition GrossCeilingArea = new PropertyDefinition("GrossCeilingArea", "Bruttodeckenfläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.BruttoDeckflaeche); //NOSONAR
        /// <summary>
        /// Property definition for the net ceiling area of the space.
        /// </summary>
        public static PropertyDefinition NetCeilingArea = new PropertyDefinition("NetCeilingArea", "Nettodeckenfläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Deckflaeche); //NOSONAR
        /// <summary>
        /// Property definition for the gross volume of the space.
        /// </summary>
        public static PropertyDefinition GrossVolume = new PropertyDefinition("GrossVolume", "Bruttovolumen", AvaElementProperty.PropertyType.DecimalNumber, Massencode.BruttoVolumen); //NOSONAR
        /// <summary>
        /// Property definition for the net volume of the space.
        /// </summary>
        public static PropertyDefinition NetVolume = new PropertyDefinition("NetVolume", "Nettovolumen", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Volumen); //NOSONAR

        /// <summary>
        /// List of property definitions related to space base quantities.
        /// </summary>
        public static List<PropertyDefinition> SpaceBaseQuantities = [
            Height,
            FinishCeilingHeight,
            FinishFloorHeight,
            GrossPerimeter,
            NetPerimeter,
            GrossFloorArea,
            NetFloorArea,
            GrossWallArea,
            NetWallArea,
            GrossCeilingArea,
            NetCeilingArea,
            GrossVolume,
            NetVolume
        ];

        /// <summary>
        /// Property definition for the count of spaces.
        /// </summary>
        public static PropertyDefinition Count = new PropertyDefinition("Count", "Anzahl", AvaElementProperty.PropertyType.Number, Massencode.Anzahl); //NOSONAR
    }
}
