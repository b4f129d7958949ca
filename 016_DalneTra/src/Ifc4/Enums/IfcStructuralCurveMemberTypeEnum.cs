namespace DalneTra.Ifc4.Enums; public enum IfcStructuralCurveMemberTypeEnum { not_set = 0, CABLE, COMPRESSION_MEMBER, PIN_JOINED_MEMBER, RIGID_JOINED_MEMBER, TENSION_MEMBER, USERDEFINED, NOTDEFINED }
