namespace DalneTra.Ifc4.Enums; public enum IfcPileTypeEnum { not_set = 0, BORED, COHESION, DRIVEN, FRICTION, JETGROUTING, SUPPORT, USERDEFINED, NOTDEFINED }
