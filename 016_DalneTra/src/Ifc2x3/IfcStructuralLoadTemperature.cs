/*
 * Reads and prints a static load made of three optional temperature measures, DeltaT_Constant,
 * DeltaT_Y and DeltaT_Z, after the inherited Name. Base calls run with the nesting counter raised,
 * so only the outermost call ends the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
public class IfcStructuralLoadTemperature : IfcStructuralLoadStatic
{
	private IfcThermodynamicTemperatureMeasure deltaT_Constant;
	private IfcThermodynamicTemperatureMeasure deltaT_Y;
	private IfcThermodynamicTemperatureMeasure deltaT_Z;

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		
		IfcType.DebugType(this.deltaT_Constant, ref ds.firstAttrib);
		IfcType.DebugType(this.deltaT_Y, ref ds.firstAttrib);
		IfcType.DebugType(this.deltaT_Z, ref ds.firstAttrib);
		if (ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALLOADTEMPERATURE";
	}

	public IfcThermodynamicTemperatureMeasure DeltaT_Constant
	{
		get
		{
			return this.deltaT_Constant;
		}
	}

	public IfcThermodynamicTemperatureMeasure DeltaT_Y
	{
		get
		{
			return this.deltaT_Y;
		}
	}

	public IfcThermodynamicTemperatureMeasure DeltaT_Z
	{
		get
		{
			return this.deltaT_Z;
		}
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		// IfcStructuralLoadStatic does not raise nesting again, so it passes nesting 1 on to
		// IfcStructuralLoad, which then reads Name with a comma.
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		string attrib;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.deltaT_Constant = new IfcThermodynamicTemperatureMeasure(attrib);
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.deltaT_Y = new IfcThermodynamicTemperatureMeasure(attrib);
		}
		// DeltaT_Z is the final attribute, so only a top-level read switches to the delimiter that
		// takes the closing parenthesis.
		if (rs.reader.nesting == 0)
		{
			delimiter = RStepDelimiter.KommaParen;
		}
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.deltaT_Z = new IfcThermodynamicTemperatureMeasure(attrib);
		}
	}

} // class IfcStructuralLoadTemperature
} // namespace DalneTra.Ifc2x3
