/*
 * Reads, prints and resolves a record made of a section type enum and two profile references: a
 * required start profile and an optional end profile. ReadStep parses the attributes straight from
 * the reader without a base call, DoDebug prints them after the base output, and the two Get
 * methods turn the stored ids into IfcProfileDef objects through ifcDB.
 */
namespace DalneTra.Ifc2x3
{
	using System;

	using DalneTra.Core;
	using DalneTra.Ifc2x3;
	using DalneTra.Ifc2x3.Enums;
	using DalneTra.Step;

	public class IfcSectionProperties : IfcEntity
	{
		// SectionType
		private IfcSectionTypeEnum sectionType;

		// StartProfile
		private IfcId startProfile;

		// EndProfile
		private IfcId endProfile;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugEnum(this.sectionType.ToString("G"), ref ds.firstAttrib);
			DebugIfcId(this.startProfile, ref ds.firstAttrib);
			DebugIfcId(this.endProfile, ref ds.firstAttrib);

			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCSECTIONPROPERTIES";
		}

		public IfcSectionTypeEnum SectionType
		{
			get { return this.sectionType; }
		}

		public IfcId StartProfile
		{
			get { return this.startProfile; }
		}

		/// <summary>
		/// Get denotation holding the reference.
		/// </summary>
		/// <returns>IfcProfileDef denotation object with defining type IfcProfileDef, or null, if not existing</returns>
		public IfcProfileDef GetStartProfile()
		{
			IfcProfileDef t = null;
			if (startProfile != null)
			{
				// The id is looked up in ifcDB and cast with as. An entity that is missing or of
				// another type therefore gives null, the same result as an absent id.
				t = ifcDB.GetEntity(this.startProfile.DbId) as IfcProfileDef;
			}
			return t;
		}

		public IfcId EndProfile
		{
			get { return this.endProfile; }
		}

		/// <summary>
		/// Get denotation holding the reference.
		/// </summary>
		/// <returns>IfcProfileDef denotation object with defining type IfcProfileDef, or null, if not existing</returns>
		public IfcProfileDef GetEndProfile()
		{
			IfcProfileDef t = null;
			if (endProfile != null)
			{
				// Same lookup as GetStartProfile; an absent optional EndProfile simply yields
				// null.
				t = ifcDB.GetEntity(this.endProfile.DbId) as IfcProfileDef;
			}
			return t;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter ending = RStepDelimiter.Komma;
			String attrib;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, ending, out attrib))
            {
                // The result of TryParse is not checked. Unknown enum text leaves sectionType at
                // the enum's default value, because TryParse writes default on failure.
                Enum.TryParse<IfcSectionTypeEnum>(attrib, out this.sectionType);
            }

			ReadNextIfcId(rs, RStepOccurrence.Required, ending, ref this.startProfile);

			// EndProfile is the last attribute, so at nesting 0 it is read with KommaParen, which
			// lets it end at the closing parenthesis.
			if (rs.reader.nesting == 0)
            {
                ending = RStepDelimiter.KommaParen;
            }

            ReadNextIfcId(rs, RStepOccurrence.Optional, ending, ref this.endProfile);
		}
	}

}
