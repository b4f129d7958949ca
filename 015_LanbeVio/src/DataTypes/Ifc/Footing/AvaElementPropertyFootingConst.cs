/*
 * Declares the footing property definitions in three lists (attributes, common properties and base
 * quantities) that both footing content classes walk in order. A separate Count is used only by
 * the united content. Each definition pairs an internal name with a label and either an enum type,
 * or a value type with a quantity code and stack mode; list order becomes display order.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.DataTypes.Ifc.Footing
{
    public static class AvaElementPropertyFootingConst
    {
        /// <summary>
        /// The predefined type is the only attribute, so in a plain footing content it sits alone
        /// at order 3.
        /// </summary>
        public static readonly PropertyDefinition PredefinedType = new PropertyDefinition("PredefinedType", "Typ", typeof(IfcFootingType));

        public static readonly List<PropertyDefinition> FootingAttributes =
        [
            PredefinedType
        ];

        /// <summary>
        /// Reference and LoadBearing pass Massencode.None and PropertyStackMode.None explicitly,
        /// while Status uses the enum overload instead.
        /// </summary>
        public static readonly PropertyDefinition Reference = new PropertyDefinition("Reference", "", AvaElementProperty.PropertyType.String, Massencode.None, PropertyStackMode.None);
        public static readonly PropertyDefinition Status = new PropertyDefinition("Status", "", typeof(IfcElementStatus));
        public static readonly PropertyDefinition LoadBearing = new PropertyDefinition("LoadBearing", "", AvaElementProperty.PropertyType.Bool, Massencode.None, PropertyStackMode.None);

        public static readonly List<PropertyDefinition> FootingCommon = [
            Reference, Status, LoadBearing
        ];

        /// <summary>
        /// Every quantity except Width and Height passes PropertyStackMode.None explicitly; those
        /// two use the four-argument overload and leave the stack mode to it.
        /// </summary>
        public static readonly PropertyDefinition Length = new PropertyDefinition("Length", "Länge", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Laenge, PropertyStackMode.None);
        public static readonly PropertyDefinition Width = new PropertyDefinition("Width", "Dicke", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Breite);
        public static readonly PropertyDefinition Height = new PropertyDefinition("Height", "Höhe", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Hoehe);
        public static readonly PropertyDefinition CrossSectionArea = new PropertyDefinition("CrossSectionArea", "Querschnittsfläche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Querschnittsflaeche, PropertyStackMode.None);
        public static readonly PropertyDefinition OuterSurfaceArea = new PropertyDefinition("OuterSurfaceArea", "Mantelfäche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Mantelflaeche, PropertyStackMode.None);
        public static readonly PropertyDefinition GrossSurfaceArea = new PropertyDefinition("GrossSurfaceArea", "Gesamtoberflaeche", AvaElementProperty.PropertyType.DecimalNumber, Massencode.BruttoOberflaeche, PropertyStackMode.None);
        public static readonly PropertyDefinition GrossVolume = new PropertyDefinition("GrossVolume", "Bruttovolumen", AvaElementProperty.PropertyType.DecimalNumber, Massencode.BruttoVolumen, PropertyStackMode.None);
        public static readonly PropertyDefinition NetVolume = new PropertyDefinition("NetVolume", "Volumen", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Volumen, PropertyStackMode.None);
        public static readonly PropertyDefinition GrossWeight = new PropertyDefinition("GrossWeight", "Bruttogewicht", AvaElementProperty.PropertyType.DecimalNumber, Massencode.BruttoGewicht, PropertyStackMode.None);
        public static readonly PropertyDefinition NetWeight = new PropertyDefinition("NetWeight", "Gewicht", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Gewicht, PropertyStackMode.None);

        /// <summary>
        /// These ten quantities fill orders 7 to 16 in a plain footing content and 6 to 15 in a
        /// united one, so reordering this list reorders the displayed quantities.
        /// </summary>
        public static readonly List<PropertyDefinition> FootingBaseQuantities = [
            Length, Width, Height, CrossSectionArea, OuterSurfaceArea, GrossSurfaceArea, GrossVolume, NetVolume, GrossWeight, NetWeight
        ];

        /// <summary>
        /// Count is outside every list: the united footing content inserts it at order 1, and
        /// PopulateProperties adds one value per merged footing.
        /// </summary>
        public static readonly PropertyDefinition Count = new PropertyDefinition("Count", "Anzahl", AvaElementProperty.PropertyType.Number, Massencode.Anzahl, PropertyStackMode.None);
    }
}
