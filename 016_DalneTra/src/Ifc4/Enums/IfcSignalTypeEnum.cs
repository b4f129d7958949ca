namespace DalneTra.Ifc4.Enums; public enum IfcSignalTypeEnum { not_set = 0, AUDIO, MIXED, VISUAL, USERDEFINED, NOTDEFINED }
