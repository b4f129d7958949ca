/*
 * Adds an optional unit reference to the base quantity. Reading hands name and description to the
 * base with the nesting counter raised, then reads the unit as the final attribute. Like the base,
 * transfer is skipped at entity nesting 0; otherwise it writes the base data followed by the
 * resolved unit's own transfer.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcPhysicalSimpleQuantity : IfcPhysicalQuantity 
    {
		private IfcId unit;


		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(unit, ref ds.firstAttrib);

            if (ds.nesting==0)
            {
				System.Console.WriteLine(" ... ");
            }
		}

		public override string TypeString()
        {
			return "IFCPHYSICALSIMPLEQUANTITY";
		}

		public IfcId Unit { get { return unit; } }
		public IfcNamedUnit GetUnit()
        {
			if (unit != null)
				return ifcDB.GetEntity(unit.DbId) as IfcNamedUnit;
			else
				return null;
		}

		public override void ReadStep(IfcReadStruct rs)
        {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting==0)
				delim = RStepDelimiter.KommaParen;

			ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref unit);

		}

		public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting==0)
            {
                return;
            }

			base.TransferData(ts);
            // A unit id whose entity is not found in the database is skipped without output.
            if (unit != null)
            {
                Core.IfcEntity ue = ifcDB.GetEntity(unit.DbId);
                if (ue != null)
                {
                    ue.TransferData(ts);
                }
            }
		}
    }
}
