using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

using System;

namespace DalneTra.Ifc2x3 {
	/// <summary>
	/// Both attributes are optional reals. Each stays null when it is not given.
	/// </summary>
	public class IfcSurfaceStyleRefraction : IfcEntity {
		private IfcReal refractionIndex;
		private IfcReal dispersionFactor;

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			// RefractionIndex is printed before DispersionFactor, matching the read order.
			IfcType.DebugType(refractionIndex, ref ds.firstAttrib);
			IfcType.DebugType(dispersionFactor, ref ds.firstAttrib);

			if (ds.nesting == 0) {
				Console.WriteLine(")");
			}
		}

		public override string TypeString() {
			return "IFCSURFACESTYLEREFRACTION";
		}

		/// <summary>
		/// The RefractionIndex factor is the degree of bending of light in an optical medium. It is defined as the ratio of the sine of the angle between a ray of light in a vacuum and the ray in the medium.
		/// </summary>
		/// <value>IfcReal(_REAL, null if not set)</value>
		public IfcReal RefractionIndex { get { return refractionIndex; } }

		/// <summary>
		/// The DispersionFactor factor describes the degree of frequency dependence of the refraction properties of light. Higher values indicate greater colour dispersion, also known as chromatic aberration.
		/// </summary>
		/// <value>IfcReal(_REAL, null if not set)</value>
		public IfcReal DispersionFactor { get { return dispersionFactor; } }

		public override void ReadStep(IfcReadStruct rs) {
			// There is no base.ReadStep call, so RefractionIndex is the first attribute.
			RStepDelimiter del = RStepDelimiter.Komma;
			string attr;
			// This member is OPTIONAL (RStepOccurrence.Optional)
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out attr)) {
				refractionIndex = new IfcReal(attr);
			}
			// DispersionFactor is last, so it takes KommaParen when this class is outermost.
			if (rs.reader.nesting == 0) {
				del = RStepDelimiter.KommaParen;
			}
			// This member is OPTIONAL (RStepOccurrence.Optional)
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out attr)) {
				dispersionFactor = new IfcReal(attr);
			}
		}

	}

}
