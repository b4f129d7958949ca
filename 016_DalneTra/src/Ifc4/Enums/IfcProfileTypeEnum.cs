namespace DalneTra.Ifc4.Enums; public enum IfcProfileTypeEnum { not_set = 0, AREA, CURVE }
