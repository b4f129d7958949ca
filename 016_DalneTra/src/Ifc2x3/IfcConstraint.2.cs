/*
 * Holds a constraint's name, description, grade, source, creating actor, creation time and
 * user-defined grade, read in that order from a STEP record. ReadStep calls no base reader, so the
 * first attribute starts right at the record's opening, and only the user-defined grade may take
 * the closing delimiter. DoDebug prints the base part at raised nesting, then these attributes,
 * and at nesting zero ends with an ellipsis instead of a closing paren.
 */
using System;

using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
	public class IfcConstraint : IfcEntity
	{
		private IfcLabel name;
		private IfcText description;
		private IfcConstraintEnum constraintGrade;
		private IfcLabel constraintSource;
		private IfcActorSelect creatingActor;
		private IfcDateTimeSelect creationTime;
		private IfcLabel userDefinedGrade;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(name, ref ds.firstAttrib);
			IfcType.DebugType(description, ref ds.firstAttrib);
			DebugEnum(constraintGrade.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(constraintSource, ref ds.firstAttrib);
			DebugSelect(creatingActor, ref ds.firstAttrib);
			DebugSelect(creationTime, ref ds.firstAttrib);
			IfcType.DebugType(userDefinedGrade, ref ds.firstAttrib);

			if (ds.nesting == 0)
			{
				Console.WriteLine(" ... ");
			}
		}

		public override string TypeString()
		{
			return "IFCCONSTRAINT";
		}

		public IfcLabel Name
		{
			get { return name; }
		}

		public IfcText Description
		{
			get { return description; }
		}

		public IfcConstraintEnum ConstraintGrade
		{
			get { return constraintGrade; }
		}

		public IfcLabel ConstraintSource
		{
			get { return constraintSource; }
		}

		public IfcActorSelect CreatingActor
		{
			get { return creatingActor; }
		}

		public IfcDateTimeSelect CreationTime
		{
			get { return creationTime; }
		}

		public IfcLabel UserDefinedGrade
		{
			get { return userDefinedGrade; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// Name is read as required; each later attribute leaves its field unset whenever its
			// read returns false.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string attrib))
			{
				name = new IfcLabel(attrib);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
			{
				description = new IfcText(attrib);
			}
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out attrib))
			{
				// The return value of Enum.TryParse is ignored, and TryParse assigns the enum's
				// default on failure, so unmatched text leaves the grade at that default.
				Enum.TryParse(attrib, out constraintGrade);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
			{
				constraintSource = new IfcLabel(attrib);
			}
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out IfcBase ifcBase))
			{
				creatingActor = new IfcActorSelect(ifcBase);
			}
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out ifcBase))
			{
				creationTime = new IfcDateTimeSelect(ifcBase);
			}
			// Only the last attribute may end with the closing paren, and only when no subclass is
			// reading after this class.
			if (rs.reader.nesting == 0)
			{
				delimiter = RStepDelimiter.KommaParen;
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
			{
				userDefinedGrade = new IfcLabel(attrib);
			}
		}

	}
}
