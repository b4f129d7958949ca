namespace DalneTra.Ifc4.Enums; public enum IfcPreferredSurfaceCurveRepresentation { not_set = 0, CURVE3D, PCURVE_S1, PCURVE_S2 }
