/*
 * Stores the connection geometry and the two element references of an element connection as ids.
 * It reads them in record order after the inherited attributes and resolves each through ifcDB
 * with a typed lookup.
 */
namespace DalneTra.Ifc2x3
{
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelConnectsElements : IfcRelConnects
	{
		private IfcId connectionGeometry;
		private IfcId relatingElement;
		private IfcId relatedElement;

		public IfcId ConnectionGeometry { get { return connectionGeometry; } }

		/// <summary>
		/// Returns null when the optional geometry was absent or when the entity is not an
		/// IfcConnectionGeometry.
		/// </summary>
		public IfcConnectionGeometry GetConnectionGeometry()
		{
			if(connectionGeometry != null)
			{
				return ifcDB.GetEntity(connectionGeometry.DbId) as IfcConnectionGeometry;
			}
			return null;
		}

		public IfcId RelatingElement { get { return relatingElement; } }

		/// <summary>
		/// RelatingElement and RelatedElement resolve the same way. Either getter returns null when
		/// the stored entity is not an IfcElement.
		/// </summary>
		public IfcElement GetRelatingElement()
		{
			if(relatingElement != null)
			{
				return ifcDB.GetEntity(relatingElement.DbId) as IfcElement;
			}
			return null;
		}

		public IfcId RelatedElement { get { return relatedElement; } }

		public IfcElement GetRelatedElement()
		{
			if(relatedElement != null)
			{
				return ifcDB.GetEntity(relatedElement.DbId) as IfcElement;
			}
			return null;
		}

		override public void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			// The geometry is optional and the relating element is required. Both are always
			// followed by another attribute, so they keep Komma.
			Step.RStepDelimiter nextDelimiter = Step.RStepDelimiter.Komma;
			ReadNextIfcId(rs, Step.RStepOccurrence.Optional, nextDelimiter, ref connectionGeometry);
			ReadNextIfcId(rs, Step.RStepOccurrence.Required, nextDelimiter, ref relatingElement);

			// Only the related element can close the record, so only its delimiter depends on
			// nesting.
			if(rs.reader.nesting == 0) nextDelimiter = Step.RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, Step.RStepOccurrence.Required, nextDelimiter, ref relatedElement);
		}
	}
}
