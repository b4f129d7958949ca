namespace DalneTra.Ifc4.Enums; public enum IfcRailTypeEnum { not_set = 0, BLADE, CHECKRAIL, GUARDRAIL, RACKRAIL, RAIL, STOCKRAIL, USERDEFINED, NOTDEFINED }
