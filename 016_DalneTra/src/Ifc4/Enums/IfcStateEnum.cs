namespace DalneTra.Ifc4.Enums; public enum IfcStateEnum { not_set = 0, LOCKED, READONLY, READONLYLOCKED, READWRITE, READWRITELOCKED }
