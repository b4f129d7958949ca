namespace DalneTra.Ifc4.Enums; public enum IfcTubeBundleTypeEnum { not_set = 0, FINNED, USERDEFINED, NOTDEFINED }
