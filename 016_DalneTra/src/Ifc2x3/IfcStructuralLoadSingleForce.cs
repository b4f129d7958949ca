/*
 * Reads and prints a static load applied at a point: three optional forces along X, Y and Z and
 * three optional torques about them, after the inherited Name. It raises the nesting counter
 * around base calls. It is also the base of the warping load, so its final delimiter depends on
 * which type started the read.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
public class IfcStructuralLoadSingleForce : IfcStructuralLoadStatic
{
	private IfcForceMeasure forceX;
	private IfcForceMeasure forceY;
	private IfcForceMeasure forceZ;
	/// <summary>
	/// Moments here use the torque measure type, unlike the per-length moments of the linear-force
	/// load.
	/// </summary>
	private IfcTorqueMeasure momentX;
	private IfcTorqueMeasure momentY;
	private IfcTorqueMeasure momentZ;

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		
		IfcType.DebugType(this.forceX, ref ds.firstAttrib);
		IfcType.DebugType(this.forceY, ref ds.firstAttrib);
		IfcType.DebugType(this.forceZ, ref ds.firstAttrib);
		IfcType.DebugType(this.momentX, ref ds.firstAttrib);
		IfcType.DebugType(this.momentY, ref ds.firstAttrib);
		IfcType.DebugType(this.momentZ, ref ds.firstAttrib);
		if (ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALLOADSINGLEFORCE";
	}

	public IfcForceMeasure ForceX
	{
		get
		{
			return this.forceX;
		}
	}

	public IfcForceMeasure ForceY
	{
		get
		{
			return this.forceY;
		}
	}

	public IfcForceMeasure ForceZ
	{
		get
		{
			return this.forceZ;
		}
	}

	public IfcTorqueMeasure MomentX
	{
		get
		{
			return this.momentX;
		}
	}

	public IfcTorqueMeasure MomentY
	{
		get
		{
			return this.momentY;
		}
	}

	public IfcTorqueMeasure MomentZ
	{
		get
		{
			return this.momentZ;
		}
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		// The first five reads always use a comma delimiter, because at least one more attribute
		// follows each of them.
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		string attrib;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.forceX = new IfcForceMeasure(attrib);
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.forceY = new IfcForceMeasure(attrib);
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.forceZ = new IfcForceMeasure(attrib);
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.momentX = new IfcTorqueMeasure(attrib);
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.momentY = new IfcTorqueMeasure(attrib);
		}
		// MomentZ closes the record only when nesting is 0. When called from the warping subtype,
		// nesting is 1 and WarpingMoment still follows.
		if (rs.reader.nesting == 0)
		{
			delimiter = RStepDelimiter.KommaParen;
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.momentZ = new IfcTorqueMeasure(attrib);
		}
	}

} // class IfcStructuralLoadSingleForce
} // namespace DalneTra.Ifc2x3
