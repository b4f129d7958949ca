namespace DalneTra.Ifc4.Enums; public enum IfcPerformanceHistoryTypeEnum { not_set = 0, USERDEFINED, NOTDEFINED }
