/*
 * Internal tri-state boolean where not_set is 0, the default for an absent value.
 */
namespace DalneTra.Core {
  internal enum IfcBooleanEnum {
    not_set, TRUE, FALSE
  }
}
