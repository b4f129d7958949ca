namespace DalneTra.Ifc2x3.Enums
{
    /// <summary>
    /// Values of the IFC2X3 schema enumeration; not_set is 0, the default, for a value missing in the file.
    /// </summary>
    public enum IfcServiceLifeFactorTypeEnum
    {
        not_set,
        A_QUALITYOFCOMPONENTS,
        B_DESIGNLEVEL,
        C_WORKEXECUTIONLEVEL,
        D_INDOORENVIRONMENT,
        E_OUTDOORENVIRONMENT,
        F_INUSECONDITIONS,
        G_MAINTENANCELEVEL,
        USERDEFINED,
        NOTDEFINED,
    }
}
