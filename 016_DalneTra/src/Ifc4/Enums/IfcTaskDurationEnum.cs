namespace DalneTra.Ifc4.Enums; public enum IfcTaskDurationEnum { not_set = 0, ELAPSEDTIME, WORKTIME, NOTDEFINED }
