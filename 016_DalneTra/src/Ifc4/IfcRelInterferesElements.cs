/*
 * Reads and prints an IFCRELINTERFERESELEMENTS record. It holds two required interference select
 * values for the relating and related element, an optional connection geometry reference, an
 * optional interference type text, a required ImpliedOrder logical and, in the older layout only,
 * an optional InterferenceSpace reference. The schema check picks the layout: in the Ifc4 branch
 * ImpliedOrder is the last attribute read and printed, so InterferenceSpace stays null. The two
 * Get methods resolve the stored ids through the entity database.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
	#region "Ifc4_IfcRelInterferesElements"
	public class IfcRelInterferesElements : IfcRelConnects
	{
		#region "Attributes"
		// IfcRelConnects:
		// RelatingElement
		// RelatedElement
		private IfcInterferenceSelect? relatingElement;
		private IfcInterferenceSelect? relatedElement;
		// IfcRelInterferesElements:
		// InterferenceGeometry
		private IfcId? interferenceGeometry;
		// InterferenceType
		private IfcIdentifier? interferenceType;
		// ImpliedOrder
		private IfcLogical? impliedOrder;
		// InterferenceSpace
		private IfcId? interferenceSpace;         // OPTIONAL IfcSpatialZone
        #endregion

		#region "DoDebug"
		protected void DoDebug4(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			// Select values print through DebugSelect, while plain references print through
			// DebugIfcId.
			DebugSelect(relatingElement, ref ds.firstAttrib);
			DebugSelect(relatedElement, ref ds.firstAttrib);
			DebugIfcId(interferenceGeometry, ref ds.firstAttrib);
			IfcType.DebugType(interferenceType, ref ds.firstAttrib);
			// The Ifc4 dump ends with ImpliedOrder, and InterferenceSpace is not printed in this
			// branch.
			IfcType.DebugType(impliedOrder, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			if (ds.IsIfcSchema4())
			{
				DoDebug4(ref ds);
				return;
			}

			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugSelect(relatingElement, ref ds.firstAttrib);
			DebugSelect(relatedElement, ref ds.firstAttrib);
			DebugIfcId(interferenceGeometry, ref ds.firstAttrib);
			IfcType.DebugType(interferenceType, ref ds.firstAttrib);
			IfcType.DebugType(impliedOrder, ref ds.firstAttrib);
			DebugIfcId(interferenceSpace, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		#endregion

		#region "Properties"
		public override string TypeString() { return "IFCRELINTERFERESELEMENTS"; }
		public IfcInterferenceSelect? RelatingElement { get { return relatingElement; } }
		public IfcInterferenceSelect? RelatedElement { get { return relatedElement; } }
		public IfcId? InterferenceGeometry { get { return interferenceGeometry; } }
		/// <summary>
		/// Null when no geometry id was read or the entity is not an IfcConnectionGeometry.
		/// </summary>
		public IfcConnectionGeometry? GetInterferenceGeometry() { return interferenceGeometry != null ? ifcDB.GetEntity(interferenceGeometry.DbId) as IfcConnectionGeometry : null; }
		public IfcIdentifier? InterferenceType { get { return interferenceType; } }
		public IfcLogical? ImpliedOrder { get { return impliedOrder; } }
		public IfcId? InterferenceSpace { get { return interferenceSpace; } }
		/// <summary>
		/// Null when the id is unset, which is the case after an Ifc4 read since ReadStep4 never
		/// fills it, or when the entity is not an IfcSpatialZone.
		/// </summary>
		public IfcSpatialZone? GetInterferenceSpace() { return interferenceSpace != null ? ifcDB.GetEntity(interferenceSpace.DbId) as IfcSpatialZone : null; }
		#endregion

		#region "Read and Write STEP"
		public void ReadStep4(IfcReadStruct rs)
		{
			//[0]IFCRELCONNECTS
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			// The value from ReadNextIfcIdOrNamedType is wrapped in an IfcInterferenceSelect only
			// when the call returns true; otherwise the field stays null.
			RStepDelimiter delim = RStepDelimiter.Komma;
			//[0]IFCRELINTERFERESELEMENTS
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase? relatingElementValue))
				relatingElement = new IfcInterferenceSelect(relatingElementValue);
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase? relatedElementValue))
				relatedElement = new IfcInterferenceSelect(relatedElementValue);
			ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref interferenceGeometry);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string? interferenceTypeText))
                interferenceType = new IfcIdentifier(interferenceTypeText);
			// ImpliedOrder closes the Ifc4 record, so the delimiter switch comes before it here.
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			// The text becomes an IfcLogical only when ReadNextAttrib succeeds.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string? impliedOrderText))
                impliedOrder = new IfcLogical(impliedOrderText);
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			if (rs.reader.IsIfcSchema4())
			{
				ReadStep4(rs);
				return;
			}

			//[0]IFCRELCONNECTS
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			//[0]IFCRELINTERFERESELEMENTS
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase? relatingElementValue))
				relatingElement = new IfcInterferenceSelect(relatingElementValue);
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase? relatedElementValue))
				relatedElement = new IfcInterferenceSelect(relatedElementValue);
			ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref interferenceGeometry);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string? interferenceTypeText))
                interferenceType = new IfcIdentifier(interferenceTypeText);
			// In the older layout ImpliedOrder is read with Komma because InterferenceSpace still
			// follows.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string? impliedOrderText))
                impliedOrder = new IfcLogical(impliedOrderText);
			// Example: a record read directly has nesting 0 and reads InterferenceSpace with
			// KommaParen. In ReadStep4 the same switch falls one attribute earlier, on
			// ImpliedOrder.
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref interferenceSpace);
		}
		#endregion
	}
	#endregion
}
