namespace DalneTra.Ifc4.Enums; public enum IfcPermitTypeEnum { not_set = 0, ACCESS, BUILDING, WORK, USERDEFINED, NOTDEFINED }
