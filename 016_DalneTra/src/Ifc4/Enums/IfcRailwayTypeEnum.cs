namespace DalneTra.Ifc4.Enums; public enum IfcRailwayTypeEnum { not_set = 0, USERDEFINED, NOTDEFINED }
