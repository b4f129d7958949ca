namespace DalneTra.Ifc4.Enums; public enum IfcTransformerTypeEnum { not_set = 0, CHOPPER, COMBINED, CURRENT, FREQUENCY, INVERTER, RECTIFIER, VOLTAGE, USERDEFINED, NOTDEFINED }
