namespace DalneTra.Ifc4.Enums; public enum IfcSurfaceSide { not_set = 0, BOTH, NEGATIVE, POSITIVE }
