using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{

/// <summary>
/// <para>
/// A <b><I>IfcRoundedEdgeFeature</I></b>
/// is a special form of <see cref="IfcEdgeFeature">IfcEdgeFeature</see>, which provides a finite (but constant) radius for the application of a fillet to the edge at which it is located.
/// </para>
/// </summary>
/// 
/// <example>
/// <para>
/// Fillet Side Example:
/// </para>
/// <img src="./resources/FilletSide.png" />
/// <para>
/// This figure illustrates a typical fillet on the side of an object.
/// </para> <para>
/// Fillet Top Example:
/// </para> <para>
/// <img src="./resources/FilletTop.png" />
/// </para> <para>
/// This figure illustrates a typical fillet on the top of an object.
/// </para> <para>
/// Fillet Valid Region:
/// </para> <para>
/// <img src="./resources/FilletValidRegion.png" />
/// </para> <para>
/// This figure illustrates the valid beginning and ending points for a fillet.
/// </para> <para>
/// Fillet Edge:
/// </para> <para>
/// <img src="./resources/FilletEdge.png" />
/// </para> <para>
/// This figure illustrates the "edge" around an opening where the fillet would appear.
/// It also illustrates how the fillet would wrap around a corner.
/// </para>
/// </example>
/// 
/// 
/// <remarks>
/// <para>
/// Subtyped attributes
/// </para> <para>
/// Radius
/// The magnitude of the radius that is to be applied to the edge.
/// </para>
/// </remarks>
public class IfcRoundedEdgeFeature : IfcEdgeFeature
{
    private IfcPositiveLengthMeasure radius;

    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        IfcType.DebugType(radius, ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() => "IFCROUNDEDEDGEFEATURE";

    public IfcPositiveLengthMeasure Radius => radius;

    /// <summary>
    /// Radius is the one attribute this class adds after the edge-feature attributes, so it always
    /// takes the delimiter that can close the entity.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        RStepDelimiter delim = RStepDelimiter.Komma;

        if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

        // Radius is read as optional, so when it is missing it stays null and the transfer is
        // handed a null value.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string attrib))
        {
            radius = new(attrib);
        }
    }

    public override void TransferData(IfcTransfer ts)
    {
        if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;

        IfcBase.TypeTransferData(ts, radius, "Radius");

        if (ts.nesting == 0)
        {
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
}

}
