namespace DalneTra.Ifc4.Enums; public enum IfcSystemFurnitureElementTypeEnum { not_set = 0, PANEL, SUBRACK, WORKSURFACE, USERDEFINED, NOTDEFINED }
