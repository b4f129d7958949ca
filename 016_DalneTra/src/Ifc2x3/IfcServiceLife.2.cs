/*
 * Carries a service life type enum and a required duration on top of the inherited attributes.
 * Reading, printing and transfer follow the shared pattern: base data first under raised nesting,
 * then these two attributes, and the outermost call finishes the record.
 */
namespace DalneTra.Ifc2x3
{
	using System;

	using DalneTra.Core;
	using DalneTra.Ifc2x3;
	using DalneTra.Ifc2x3.Enums;
	using DalneTra.Step;

	public class IfcServiceLife : IfcControl
	{
		// ServiceLifeType
		private IfcServiceLifeTypeEnum serviceLifeType;

		// ServiceLifeDuration
		private IfcTimeMeasure serviceLifeDuration;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugEnum(this.serviceLifeType.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(this.serviceLifeDuration, ref ds.firstAttrib);

			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCSERVICELIFE";
		}

		public IfcServiceLifeTypeEnum ServiceLifeType
		{
			get { return this.serviceLifeType; }
		}

		public IfcTimeMeasure ServiceLifeDuration
		{
			get { return this.serviceLifeDuration; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			RStepDelimiter ending = RStepDelimiter.Komma;
			base.ReadStep(rs);
			rs.reader.nesting--;

			String attrib;
			// The enum is not the last attribute, so it always uses Komma. A failed parse leaves
			// the enum's default value.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, ending, out attrib))
            {
                Enum.TryParse<IfcServiceLifeTypeEnum>(attrib, out this.serviceLifeType);
            }

			// The duration is the last attribute, so the delimiter switches to KommaParen only for
			// the outermost record.
			if (rs.reader.nesting == 0)
            {
                ending = RStepDelimiter.KommaParen;
            }

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, ending, out attrib))
            {
                this.serviceLifeDuration = new IfcTimeMeasure(attrib);
            }
		}

		public override void TransferData(IfcTransfer ts)
		{
			if ((ts.nesting == 0) && (!ts.EntityBegin(this.TypeString())))
			{
				return;
			}

			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// With IgnoreEnumsNotSet true, NotDefined is skipped. Otherwise the enum name is
			// always added.
			if (!ts.IgnoreEnumsNotSet() || this.serviceLifeType != IfcServiceLifeTypeEnum.NotDefined)
			{
				ts.AddEnum("ServiceLifeType", this.serviceLifeType.ToString("G"));
			}
			// The duration is sent after the enum, following the read order.
			TypeTransferData(ts, this.serviceLifeDuration, "ServiceLifeDuration");

			// Attached data and EntityEnd come only from the outermost call, after every attribute
			// of the actual type.
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}

}
