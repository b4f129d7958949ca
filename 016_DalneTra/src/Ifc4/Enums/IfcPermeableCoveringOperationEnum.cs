namespace DalneTra.Ifc4.Enums; public enum IfcPermeableCoveringOperationEnum { not_set = 0, GRILL, LOUVER, SCREEN, USERDEFINED, NOTDEFINED }
