/*
 * Numbers built system kinds 1 to 13 alphabetically, then USERDEFINED and NOTDEFINED; FOUNDATION
 * is 3 here but 2 in the building system enum, so converting between them must match names.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcBuiltSystemTypeEnum
    {
        not_set = 0,
        EROSIONPREVENTION = 1,
        FENESTRATION = 2,
        FOUNDATION = 3,
        LOADBEARING = 4,
        MOORING = 5,
        OUTERSHELL = 6,
        PRESTRESSING = 7,
        RAILWAYLINE = 8,
        RAILWAYTRACK = 9,
        REINFORCING = 10,
        SHADING = 11,
        TRACKCIRCUIT = 12,
        TRANSPORT = 13,
        USERDEFINED = 14,
        NOTDEFINED = 15,
    }
}
