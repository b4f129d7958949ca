/*
 * Holds a structural load group's three required enums, an optional ratio coefficient and an
 * optional label, on top of the group attributes. ReadStep parses them after the base record, and
 * DoDebug prints them in the same order. TransferData passes them to an IfcTransfer sink. It opens
 * and closes the entity only at the outermost level, so base classes add their attributes into
 * that same entity.
 */
namespace DalneTra.Ifc4
{
	// ENTITY IfcStructuralLoadGroup   6721

	using System;
	using DalneTra.Core;
	using DalneTra.Ifc4.Enums;

	public class IfcStructuralLoadGroup : IfcGroup
	{
		private IfcLoadGroupTypeEnum predefinedType;
		private IfcActionTypeEnum actionType;
		private IfcActionSourceTypeEnum actionSource;
		private IfcRatioMeasure coefficient;
		private IfcLabel purpose;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			DebugEnum(actionType.ToString("G"), ref ds.firstAttrib);
			DebugEnum(actionSource.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(coefficient, ref ds.firstAttrib);
			IfcType.DebugType(purpose, ref ds.firstAttrib);

			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCSTRUCTURALLOADGROUP";
		}

		public IfcLoadGroupTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}

		public IfcActionTypeEnum ActionType
		{
			get { return actionType; }
		}

		public IfcActionSourceTypeEnum ActionSource
		{
			get { return actionSource; }
		}

		public IfcRatioMeasure Coefficient
		{
			get { return coefficient; }
		}

		public IfcLabel Purpose
		{
			get { return purpose; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			var del = Step.RStepDelimiter.Komma;

			if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, del, out string attrib))
			{
				// If the text does not parse, Enum.TryParse leaves the field at its default value.
				// TransferData may then treat that field as not set.
				Enum.TryParse(attrib, out predefinedType);
			}

			if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, del, out attrib))
			{
				Enum.TryParse(attrib, out actionType);
			}

			if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, del, out attrib))
			{
				Enum.TryParse(attrib, out actionSource);
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out attrib))
			{
				coefficient = new IfcRatioMeasure(attrib);
			}

			// Purpose is the record's last attribute only when this class is read directly, so
			// only this read may switch to KommaParen.
			if (rs.reader.nesting == 0)
			{
				del = Step.RStepDelimiter.KommaParen;
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out attrib))
			{
				purpose = new IfcLabel(attrib);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			// Only the outermost call opens the entity. If EntityBegin returns false, the whole
			// entity is dropped, base attributes included.
			if (ts.nesting == 0)
			{
				if (!ts.EntityBegin(TypeString()))
				{
					return; // filter condition
				}
			}

			// Raising nesting keeps base classes from opening or ending a second entity.
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			// When IgnoreEnumsNotSet is on, an enum still at its default value is omitted.
			// Otherwise the enum is written by its name.
			if ((!ts.IgnoreEnumsNotSet() || (predefinedType != default(IfcLoadGroupTypeEnum))))
			{
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			}

			if ((!ts.IgnoreEnumsNotSet() || (actionType != default(IfcActionTypeEnum))))
			{
				ts.AddEnum("ActionType", actionType.ToString("G"));
			}

			if ((!ts.IgnoreEnumsNotSet() || (actionSource != default(IfcActionSourceTypeEnum))))
			{
				ts.AddEnum("ActionSource", actionSource.ToString("G"));
			}

			IfcBase.TypeTransferData(ts, coefficient, "Coefficient");
			IfcBase.TypeTransferData(ts, purpose, "Purpose");

			// Attached data and EntityEnd come last, so they follow every attribute, base ones
			// included.
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
} // namespace
