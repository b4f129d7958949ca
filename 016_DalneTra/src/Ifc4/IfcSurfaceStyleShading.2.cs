/*
 * Holds a required reference to a surface colour and an optional transparency ratio, read after
 * the inherited IfcPresentationItem attributes. IfcSurfaceStyleRendering derives from this class
 * and reads these two values before its own.
 */
using System;
using DalneTra.Core;
using DalneTra.Root;
using DalneTra.Step;

//ENTITY         URSE   Card
//IfcPresentationItem 	x 	...  ( supertype onward: SUBTYPE OF (IfcPresentationItem); )
// +- IfcSurfaceStyleShading 	x 	...  ( own attr: SurfaceColour (IfcColourRgb),     Transparency (IfcNormalisedRatioMeasure))



namespace DalneTra.Ifc4  {
	public class IfcSurfaceStyleShading: IfcPresentationItem {

		private IfcId surfaceColour;
		private IfcNormalisedRatioMeasure transparency;
		public override void DoDebug(ref IfcEntity.DebugStruct ds) 
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(surfaceColour, ref ds.firstAttrib);
			IfcType.DebugType(transparency, ref ds.firstAttrib);

			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCSURFACESTYLESHADING";
		}

		public IfcId SurfaceColour { get { return surfaceColour; } }
		/// <summary>
		/// Resolves the colour only when called, via ifcDB. A missing reference, or one to an
		/// entity of another type, yields null.
		/// </summary>
		public Ifc4.IfcColourRgb GetSurfaceColour() { if (surfaceColour != null) return ifcDB.GetEntity(surfaceColour.DbId) as Ifc4.IfcColourRgb; else return null; }
		public IfcNormalisedRatioMeasure Transparency { get { return transparency; } }

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// The colour is always followed by transparency, so it keeps the comma delimiter even
			// when this class is outermost.
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref surfaceColour);
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			string val;
			// Transparency is optional. If the reader yields no value, the field keeps its unset
			// value.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out val))
				transparency = new IfcNormalisedRatioMeasure(val);
		}

	} // class IfcSurfaceStyleShading


} // namespace
