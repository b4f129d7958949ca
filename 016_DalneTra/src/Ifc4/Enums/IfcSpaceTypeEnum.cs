namespace DalneTra.Ifc4.Enums; public enum IfcSpaceTypeEnum { not_set = 0, BERTH, EXTERNAL, GFA, INTERNAL, PARKING, SPACE, USERDEFINED, NOTDEFINED }
