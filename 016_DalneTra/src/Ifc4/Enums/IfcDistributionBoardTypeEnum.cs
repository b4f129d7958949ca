/*
 * Numbers board kinds 1 to 6 alphabetically, with USERDEFINED at 7 and NOTDEFINED at 8.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcDistributionBoardTypeEnum
    {
        not_set = 0,
        CONSUMERUNIT = 1,
        DISPATCHINGBOARD = 2,
        DISTRIBUTIONBOARD = 3,
        DISTRIBUTIONFRAME = 4,
        MOTORCONTROLCENTRE = 5,
        SWITCHBOARD = 6,
        USERDEFINED = 7,
        NOTDEFINED = 8,
    }
}
