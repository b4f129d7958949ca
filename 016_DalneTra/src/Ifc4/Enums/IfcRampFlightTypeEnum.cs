namespace DalneTra.Ifc4.Enums; public enum IfcRampFlightTypeEnum { not_set = 0, SPIRAL, STRAIGHT, USERDEFINED, NOTDEFINED }
