/*
 * Reads and prints a static structural load with six optional per-length values: forces along X, Y
 * and Z, then moments about X, Y and Z. ReadStep and DoDebug both call the static-load base first
 * with the nesting counter raised. As a result the inherited Name precedes these six values, and
 * only the outermost call closes the record or the debug line.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
public class IfcStructuralLoadLinearForce : IfcStructuralLoadStatic
{
	/// <summary>
	/// A measure keeps its default value when its attribute is absent, because each field is
	/// assigned only after a successful read.
	/// </summary>
	private IfcLinearForceMeasure linearForceX;
	private IfcLinearForceMeasure linearForceY;
	private IfcLinearForceMeasure linearForceZ;
	private IfcLinearMomentMeasure linearMomentX;
	private IfcLinearMomentMeasure linearMomentY;
	private IfcLinearMomentMeasure linearMomentZ;

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		
		// The print order matches the STEP attribute order, so the debug output mirrors the
		// record.
		IfcType.DebugType(this.linearForceX, ref ds.firstAttrib);
		IfcType.DebugType(this.linearForceY, ref ds.firstAttrib);
		IfcType.DebugType(this.linearForceZ, ref ds.firstAttrib);
		IfcType.DebugType(this.linearMomentX, ref ds.firstAttrib);
		IfcType.DebugType(this.linearMomentY, ref ds.firstAttrib);
		IfcType.DebugType(this.linearMomentZ, ref ds.firstAttrib);
		if (ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALLOADLINEARFORCE";
	}

	public IfcLinearForceMeasure LinearForceX
	{
		get
		{
			return this.linearForceX;
		}
	}

	public IfcLinearForceMeasure LinearForceY
	{
		get
		{
			return this.linearForceY;
		}
	}

	public IfcLinearForceMeasure LinearForceZ
	{
		get
		{
			return this.linearForceZ;
		}
	}

	public IfcLinearMomentMeasure LinearMomentX
	{
		get
		{
			return this.linearMomentX;
		}
	}

	public IfcLinearMomentMeasure LinearMomentY
	{
		get
		{
			return this.linearMomentY;
		}
	}

	public IfcLinearMomentMeasure LinearMomentZ
	{
		get
		{
			return this.linearMomentZ;
		}
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		// The first five values use a plain comma: each read from LinearForceX to LinearMomentY
		// stops at the comma before the next value.
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		string attrib;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.linearForceX = new IfcLinearForceMeasure(attrib);
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.linearForceY = new IfcLinearForceMeasure(attrib);
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.linearForceZ = new IfcLinearForceMeasure(attrib);
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.linearMomentX = new IfcLinearMomentMeasure(attrib);
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.linearMomentY = new IfcLinearMomentMeasure(attrib);
		}
		// LinearMomentZ is last, so at nesting 0 its read must also take the closing parenthesis.
		// When a derived entity does the read, nesting is above 0 and the plain comma remains.
		if (rs.reader.nesting == 0)
		{
			delimiter = RStepDelimiter.KommaParen;
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.linearMomentZ = new IfcLinearMomentMeasure(attrib);
		}
	}

} // class IfcStructuralLoadLinearForce
} // namespace DalneTra.Ifc2x3
