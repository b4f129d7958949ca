namespace DalneTra.Ifc4.Enums; public enum IfcTendonAnchorTypeEnum { not_set = 0, COUPLER, FIXED_END, TENSIONING_END, USERDEFINED, NOTDEFINED }
