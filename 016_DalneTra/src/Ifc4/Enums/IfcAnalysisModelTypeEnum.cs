/*
 * Numbers loading models 1 to 3, then USERDEFINED and NOTDEFINED, with zero meaning unset.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcAnalysisModelTypeEnum
    {
        not_set = 0,
        IN_PLANE_LOADING_2D = 1,
        LOADING_3D = 2,
        OUT_PLANE_LOADING_2D = 3,
        USERDEFINED = 4,
        NOTDEFINED = 5,
    }
}
