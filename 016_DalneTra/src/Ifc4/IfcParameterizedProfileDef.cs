using DalneTra.Core;
using DalneTra.Step;
namespace DalneTra.Ifc4;
public class IfcParameterizedProfileDef : IfcProfileDef
{
	private IfcId? position;
	/// <summary>
	/// Base attributes print first, under a raised nesting count, so the base never closes the
	/// line.
	/// </summary>
	public override void DoDebug(ref DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		DebugIfcId(position, ref ds.firstAttrib);
		if(ds.nesting == 0)
		{
			// The closing text here is " ... ", not the ")" that the sibling classes print.
			Console.WriteLine(" ... ");
		}
	}
	public override string TypeString()
	{
		return "IFCPARAMETERIZEDPROFILEDEF";
	}
	/// <summary>
	/// Reference to the <see cref="IfcAxis2Placement2D"/>, which specifies the position and the orientation of the 
	/// parameterized profile at a particular location.
	/// </summary>
	public IfcId? Position
	{
		get { return position; }
	}
	/// <summary>
	/// Gets the <see cref="IfcAxis2Placement2D"/> referenced by <see cref="Position"/>.
	/// </summary>
	public IfcAxis2Placement2D? GetPosition()
	{
		if(position != null)
			return (ifcDB!.GetEntity(position.DbId) as IfcAxis2Placement2D);
		return null;
	}
	public override void ReadStep(IfcReadStruct rs)
	{
		// The nesting count is raised around the base read, so the base's last attribute still
		// ends at a comma.
		rs.reader!.nesting++;
		base.ReadStep(rs);
		rs.reader!.nesting--;
		RStepDelimiter kommaReplacement = RStepDelimiter.Komma;
		// Position is the last attribute only when no derived class continues reading after this
		// one.
		if(rs.reader!.nesting == 0)
		{
			kommaReplacement = RStepDelimiter.KommaParen;
		}
		ReadNextIfcId(rs, RStepOccurrence.Optional, kommaReplacement, ref position);
	}
}
