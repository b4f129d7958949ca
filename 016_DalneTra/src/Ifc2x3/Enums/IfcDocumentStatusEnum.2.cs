/*
 * Values run from DRAFT 1 to REVISION 4, then NOTDEFINED 5; there is no USERDEFINED member.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcDocumentStatusEnum {
    not_set, DRAFT, FINALDRAFT, FINAL, REVISION, NOTDEFINED
  }
}
