using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{

/// <summary>
/// <para>
/// The <b><i>IfcRoof</i></b> is the roof, which may consist of multiple, separate slabs or roofing elements.
/// Openings or skylights are represented by the relationship
/// to <see cref="IfcOpeningElement">opening element</see>
/// (<see cref="IfcRelVoidsElement">IfcRelVoidsElement</see>).
/// </para> <para>
/// If a partial IfcRoof structure is to be defined that consists of sub-elements, the proper aggregation
/// (decomposition) of the roof into its elements shall be maintained.
/// For further details, see the description of the <see cref="IfcSpatialStructureElement">spatial structure element</see>.
/// </para> 
/// </summary>
public class IfcRoof : IfcBuildingElement
{
    private IfcRoofTypeEnum shapeType;

    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        DebugEnum(shapeType.ToString("G"), ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() => "IFCROOF";

    /// <summary>
    /// <para>
    /// The <B><I>ShapeType</I></B> gives the type of the roof as far as the shape of the Roof is concerned.
    /// Available types for that shape are: flat roof, shed roof, gable roof, hipped roof, hopper, butterfly, mansard, pavilion roof, dome, freeform.
    /// </para> <para>
    /// NOTE Changes with IFC4 - renamed only to PredefinedType.
    /// </para>
    /// </summary>
    public IfcRoofTypeEnum ShapeType => shapeType;

    /// <summary>
    /// ShapeType is the last attribute after those of the building element, so it takes the closing
    /// delimiter whenever this is the outermost class.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        RStepDelimiter delim = RStepDelimiter.Komma;

        if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string attrib))
            Enum.TryParse(attrib, out shapeType);
    }

    public override void TransferData(IfcTransfer ts)
    {
        // Only the outermost class opens the entity; when EntityBegin refuses it, nothing is
        // transferred, not even the base attributes.
        if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;

        // When the transfer is set to ignore unset enums, NOTDEFINED is left out rather than
        // written.
        if (!ts.IgnoreEnumsNotSet() || shapeType != IfcRoofTypeEnum.NOTDEFINED)
            ts.AddEnum("ShapeType", shapeType.ToString("G"));

        // Attached data and the entity end are written once, by the outermost class, after every
        // attribute of the chain.
        if (ts.nesting == 0)
        {
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
}

}
