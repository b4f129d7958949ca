/*
 * Holds reinforcement placement within a section: three length positions, a bar role enum, a
 * reference to an IfcSectionProperties record and a set of reinforcement bar property references.
 * ReadStep reads them by position without a base call, with the set last. DoDebug prints them
 * after the base output, wrapping the set in its own parentheses. GetSectionDefinition resolves
 * the section reference through ifcDB.
 */
namespace DalneTra.Ifc2x3
{
	using System;

	using DalneTra.Core;
	using DalneTra.Ifc2x3;
	using DalneTra.Ifc2x3.Enums;
	using DalneTra.Step;

	public class IfcSectionReinforcementProperties : IfcEntity
	{
		// LongitudinalStartPosition
		private IfcLengthMeasure longitudinalStartPosition;

		// LongitudinalEndPosition
		private IfcLengthMeasure longitudinalEndPosition;

		// TransversePosition
		private IfcLengthMeasure transversePosition;

		// ReinforcementRole
		private IfcReinforcingBarRoleEnum reinforcementRole;

		// SectionDefinition
		private IfcId sectionDefinition;

		// CrossSectionReinforcementDefinitions
		private SetOf_IfcReinforcementBarProperties_1_n crossSectionReinforcementDefinitions;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			IfcType.DebugType(this.longitudinalStartPosition, ref ds.firstAttrib);
			IfcType.DebugType(this.longitudinalEndPosition, ref ds.firstAttrib);
			IfcType.DebugType(this.transversePosition, ref ds.firstAttrib);
			DebugEnum(this.reinforcementRole.ToString("G"), ref ds.firstAttrib);
			DebugIfcId(this.sectionDefinition, ref ds.firstAttrib);

			// commaFirst is local to the set, so separators inside the set are tracked apart from
			// ds.firstAttrib, which counts the whole set as a single attribute.
			Boolean commaFirst = true;
			if (DebugListOpen(this.CrossSectionReinforcementDefinitions, ref ds.firstAttrib))
			{
				foreach (IfcId id in this.CrossSectionReinforcementDefinitions)
				{
					DebugIfcId(id, ref commaFirst);
				}
				// This closes only the set's own parenthesis; the record's closing one is written
				// at nesting 0 below.
				Console.Write(")");
			}

			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCSECTIONREINFORCEMENTPROPERTIES";
		}

		public IfcLengthMeasure LongitudinalStartPosition
		{
			get { return this.longitudinalStartPosition; }
		}

		public IfcLengthMeasure LongitudinalEndPosition
		{
			get { return this.longitudinalEndPosition; }
		}

		public IfcLengthMeasure TransversePosition
		{
			get { return this.transversePosition; }
		}

		public IfcReinforcingBarRoleEnum ReinforcementRole
		{
			get { return this.reinforcementRole; }
		}

		public IfcId SectionDefinition
		{
			get { return this.sectionDefinition; }
		}
		/// <summary>
		/// Get denotation holding the reference.
		/// </summary>
		/// <returns>IfcSectionProperties denotation object with defining type IfcSectionProperties, or null, if not existing</returns>
		public IfcSectionProperties GetSectionDefinition()
		{
			IfcSectionProperties t = null;
			if (sectionDefinition != null)
			{
				// The lookup and the as cast give null both for an id with no entity and for an
				// entity that is not an IfcSectionProperties.
				t = ifcDB.GetEntity(this.sectionDefinition.DbId) as IfcSectionProperties;
			}
			return t;
		}

		public SetOf_IfcReinforcementBarProperties_1_n CrossSectionReinforcementDefinitions
		{
			get { return this.crossSectionReinforcementDefinitions; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter ending = RStepDelimiter.Komma;
			String attrib;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, ending, out attrib))
            {
                this.longitudinalStartPosition = new IfcLengthMeasure(attrib);
            }

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, ending, out attrib))
            {
                this.longitudinalEndPosition = new IfcLengthMeasure(attrib);
            }

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ending, out attrib))
            {
                this.transversePosition = new IfcLengthMeasure(attrib);
            }

			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, ending, out attrib))
            {
                // Unknown role text leaves reinforcementRole at the enum's default value, since
                // the TryParse result is ignored.
                Enum.TryParse<IfcReinforcingBarRoleEnum>(attrib, out this.reinforcementRole);
            }

			ReadNextIfcId(rs, RStepOccurrence.Required, ending, ref this.sectionDefinition);

			// The set is the last attribute, so only its closing delimiter depends on whether this
			// is the outermost record.
			if (rs.reader.nesting == 0)
            {
                ending = RStepDelimiter.KommaParen;
            }

            // The set object is created only when a list opens; otherwise the field stays unset.
            // Each element is read with KommaParen, and the loop runs until ReadIfcId reports done
            // through its ref argument. Any read that returns false adds nothing.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, ending))
			{
				this.crossSectionReinforcementDefinitions = new SetOf_IfcReinforcementBarProperties_1_n();

				Boolean done = false;
				while (!done)
				{
					IfcId id;
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out id, ref done))
					{
						this.crossSectionReinforcementDefinitions.Add(id);
					}
				}
				// This consumes the delimiter after the whole set, which is KommaParen only at
				// nesting 0.
				rs.reader.ReadListEnd(ending);
			}
		}
	}

}
