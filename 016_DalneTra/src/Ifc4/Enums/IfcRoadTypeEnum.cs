namespace DalneTra.Ifc4.Enums; public enum IfcRoadTypeEnum { not_set = 0, USERDEFINED, NOTDEFINED }
