namespace DalneTra.Ifc4.Enums; public enum IfcShadingDeviceTypeEnum { not_set = 0, AWNING, JALOUSIE, SHUTTER, USERDEFINED, NOTDEFINED }
