namespace DalneTra.Ifc2x3.Enums
{
    /// <summary>
    /// Values of the IFC2X3 schema enumeration; not_set is 0, the default, for a value missing in the file.
    /// </summary>
    public enum IfcSIUnitName
    {
        not_set,
        AMPERE,
        BECQUEREL,
        CANDELA,
        COULOMB,
        CUBIC_METRE,
        DEGREE_CELSIUS,
        FARAD,
        GRAM,
        GRAY,
        HENRY,
        HERTZ,
        JOULE,
        KELVIN,
        LUMEN,
        LUX,
        METRE,
        MOLE,
        NEWTON,
        OHM,
        PASCAL,
        RADIAN,
        SECOND,
        SIEMENS,
        SIEVERT,
        SQUARE_METRE,
        STERADIAN,
        TESLA,
        VOLT,
        WATT,
        WEBER,
    }
}
