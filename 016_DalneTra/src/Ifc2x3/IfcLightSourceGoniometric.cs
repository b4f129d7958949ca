/*
 * Extends IfcLightSource with goniometric data: a required position placement id, an optional
 * colour id, a colour temperature, a luminous flux, an emission source enum and a distribution
 * data source select. ReadStep reads them after the base attributes in that order, and DoDebug
 * prints them in the same order. GetPosition and GetColourAppearance resolve the stored ids
 * through ifcDB.
 */
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcLightSourceGoniometric : IfcLightSource
	{
		private IfcId position;
		private IfcId colourAppearance;
		private IfcThermodynamicTemperatureMeasure colourTemperature;
		private IfcLuminousFluxMeasure luminousFlux;
		private DalneTra.Ifc2x3.Enums.IfcLightEmissionSourceEnum lightEmissionSource;
		private IfcLightDistributionDataSourceSelect lightDistributionDataSource;
		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			// Increase nesting
			ds.nesting++;
			base.DoDebug(ref ds);
			// Decrease nesting
			ds.nesting--;

			DebugIfcId( position, ref ds.firstAttrib);
			DebugIfcId( colourAppearance, ref ds.firstAttrib);
			DalneTra.Core.IfcType.DebugType ( colourTemperature, ref ds.firstAttrib);
			DalneTra.Core.IfcType.DebugType ( luminousFlux, ref ds.firstAttrib);
			DebugEnum( lightEmissionSource.ToString("G"), ref ds.firstAttrib);
			DebugSelect( lightDistributionDataSource, ref ds.firstAttrib);
			if (ds.nesting == 0) { Console.WriteLine( ")");}
		}

		public override string TypeString()
		{
			return "IFCLIGHTSOURCEGONIOMETRIC";
		}

		// IfcAxis2Placement3D
		public IfcId Position
		{
			get { return position; }
		}
		public IfcAxis2Placement3D GetPosition()
		{
			// Returns null when no id is stored or when the stored entity is not an
			// IfcAxis2Placement3D.
			if (position != null) { return ifcDB.GetEntity(position.DbId) as IfcAxis2Placement3D;}
			return null;
		}

		// IfcColourRgb
		public IfcId ColourAppearance
		{
			get { return colourAppearance; }
		}
		public IfcColourRgb GetColourAppearance()
		{
			// Returns null when no colour id is stored or when the entity found is not an
			// IfcColourRgb.
			if (colourAppearance != null) { return ifcDB.GetEntity(colourAppearance.DbId) as IfcColourRgb;}
			return null;
		}

		// IfcThermodynamicTemperatureMeasure
		public IfcThermodynamicTemperatureMeasure ColourTemperature
		{
			get { return colourTemperature; }
		}

		// IfcLuminousFluxMeasure
		public IfcLuminousFluxMeasure LuminousFlux
		{
			get { return luminousFlux; }
		}

		// IfcLightEmissionSourceEnum
		public DalneTra.Ifc2x3.Enums.IfcLightEmissionSourceEnum LightEmissionSource
		{
			get { return lightEmissionSource; }
		}

		// IfcLightDistributionDataSourceSelect
		public IfcLightDistributionDataSourceSelect LightDistributionDataSource
		{
			get { return lightDistributionDataSource; }
		}

		public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
		{
			// Nesting is raised so the inherited intensity does not take the closing parenthesis.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			DalneTra.Step.RStepDelimiter delimiter = DalneTra.Step.RStepDelimiter.Komma;
			ReadNextIfcId( rs, DalneTra.Step.RStepOccurrence.Required, delimiter, ref position);
			ReadNextIfcId( rs, DalneTra.Step.RStepOccurrence.Optional, delimiter, ref colourAppearance);
			if (rs.reader.ReadNextAttrib( DalneTra.Step.RStepOccurrence.Required, delimiter, out string attrib))
			{
				colourTemperature = new IfcThermodynamicTemperatureMeasure(attrib);
			}
			if (rs.reader.ReadNextAttrib( DalneTra.Step.RStepOccurrence.Required, delimiter, out attrib))
			{
				luminousFlux = new IfcLuminousFluxMeasure(attrib);
			}
			if (rs.reader.ReadNextEnum(DalneTra.Step.RStepOccurrence.Required, delimiter, out attrib))
			{
				// A failed parse sets lightEmissionSource to the enum's default value.
				Enum.TryParse(attrib, out lightEmissionSource);
			}
			// The select is the last attribute, so only here may the delimiter switch to
			// KommaParen.
			if (rs.reader.nesting == 0) { delimiter = DalneTra.Step.RStepDelimiter.KommaParen;}
			// The reader returns a generic IfcBase, which is wrapped in the select type. If the
			// call reports failure, the field is not assigned.
			if (ReadNextIfcIdOrNamedType(rs, DalneTra.Step.RStepOccurrence.Required, delimiter, out DalneTra.Core.IfcBase b))
			{
				lightDistributionDataSource = new IfcLightDistributionDataSourceSelect(b);
			}
		}
	}
}
