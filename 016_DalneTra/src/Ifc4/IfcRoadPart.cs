/*
 * Reads, prints and transfers a road part: first the inherited facility-part attributes, then an
 * optional predefined type enumeration, which is also its last STEP attribute.
 */
using System;
using static DalneTra.Core.IfcEntity;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4
{
	public class IfcRoadPart : IfcFacilityPart
	{
		private IfcRoadPartTypeEnum predefinedType;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString(), ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");

        }

        public override string TypeString()
		{
			return "IFCROADPART";
		}
		public IfcRoadPartTypeEnum PredefinedType { get { return predefinedType; } }
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string value))
				Enum.TryParse<Enums.IfcRoadPartTypeEnum>(value, out predefinedType);
		}
		public override void TransferData(IfcTransfer ts)
		{
			// At top level the entity is begun first. If EntityBegin declines, nothing of this
			// entity is transferred.
			if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
				return;
			ts.nesting++;
			base.TransferData (ts);
			ts.nesting--;
			// When IgnoreEnumsNotSet is on, a value of 0 (absent or unparseable in the STEP text)
			// is skipped. Otherwise the enum name is always added.
			if ((!ts.IgnoreEnumsNotSet()) || (predefinedType != 0))
				ts.AddEnum("PredefinedType", predefinedType.ToString());
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
}
