/*
 * Numbers damper kinds 1 to 11 alphabetically, so FIREDAMPER 5 and FIRESMOKEDAMPER 6 stay
 * adjacent; USERDEFINED is 12 and NOTDEFINED 13.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcDamperTypeEnum
    {
        not_set = 0,
        BACKDRAFTDAMPER = 1,
        BALANCINGDAMPER = 2,
        BLASTDAMPER = 3,
        CONTROLDAMPER = 4,
        FIREDAMPER = 5,
        FIRESMOKEDAMPER = 6,
        FUMEHOODEXHAUST = 7,
        GRAVITYDAMPER = 8,
        GRAVITYRELIEFDAMPER = 9,
        RELIEFDAMPER = 10,
        SMOKEDAMPER = 11,
        USERDEFINED = 12,
        NOTDEFINED = 13,
    }
}
