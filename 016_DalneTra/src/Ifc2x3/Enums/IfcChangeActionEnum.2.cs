/*
 * Six change states take 1 to 6, with no USERDEFINED or NOTDEFINED.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcChangeActionEnum {
    not_set, NOCHANGE, MODIFIED, ADDED, DELETED, MODIFIEDADDED, MODIFIEDDELETED
  }
}
