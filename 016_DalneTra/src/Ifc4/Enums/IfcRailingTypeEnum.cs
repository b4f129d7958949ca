namespace DalneTra.Ifc4.Enums; public enum IfcRailingTypeEnum { not_set = 0, BALUSTRADE, FENCE, GUARDRAIL, HANDRAIL, USERDEFINED, NOTDEFINED }
