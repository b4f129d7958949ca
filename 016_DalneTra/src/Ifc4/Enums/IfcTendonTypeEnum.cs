namespace DalneTra.Ifc4.Enums; public enum IfcTendonTypeEnum { not_set = 0, BAR, COATED, STRAND, WIRE, USERDEFINED, NOTDEFINED }
