namespace DalneTra.Ifc4.Enums; public enum IfcStairFlightTypeEnum { not_set = 0, CURVED, FREEFORM, SPIRAL, STRAIGHT, WINDER, USERDEFINED, NOTDEFINED }
