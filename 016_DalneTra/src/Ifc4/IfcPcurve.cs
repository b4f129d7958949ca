/*
 * A curve defined by two required references, a basis surface and a reference curve, read after
 * the base curve attributes. The Get methods resolve each IfcId through ifcDB and return null when
 * the reference is unset or points to another type.
 */
using DalneTra.Core;
using DalneTra.Step;
namespace DalneTra.Ifc4;
public class IfcPcurve : IfcCurve
{
	private IfcId? basisSurface;
	private IfcId? referenceCurve;
	public override void DoDebug(ref DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		DebugIfcId(basisSurface, ref ds.firstAttrib);
		DebugIfcId(referenceCurve, ref ds.firstAttrib);
		if(ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}
	public override string TypeString()
	{
		return "IFCPCURVE";
	}
	public IfcId? BasisSurface
	{
		get { return basisSurface; }
	}
	public IfcSurface? GetBasisSurface()
	{
		if(basisSurface != null)
			return (ifcDB!.GetEntity(basisSurface.DbId) as IfcSurface);
		return null;
	}
	public IfcId? ReferenceCurve
	{
		get { return referenceCurve; }
	}
	public IfcCurve? GetReferenceCurve()
	{
		if(referenceCurve != null)
			return (ifcDB!.GetEntity(referenceCurve.DbId) as IfcCurve);
		return null;
	}
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader!.nesting++;
		base.ReadStep(rs);
		rs.reader!.nesting--;
		RStepDelimiter kommaReplacement = RStepDelimiter.Komma;
		ReadNextIfcId(rs, RStepOccurrence.Required, kommaReplacement, ref basisSurface);
		// Only referenceCurve, the last attribute, switches to KommaParen at nesting 0;
		// basisSurface is always followed by another attribute, so it keeps Komma.
		if(rs.reader!.nesting == 0)
		{
			kommaReplacement = RStepDelimiter.KommaParen;
		}
		ReadNextIfcId(rs, RStepOccurrence.Required, kommaReplacement, ref referenceCurve);
	}
}
