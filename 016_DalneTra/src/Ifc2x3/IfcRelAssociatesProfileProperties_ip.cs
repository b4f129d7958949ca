/*
 * Holds three references for a profile property association: two entity ids resolved through ifcDB
 * and an orientation select that may be an id or a named value. ReadStep reads them in that order,
 * after the inherited related-object list.
 */
namespace DalneTra.Ifc2x3
{
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssociatesProfileProperties : IfcRelAssociates
	{
		private IfcId relatingProfileProperties;
		private IfcId profileSectionLocation;
		private IfcOrientationSelect profileOrientation;

		public IfcId RelatingProfileProperties { get { return relatingProfileProperties; } }

		public IfcProfileProperties GetRelatingProfileProperties()
		{
			if(relatingProfileProperties != null)
			{
				return ifcDB.GetEntity(relatingProfileProperties.DbId) as IfcProfileProperties;
			}
			return null;
		}

		public IfcId ProfileSectionLocation { get { return profileSectionLocation; } }

		/// <summary>
		/// Returns null when the optional location was absent or when the entity is not an
		/// IfcShapeAspect.
		/// </summary>
		public IfcShapeAspect GetProfileSectionLocation()
		{
			if(profileSectionLocation != null)
			{
				return ifcDB.GetEntity(profileSectionLocation.DbId) as IfcShapeAspect;
			}
			return null;
		}

		public IfcOrientationSelect ProfileOrientation { get { return profileOrientation; } }

		override public void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			Step.RStepDelimiter nextDelimiter = Step.RStepDelimiter.Komma;
			// The first two attributes are always followed by another, so both keep Komma. The
			// section location is optional and may be absent.
			ReadNextIfcId(rs, Step.RStepOccurrence.Required, nextDelimiter, ref relatingProfileProperties);
			ReadNextIfcId(rs, Step.RStepOccurrence.Optional, nextDelimiter, ref profileSectionLocation);

			if(rs.reader.nesting == 0) nextDelimiter = Step.RStepDelimiter.KommaParen;
			IfcBase tmpProfileOrientation;
			// Only the orientation can end the record. When nothing is read, profileOrientation
			// stays null.
			if(ReadNextIfcIdOrNamedType(rs, Step.RStepOccurrence.Optional, nextDelimiter, out tmpProfileOrientation))
			{
				profileOrientation = new IfcOrientationSelect(tmpProfileOrientation);
			}
		}
	}
}
