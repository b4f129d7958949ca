namespace DalneTra.Ifc4.Enums; public enum IfcSectionTypeEnum { not_set = 0, TAPERED, UNIFORM }
