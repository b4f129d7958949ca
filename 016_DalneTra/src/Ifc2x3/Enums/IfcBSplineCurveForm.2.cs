/*
 * Ends with UNSPECIFIED at 6 instead of USERDEFINED or NOTDEFINED; not_set is 0.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcBSplineCurveForm {
    not_set, POLYLINE_FORM, CIRCULAR_ARC, ELLIPTIC_ARC, PARABOLIC_ARC, HYPERBOLIC_ARC, UNSPECIFIED
  }
}
