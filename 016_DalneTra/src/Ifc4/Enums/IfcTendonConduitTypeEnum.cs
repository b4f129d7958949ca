namespace DalneTra.Ifc4.Enums; public enum IfcTendonConduitTypeEnum { not_set = 0, COUPLER, DIABOLO, DUCT, GROUTING_DUCT, TRUMPET, USERDEFINED, NOTDEFINED }
