namespace DalneTra.Ifc4.Enums; public enum IfcReinforcingMeshTypeEnum { not_set = 0, USERDEFINED, NOTDEFINED }
