/*
 * Holds the shared property definitions for doors. Each one pairs an internal name with a German
 * display label and either an enum type, or a value type with a quantity code and stack mode. The
 * definitions sit in three ordered lists that both door content classes walk in sequence, so a
 * definition's position in its list becomes its display order. Count stands outside the lists and
 * is used only by the united content. Every content object reuses these same definition instances.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.DataTypes.Ifc.Door
{
    public static class AvaElementPropertyDoorConst
    {
        /// <summary>
        /// Enum-typed definitions use the overload that takes a Type instead of a value type, so
        /// their allowed values come from the named enum.
        /// </summary>
        public static readonly PropertyDefinition PredefinedType = new PropertyDefinition("PredefinedType", "Typ", typeof(IfcDoorType));
        public static readonly PropertyDefinition OperationType = new PropertyDefinition("OperationType", "Funktionsweise", typeof(IfcDoorOperationsType));

        /// <summary>
        /// Static readonly fixes only the list reference; the list itself stays mutable, and any
        /// entry added or removed here changes the properties of every door content built
        /// afterwards. The attributes come first in both constructors, so they get the first order
        /// numbers after each starting offset.
        /// </summary>
        public static readonly List<PropertyDefinition> DoorAttributes =
        [
            PredefinedType, OperationType
        ];

        /// <summary>
        /// Most common properties pass Massencode.None and PropertyStackMode.None explicitly, so
        /// they carry no quantity code. Status is the exception, since it uses the enum overload.
        /// </summary>
        public static readonly PropertyDefinition Reference = new PropertyDefinition("Reference", "Bauteiltyp", AvaElementProperty.PropertyType.String, Massencode.None, PropertyStackMode.None);
        public static readonly PropertyDefinition Status = new PropertyDefinition("Status", "Status", typeof(IfcElementStatus));
        public static readonly PropertyDefinition FireRating = new PropertyDefinition("FireRating", "Feuerwiderstandsklasse", AvaElementProperty.PropertyType.String, Massencode.None, PropertyStackMode.None);
        public static readonly PropertyDefinition AcousticRating = new PropertyDefinition("AcousticRating", "Schallschutzklasse", AvaElementProperty.PropertyType.String, Massencode.None, PropertyStackMode.None);
        public static readonly PropertyDefinition SecurityRating = new PropertyDefinition("SecurityRating", "Widerstandsklasse", AvaElementProperty.PropertyType.String, Massencode.None, PropertyStackMode.None);
        public static readonly PropertyDefinition DurabilityRating = new PropertyDefinition("DurabilityRating", "Beanspruchungsklasse", AvaElementProperty.PropertyType.String, Massencode.None, PropertyStackMode.None);
        public static readonly PropertyDefinition HygrothermalRating = new PropertyDefinition("HygrothermalRating", "Klimaklasse", AvaElementProperty.PropertyType.String, Massencode.None, PropertyStackMode.None);
        public static readonly PropertyDefinition WaterTightnessRating = new PropertyDefinition("WaterTightnessRating", "Wasserdurchlässigkeitklasse", AvaElementProperty.PropertyType.String, Massencode.None, PropertyStackMode.None);
        public static readonly PropertyDefinition MechanicalLoadRating = new PropertyDefinition("MechanicalLoadRating", "Mechanische Widerstandsklasse", AvaElementProperty.PropertyType.String, Massencode.None, PropertyStackMode.None);
        public static readonly PropertyDefinition WindLoadRating = new PropertyDefinition("WindLoadRating", "Windlast Widerstandsklasse", AvaElementProperty.PropertyType.String, Massencode.None, PropertyStackMode.None);
        public static readonly PropertyDefinition Infiltration = new PropertyDefinition("Infiltration", "Luftdurchlässigkeit", AvaElementProperty.PropertyType.String, Massencode.None, PropertyStackMode.None);
        public static readonly PropertyDefinition IsExternal = new PropertyDefinition("IsExternal", "Außenbauteil", AvaElementProperty.PropertyType.Bool, Massencode.None, PropertyStackMode.None);
        public static readonly PropertyDefinition ThermalTransmittance = new PropertyDefinition("ThermalTransmittance", "U-Wert", AvaElementProperty.PropertyType.String, Massencode.None, PropertyStackMode.None);
        /// <summary>
        /// Unlike its neighbours, this definition uses the three-argument overload, which leaves
        /// the quantity code and stack mode to whatever that overload supplies.
        /// </summary>
        public static readonly PropertyDefinition GlazingAreaFraction = new PropertyDefinition("GlazingAreaFraction", "Glasflächenanteil", AvaElementProperty.PropertyType.DecimalNumber);
        public static readonly PropertyDefinition HandicapAccessible = new PropertyDefinition("HandicapAccessible", "Behindertengerecht", AvaElementProperty.PropertyType.Bool, Massencode.None, PropertyStackMode.None);
        public static readonly PropertyDefinition FireExit = new PropertyDefinition("FireExit", "Notausgang", AvaElementProperty.PropertyType.Bool, Massencode.None, PropertyStackMode.None);
        public static readonly PropertyDefinition HasDrive = new PropertyDefinition("HasDrive", "Antrieb", AvaElementProperty.PropertyType.Bool, Massencode.None, PropertyStackMode.None);
        public static readonly PropertyDefinition SelfClosing = new PropertyDefinition("SelfClosing", "Selbstschliessend", AvaElementProperty.PropertyType.Bool, Massencode.None, PropertyStackMode.None);
        public static readonly PropertyDefinition SmokeStop = new PropertyDefinition("SmokeStop", "Rauchschutz", AvaElementProperty.PropertyType.Bool, Massencode.None, PropertyStackMode.None);

        /// <summary>
        /// There are nineteen entries. After the two attributes they take orders 5 to 23 in a plain
        /// door content and 4 to 22 in a united one. Inserting an entry shifts every later order
        /// number by one.
        /// </summary>
        public static readonly List<PropertyDefinition> DoorCommon = [
            Reference, Status, FireRating, AcousticRating, SecurityRating, DurabilityRating, HygrothermalRating, WaterTightnessRating, MechanicalLoadRating, WindLoadRating, Infiltration, IsExternal, ThermalTransmittance, GlazingAreaFraction, HandicapAccessible, FireExit, HasDrive, SelfClosing, SmokeStop
        ];

        /// <summary>
        /// Width and Height carry a quantity code but omit the stack mode argument, whereas
        /// Perimeter and Area set PropertyStackMode.None explicitly.
        /// </summary>
        public static readonly PropertyDefinition Width = new PropertyDefinition("Width", "Breite", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Breite);
        public static readonly PropertyDefinition Height = new PropertyDefinition("Height", "Höhe", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Hoehe);
        public static readonly PropertyDefinition Perimeter = new PropertyDefinition("Perimeter", "Umfang", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Umfang, PropertyStackMode.None);
        public static readonly PropertyDefinition Area = new PropertyDefinition("Area", "Fläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Flaeche, PropertyStackMode.None);

        /// <summary>
        /// Base quantities come last in both constructors, at orders 24 to 27 in a plain door
        /// content and 23 to 26 in a united one.
        /// </summary>
        public static readonly List<PropertyDefinition> DoorBaseQuantities = [
            Width, Height, Perimeter, Area
        ];

        /// <summary>
        /// Count is kept out of all three lists because only the united content uses it. Its
        /// constructor places Count at order 1, and PopulateProperties appends one value of 1 per
        /// merged element.
        /// </summary>
        public static readonly PropertyDefinition Count = new PropertyDefinition("Count", "Anzahl", AvaElementProperty.PropertyType.Number, Massencode.Anzahl, PropertyStackMode.None);
    }
}
