/*
 * Holds two optional real values for a surface's refraction index and dispersion factor. They are
 * read after the inherited IfcPresentationItem attributes, and DoDebug prints them in the same
 * order.
 */
using System;
using DalneTra.Core;
using DalneTra.Root;
using DalneTra.Step;

//ENTITY         URSE   Card
//IfcPresentationItem 	x 	...  ( supertype onward: SUBTYPE OF (IfcPresentationItem); )
// +- IfcSurfaceStyleRefraction 	x 	...  ( own attr: RefractionIndex (IfcReal),     DispersionFactor (IfcReal))



namespace DalneTra.Ifc4  {
	public class IfcSurfaceStyleRefraction: IfcPresentationItem {

		private IfcReal refractionIndex;
		private IfcReal dispersionFactor;
		public override void DoDebug(ref IfcEntity.DebugStruct ds) 
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(refractionIndex, ref ds.firstAttrib);
			IfcType.DebugType(dispersionFactor, ref ds.firstAttrib);

			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCSURFACESTYLEREFRACTION";
		}

		public IfcReal RefractionIndex { get { return refractionIndex; } }
		public IfcReal DispersionFactor { get { return dispersionFactor; } }

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string val;
			// Both values are optional. When the reader yields no value, the field keeps its unset
			// value.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out val))
				refractionIndex = new IfcReal(val);
			// Only the dispersion factor, as the last attribute, switches to KommaParen, and only
			// when no subclass is reading.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out val))
				dispersionFactor = new IfcReal(val);
		}

	} // class IfcSurfaceStyleRefraction


} // namespace
