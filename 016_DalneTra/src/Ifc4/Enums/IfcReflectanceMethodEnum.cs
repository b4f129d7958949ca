namespace DalneTra.Ifc4.Enums; public enum IfcReflectanceMethodEnum { not_set = 0, BLINN, FLAT, GLASS, MATT, METAL, MIRROR, PHONG, PHYSICAL, PLASTIC, STRAUSS, NOTDEFINED }
