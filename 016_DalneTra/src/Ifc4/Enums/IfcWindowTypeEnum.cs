namespace DalneTra.Ifc4.Enums
{
    /// <summary>
    /// not_set = 0 is what an unassigned field holds. USERDEFINED and NOTDEFINED are explicit
    /// choices.
    /// </summary>
    public enum IfcWindowTypeEnum
    {
        not_set = 0,
        LIGHTDOME = 1,
        SKYLIGHT = 2,
        WINDOW = 3,
        USERDEFINED = 4,
        NOTDEFINED = 5,
    }
}
