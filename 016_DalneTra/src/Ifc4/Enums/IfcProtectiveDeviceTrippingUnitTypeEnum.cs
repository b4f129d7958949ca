namespace DalneTra.Ifc4.Enums; public enum IfcProtectiveDeviceTrippingUnitTypeEnum { not_set = 0, ELECTROMAGNETIC, ELECTRONIC, RESIDUALCURRENT, THERMAL, USERDEFINED, NOTDEFINED }
