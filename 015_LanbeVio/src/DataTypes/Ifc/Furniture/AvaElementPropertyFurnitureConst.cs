/*
 * Declares the furniture property definitions as one attribute list, one common list and a
 * separate Count, which the furniture content classes read in order to build their property sets.
 * Unlike the door and footing sets there is no base-quantity list. Apart from the nominal
 * dimensions and, in the united content, Count, furniture has no quantity properties.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.DataTypes.Ifc.Furniture
{
    public static class AvaElementPropertyFurnitureConst
    {
        public static readonly PropertyDefinition PredefinedType = new PropertyDefinition("PredefinedType", "Typ", typeof(IfcFurnitureType));

        public static readonly List<PropertyDefinition> FurnitureAttributes =
        [
            PredefinedType
        ];

        public static readonly PropertyDefinition Reference = new PropertyDefinition("Reference", "", AvaElementProperty.PropertyType.String, Massencode.None, PropertyStackMode.None);
        /// <summary>
        /// Status uses IfcStatusType here, a different enum from the IfcElementStatus used in the
        /// door and footing sets.
        /// </summary>
        public static readonly PropertyDefinition Status = new PropertyDefinition("Status", "", typeof(IfcStatusType));
        public static readonly PropertyDefinition Style = new PropertyDefinition("Style", "", AvaElementProperty.PropertyType.String, Massencode.None, PropertyStackMode.None);
        /// <summary>
        /// The three nominal dimensions are the only furniture properties with a quantity code
        /// other than None. They use the overload without a stack mode argument.
        /// </summary>
        public static readonly PropertyDefinition NominalHeight = new PropertyDefinition("NominalHeight", "", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Hoehe);
        public static readonly PropertyDefinition NominalLength = new PropertyDefinition("NominalLength", "", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Breite);
        public static readonly PropertyDefinition NominalDepth = new PropertyDefinition("NominalDepth", "", AvaElementProperty.PropertyType.DecimalNumber, Massencode.Tiefe);
        public static readonly PropertyDefinition MainColor = new PropertyDefinition("MainColor", "", AvaElementProperty.PropertyType.String, Massencode.None, PropertyStackMode.None);
        public static readonly PropertyDefinition IsBuiltIn = new PropertyDefinition("IsBuiltIn", "", AvaElementProperty.PropertyType.Bool, Massencode.None, PropertyStackMode.None);

        public static readonly List<PropertyDefinition> FurnitureTypeCommon = [
            Reference, Status, Style, NominalHeight, NominalLength, NominalDepth, MainColor, IsBuiltIn
        ];

        public static readonly PropertyDefinition Count = new PropertyDefinition("Count", "Anzahl", AvaElementProperty.PropertyType.Number, Massencode.Anzahl, PropertyStackMode.None);
    }
}
