/*
 * Holds a trimmed curve: a reference to a basis curve, two trimming sets, a sense flag and an enum
 * preference. ReadStep fills these fields in attribute order after the inherited attributes, and
 * DoDebug prints them back to the console in the same order. GetBasisCurve turns the stored
 * reference into the entity from the database. Nesting counters on the reader and the debug struct
 * let only the outermost class close the record.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcTrimmedCurve : IfcBoundedCurve
	{
		private IfcId basisCurve;
		private SetOf_IfcTrimmingSelect_1_2 trim1;
		private SetOf_IfcTrimmingSelect_1_2 trim2;
		private IfcBoolean senseAgreement;
		private IfcTrimmingPreference masterRepresentation;

		#region Debug

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(basisCurve, ref ds.firstAttrib);
			bool firstTrim = true;
			// The item separator flag is reset before each list, so the first item of Trim2 is
			// printed without a leading separator.
			if (DebugListOpen(Trim1, ref ds.firstAttrib))
			{
				foreach (IfcTrimmingSelect trim in Trim1)
					DebugSelect(trim, ref firstTrim);
				Console.Write(")");
			}
			firstTrim = true;
			if (DebugListOpen(Trim2, ref ds.firstAttrib))
			{
				foreach (IfcTrimmingSelect trim in Trim2)
					DebugSelect(trim, ref firstTrim);
				Console.Write(")");
			}
			DebugType(senseAgreement, ref ds.firstAttrib);
			DebugEnum(masterRepresentation.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}
		#endregion

		public override string TypeString() { return "IFCTRIMMEDCURVE"; }

		public IfcId BasisCurve { get { return basisCurve; } }

		/// <summary>
		/// Looks the entity up by DbId and casts with as, so the result is null for an unset
		/// reference and also for an entity that is not an IfcCurve.
		/// </summary>
		public IfcCurve GetBasisCurve() { return basisCurve == null ? null : ifcDB.GetEntity(basisCurve.DbId) as IfcCurve; }

		public SetOf_IfcTrimmingSelect_1_2 Trim1 { get { return trim1; } }

		public SetOf_IfcTrimmingSelect_1_2 Trim2 { get { return trim2; } }

		public IfcBoolean SenseAgreement { get { return senseAgreement; } }

		public IfcTrimmingPreference MasterRepresentation { get { return masterRepresentation; } }

		#region ReadStep

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, del, ref basisCurve);
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, del))
			{
				trim1 = new SetOf_IfcTrimmingSelect_1_2();
				bool last = false;
				while (!last)
				{
					// Each trimming item is either a reference or a named typed value; items are
					// added until the helper sets last, and an item it does not return is skipped.
					if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase selection, ref last))
						trim1.Add(new IfcTrimmingSelect(selection));
				}
				rs.reader.ReadListEnd(del);
			}
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, del))
			{
				trim2 = new SetOf_IfcTrimmingSelect_1_2();
				bool last = false;
				while (!last)
				{
					if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase selection, ref last))
						trim2.Add(new IfcTrimmingSelect(selection));
				}
				rs.reader.ReadListEnd(del);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out string val))
				senseAgreement = new IfcBoolean(val);
			// Only the outermost class switches its final attribute to KommaParen; a subclass
			// calling through base raises nesting, so Komma stays because more attributes follow.
			if (rs.reader.nesting == 0)
				del = RStepDelimiter.KommaParen;
			// Enum.TryParse leaves the enum's default value when the text matches no member.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out val))
				Enum.TryParse(val, out masterRepresentation);
		}
		#endregion
	}
}
