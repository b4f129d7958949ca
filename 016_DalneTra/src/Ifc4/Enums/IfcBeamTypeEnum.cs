/*
 * Numbers beam kinds 1 to 12 in character order of their names, so T_BEAM lands at 12 after
 * SPANDREL; USERDEFINED and NOTDEFINED follow at 13 and 14.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcBeamTypeEnum
    {
        not_set = 0,
        BEAM = 1,
        CORNICE = 2,
        DIAPHRAGM = 3,
        EDGEBEAM = 4,
        GIRDER_SEGMENT = 5,
        HATSTONE = 6,
        HOLLOWCORE = 7,
        JOIST = 8,
        LINTEL = 9,
        PIERCAP = 10,
        SPANDREL = 11,
        T_BEAM = 12,
        USERDEFINED = 13,
        NOTDEFINED = 14,
    }
}
