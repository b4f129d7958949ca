/*
 * Small converters from nullable strings into WinForms check states and the IFC element enums;
 * each one falls back to a fixed value instead of throwing when the text does not match.
 */
using System.Windows.Forms;
using LanbeVio.DataTypes.Ifc.Door;
using LanbeVio.DataTypes.Ifc.OpeningElement;
using LanbeVio.DataTypes.Ifc.Roof;
using LanbeVio.DataTypes.Ifc.Slab;
using LanbeVio.DataTypes.Ifc.Space;
using LanbeVio.DataTypes.Ifc.Wall;
using LanbeVio.DataTypes.Ifc.Window;

namespace LanbeVio.Logics.Ifc
{
    public static class IfcConvertUtils
    {
        /// <summary>
        /// Null becomes Indeterminate and "true" in any casing becomes Checked; everything else,
        /// including "false" and an empty string, becomes Unchecked.
        /// </summary>
        public static CheckState ConvertToCheckState(string? s) =>
            s is null ? CheckState.Indeterminate :
            s.Equals("true", StringComparison.CurrentCultureIgnoreCase) ? CheckState.Checked : CheckState.Unchecked;

        /// <summary>
        /// Enum.TryParse here is case-sensitive and also accepts numeric text, so "5" parses even
        /// without a matching member; null, empty or unknown names yield None.
        /// </summary>
        public static IfcOpeningElementType ToIfcOpeningElementType(string? s) =>
            Enum.TryParse(s, out IfcOpeningElementType value) ? value : IfcOpeningElementType.None;

        public static IfcWallType ToIfcWallType(string? s) =>
            Enum.TryParse(s, out IfcWallType value) ? value : IfcWallType.None;

        public static IfcDoorType ToIfcDoorType(string? s) =>
            Enum.TryParse(s, out IfcDoorType value) ? value : IfcDoorType.None;

        public static IfcDoorOperationsType ToIfcDoorOperationsType(string? s) =>
            Enum.TryParse(s, out IfcDoorOperationsType value) ? value : IfcDoorOperationsType.None;

        public static IfcWindowType ToIfcWindowType(string? s) =>
            Enum.TryParse(s, out IfcWindowType value) ? value : IfcWindowType.None;

        public static IfcWindowPartitioningType ToIfcWindowPartitioningType(string? s) =>
            Enum.TryParse(s, out IfcWindowPartitioningType value) ? value : IfcWindowPartitioningType.None;

        public static IfcSlabType ToIfcSlabType(string? s) =>
            Enum.TryParse(s, out IfcSlabType value) ? value : IfcSlabType.None;

        public static IfcSpaceType ToIfcSpaceType(string? s) =>
            Enum.TryParse(s, out IfcSpaceType value) ? value : IfcSpaceType.None;

        public static IfcRoofType ToIfcRoofType(string? s) =>
            Enum.TryParse(s, out IfcRoofType value) ? value : IfcRoofType.None;
    }
}
