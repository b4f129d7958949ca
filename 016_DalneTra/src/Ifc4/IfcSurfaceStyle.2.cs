using System;
using DalneTra.Core;
using DalneTra.Root;
using DalneTra.Step;

//ENTITY         URSE   Card
//IfcPresentationStyle 	x 	...  ( supertype onward: SUBTYPE OF (IfcPresentationStyle); )
// +- IfcSurfaceStyle 	x 	...  ( own attr: Side (IfcSurfaceSide),     Styles (SET_IfcSurfaceStyleElementSelect_1_5))



namespace DalneTra.Ifc4  {
	/// <summary>
	/// Presentation style that applies up to five style elements to one or both sides of a surface.
	/// </summary>
	public class IfcSurfaceStyle: IfcPresentationStyle {

		private Enums.IfcSurfaceSide side;
		private SetOf_IfcSurfaceStyleElementSelect_1_5 styles;
		public override void DoDebug(ref IfcEntity.DebugStruct ds) 
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(side.ToString("G"), ref ds.firstAttrib); // Enum-Values can not have camelHumps. They're up to now all upper case. So .ToString("G") is sufficient for us. No need for camelCaseConversion.
			bool first = true;
			if (DebugListOpen(Styles, ref ds.firstAttrib)) {
				// Elements are printed through their select wrapper, whichever concrete entity or
				// type each holds.
				foreach (IfcSurfaceStyleElementSelect select in Styles) {
					DebugSelect(select, ref first);
				}
				Console.Write(")");
			}

			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCSURFACESTYLE";
		}

		public Enums.IfcSurfaceSide Side { get { return side; } }
		public SetOf_IfcSurfaceStyleElementSelect_1_5 Styles { get { return styles; } }

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			bool endOfAttribs = false;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string val;
			// An unparsable side leaves the default enum value in place.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out val)) {
				Enums.IfcSurfaceSide valParsed;
				Enum.TryParse(val, out valParsed);
				side  = valParsed;
			}
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			// Styles is the last attribute, so the list end takes the closing delimiter at nesting
			// zero.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter)) {
				styles = new SetOf_IfcSurfaceStyleElementSelect_1_5();
				while (!endOfAttribs) {
					// Each element may be an entity reference or an inline named type, so both
					// forms are accepted.
					if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase val2, ref endOfAttribs))
						styles.Add(new Ifc4.IfcSurfaceStyleElementSelect(val2));				}
				rs.reader.ReadListEnd(delimiter);
			}
		}

	} // class IfcSurfaceStyle


} // namespace
