namespace DalneTra.Ifc4.Enums; public enum IfcProjectedOrTrueLengthEnum { not_set = 0, PROJECTED_LENGTH, TRUE_LENGTH }
