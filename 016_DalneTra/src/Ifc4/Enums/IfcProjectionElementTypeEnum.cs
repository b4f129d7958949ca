namespace DalneTra.Ifc4.Enums; public enum IfcProjectionElementTypeEnum { not_set = 0, BLISTER, DEVIATOR, USERDEFINED, NOTDEFINED }
