/*
 * Declares the property definitions for the generic building-element proxy in three ordered lists
 * (attributes, common properties and quantities) plus a separate Count, following the same pattern
 * as the beam definitions. Content classes number the entries in list order, so reordering a list
 * renumbers every later property.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.Logics.Ifc.Import;

namespace LanbeVio.DataTypes.Ifc.BuildingElementProxy
{
    public static class AvaElementPropertyBuildingElementProxyConst
    {
        #region Attributes

        public static PropertyDefinition PredefinedType = new(name: "PredefinedType", designation: "Typ", type: typeof(IfcBuildingElementProxyType));

        public static List<PropertyDefinition> BuildingElementProxyAttributes =
        [
            PredefinedType
        ];

        #endregion

        #region Common

        /// <summary>
        /// Reference here has its own designation, distinct from the beam's Reference, so the two
        /// categories label it differently.
        /// </summary>
        public static PropertyDefinition Reference = new("Reference", "Bauteilbezeichnung");

        public static PropertyDefinition Status = new(name: "Status", designation: "Status", type: typeof(IfcElementStatus));

        public static PropertyDefinition IsExternal = new("IsExternal", "Außenbauteil", type: AvaElementProperty.PropertyType.Bool);
        public static PropertyDefinition ThermalTransmittance = new("ThermalTransmittance", "U-Wert");
        public static PropertyDefinition LoadBearing = new("LoadBearing", "Tragendes Bauteil", type: AvaElementProperty.PropertyType.Bool);
        public static PropertyDefinition FireRating = new("FireRating", "Feuerwiderstandsklasse");

        /// <summary>
        /// Six entries; unlike beams there are no Span, Slope or Roll definitions, so nothing in
        /// this category is marked PropertyStackMode.List.
        /// </summary>
        public static List<PropertyDefinition> BuildingElementProxyCommon =
        [
            Reference,

            Status,

            IsExternal,
            ThermalTransmittance,
            LoadBearing,
            FireRating,
        ];

        #endregion

        #region Quantities

        /// <summary>
        /// The quantities are DecimalNumber properties tied to quantity codes, so takeoff can bill
        /// surface and volume.
        /// </summary>
        public static PropertyDefinition NetSurfaceArea = new(name: "NetSurfaceArea", designation: "", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.Oberflaeche);
        public static PropertyDefinition NetVolume = new(name: "NetVolume", designation: "", type: AvaElementProperty.PropertyType.DecimalNumber, massencode: Massencode.Volumen);

        /// <summary>
        /// Only net surface and net volume are listed; the gross values, length and weights found
        /// for beams have no definition here.
        /// </summary>
        public static List<PropertyDefinition> BuildingElementProxyQuantities =
        [
            NetSurfaceArea,
            NetVolume
        ];

        #endregion

        /// <summary>
        /// Count sits outside every list; BuildingElementProxyUnitedIfcContent adds it by hand,
        /// while BuildingElementProxyIfcContent does not use it.
        /// </summary>
        public static PropertyDefinition Count = new(name: "Count", designation: "Anzahl", type: AvaElementProperty.PropertyType.Number, massencode: Massencode.Anzahl);
    }
}
