/*
 * Goniometric light source that adds a placement, an optional colour, a temperature, a luminous
 * flux, an emission-source enum and a distribution data source to the base. ReadStep reads these
 * six attributes in STEP order after the base class has read its own. DoDebug prints them in the
 * same order after the base output. References are kept as ids and are only looked up in the
 * entity database when a getter is called.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	public class IfcLightSourceGoniometric : IfcLightSource {
		private IfcId position;
		private IfcId colourAppearance;
		private IfcThermodynamicTemperatureMeasure colourTemperature;
		private IfcLuminousFluxMeasure luminousFlux;
		private IfcLightEmissionSourceEnum lightEmissionSource;
		private IfcLightDistributionDataSourceSelect lightDistributionDataSource;
		
		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(position, ref ds.firstAttrib);
			DebugIfcId(colourAppearance, ref ds.firstAttrib);
			IfcType.DebugType(colourTemperature, ref ds.firstAttrib);
			IfcType.DebugType(luminousFlux, ref ds.firstAttrib);
			IfcEntity.DebugEnum(lightEmissionSource.ToString("G"), ref ds.firstAttrib);
			DebugSelect(lightDistributionDataSource, ref ds.firstAttrib);
			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}
		
		public override string TypeString() { 
			return "IFCLIGHTSOURCEGONIOMETRIC"; 
		}

		public IfcId Position { 
			get { return position; }
		}
		
		/// <summary>
		/// Returns null both when no position was read and when the referenced entity is not an
		/// IfcAxis2Placement3D, because the as-cast yields null for any other type.
		/// </summary>
		public IfcAxis2Placement3D GetPosition() {
			if (position != null)
				return ifcDB.GetEntity(position.DbId) 
					as IfcAxis2Placement3D;
			return null; 
		}

		public IfcId ColourAppearance { 
			get { return colourAppearance; }
		}
		
		public IfcColourRgb GetColourAppearance() {
			if (colourAppearance != null)
				return ifcDB.GetEntity(colourAppearance.DbId) 
					as IfcColourRgb;
			return null; 
		}

		public IfcThermodynamicTemperatureMeasure ColourTemperature { 
			get { return colourTemperature; }
		}

		public IfcLuminousFluxMeasure LuminousFlux { 
			get { return luminousFlux; }
		}

		public IfcLightEmissionSourceEnum LightEmissionSource { 
			get { return lightEmissionSource; }
		}

		public IfcLightDistributionDataSourceSelect LightDistributionDataSource { 
			get { return lightDistributionDataSource; }
		}

		public override void ReadStep(IfcReadStruct rs) {
			// Raising nesting around the base call makes the base see a non-zero level, which is
			// the same check this method uses below to choose the closing delimiter.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, del, 
				ref position);
			ReadNextIfcId(rs, RStepOccurrence.Optional, del, 
				ref colourAppearance);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, 
				del, out string colourTemperatureText)) { 
				colourTemperature = 
					new IfcThermodynamicTemperatureMeasure(colourTemperatureText);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, 
				del, out string luminousFluxText)) { 
				luminousFlux = 
					new IfcLuminousFluxMeasure(luminousFluxText);
			}
			// If the enum text matches no member name, Enum.TryParse sets lightEmissionSource to
			// the enum's default value; if no attribute is returned, the field keeps its earlier
			// value.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, 
				del, out string lightEmissionSourceText))
				Enum.TryParse(lightEmissionSourceText, out lightEmissionSource);
			// lightDistributionDataSource is the final attribute, so only it can switch to the
			// closing delimiter.
			if (rs.reader.nesting == 0)
				del = RStepDelimiter.KommaParen;
			// The select can hold either an entity reference or a named typed value, and the
			// wrapper is built only when something was read.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, 
				del, out IfcBase selection)) {
				lightDistributionDataSource = 
					new IfcLightDistributionDataSourceSelect(selection);
			}
		}


	}
}
