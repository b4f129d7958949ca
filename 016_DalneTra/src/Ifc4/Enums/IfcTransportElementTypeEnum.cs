namespace DalneTra.Ifc4.Enums; public enum IfcTransportElementTypeEnum { not_set = 0, CRANEWAY, ELEVATOR, ESCALATOR, HAULINGGEAR, LIFTINGGEAR, MOVINGWALKWAY, USERDEFINED, NOTDEFINED }
