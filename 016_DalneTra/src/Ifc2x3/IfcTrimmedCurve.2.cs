/*
 * Describes a trimmed curve: a basis curve referenced by id, two trim sets of trimming selects, a
 * sense-agreement boolean and a trimming preference enum. ReadStep reads them in that order after
 * the base attributes, DoDebug prints them in the same order, and GetBasisCurve resolves the id
 * through ifcDB.
 */
namespace DalneTra.Ifc2x3 {
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

	public class IfcTrimmedCurve : IfcBoundedCurve {
		private IfcId basisCurve;
		private SetOf_IfcTrimmingSelect_1_2 trim1;
		private SetOf_IfcTrimmingSelect_1_2 trim2;
		private IfcBoolean senseAgreement;
		private IfcTrimmingPreference masterRepresentation;

		public override  void DoDebug(ref DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(basisCurve, ref ds.firstAttrib);
			bool first = true;
			if (DebugListOpen(Trim1, ref ds.firstAttrib)) {
				foreach (IfcTrimmingSelect type in Trim1) DebugSelect(type, ref first);
				Console.Write(')');
			}
			// first is reset so the second set's items are separated on their own and start
			// without a leading separator.
			first = true;
			if (DebugListOpen(Trim2, ref ds.firstAttrib)) {
				foreach (IfcTrimmingSelect type in Trim2) DebugSelect(type, ref first);
				Console.Write(')');
			}
			IfcType.DebugType(senseAgreement, ref ds.firstAttrib);
			DebugEnum(masterRepresentation.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(')');
		}

		public override  string TypeString() { return "IFCTRIMMEDCURVE"; }

		public IfcId BasisCurve { get { return basisCurve; } }
		public SetOf_IfcTrimmingSelect_1_2 Trim1 { get { return trim1; } }
		public SetOf_IfcTrimmingSelect_1_2 Trim2 { get { return trim2; } }
		public IfcBoolean SenseAgreement { get { return senseAgreement; } }
		public IfcTrimmingPreference MasterRepresentation { get { return masterRepresentation; } }

		public IfcCurve GetBasisCurve() {
			// Returns null when no id was read or when the stored entity is not an IfcCurve.
			return basisCurve == null ? null : ifcDB.GetEntity(basisCurve.DbId) as IfcCurve;
		}


		public override  void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			// The delimiter stays a comma for the basis curve, both trim sets and the boolean.
			// Only the closing enum may end with the parenthesis, and only at nesting 0.
			RStepDelimiter delim = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref basisCurve);
			if(rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
				trim1 = new SetOf_IfcTrimmingSelect_1_2();
				IfcBase baseType;
				bool lastItem = false;
				while(!lastItem) if(ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out baseType, ref lastItem)) trim1.Add(new IfcTrimmingSelect(baseType));
				rs.reader.ReadListEnd(delim);
			}
			// trim2 is read with the same pattern into its own new set.
			if(rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
				trim2 = new SetOf_IfcTrimmingSelect_1_2();
				IfcBase baseType;
				bool lastItem = false;
				while(!lastItem) if(ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out baseType, ref lastItem)) trim2.Add(new IfcTrimmingSelect(baseType));
				rs.reader.ReadListEnd(delim);
			}
			string s;
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out s)) senseAgreement = new IfcBoolean(s);
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			// An unparsable enum leaves masterRepresentation at 0.
			if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out s)) Enum.TryParse<IfcTrimmingPreference>(s, out masterRepresentation);
		}
	}
}
