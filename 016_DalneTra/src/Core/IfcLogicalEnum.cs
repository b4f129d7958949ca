/*
 * Internal logical type: TRUE is 1, FALSE 2 and UNKNOWN 3, with not_set 0 for an absent value.
 */
namespace DalneTra.Core {
  internal enum IfcLogicalEnum {
    not_set, TRUE, FALSE, UNKNOWN
  }
}
