/*
 * Holds the optional Name label of a structural load, reading it from a STEP record and printing
 * it for debugging. Derived load types reach this attribute first through their base calls.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
public class IfcStructuralLoad : IfcEntity
{
	private IfcLabel name;

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		IfcType.DebugType(this.name, ref ds.firstAttrib);
		if (ds.nesting == 0)
		{
			System.Console.WriteLine(" ... ");
		}
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALLOAD";
	}

	public IfcLabel Name
	{
		get
		{
			return this.name;
		}
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		// Name is the only attribute here, so an outermost read (nesting 0) must also consume the
		// record's closing parenthesis.
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
		{
			delimiter = RStepDelimiter.KommaParen;
		}
		string attrib;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
		{
			this.name = new IfcLabel(attrib);
		}
	}


} // class IfcStructuralLoad
} // namespace DalneTra.Ifc2x3
