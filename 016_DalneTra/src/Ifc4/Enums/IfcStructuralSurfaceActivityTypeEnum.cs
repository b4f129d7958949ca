namespace DalneTra.Ifc4.Enums; public enum IfcStructuralSurfaceActivityTypeEnum { not_set = 0, BILINEAR, CONST, DISCRETE, ISOCONTOUR, USERDEFINED, NOTDEFINED }
