namespace DalneTra.Ifc4.Enums; public enum IfcSpaceHeaterTypeEnum { not_set = 0, CONVECTOR, RADIATOR, USERDEFINED, NOTDEFINED }
