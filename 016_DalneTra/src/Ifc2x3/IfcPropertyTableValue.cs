/*
 * Reads a table property as two required lists of values, an optional text expression and two
 * optional units, then prints or transfers them in that order after the inherited attributes. Each
 * list element is an entity reference or named type wrapped in IfcValue. Transfer is gated by
 * ts.TransferProperty and, when nestingProperty is zero, wrapped in PropertyBegin and PropertyEnd
 * under the property's Name.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	public class IfcPropertyTableValue : IfcSimpleProperty
	{
		ListOf_IfcValue_1_n definingValues;
		ListOf_IfcValue_1_n definedValues;
		IfcText expression;
		IfcUnit definingUnit;
		IfcUnit definedUnit;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting += 1;
			base.DoDebug(ref ds);
			ds.nesting -= 1;

			// first is reset before each list, so the second list's element separators start fresh
			// and do not depend on the first list.
			bool first = true;
			if (IfcEntity.DebugListOpen(DefiningValues, ref ds.firstAttrib))
			{
				foreach (var en in DefiningValues)
				{
					DebugSelect(en, ref first);
				}
				Console.Write(")");
			}
			first = true;
			if (IfcEntity.DebugListOpen(DefinedValues, ref ds.firstAttrib))
			{
				foreach (var en in DefinedValues)
				{
					DebugSelect(en, ref first);
				}
				Console.Write(")");
			}

			IfcType.DebugType(expression, ref ds.firstAttrib);
			DebugSelect(definingUnit, ref ds.firstAttrib);
			DebugSelect(definedUnit, ref ds.firstAttrib);

			if (ds.nesting == 0) { Console.WriteLine(")"); }
		}

		public override string TypeString()
		{
			return "IFCPROPERTYTABLEVALUE";
		}

		public ListOf_IfcValue_1_n DefiningValues
		{
			get { return definingValues; }
		}

		public ListOf_IfcValue_1_n DefinedValues
		{
			get { return definedValues; }
		}

		public IfcText Expression
		{
			get { return expression; }
		}

		public IfcUnit DefiningUnit
		{
			get { return definingUnit; }
		}

		public IfcUnit DefinedUnit
		{
			get { return definedUnit; }
		}

		/*
		DefiningValues : LIST [1:?] OF IfcValue;
		DefinedValues : LIST [1:?] OF IfcValue;
		Expression : OPTIONAL IfcText;
		DefiningUnit : OPTIONAL IfcUnit;
		DefinedUnit : OPTIONAL IfcUnit;
		*/
	
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting += 1;
			base.ReadStep(rs);
			rs.reader.nesting -= 1;

			RStepDelimiter delimiter = RStepDelimiter.Komma;

			// Both lists are followed by more attributes, so they use Komma whatever the nesting.
			// Inside a list, elements are read with KommaParen until the reader sets end, and only
			// elements that produce a selection are added. If the list does not begin,
			// definingValues stays null.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter) == true)
			{
				definingValues = new ListOf_IfcValue_1_n();
				bool end = false;
				while (!end)
				{
					if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase selection, ref end))
					{
						definingValues.Add(new IfcValue(selection));
					}
				}

				rs.reader.ReadListEnd(delimiter);
			}

			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter) == true)
			{
				definedValues = new ListOf_IfcValue_1_n();
				bool end = false;
				while (!end)
				{
					if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase selection, ref end))
					{
						definedValues.Add(new IfcValue(selection));
					}
				}

				rs.reader.ReadListEnd(delimiter);
			}

			// Expression is kept as raw text; an omitted value leaves it null.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string s))
			{
				expression = new IfcText(s);
			}

			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase definingUnitValue))
			{
				definingUnit = new IfcUnit(definingUnitValue);
			}
			// Only DefinedUnit can end the record, and only when this class is the outermost type.
			if (rs.reader.nesting == 0) { delimiter = RStepDelimiter.KommaParen; }

			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase definedUnitValue))
			{
				definedUnit = new IfcUnit(definedUnitValue);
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

			// Each list element goes out as a separate entry under the same attribute name, in
			// list order; a list that was never read stays null and is skipped.
			if (definingValues != null)
			{
				foreach (var en in DefiningValues)
				{
					IfcBase.SelectTransferData(ts, en, "DefiningValues");
				}
			}

			if (definedValues != null)
			{
				foreach (var en in DefinedValues)
				{
					IfcBase.SelectTransferData(ts, en, "DefinedValues");
				}
			}

			IfcBase.TypeTransferData(ts, expression, "Expression");
			IfcBase.SelectTransferData(ts, definingUnit, "DefiningUnit");
			IfcBase.SelectTransferData(ts, definedUnit, "DefinedUnit");

			if (ts.nestingProperty == 0) { ts.PropertyEnd(); }
		}

	}

}
