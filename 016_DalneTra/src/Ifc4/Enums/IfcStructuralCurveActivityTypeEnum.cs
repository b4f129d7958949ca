namespace DalneTra.Ifc4.Enums; public enum IfcStructuralCurveActivityTypeEnum { not_set = 0, CONST, DISCRETE, EQUIDISTANT, LINEAR, PARABOLA, POLYGONAL, SINUS, USERDEFINED, NOTDEFINED }
