using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{

/// <summary>
/// <para>
/// The <b><i>IfcSectionReinforcementProperties</i></b> defines the reinforcements contained within a given section of a reinforcing bar.  A section can represent a bend, a cut, the containing of a loop or anchor, etc.
/// </para>
/// <para>
/// New for IFC2x2 Addendum 1
/// </para>
/// </summary>
public class IfcSectionReinforcementProperties : IfcEntity
{
    private IfcLengthMeasure longitudinalStartPosition;

    private IfcLengthMeasure longitudinalEndPosition;

    private IfcLengthMeasure transversePosition;

    private IfcReinforcingBarRoleEnum reinforcementRole;  // since IFC2x2 Addendum 2

    private IfcId sectionDefinition;

    private SetOf_IfcReinforcementBarProperties_1_n crossSectionReinforcementDefinitions;

    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        IfcType.DebugType(longitudinalStartPosition, ref ds.firstAttrib);
        IfcType.DebugType(longitudinalEndPosition, ref ds.firstAttrib);
        IfcType.DebugType(transversePosition, ref ds.firstAttrib);
        DebugEnum(reinforcementRole.ToString("G"), ref ds.firstAttrib);
        DebugIfcId(sectionDefinition, ref ds.firstAttrib);
        // List members get their own "first" flag, so the first id inside the list is printed
        // without a leading separator.
        bool first = true;
        if (DebugListOpen(crossSectionReinforcementDefinitions, ref ds.firstAttrib))
        {
            foreach (IfcId id in crossSectionReinforcementDefinitions)
            {
                DebugIfcId(id, ref first);
            }
            // Closes the list opened by DebugListOpen; it is written only when the list was
            // opened.
            Console.Write(")");
        }
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() => "IFCSECTIONREINFORCEMENTPROPERTIES";

    public IfcLengthMeasure LongitudinalStartPosition => longitudinalStartPosition;

    public IfcLengthMeasure LongitudinalEndPosition => longitudinalEndPosition;

    public IfcLengthMeasure TransversePosition => transversePosition;

    /// <summary>
    /// <para>
    /// <b><i>ReinforcementRole</i></b>.
    /// Specifies the particular role of the steel reinforcing bar in a concrete element, e.g. the main bar in a slab or column, a shear reinforcing bar in a beam.
    /// </para>
    /// </summary>
    public IfcReinforcingBarRoleEnum ReinforcementRole => reinforcementRole;

    public IfcId SectionDefinition => sectionDefinition;
    /// <summary>
    /// Returns null when no section definition was read or the referenced entity is not a section
    /// properties entity.
    /// </summary>
    public IfcSectionProperties GetSectionDefinition()
    {
        if (sectionDefinition != null)
            return ifcDB.GetEntity(sectionDefinition.DbId) as IfcSectionProperties;
        return null;
    }

    /// <summary>
    /// <para>
    /// <b><i>CrossSectionReinforcementDefinitions</i></b>.
    /// The specific <see cref="IfcReinforcementBarProperties">IfcReinforcementBarProperties</see>, which defines this section of the bar.
    /// </para>
    /// </summary>
    public SetOf_IfcReinforcementBarProperties_1_n CrossSectionReinforcementDefinitions => crossSectionReinforcementDefinitions;

    public override void ReadStep(IfcReadStruct rs)
    {
        RStepDelimiter delim = RStepDelimiter.Komma;

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string next_str))
            longitudinalStartPosition = new(next_str);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out next_str))
            longitudinalEndPosition = new(next_str);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out next_str))
            transversePosition = new(next_str);

        // ReinforcementRole is required, yet an unknown name still leaves the enum's default value
        // without error.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string attrib))
            Enum.TryParse(attrib, out reinforcementRole);

        ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref sectionDefinition);

        if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

        // The list itself takes the outer delimiter, while each member inside it ends with a comma
        // or the list's closing parenthesis.
        if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
        {
            // The set is created only when a list begins, so if no list is read it stays null
            // rather than empty.
            crossSectionReinforcementDefinitions = [];
            bool end = false;
            while (!end)
            {
                // A member read that fails is skipped without stopping the loop; only the end flag
                // set by ReadIfcId ends it.
                if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref end))
                    crossSectionReinforcementDefinitions.Add(id);
            }
            // ReadListEnd then consumes the delimiter that follows the list, which may also close
            // the entity.
            rs.reader.ReadListEnd(delim);
        }
    }
}}
