namespace DalneTra.Ifc4.Enums; public enum IfcSignTypeEnum { not_set = 0, MARKER, MIRROR, PICTORAL, USERDEFINED, NOTDEFINED }
