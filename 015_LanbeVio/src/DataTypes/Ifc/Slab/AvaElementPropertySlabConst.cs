using LanbeVio.DataTypes;
using LanbeVio.Logics.Ifc.Import;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Ifc;


namespace LanbeVio.DataTypes.Ifc.Slab
{
    /// <summary>
    /// Defines constant property templates for IFC Slab elements.
    /// </summary>
    public static class AvaElementPropertySlabConst { //NOSONAR

        /// <summary>
        /// Property definition for the Predefined Type of the slab.
        /// </summary>
        public static PropertyDefinition PredefinedType = new PropertyDefinition("PredefinedType", "Typ", typeof(IfcSlabType));
        /// <summary>
        /// List of property definitions related to slab attributes.
        /// </summary>
        public static List<PropertyDefinition> SlabAttributes = [
            PredefinedType
        ];

        /// <summary>
        /// Property definition for slab reference.
        /// </summary>
        public static PropertyDefinition Reference = new PropertyDefinition("Reference", "Raumtyp", AvaElementProperty.PropertyType.String, null!);
        /// <summary>
        /// Property definition for the status of the slab.
        /// </summary>
        public static PropertyDefinition Status = new PropertyDefinition("Status", "Status", typeof(IfcElementStatus));
        /// <summary>
        /// Property definition for the acoustic rating of the slab.
        /// </summary>
        public static PropertyDefinition AcousticRating = new PropertyDefinition("AcousticRating", "Schallschutzklasse", AvaElementProperty.PropertyType.String, null!);
        /// <summary>
        /// Property definition for the fire rating of the slab.
        /// </summary>
        public static PropertyDefinition FireRating = new PropertyDefinition("FireRating", "Feuerwiderstandsklasse", AvaElementProperty.PropertyType.String, null!);
        /// <summary>
        /// Property definition for the pitch angle of the slab.
        /// </summary>
        public static PropertyDefinition PitchAngle = new PropertyDefinition("PitchAngle", "Flächenneigung", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Neigungswinkel, PropertyStackMode.List); //NOSONAR
        /// <summary>
        /// Property definition for whether the slab is combustible.
        /// </summary>
        public static PropertyDefinition Combustible = new PropertyDefinition("Combustible", "Brennbares Material", AvaElementProperty.PropertyType.Bool, null!);
        /// <summary>
        /// Property definition for the surface spread of flame rating of the slab.
        /// </summary>
        public static PropertyDefinition SurfaceSpreadOfFlame = new PropertyDefinition("SurfaceSpreadOfFlame", "Brandverhalten", AvaElementProperty.PropertyType.String, null!);
        /// <summary>
        /// Property definition for whether the slab is defined as a compartmentation.
        /// </summary>
        public static PropertyDefinition Compartmentation = new PropertyDefinition("Compartmentation", "Brandabschnittsdefinierendes Bauteil", AvaElementProperty.PropertyType.Bool, null!);
        /// <summary>
        /// Property definition for whether the slab is external.
        /// </summary>
        public static PropertyDefinition IsExternal = new PropertyDefinition("IsExternal", "Außenraum", AvaElementProperty.PropertyType.Bool, null!);
        /// <summary>
        /// Property definition for the thermal transmittance of the slab.
        /// </summary>
        public static PropertyDefinition ThermalTransmittance = new PropertyDefinition("ThermalTransmittance", "U-Wert", AvaElementProperty.PropertyType.String, null!);
        /// <summary>
        /// Property definition for whether the slab is load bearing.
        /// </summary>
        public static PropertyDefinition LoadBearing = new PropertyDefinition("LoadBearing", "Tragendes Bauteil", AvaElementProperty.PropertyType.Bool, null!);

        /// <summary>
        /// List of property definitions related to slab common properties.
        /// </summary>
        public static List<PropertyDefinition> SlabCommon = [
            Reference,
            Status,
            AcousticRating,
            FireRating,
            PitchAngle,
            Combustible,
            SurfaceSpreadOfFlame,
            Compartmentation,
            IsExternal,
            ThermalTransmittance,
            LoadBearing
        ];

        /// <summary>
        /// Property definition for the width of the slab.
        /// </summary>
        public static PropertyDefinition Width = new PropertyDefinition("Width", "Dicke", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Staerke, PropertyStackMode.List);
        /// <summary>
        /// Property definition for the length of the slab.
        /// </summary>
        public static PropertyDefinition Length = new PropertyDefinition("Length", "Länge", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Laenge);
        /// <summary>
        /// Property definition for the depth of the slab.
        /// </summary>
        public static PropertyDefinition Depth = new PropertyDefinition("Depth", "Breite", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Breite, PropertyStackMode.List);
        /// <summary>
        /// Property definition for the perimeter of the slab.
        /// </summary>
        public static PropertyDefinition Perimeter = new PropertyDefinition("Perimeter", "Umfang", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Umfang);
        /// <summary>
        /// Property definition for the gross area of the slab.
        /// </summary>
        public static PropertyDefinition GrossArea = new PropertyDefinition("GrossArea", "Bruttofläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.BruttoFlaeche); //NOSONAR
        /// <summary>
        /// Property definition for the net area of the slab.
        /// </summary>
        public static PropertyDefinition NetArea = new PropertyDefinition("NetArea", "Nettofläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Flaeche);
        /// <summary>
        /// Property definition for the gross volume of the slab.
        /// </summary>
        public static PropertyDefinition GrossVolume = new PropertyDefinition("GrossVolume", "Bruttovolumen", AvaElementProperty.PropertyType.DecimalNumber, Massencode.BruttoVolumen); //NOSONAR
        /// <summary>
        /// Property definition for the net volume of the slab.
        /// </summary>
        public static PropertyDefinition NetVolume = new PropertyDefinition("NetVolume", "Nettovolumen", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Volumen); //NOSONAR
        /// <summary>
        /// Property definition for the gross weight of the slab.
        /// </summary>
        public static PropertyDefinition GrossWeight = new PropertyDefinition("GrossWeight", "Bruttogewicht", AvaElementProperty.PropertyType.DecimalNumber, Massencode.BruttoGewicht); //NOSONAR
        /// <summary>
        /// Property definition for the net weight of the slab.
        /// </summary>
        public static PropertyDefinition NetWeight = new PropertyDefinition("NetWeight", "Nettogewicht", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Gewicht); //NOSONAR

        /// <summary>
        /// List of property definitions related to slab base quantities.
        /// </summary>
        public static List<PropertyDefinition> SlabBaseQuantities = [
            Width,
            Length,
            Depth,
            Perimeter,
            GrossArea,
            NetArea,
            GrossVolume,
            NetVolume,
            GrossWeight,
            NetWeight
        ];

        /// <summary>
        /// Property definition for the count of slabs.
        /// </summary>
        public static PropertyDefinition Count = new PropertyDefinition("Count", "Anzahl", AvaElementProperty.PropertyType.Number, Massencode.Anzahl);
    }
}
