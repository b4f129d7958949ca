/*
 * Holds a property template: a template type enum, two measure-type labels, an enumeration id, two
 * unit selects, an expression label and an access-state enum. ReadStep reads them after the base
 * attributes in that fixed order, and DoDebug prints them in the same order. TransferData sends
 * them as a property definition, opened and closed only at the outermost level, rather than as an
 * entity. The enumeration is kept as an id and resolved on demand through the shared database.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcSimplePropertyTemplate : IfcPropertyTemplate
	{
		IfcSimplePropertyTemplateTypeEnum templateType;
		IfcLabel primaryMeasureType;
		IfcLabel secondaryMeasureType;
		/// <summary>
		/// Stored as an id rather than an object; GetEnumerators looks it up when needed.
		/// </summary>
		IfcId enumerators;
		IfcUnit primaryUnit;
		IfcUnit secondaryUnit;
		IfcLabel expression;
		IfcStateEnum accessState;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugEnum(templateType.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(primaryMeasureType, ref ds.firstAttrib);
			IfcType.DebugType(secondaryMeasureType, ref ds.firstAttrib);
			DebugIfcId(enumerators, ref ds.firstAttrib);
			DebugSelect(primaryUnit, ref ds.firstAttrib);
			DebugSelect(secondaryUnit, ref ds.firstAttrib);
			IfcType.DebugType(expression, ref ds.firstAttrib);
			DebugEnum(accessState.ToString("G"), ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCSIMPLEPROPERTYTEMPLATE";
		}

		public IfcSimplePropertyTemplateTypeEnum TemplateType
		{
			get { return templateType; }
		}

		public IfcLabel PrimaryMeasureType
		{
			get { return primaryMeasureType; }
		}

		public IfcLabel SecondaryMeasureType
		{
			get { return secondaryMeasureType; }
		}

		public IfcId Enumerators
		{
			get { return enumerators; }
		}

		public IfcPropertyEnumeration GetEnumerators()
		{
			// With no id stored, null is returned without a lookup. The 'as' cast also gives null
			// when the id resolves to something that is not an IfcPropertyEnumeration.
			if (enumerators != null) return ifcDB.GetEntity(enumerators.DbId) as IfcPropertyEnumeration;
			return null;
		}

		public IfcUnit PrimaryUnit
		{
			get { return primaryUnit; }
		}

		public IfcUnit SecondaryUnit
		{
			get { return secondaryUnit; }
		}

		public IfcLabel Expression
		{
			get { return expression; }
		}

		public IfcStateEnum AccessState
		{
			get { return accessState; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter deli = RStepDelimiter.Komma;

			// If no enum is read, templateType keeps its current value. If the text does not
			// parse, TryParse sets it to the enum's default, and the discarded result hides that
			// failure.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, deli, out string a))
			{
				_ = Enum.TryParse(a, out templateType);
			}

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, deli, out string b))
			{
				primaryMeasureType = new IfcLabel(b);
			}

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, deli, out string c))
			{
				secondaryMeasureType = new IfcLabel(c);
			}

			// The id is passed by ref so the reader can write it straight into the field.
			ReadNextIfcId(rs, RStepOccurrence.Optional, deli, ref enumerators);

			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, deli, out IfcBase d))
			{
				primaryUnit = new IfcUnit(d);
			}

			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, deli, out IfcBase e))
			{
				secondaryUnit = new IfcUnit(e);
			}

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, deli, out string f))
			{
				expression = new IfcLabel(f);
			}

			// Access state is the last attribute, so it alone takes KommaParen, and only when this
			// class is the outermost reader.
			if (rs.reader.nesting == 0) deli = RStepDelimiter.KommaParen;

			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, deli, out string g))
			{
				_ = Enum.TryParse(g, out accessState);
			}

		}

		public override void TransferData(IfcTransfer ts)
		{
			// Nothing is sent unless the transfer accepts property definitions. At the outermost
			// level, PropertyDefinitionBegin can also refuse this template, given its type string
			// and base Name value.
			if (!ts.TransferPropertyDefinition()) return;

			if (ts.nesting == 0 && !ts.PropertyDefinitionBegin(TypeString(), Name.Val)) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			// A NOTDEFINED value is skipped only when the transfer ignores unset enums. Otherwise
			// the enum is always sent by its name.
			if (!ts.IgnoreEnumsNotSet() || templateType != IfcSimplePropertyTemplateTypeEnum.NOTDEFINED)
				ts.AddEnum("TemplateType", templateType.ToString("G"));

			TypeTransferData(ts, primaryMeasureType, "PrimaryMeasureType");
			TypeTransferData(ts, secondaryMeasureType, "SecondaryMeasureType");

			SelectTransferData(ts, primaryUnit, "PrimaryUnit");
			SelectTransferData(ts, secondaryUnit, "SecondaryUnit");

			TypeTransferData(ts, expression, "Expression");

			if (!ts.IgnoreEnumsNotSet() || accessState != IfcStateEnum.NOTDEFINED)
				ts.AddEnum("AccessState", accessState.ToString("G"));

			// Only the outermost call closes the definition, and no attached data is transferred
			// here.
			if (ts.nesting == 0) ts.PropertyDefinitionEnd();
		}

	}
}
