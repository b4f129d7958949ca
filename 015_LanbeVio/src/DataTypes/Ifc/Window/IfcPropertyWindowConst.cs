/*
 * Holds the window property definitions, grouped into three ordered lists: IFC attributes, common
 * property set entries and base quantities. WindowIfcContent and WindowUnitedIfcContent walk the
 * lists in that order with a running position counter, so list order fixes each property's
 * position. Count sits outside the lists and is added by the united container.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.DataTypes.Ifc.Window
{
    public static class IfcPropertyWindowConst
    {
        /// <summary>
        /// Both attributes are typed by enums, IfcWindowType and IfcWindowPartitioningType, rather
        /// than by a PropertyType value.
        /// </summary>
        public static PropertyDefinition PredefinedType = new PropertyDefinition("PredefinedType", "Typ", typeof(IfcWindowType));
        public static PropertyDefinition PartitioningType = new PropertyDefinition("PartitioningType", "Flügelaufteilung", typeof(IfcWindowPartitioningType));

        /// <summary>
        /// Static fields initialise in text order, so every list must stay below the fields it
        /// names; otherwise it would capture null entries.
        /// </summary>
        public static List<PropertyDefinition> WindowAttributes =
        [
            PredefinedType,
            PartitioningType,
        ];

        /// <summary>
        /// Reference, Status and the rating and flag properties carry no Massencode; the ratings
        /// are plain strings and the yes/no features are Bool.
        /// </summary>
        public static PropertyDefinition Reference = new PropertyDefinition("Reference", "Bauteiltyp", AvaElementProperty.PropertyType.String);
        public static PropertyDefinition Status = new PropertyDefinition("Status", "Status", typeof(IfcElementStatus));
        public static PropertyDefinition AcousticRating = new PropertyDefinition("AcousticRating", "Schallschutzklasse", AvaElementProperty.PropertyType.String);
        public static PropertyDefinition FireRating = new PropertyDefinition("FireRating", "Feuerwiderstandsklasse", AvaElementProperty.PropertyType.String);
        public static PropertyDefinition SecurityRating = new PropertyDefinition("SecurityRating", "Widerstandsklasse", AvaElementProperty.PropertyType.String);
        public static PropertyDefinition IsExternal = new PropertyDefinition("IsExternal", "Außenbauteil", AvaElementProperty.PropertyType.Bool);
        public static PropertyDefinition Infiltration = new PropertyDefinition("Infiltration", "Luftdurchlässigkeit", AvaElementProperty.PropertyType.String);
        public static PropertyDefinition ThermalTransmittance = new PropertyDefinition("ThermalTransmittance", "U-Wert", AvaElementProperty.PropertyType.String);
        /// <summary>
        /// GlazingAreaFraction is the only numeric entry in the common list: a DecimalNumber with
        /// Massencode.None and PropertyStackMode.List.
        /// </summary>
        public static PropertyDefinition GlazingAreaFraction = new PropertyDefinition("GlazingAreaFraction", "Glasflächenanteil", AvaElementProperty.PropertyType.DecimalNumber, Massencode.None, PropertyStackMode.List);
        public static PropertyDefinition HasSillExternal = new PropertyDefinition("HasSillExternal", "Fensterbank aussen", AvaElementProperty.PropertyType.Bool);
        public static PropertyDefinition HasSillInternal = new PropertyDefinition("HasSillInternal", "Fensterbank innen", AvaElementProperty.PropertyType.Bool);
        public static PropertyDefinition HasDrive = new PropertyDefinition("HasDrive", "Antrieb", AvaElementProperty.PropertyType.Bool);
        public static PropertyDefinition SmokeStop = new PropertyDefinition("SmokeStop", "Rauchschutz", AvaElementProperty.PropertyType.Bool);
        public static PropertyDefinition FireExit = new PropertyDefinition("FireExit", "Notausgang", AvaElementProperty.PropertyType.Bool);
        public static PropertyDefinition WaterTightnessRating = new PropertyDefinition("WaterTightnessRating", "Wasserdurchlässigkeitklasse", AvaElementProperty.PropertyType.String);
        public static PropertyDefinition MechanicalLoadRating = new PropertyDefinition("MechanicalLoadRating", "Mechanische Widerstandsklasse", AvaElementProperty.PropertyType.String);
        public static PropertyDefinition WindLoadRating = new PropertyDefinition("WindLoadRating", "Windlast Widerstandsklasse", AvaElementProperty.PropertyType.String);

        /// <summary>
        /// Seventeen entries: positions 5 to 21 in WindowIfcContent and 4 to 20 in
        /// WindowUnitedIfcContent.
        /// </summary>
        public static List<PropertyDefinition> WindowCommon =
        [
            Reference,
            Status,
            AcousticRating,
            FireRating,
            SecurityRating,
            IsExternal,
            Infiltration,
            ThermalTransmittance,
            GlazingAreaFraction,
            HasSillExternal,
            HasSillInternal,
            HasDrive,
            SmokeStop,
            FireExit,
            WaterTightnessRating,
            MechanicalLoadRating,
            WindLoadRating
        ];

        /// <summary>
        /// Width and Height use PropertyStackMode.List like the wall dimensions, while Perimeter
        /// and Area leave out the stack mode.
        /// </summary>
        public static PropertyDefinition Width = new PropertyDefinition("Width", "Breite", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Breite, PropertyStackMode.List);
        public static PropertyDefinition Height = new PropertyDefinition("Height", "Höhe", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Hoehe, PropertyStackMode.List);
        public static PropertyDefinition Perimeter = new PropertyDefinition("Perimeter", "Umfang", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Umfang);
        public static PropertyDefinition Area = new PropertyDefinition("Area", "Fläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Flaeche);
        
        /// <summary>
        /// Four entries: positions 22 to 25 in WindowIfcContent and 21 to 24 in
        /// WindowUnitedIfcContent.
        /// </summary>
        public static List<PropertyDefinition> WindowBaseQuantities =
        [
            Width,
            Height,
            Perimeter,
            Area
        ];

        /// <summary>
        /// Count is an integer Number mapped to Massencode.Anzahl; WindowUnitedIfcContent puts it
        /// at position 1 and fills it per element.
        /// </summary>
        public static PropertyDefinition Count = new PropertyDefinition("Count", "Anzahl", AvaElementProperty.PropertyType.Number, Massencode.Anzahl);
    }
}
