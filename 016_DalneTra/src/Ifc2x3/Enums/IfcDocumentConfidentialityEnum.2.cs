/*
 * Four levels run from PUBLIC 1 to PERSONAL 4; USERDEFINED is 5 and NOTDEFINED 6.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcDocumentConfidentialityEnum {
    not_set, PUBLIC, RESTRICTED, CONFIDENTIAL, PERSONAL, USERDEFINED, NOTDEFINED
  }
}
