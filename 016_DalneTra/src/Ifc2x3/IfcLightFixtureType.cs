/*
 * Extends IfcFlowTerminalType with one enumerated predefined type. That value is read as the last
 * attribute, printed after the base attributes and passed to the transfer target under the name
 * PredefinedType.
 */
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcLightFixtureType : IfcFlowTerminalType
	{
		private DalneTra.Ifc2x3.Enums.IfcLightFixtureTypeEnum predefinedType;
		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			// Increase nesting
			ds.nesting++;
			base.DoDebug(ref ds);
			// Decrease nesting
			ds.nesting--;

			DebugEnum( predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) { Console.WriteLine( ")");}
		}

		public override string TypeString()
		{
			return "IFCLIGHTFIXTURETYPE";
		}

		// IfcLightFixtureTypeEnum
		public DalneTra.Ifc2x3.Enums.IfcLightFixtureTypeEnum PredefinedType
		{
			get { return predefinedType; }
		}

		public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
		{
			// Raising nesting makes the base read its last attribute with Komma, since the enum
			// still follows.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			DalneTra.Step.RStepDelimiter delimiter = DalneTra.Step.RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) { delimiter = DalneTra.Step.RStepDelimiter.KommaParen;}
			if (rs.reader.ReadNextEnum(DalneTra.Step.RStepOccurrence.Required, delimiter, out string attrib))
			{
				// This Enum.TryParse overload is case-sensitive; on failure it sets the field to
				// the enum's default value.
				Enum.TryParse(attrib, out predefinedType);
			}
		}

		public override void TransferData(DalneTra.Core.IfcTransfer ts)
		{
			// Only the outermost call opens the entity, and if EntityBegin returns false nothing
			// is transferred.
			if ((ts.nesting == 0) && ( !ts.EntityBegin(TypeString())) )
			{
				return;
			}

			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			// The enum is left out only when the target ignores unset enums and the value is
			// not_set.
			if ( !ts.IgnoreEnumsNotSet() || (predefinedType != DalneTra.Ifc2x3.Enums.IfcLightFixtureTypeEnum.not_set))
			{
				ts.AddEnum( "PredefinedType", predefinedType.ToString("G"));
			}
			if (ts.nesting == 0)
			{
				TransferAttached( ts);
				ts.EntityEnd();
			}
		}
	}
}
