/*
 * Reads and prints a static structural load with three optional per-area forces along X, Y and Z.
 * These follow the inherited Name, which the static-load base handles. The nesting counter is
 * raised around base calls so that only the outermost reader and printer end the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
public class IfcStructuralLoadPlanarForce : IfcStructuralLoadStatic
{
	private IfcPlanarForceMeasure planarForceX;
	private IfcPlanarForceMeasure planarForceY;
	private IfcPlanarForceMeasure planarForceZ;

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		
		IfcType.DebugType(this.planarForceX, ref ds.firstAttrib);
		IfcType.DebugType(this.planarForceY, ref ds.firstAttrib);
		IfcType.DebugType(this.planarForceZ, ref ds.firstAttrib);
		if (ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALLOADPLANARFORCE";
	}

	public IfcPlanarForceMeasure PlanarForceX
	{
		get
		{
			return this.planarForceX;
		}
	}

	public IfcPlanarForceMeasure PlanarForceY
	{
		get
		{
			return this.planarForceY;
		}
	}

	public IfcPlanarForceMeasure PlanarForceZ
	{
		get
		{
			return this.planarForceZ;
		}
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		// With nesting raised, the base reads Name as a middle attribute followed by a comma, not
		// as the end of the record.
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		string attrib;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.planarForceX = new IfcPlanarForceMeasure(attrib);
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.planarForceY = new IfcPlanarForceMeasure(attrib);
		}
		// PlanarForceZ is the final attribute, so only an outermost read switches to the delimiter
		// that also consumes ')'.
		if (rs.reader.nesting == 0)
		{
			delimiter = RStepDelimiter.KommaParen;
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.planarForceZ = new IfcPlanarForceMeasure(attrib);
		}
	}

} // class IfcStructuralLoadPlanarForce
} // namespace DalneTra.Ifc2x3
