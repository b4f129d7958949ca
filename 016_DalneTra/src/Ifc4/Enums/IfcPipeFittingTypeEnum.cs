namespace DalneTra.Ifc4.Enums; public enum IfcPipeFittingTypeEnum { not_set = 0, BEND, CONNECTOR, ENTRY, EXIT, JUNCTION, OBSTRUCTION, TRANSITION, USERDEFINED, NOTDEFINED }
