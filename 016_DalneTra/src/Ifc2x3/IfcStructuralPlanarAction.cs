/*
 * Extends a structural action with one required projected-or-true enum. The enum is read, printed
 * and exported after the inherited attributes.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
public class IfcStructuralPlanarAction : IfcStructuralAction
{
	private IfcProjectedOrTrueLengthEnum projectedOrTrue;

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		IfcEntity.DebugEnum(this.projectedOrTrue.ToString("G"), ref ds.firstAttrib);
		if (ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}

	public override string TypeString()
	{
		return "IFCSTRUCTURALPLANARACTION";
	}

	public IfcProjectedOrTrueLengthEnum ProjectedOrTrue
	{
		get
		{
			return this.projectedOrTrue;
		}
	}

	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		// The enum is this type's last attribute, so its delimiter is fixed before the read. A
		// call from a subtype arrives with nesting raised and keeps the comma.
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
		{
			delimiter = RStepDelimiter.KommaParen;
		}
		string attrib;
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out attrib))
		{
			System.Enum.TryParse(attrib, out this.projectedOrTrue);
		}
	}

	public override void TransferData(IfcTransfer ts)
	{
		// If EntityBegin refuses at top level, the export ends before any base data is written.
		if (ts.nesting == 0 && !ts.EntityBegin(this.TypeString())){ return; }
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		// The value is skipped only when IgnoreEnumsNotSet is true and it is 0; otherwise its "G"
		// name is added.
		if (!ts.IgnoreEnumsNotSet() || this.projectedOrTrue != 0){ ts.AddEnum("ProjectedOrTrue", this.projectedOrTrue.ToString("G")); }
		if (ts.nesting == 0)
		{
			this.TransferAttached(ts);
			ts.EntityEnd();
		}
	}

} // class IfcStructuralPlanarAction
} // namespace DalneTra.Ifc2x3
