/*
 * Extends the revolved solid with a required reference to the profile at the end of the sweep.
 * This reference is read after the axis and angle that the base consumes.
 */
using System;
using static DalneTra.Core.IfcEntity;
using DalneTra.Step;
using DalneTra.Core;
namespace DalneTra.Ifc4
{
	public class IfcRevolvedAreaSolidTapered : IfcRevolvedAreaSolid
	{
		private IfcId endSweptArea;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;
			DebugIfcId(endSweptArea, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");

        }

		public override string TypeString()
		{
			return "IFCREVOLVEDAREASOLIDTAPERED";
		}
		public IfcId EndSweptArea { get { return endSweptArea; } }
		public IfcProfileDef GetEndSweptArea()
		{
			if (endSweptArea != null)
				return ifcDB.GetEntity(endSweptArea.DbId) as IfcProfileDef;
			return null;
		}
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// The end profile is the only attribute added here, so the delimiter is switched
			// before any read. The base read its angle with a comma because nesting was raised.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref endSweptArea);
		}
	}
}
