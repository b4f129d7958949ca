namespace DalneTra.Ifc4.Enums; public enum IfcSubContractResourceTypeEnum { not_set = 0, PURCHASE, WORK, USERDEFINED, NOTDEFINED }
