using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{

/// <summary>
/// <para>
/// <b><i>IfcSectionProperties</i></b> specifies the cross sectional profile, at two longitudinal locations, for an <see cref="IfcStructuralMember">IfcStructuralMember</see>.
/// </para>
/// </summary>
/// 
/// <remarks>
/// <para>
/// <b><i>(1) Section Definition</i></b>
/// </para> <para>
/// Section start and end profile definition via two <see cref="IfcProfileDef">IfcProfileDef</see> entities supports the definition of a sectional properties along an <see cref="IfcStructuralMember">IfcStructuralMember</see>. Only where the start and end profile are the same will the cross section be constant along the <see cref="IfcStructuralMember">IfcStructuralMember</see>.
/// </para> <para>
/// <b><i>(2) Section Type</i></b>
/// </para> <para>
/// The type of section should be specified using the required IfcSectionTypeEnum.
/// </para>
/// </remarks>
/// 
/// <example>
/// <img src="./resources/SectionPropertiesAngle.png" />
/// <para>
/// This figure illustrates an angle section wherein a strong axis is identified by the direction shown.
/// </para> <para>
/// <img src="./resources/SectionPropertiesChannel.png" />
/// </para> <para>
/// This figure illustrates an channel section wherein a strong axis is identified by the direction shown.
/// </para> <para>
/// <img src="./resources/SectionPropertiesTube.png" />
/// </para> <para>
/// This figure illustrates a Rectangular Hollow Section (a tube) wherein the strong axis of the section is identified by the direction shown.
/// </para> <para>
/// <img src="./resources/SectionPropertiesH.png" />
/// </para> <para>
/// This figure illustrates an H section wherein a strong axis is identified by the direction shown.
/// </para> <para>
/// <img src="./resources/SectionPropertiesI.png" />
/// </para> <para>
/// This figure illustrates an I section wherein a strong axis is identified by the direction shown.
/// </para> <para>
/// <img src="./resources/SectionPropertiesU.png" />
/// </para> <para>
/// This figure illustrates a U section wherein a strong axis is identified by the direction shown.
/// </para> <para>
/// <img src="./resources/SectionPropertiesT.png" />
/// </para> <para>
/// This figure illustrates a T section wherein strong and weak axis are identified by the directions shown.
/// </para> <para>
/// <img src="./resources/SectionPropertiesCircular.png" />
/// </para> <para>
/// This figure illustrates a Circular Hollow Section wherein the direction of the axes is invariant of roll angle.
/// </para> <para>
/// <img src="./resources/SectionPropertiesSolid.png" />
/// </para> <para>
/// Solid Section
/// </para>
/// </example>
public class IfcSectionProperties : IfcEntity
{
    /// <summary>
    /// SectionProperties derives directly from the entity base, so its attributes are the first
    /// ones read in the text.
    /// </summary>
    private IfcSectionTypeEnum sectionType;

    private IfcId startProfile;

    private IfcId endProfile;

    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        DebugEnum(sectionType.ToString("G"), ref ds.firstAttrib);
        DebugIfcId(startProfile, ref ds.firstAttrib);
        DebugIfcId(endProfile, ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() => "IFCSECTIONPROPERTIES";

    /// <summary>
    /// <para>
    /// <b><i>SectionType</i></b>.
    /// The type of section, i.e. circular hollow, rectangular hollow, I section, H section, T section, U section and L section.
    /// </para>
    /// </summary>
    public IfcSectionTypeEnum SectionType => sectionType;

    public IfcId StartProfile => startProfile;
    /// <summary>
    /// Returns null when no start profile was read or the referenced entity is not a profile
    /// definition.
    /// </summary>
    public IfcProfileDef GetStartProfile()
    {
        if (startProfile != null)
            return ifcDB.GetEntity(startProfile.DbId) as IfcProfileDef;
        return null;
    }

    public IfcId EndProfile => endProfile;
    /// <summary>
    /// EndProfile is optional; a null result may mean it was left out, not only that the lookup
    /// failed.
    /// </summary>
    public IfcProfileDef GetEndProfile()
    {
        if (endProfile != null)
            return ifcDB.GetEntity(endProfile.DbId) as IfcProfileDef;
        return null;
    }

    /// <summary>
    /// No base ReadStep is called and nesting is left unchanged, since the entity base adds no
    /// attributes of its own.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
        RStepDelimiter delim = RStepDelimiter.Komma;

        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string attrib))
            Enum.TryParse(attrib, out sectionType);

        // StartProfile is read as a reference id; the profile is resolved only later, through
        // GetStartProfile.
        ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref startProfile);

        // EndProfile is the last attribute, so it closes the entity when this class is read on its
        // own.
        if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

        ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref endProfile);
    }
}

}
