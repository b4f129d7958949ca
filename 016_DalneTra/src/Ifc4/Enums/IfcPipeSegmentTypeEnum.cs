namespace DalneTra.Ifc4.Enums; public enum IfcPipeSegmentTypeEnum { not_set = 0, CULVERT, FLEXIBLESEGMENT, GUTTER, RIGIDSEGMENT, SPOOL, USERDEFINED, NOTDEFINED }
