using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{

/// <summary>
/// <para>
/// An <b><i>IfcSIUnit</i></b> is a unit whose magnitude is set to the SI convention and to the "International System of Units". IfcSIUnits describe implicit SI units (canonical unit of Angle [radian], Length [metre], ElectricCurrent [ampere], LuminousIntensity [candela], Mass [kilogram], Pressure,Power [Watt], ThermodynamicTemperature [Kelvin], Duration [second]) or explicit SI unit prefixes (from peta to femto and milli).
/// </para>
/// </summary>
/// 
/// <example>
/// <img src="./resources/IfcSIUnit.png" />
/// <para>
/// This figure illustrates an example of IfcSIUnit implementation at the IfcProject level as a part of IfcUnitAssignment.
/// In this case, metres are an output unit of length and kilograms are an output unit of mass.
/// </para>
/// </example>
public class IfcSIUnit : IfcNamedUnit
{
    private IfcSIPrefix prefix;

    private IfcSIUnitName name;

    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        DebugEnum(prefix.ToString("G"), ref ds.firstAttrib);
        DebugEnum(name.ToString("G"), ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() => "IFCSIUNIT";

    public IfcSIPrefix Prefix => prefix;

    public IfcSIUnitName Name => name;

    /// <summary>
    /// Prefix comes before Name and is optional, so a missing prefix keeps the enum's default
    /// value.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        RStepDelimiter delim = RStepDelimiter.Komma;

        if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string attrib))
            Enum.TryParse(attrib, out prefix);

        // Name is the unit's last attribute and is required, so it carries the closing delimiter
        // for an outermost read.
        if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out attrib))
            Enum.TryParse(attrib, out name);
    }
}

}
