namespace DalneTra.Ifc4.Enums; public enum IfcReinforcingBarTypeEnum { not_set = 0, ANCHORING, EDGE, LIGATURE, MAIN, PUNCHING, RING, SHEAR, SPACEBAR, STUD, USERDEFINED, NOTDEFINED }
