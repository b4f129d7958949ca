namespace DalneTra.Ifc4.Enums; public enum IfcReinforcingBarRoleEnum { not_set = 0, ANCHORING, EDGE, LIGATURE, MAIN, PUNCHING, RING, SHEAR, STUD, USERDEFINED, NOTDEFINED }
