/*
 * Holds reinforcement values for a structural surface: two optional lists of length measures and
 * an optional shear ratio, read after the inherited IfcStructuralLoadOrResult attributes. ReadStep
 * and DoDebug both raise the nesting counter around the base call so that only the outermost class
 * ends the record. Each list is parsed element by element into a ListOf_IfcLengthMeasure_2_3.
 */
using System;
using DalneTra.Core;
using DalneTra.Root;
using DalneTra.Step;

//ENTITY         URSE   Card
//IfcStructuralLoadOrResult 	x 	...  ( supertype onward: SUBTYPE OF (IfcStructuralLoadOrResult); )
// +- IfcSurfaceReinforcementArea 	x 	...  ( own attr: SurfaceReinforcement1 (PLIST_IfcLengthMeasure_2_3),     SurfaceReinforcement2 (PLIST_IfcLengthMeasure_2_3),     ShearReinforcement (IfcRatioMeasure))



namespace DalneTra.Ifc4  {
	public class IfcSurfaceReinforcementArea: IfcStructuralLoadOrResult {

		private ListOf_IfcLengthMeasure_2_3 surfaceReinforcement1;
		private ListOf_IfcLengthMeasure_2_3 surfaceReinforcement2;
		private IfcRatioMeasure shearReinforcement;
		public override void DoDebug(ref IfcEntity.DebugStruct ds) 
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// Each list gets its own first flag, so element separators restart inside the list.
			// ds.firstAttrib tracks the separators between attributes.
			bool first = true;
			if (DebugListOpen(SurfaceReinforcement1, ref ds.firstAttrib)) {
				foreach (var attrib in SurfaceReinforcement1) {
					IfcType.DebugType(attrib, ref first);
				}
				Console.Write(")");
			}
			first = true;
			if (DebugListOpen(SurfaceReinforcement2, ref ds.firstAttrib)) {
				foreach (var attrib in SurfaceReinforcement2) {
					IfcType.DebugType(attrib, ref first);
				}
				Console.Write(")");
			}
			IfcType.DebugType(shearReinforcement, ref ds.firstAttrib);

			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCSURFACEREINFORCEMENTAREA";
		}

		public ListOf_IfcLengthMeasure_2_3 SurfaceReinforcement1 { get { return surfaceReinforcement1; } }
		public ListOf_IfcLengthMeasure_2_3 SurfaceReinforcement2 { get { return surfaceReinforcement2; } }
		public IfcRatioMeasure ShearReinforcement { get { return shearReinforcement; } }

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			// ReadAttrib sets endOfAttribs when an element closes the list. The flag is reset
			// before the second list, because otherwise that loop would not run at all.
			bool endOfAttribs = false;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string val;
			// Both lists keep the plain comma delimiter because the shear ratio always follows
			// them. When ReadListBegin finds no list, the field stays null.
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter)) {
				surfaceReinforcement1 = new ListOf_IfcLengthMeasure_2_3();
				while (!endOfAttribs) {
					// Elements use KommaParen because each one may be followed by another element
					// or by the list's closing parenthesis. An element that yields no value is
					// skipped, but the loop keeps going until the end flag is set.
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out val, ref endOfAttribs))
						surfaceReinforcement1.Add(new IfcLengthMeasure(val));
				}
				rs.reader.ReadListEnd(delimiter);
			}
			endOfAttribs = false;
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter)) {
				surfaceReinforcement2 = new ListOf_IfcLengthMeasure_2_3();
				while (!endOfAttribs) {
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out val, ref endOfAttribs))
						surfaceReinforcement2.Add(new IfcLengthMeasure(val));
				}
				rs.reader.ReadListEnd(delimiter);
			}
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out val))
				shearReinforcement = new IfcRatioMeasure(val);
		}

	} // class IfcSurfaceReinforcementArea


} // namespace
