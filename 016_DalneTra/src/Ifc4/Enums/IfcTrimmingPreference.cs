namespace DalneTra.Ifc4.Enums; public enum IfcTrimmingPreference { not_set = 0, CARTESIAN, PARAMETER, UNSPECIFIED }
