/*
 * LOADING_3D is 3, after the two plane-loading values; not_set is 0.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcAnalysisModelTypeEnum {
    not_set, IN_PLANE_LOADING_2D, OUT_PLANE_LOADING_2D, LOADING_3D, USERDEFINED, NOTDEFINED
  }
}
