namespace DalneTra.Ifc4.Enums; public enum IfcSolarDeviceTypeEnum { not_set = 0, SOLARCOLLECTOR, SOLARPANEL, USERDEFINED, NOTDEFINED }
