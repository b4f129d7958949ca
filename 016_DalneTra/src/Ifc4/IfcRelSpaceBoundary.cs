/*
 * Describes where a space meets a building element, as read from a STEP entity: the space side as
 * a select value, the element and optional connection geometry as ids, and two boundary enums.
 * Base attributes are read first, then these five in order; DoDebug prints them in the same order
 * and the Get methods look the ids up in ifcDB. IfcRelSpaceBoundary1stLevel and 2ndLevel extend it
 * and rely on its ReadStep leaving the entity open when nesting is above zero.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public partial class IfcRelSpaceBoundary : IfcRelConnects
	{
		/// <summary>
		/// A select rather than a plain id, because the attribute may hold either an entity
		/// reference or a named type value.
		/// </summary>
		IfcSpaceBoundarySelect relatingSpace;
		IfcId relatedBuildingElement;
		IfcId connectionGeometry;
		IfcPhysicalOrVirtualEnum physicalOrVirtualBoundary;
		IfcInternalOrExternalEnum internalOrExternalBoundary;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;	// General increment for all derived entities
			base.DoDebug(ref ds);
			ds.nesting--;	// restore

			DebugSelect(relatingSpace, ref ds.firstAttrib);
			DebugIfcId(relatedBuildingElement, ref ds.firstAttrib);
			DebugIfcId(connectionGeometry, ref ds.firstAttrib);
			DebugEnum(physicalOrVirtualBoundary.ToString("G"), ref ds.firstAttrib);
			DebugEnum(internalOrExternalBoundary.ToString("G"), ref ds.firstAttrib);

			if (ds.nesting == 0)
				System.Console.WriteLine(")");	// Pointer terminated and line feed.
		}
		public override string TypeString()
		{
			return "IFCRELSPACEBOUNDARY";
		}
		public IfcSpaceBoundarySelect RelatingSpace { get { return relatingSpace; } }
		public IfcId RelatedBuildingElement { get { return relatedBuildingElement; } }
		public IfcElement GetRelatedBuildingElement()
		{
			if (relatedBuildingElement != null)
				return ifcDB.GetEntity(relatedBuildingElement.DbId) as IfcElement;
			return null;
		}
		public IfcId ConnectionGeometry { get { return connectionGeometry; } }
		public IfcConnectionGeometry GetConnectionGeometry()
		{
			if (connectionGeometry != null)
				return ifcDB.GetEntity(connectionGeometry.DbId) as IfcConnectionGeometry;
			return null;
		}
		public IfcPhysicalOrVirtualEnum PhysicalOrVirtualBoundary { get { return physicalOrVirtualBoundary; } }
		public IfcInternalOrExternalEnum InternalOrExternalBoundary { get { return internalOrExternalBoundary; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;	// General increment for all derived entities
			base.ReadStep(rs);
			rs.reader.nesting--;	// restore

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// Wrapped in IfcSpaceBoundarySelect only when a value was read; otherwise
			// relatingSpace stays null.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out var value))
				relatingSpace = new IfcSpaceBoundarySelect(value);
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatedBuildingElement);
			ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref connectionGeometry);
			// An unparsable name sets the field to the enum's default through Enum.TryParse.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out var val))
				Enum.TryParse(val, out physicalOrVirtualBoundary);

			// internalOrExternalBoundary is the last own attribute, so its delimiter closes the
			// entity only at nesting 0. When a subclass reads further, Komma is kept.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out val))
				Enum.TryParse(val, out internalOrExternalBoundary);
		}
	}
}
