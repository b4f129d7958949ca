/*
 * Reads, prints and transfers a property's optional nominal value and unit, each a selection of an
 * entity reference or named type wrapped in IfcValue or IfcUnit. Transfer runs only when
 * ts.TransferProperty allows it, and nestingProperty decides whether this object opens and closes
 * its own property block.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	public class IfcPropertySingleValue : IfcSimpleProperty
	{
		IfcValue nominalValue;
		IfcUnit unit;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting += 1;
			base.DoDebug(ref ds);
			ds.nesting -= 1;

			DebugSelect(nominalValue, ref ds.firstAttrib);
			DebugSelect(unit, ref ds.firstAttrib);

			if (ds.nesting == 0) { Console.WriteLine(")"); }
		}

		public override string TypeString()
		{
			return "IFCPROPERTYSINGLEVALUE";
		}

		public IfcValue NominalValue
		{
			get { return nominalValue; }
		}

		public IfcUnit Unit
		{
			get { return unit; }
		}

		/*
		NominalValue : OPTIONAL IfcValue;
		Unit : OPTIONAL IfcUnit;
		*/

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting += 1;
			base.ReadStep(rs);
			rs.reader.nesting -= 1;

			RStepDelimiter delimiter = RStepDelimiter.Komma;

			// NominalValue is never the record's last attribute, so it always reads with Komma; an
			// absent value leaves the field null.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase selection))
			{
				nominalValue = new IfcValue(selection);
			}

			// Unit ends the record only when this class is the outermost type.
			if (rs.reader.nesting == 0) { delimiter = RStepDelimiter.KommaParen;}

			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out selection))
			{
				unit = new IfcUnit(selection);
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

			IfcBase.SelectTransferData(ts, nominalValue, "NominalValue");
			IfcBase.SelectTransferData(ts, unit, "Unit");

			if (ts.nestingProperty == 0) { ts.PropertyEnd(); }
		}

	}

}
