namespace DalneTra.Ifc4.Enums; public enum IfcSIPrefix { not_set = 0, ATTO, CENTI, DECA, DECI, EXA, FEMTO, GIGA, HECTO, KILO, MEGA, MICRO, MILLI, NANO, PETA, PICO, TERA }
