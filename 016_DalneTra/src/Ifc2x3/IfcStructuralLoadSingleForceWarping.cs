/*
 * Adds an optional warping moment to the single-force load. It comes after the six inherited force
 * and moment values, in both reading and debug printing.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
public class IfcStructuralLoadSingleForceWarping : IfcStructuralLoadSingleForce
{
	private IfcWarpingMomentMeasure warpingMoment;

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		
		IfcType.DebugType(this.warpingMoment, ref ds.firstAttrib);
		if (ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALLOADSINGLEFORCEWARPING";
	}

	public IfcWarpingMomentMeasure WarpingMoment
	{
		get
		{
			return this.warpingMoment;
		}
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		// The raised nesting stops the base from treating MomentZ as the last attribute, which
		// leaves the closing parenthesis for WarpingMoment below.
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
		{
			delimiter = RStepDelimiter.KommaParen;
		}
		string attrib;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.warpingMoment = new IfcWarpingMomentMeasure(attrib);
		}
	}

} // class IfcStructuralLoadSingleForceWarping
} // namespace DalneTra.Ifc2x3
