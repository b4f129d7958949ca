namespace DalneTra.Ifc4.Enums; public enum IfcStackTerminalTypeEnum { not_set = 0, BIRDCAGE, COWL, RAINWATERHOPPER, USERDEFINED, NOTDEFINED }
