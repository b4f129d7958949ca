namespace DalneTra.Ifc4.Enums; public enum IfcReinforcingBarSurfaceEnum { not_set = 0, PLAIN, TEXTURED }
