/*
 * Surface style that reads a side enumeration and a list of style elements after the
 * presentation-style attributes the base class reads. ReadStep and DoDebug raise the shared
 * nesting counter around the base call, so only the outermost class closes the entity.
 */
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

using System;

namespace DalneTra.Ifc2x3 {
	public class IfcSurfaceStyle : IfcPresentationStyle {
		private DalneTra.Ifc2x3.Enums.IfcSurfaceSide side;
		private SetOf_IfcSurfaceStyleElementSelect_1_5 styles;

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			IfcEntity.DebugEnum(side.ToString("G"), ref ds.firstAttrib);
			bool first;
			first = true;
			// Items use their own first flag for separators, apart from the attribute-level flag.
			if (IfcEntity.DebugListOpen(Styles, ref ds.firstAttrib)) {
				foreach (IfcSurfaceStyleElementSelect item in Styles) {
					DebugSelect(item, ref first);
				}
				Console.Write(")");
			}

			if (ds.nesting == 0) {
				Console.WriteLine(")");
			}
		}

		public override string TypeString() {
			return "IFCSURFACESTYLE";
		}

		/// <summary>
		/// The side the surface style will be applied to.
		/// </summary>
		/// <value> IfcSurfaceSide(_ENUM)</value>
		public DalneTra.Ifc2x3.Enums.IfcSurfaceSide Side { get { return side; } }

		public SetOf_IfcSurfaceStyleElementSelect_1_5 Styles { get { return styles; } }

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			string attr;
			// This member is mandatory (RStepOccurrence.Required)
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out attr)) {
				// If parsing fails, side gets the enum's default value.
				Enum.TryParse(attr, out side);
			}
			// Styles is the last attribute, so at top level its delimiter must also take the
			// entity's closing parenthesis.
			if (rs.reader.nesting == 0) {
				del = RStepDelimiter.KommaParen;
			}
			// If the list is not read, styles stays null.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, del)) {
				styles = new SetOf_IfcSurfaceStyleElementSelect_1_5();
				bool end = false;
				while (!end) {
					IfcBase entValue;
					// Each item is read with a comma-or-paren delimiter; end turns true at the
					// closing parenthesis, which stops the loop.
					if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out entValue, ref end)) {
						styles.Add(new IfcSurfaceStyleElementSelect(entValue));
					}
				}
				rs.reader.ReadListEnd(del);
			}
		}

	}

}
