/*
 * Base light source record, read after the IfcGeometricRepresentationItem attributes. It holds an
 * optional name, a required IfcColourRgb reference kept as an id, and two optional normalised
 * ratio measures. Derived light sources read these four attributes first through base.ReadStep.
 */
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcLightSource : IfcGeometricRepresentationItem
	{
		private IfcLabel name;
		private IfcId lightColour;
		private IfcNormalisedRatioMeasure ambientIntensity;
		private IfcNormalisedRatioMeasure intensity;
		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			// Increase nesting
			ds.nesting++;
			base.DoDebug(ref ds);
			// Decrease nesting
			ds.nesting--;

			DalneTra.Core.IfcType.DebugType ( name, ref ds.firstAttrib);
			DebugIfcId( lightColour, ref ds.firstAttrib);
			DalneTra.Core.IfcType.DebugType ( ambientIntensity, ref ds.firstAttrib);
			DalneTra.Core.IfcType.DebugType ( intensity, ref ds.firstAttrib);
			if (ds.nesting == 0) { Console.WriteLine( " ... ");}
		}

		public override string TypeString()
		{
			return "IFCLIGHTSOURCE";
		}

		// IfcLabel
		public IfcLabel Name
		{
			get { return name; }
		}

		// IfcColourRgb
		public IfcId LightColour
		{
			get { return lightColour; }
		}
		public IfcColourRgb GetLightColour()
		{
			if (lightColour != null) { return ifcDB.GetEntity(lightColour.DbId) as IfcColourRgb;}
			return null;
		}

		// IfcNormalisedRatioMeasure
		public IfcNormalisedRatioMeasure AmbientIntensity
		{
			get { return ambientIntensity; }
		}

		// IfcNormalisedRatioMeasure
		public IfcNormalisedRatioMeasure Intensity
		{
			get { return intensity; }
		}

		public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
		{
			// Nesting is raised around the base call so the base leaves the closing parenthesis to
			// this class.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			DalneTra.Step.RStepDelimiter delimiter = DalneTra.Step.RStepDelimiter.Komma;
			if (rs.reader.ReadNextAttrib( DalneTra.Step.RStepOccurrence.Optional, delimiter, out string attrib))
			{
				name = new IfcLabel(attrib);
			}
			ReadNextIfcId( rs, DalneTra.Step.RStepOccurrence.Required, delimiter, ref lightColour);
			if (rs.reader.ReadNextAttrib( DalneTra.Step.RStepOccurrence.Optional, delimiter, out attrib))
			{
				ambientIntensity = new IfcNormalisedRatioMeasure(attrib);
			}
			// For example, a spot light starts at nesting 0, and Spot, Positional and this class
			// each raise it once before calling their base. Back here nesting is 2, so intensity
			// uses Komma, and only Spot's last attribute sees 0 and uses KommaParen.
			if (rs.reader.nesting == 0) { delimiter = DalneTra.Step.RStepDelimiter.KommaParen;}
			if (rs.reader.ReadNextAttrib( DalneTra.Step.RStepOccurrence.Optional, delimiter, out attrib))
			{
				intensity = new IfcNormalisedRatioMeasure(attrib);
			}
		}
	}
}
