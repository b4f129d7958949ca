namespace DalneTra.Ifc4.Enums; public enum IfcStructuralSurfaceMemberTypeEnum { not_set = 0, BENDING_ELEMENT, MEMBRANE_ELEMENT, SHELL, USERDEFINED, NOTDEFINED }
