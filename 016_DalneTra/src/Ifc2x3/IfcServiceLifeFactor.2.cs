/*
 * Holds a factor as a predefined-type enum and upper, most-used and lower measure values, each a
 * select built from an entity reference or a typed value. Unlike entity records, TransferData
 * sends it as a property definition. It does nothing unless the transfer accepts property
 * definitions. At the outermost level it opens a definition named by the type string and the
 * inherited Name.
 */
namespace DalneTra.Ifc2x3
{
	using System;

	using DalneTra.Core;
	using DalneTra.Ifc2x3;
	using DalneTra.Ifc2x3.Enums;
	using DalneTra.Step;

	public class IfcServiceLifeFactor : IfcPropertySetDefinition
	{
		// PredefinedType
		private IfcServiceLifeFactorTypeEnum predefinedType;

		// UpperValue
		private IfcMeasureValue upperValue;

		// MostUsedValue
		private IfcMeasureValue mostUsedValue;

		// LowerValue
		private IfcMeasureValue lowerValue;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugEnum(this.predefinedType.ToString("G"), ref ds.firstAttrib);
            DebugSelect(this.upperValue, ref ds.firstAttrib);
            DebugSelect(this.mostUsedValue, ref ds.firstAttrib);
            DebugSelect(this.lowerValue, ref ds.firstAttrib);

			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCSERVICELIFEFACTOR";
		}

		public IfcServiceLifeFactorTypeEnum PredefinedType
		{
			get { return this.predefinedType; }
		}

		public IfcMeasureValue UpperValue
		{
			get { return this.upperValue; }
		}

		public IfcMeasureValue MostUsedValue
		{
			get { return this.mostUsedValue; }
		}

		public IfcMeasureValue LowerValue
		{
			get { return this.lowerValue; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			RStepDelimiter ending = RStepDelimiter.Komma;
			base.ReadStep(rs);
			rs.reader.nesting--;

			String attrib;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, ending, out attrib))
            {
                Enum.TryParse<IfcServiceLifeFactorTypeEnum>(attrib, out this.predefinedType);
            }

			IfcBase b;
			// UpperValue and LowerValue are optional and MostUsedValue is required. When an
			// optional value is missing, its field is left unassigned.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, ending, out b))
            {
                this.upperValue = new IfcMeasureValue(b);
            }

			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, ending, out b))
            {
                this.mostUsedValue = new IfcMeasureValue(b);
            }

			// LowerValue is the last attribute and is read with KommaParen at nesting 0.
			if (rs.reader.nesting == 0)
            {
                ending = RStepDelimiter.KommaParen;
            }

            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, ending, out b))
            {
                this.lowerValue = new IfcMeasureValue(b);
            }
		}

		public override void TransferData(IfcTransfer ts)
		{
			// This check runs before the nesting check, so it also applies when a subclass calls
			// in with nesting above zero.
			if (!ts.TransferPropertyDefinition())
			{
				return;
			}

			// Name comes from the base class; its Val labels the definition that
			// PropertyDefinitionBegin opens. A false result ends the transfer here.
			if ((ts.nesting == 0) && (!ts.PropertyDefinitionBegin(this.TypeString(), this.Name.Val)))
			{
				return;
			}

			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// When IgnoreEnumsNotSet is true, None is omitted; any other value is added under
			// PredefinedType.
			if (!ts.IgnoreEnumsNotSet() || this.predefinedType != IfcServiceLifeFactorTypeEnum.None)
			{
				ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));
			}
			SelectTransferData(ts, this.upperValue, "UpperValue");
			SelectTransferData(ts, this.mostUsedValue, "MostUsedValue");
			SelectTransferData(ts, this.lowerValue, "LowerValue");

			// The outermost call closes with PropertyDefinitionEnd rather than EntityEnd, and no
			// attached data is transferred.
			if (ts.nesting == 0)
			{
				ts.PropertyDefinitionEnd();
			}
		}
	}

}
