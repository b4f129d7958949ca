/*
 * Extends the single-displacement load with one optional curvature value. That value is read and
 * printed after all six inherited displacement values.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
public class IfcStructuralLoadSingleDisplacementDistortion : IfcStructuralLoadSingleDisplacement
{
	private IfcCurvatureMeasure distortion;

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		
		// This value is printed last because the base has already written its six values without
		// closing the line.
		IfcType.DebugType(this.distortion, ref ds.firstAttrib);
		if (ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALLOADSINGLEDISPLACEMENTDISTORTION";
	}

	public IfcCurvatureMeasure Distortion
	{
		get
		{
			return this.distortion;
		}
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		// Distortion is the only attribute of its own, so its delimiter is chosen up front. At
		// nesting 0 the read also consumes the record's closing parenthesis.
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
		{
			delimiter = RStepDelimiter.KommaParen;
		}
		string attrib;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.distortion = new IfcCurvatureMeasure(attrib);
		}
	}

} // class IfcStructuralLoadSingleDisplacementDistortion
} // namespace DalneTra.Ifc2x3
