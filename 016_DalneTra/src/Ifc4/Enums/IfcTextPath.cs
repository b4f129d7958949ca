namespace DalneTra.Ifc4.Enums; public enum IfcTextPath { not_set = 0, DOWN, LEFT, RIGHT, UP }
