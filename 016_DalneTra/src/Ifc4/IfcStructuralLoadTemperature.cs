/*
 * Holds a temperature load as three optional thermodynamic temperature measures: DeltaTConstant,
 * DeltaTY and DeltaTZ. ReadStep reads them after the base attributes, and DoDebug prints them in
 * that same order. DeltaTZ, the last of them, switches to KommaParen only when this class is the
 * outermost reader.
 */
namespace DalneTra.Ifc4
{
	using System;
	using DalneTra.Core;

	// ENTITY IfcStructuralLoadTemperature   6744

	public class IfcStructuralLoadTemperature : IfcStructuralLoadStatic
	{
		private IfcThermodynamicTemperatureMeasure deltaTConstant;
		private IfcThermodynamicTemperatureMeasure deltaTY;
		private IfcThermodynamicTemperatureMeasure deltaTZ;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			IfcType.DebugType(deltaTConstant, ref ds.firstAttrib);
			IfcType.DebugType(deltaTY, ref ds.firstAttrib);
			IfcType.DebugType(deltaTZ, ref ds.firstAttrib);

			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCSTRUCTURALLOADTEMPERATURE";
		}

		public IfcThermodynamicTemperatureMeasure DeltaTConstant
		{
			get { return deltaTConstant; }
		}

		public IfcThermodynamicTemperatureMeasure DeltaTY
		{
			get { return deltaTY; }
		}

		public IfcThermodynamicTemperatureMeasure DeltaTZ
		{
			get { return deltaTZ; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			var del = Step.RStepDelimiter.Komma;

			// Each read is optional. A false result leaves the field unchanged and moves on to the
			// next attribute.
			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out string attrib))
			{
				deltaTConstant = new IfcThermodynamicTemperatureMeasure(attrib);
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out attrib))
			{
				deltaTY = new IfcThermodynamicTemperatureMeasure(attrib);
			}

			if (rs.reader.nesting == 0)
			{
				del = Step.RStepDelimiter.KommaParen;
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out attrib))
			{
				deltaTZ = new IfcThermodynamicTemperatureMeasure(attrib);
			}
		}
	}
} // namespace
