namespace DalneTra.Ifc4.Enums; public enum IfcPhysicalOrVirtualEnum { not_set = 0, PHYSICAL, VIRTUAL, NOTDEFINED }
