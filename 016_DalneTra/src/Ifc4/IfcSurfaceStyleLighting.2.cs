/*
 * Holds four required references to colour entities that describe how a surface transmits and
 * reflects light, read after the inherited IfcPresentationItem attributes. Each reference is
 * stored as an IfcId and has a matching getter that resolves it through ifcDB to an IfcColourRgb.
 * Reading and debug output follow the same nesting scheme as the other entity classes, so only the
 * outermost call ends the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Root;
using DalneTra.Step;

//ENTITY         URSE   Card
//IfcPresentationItem 	x 	...  ( supertype onward: SUBTYPE OF (IfcPresentationItem); )
// +- IfcSurfaceStyleLighting 	x 	...  ( own attr: DiffuseTransmissionColour (IfcColourRgb),     DiffuseReflectionColour (IfcColourRgb),     TransmissionColour (IfcColourRgb),     ReflectanceColour (IfcColourRgb))



namespace DalneTra.Ifc4  {
	public class IfcSurfaceStyleLighting: IfcPresentationItem {

		private IfcId diffuseTransmissionColour;
		private IfcId diffuseReflectionColour;
		private IfcId transmissionColour;
		private IfcId reflectanceColour;
		public override void DoDebug(ref IfcEntity.DebugStruct ds) 
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(diffuseTransmissionColour, ref ds.firstAttrib);
			DebugIfcId(diffuseReflectionColour, ref ds.firstAttrib);
			DebugIfcId(transmissionColour, ref ds.firstAttrib);
			DebugIfcId(reflectanceColour, ref ds.firstAttrib);

			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCSURFACESTYLELIGHTING";
		}

		public IfcId DiffuseTransmissionColour { get { return diffuseTransmissionColour; } }
		/// <summary>
		/// Returns null both when the reference was not read and when the stored id points to an
		/// entity that is not an IfcColourRgb. The three getters below follow the same pattern.
		/// </summary>
		public Ifc4.IfcColourRgb GetDiffuseTransmissionColour() { if (diffuseTransmissionColour != null) return ifcDB.GetEntity(diffuseTransmissionColour.DbId) as Ifc4.IfcColourRgb; else return null; }
		public IfcId DiffuseReflectionColour { get { return diffuseReflectionColour; } }
		public Ifc4.IfcColourRgb GetDiffuseReflectionColour() { if (diffuseReflectionColour != null) return ifcDB.GetEntity(diffuseReflectionColour.DbId) as Ifc4.IfcColourRgb; else return null; }
		public IfcId TransmissionColour { get { return transmissionColour; } }
		public Ifc4.IfcColourRgb GetTransmissionColour() { if (transmissionColour != null) return ifcDB.GetEntity(transmissionColour.DbId) as Ifc4.IfcColourRgb; else return null; }
		public IfcId ReflectanceColour { get { return reflectanceColour; } }
		public Ifc4.IfcColourRgb GetReflectanceColour() { if (reflectanceColour != null) return ifcDB.GetEntity(reflectanceColour.DbId) as Ifc4.IfcColourRgb; else return null; }

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// The first three references are always followed by another attribute, so they keep
			// the comma delimiter. Only the fourth may end the record.
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref diffuseTransmissionColour);
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref diffuseReflectionColour);
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref transmissionColour);
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref reflectanceColour);
		}

	} // class IfcSurfaceStyleLighting


} // namespace
