namespace DalneTra.Ifc4.Enums; public enum IfcSequenceEnum { not_set = 0, FINISH_FINISH, FINISH_START, START_FINISH, START_START, USERDEFINED, NOTDEFINED }
