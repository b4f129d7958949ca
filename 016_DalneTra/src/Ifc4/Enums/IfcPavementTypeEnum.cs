namespace DalneTra.Ifc4.Enums; public enum IfcPavementTypeEnum { not_set = 0, FLEXIBLE, RIGID, USERDEFINED, NOTDEFINED }
