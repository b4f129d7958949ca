/*
 * Describes a swept shape as a spine curve reference plus two lists of references, one for
 * cross-section profiles and one for their placements. ReadStep reads the base attributes first
 * with nesting raised, then the curve and both lists. DoDebug prints each list inside its own
 * parentheses, and GetSpineCurve resolves the curve id to an IfcCompositeCurve through ifcDB.
 */
namespace DalneTra.Ifc2x3
{
	using System;

	using DalneTra.Core;
	using DalneTra.Ifc2x3;
	using DalneTra.Ifc2x3.Enums;
	using DalneTra.Step;

	public class IfcSectionedSpine : IfcGeometricRepresentationItem
	{
		// SpineCurve
		private IfcId spineCurve;

		// CrossSections
		private ListOf_IfcProfileDef_2_n crossSections;

		// CrossSectionPositions
		private ListOf_IfcAxis2Placement3D_2_n crossSectionPositions;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			DebugIfcId(this.spineCurve, ref ds.firstAttrib);

			Boolean commaFirst = true;
			if (DebugListOpen(this.CrossSections, ref ds.firstAttrib))
			{
				foreach (IfcId id in this.CrossSections)
				{
					DebugIfcId(id, ref commaFirst);
				}
				Console.Write(")");
			}

			// The flag is reset so that the second list's first element is printed without a
			// leading separator, just as the first list's was.
			commaFirst = true;
			if (DebugListOpen(this.CrossSectionPositions, ref ds.firstAttrib))
			{
				foreach (IfcId id in this.CrossSectionPositions)
				{
					DebugIfcId(id, ref commaFirst);
				}
				Console.Write(")");
			}

			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCSECTIONEDSPINE";
		}

		public IfcId SpineCurve
		{
			get { return this.spineCurve; }
		}
		/// <summary>
		/// Get denotation holding the reference.
		/// </summary>
		/// <returns>IfcCompositeCurve denotation object with defining type IfcCompositeCurve, or null, if not existing</returns>
		public IfcCompositeCurve GetSpineCurve()
		{
			IfcCompositeCurve t = null;
			if (spineCurve != null)
			{
				// This gives null if the id has no entity in ifcDB or the entity is not an
				// IfcCompositeCurve.
				t = ifcDB.GetEntity(this.spineCurve.DbId) as IfcCompositeCurve;
			}
			return t;
		}

		public ListOf_IfcProfileDef_2_n CrossSections
		{
			get { return this.crossSections; }
		}

		public ListOf_IfcAxis2Placement3D_2_n CrossSectionPositions
		{
			get { return this.crossSectionPositions; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			RStepDelimiter ending = RStepDelimiter.Komma;
			base.ReadStep(rs);
			rs.reader.nesting--;

			ReadNextIfcId(rs, RStepOccurrence.Required, ending, ref this.spineCurve);

			// The profile list is not the last attribute, so it is closed with the plain comma
			// delimiter whatever the nesting.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, ending))
			{
				this.crossSections = new ListOf_IfcProfileDef_2_n();

				Boolean done = false;
				while (!done)
				{
					IfcId id;
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out id, ref done))
					{
						this.crossSections.Add(id);
					}
				}
				rs.reader.ReadListEnd(ending);
			}

			// The placement list comes last; at nesting 0 its end is read with KommaParen so the
			// record can close there.
			if (rs.reader.nesting == 0)
            {
                ending = RStepDelimiter.KommaParen;
            }

            if (rs.reader.ReadListBegin(RStepOccurrence.Required, ending))
			{
				this.crossSectionPositions = new ListOf_IfcAxis2Placement3D_2_n();

				// Elements are added until ReadIfcId sets done, and the list object exists only if
				// ReadListBegin found a list.
				Boolean done = false;
				while (!done)
				{
					IfcId id;
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out id, ref done))
					{
						this.crossSectionPositions.Add(id);
					}
				}
				rs.reader.ReadListEnd(ending);
			}
		}
	}

}
