/*
 * Reads and prints a static load that describes a prescribed displacement: three optional
 * translations along X, Y and Z and three optional rotations about them. This class is also a base
 * type. Its ReadStep and DoDebug must therefore work both as the outermost call and when a subtype
 * calls them with nesting already raised. The nesting test decides which of the two roles applies.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
public class IfcStructuralLoadSingleDisplacement : IfcStructuralLoadStatic
{
	/// <summary>
	/// Translations are length measures and rotations are plane-angle measures, each built from the
	/// raw attribute text.
	/// </summary>
	private IfcLengthMeasure displacementX;
	private IfcLengthMeasure displacementY;
	private IfcLengthMeasure displacementZ;
	private IfcPlaneAngleMeasure rotationalDisplacementRX;
	private IfcPlaneAngleMeasure rotationalDisplacementRY;
	private IfcPlaneAngleMeasure rotationalDisplacementRZ;

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		
		IfcType.DebugType(this.displacementX, ref ds.firstAttrib);
		IfcType.DebugType(this.displacementY, ref ds.firstAttrib);
		IfcType.DebugType(this.displacementZ, ref ds.firstAttrib);
		IfcType.DebugType(this.rotationalDisplacementRX, ref ds.firstAttrib);
		IfcType.DebugType(this.rotationalDisplacementRY, ref ds.firstAttrib);
		IfcType.DebugType(this.rotationalDisplacementRZ, ref ds.firstAttrib);
		// When a subtype prints, nesting here is above 0, so the closing ')' is left for the
		// subtype to write after its own attributes.
		if (ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALLOADSINGLEDISPLACEMENT";
	}

	public IfcLengthMeasure DisplacementX
	{
		get
		{
			return this.displacementX;
		}
	}

	public IfcLengthMeasure DisplacementY
	{
		get
		{
			return this.displacementY;
		}
	}

	public IfcLengthMeasure DisplacementZ
	{
		get
		{
			return this.displacementZ;
		}
	}

	public IfcPlaneAngleMeasure RotationalDisplacementRX
	{
		get
		{
			return this.rotationalDisplacementRX;
		}
	}

	public IfcPlaneAngleMeasure RotationalDisplacementRY
	{
		get
		{
			return this.rotationalDisplacementRY;
		}
	}

	public IfcPlaneAngleMeasure RotationalDisplacementRZ
	{
		get
		{
			return this.rotationalDisplacementRZ;
		}
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		string attrib;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.displacementX = new IfcLengthMeasure(attrib);
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.displacementY = new IfcLengthMeasure(attrib);
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.displacementZ = new IfcLengthMeasure(attrib);
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.rotationalDisplacementRX = new IfcPlaneAngleMeasure(attrib);
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.rotationalDisplacementRY = new IfcPlaneAngleMeasure(attrib);
		}
		// Example: when read directly, nesting is 0 and RZ takes the closing parenthesis. When
		// read through the distortion subtype, nesting is 1, RZ ends at a comma, and the subtype's
		// Distortion follows.
		if (rs.reader.nesting == 0)
		{
			delimiter = RStepDelimiter.KommaParen;
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.rotationalDisplacementRZ = new IfcPlaneAngleMeasure(attrib);
		}
	}

} // class IfcStructuralLoadSingleDisplacement
} // namespace DalneTra.Ifc2x3
