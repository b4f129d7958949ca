namespace DalneTra.Ifc4.Enums; public enum IfcPileConstructionEnum { not_set = 0, CAST_IN_PLACE, COMPOSITE, PRECAST_CONCRETE, PREFAB_STEEL, USERDEFINED, NOTDEFINED }
