/*
 * Holds a quantity's required mass measure under the name WeightValue, read from the attribute
 * text after the inherited attributes, then printed or transferred through the property path.
 * Transfer is skipped when ts.TransferProperty returns false.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
	public class IfcQuantityWeight : IfcPhysicalSimpleQuantity
	{
		IfcMassMeasure weightValue;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting += 1;
			base.DoDebug(ref ds);
			ds.nesting -= 1;

			IfcType.DebugType(weightValue, ref ds.firstAttrib);

			if (ds.nesting == 0) { Console.WriteLine(")"); }
		}

		public override string TypeString()
		{
			return "IFCQUANTITYWEIGHT";
		}

		public IfcMassMeasure WeightValue
		{
			get { return weightValue; }
		}

		/*
		WeightValue : IfcMassMeasure;
		*/

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting += 1;
			base.ReadStep(rs);
			rs.reader.nesting -= 1;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) { delimiter = RStepDelimiter.KommaParen; }

			// WeightValue is the record's last attribute, so at nesting zero it reads with
			// KommaParen; a failed read leaves weightValue null, and it is then passed to transfer
			// as null.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string s))
			{
				weightValue = new IfcMassMeasure(s);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.TransferProperty() == false) { return; }

			if (ts.nestingProperty == 0)
			{
				if (ts.PropertyBegin(TypeString(), Name.Val) == false) { return; }
			}

			ts.nestingProperty += 1;
			base.TransferData(ts);
			ts.nestingProperty -= 1;

			IfcBase.TypeTransferData(ts, weightValue, "WeightValue");

			if (ts.nestingProperty == 0) { ts.PropertyEnd(); }
		}

	}

}
