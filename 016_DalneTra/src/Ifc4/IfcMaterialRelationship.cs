/*
 * Holds an IFCMATERIALRELATIONSHIP record: a required relating material reference, a set of
 * related material references and an optional label. ReadStep reads the inherited relationship
 * attributes first with reader nesting raised, then the three own attributes in file order.
 * DoDebug prints them in the same order, and GetRelatingMaterial resolves the stored id through
 * the entity database. The Ifc4 and older branches read and print identically.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
	#region "Ifc4_IfcMaterialRelationship"
	public class IfcMaterialRelationship : IfcResourceLevelRelationship
	{
		#region "Attributes"
		// RelatingMaterial (IfcMaterialSelect)
		private IfcId? relatingMaterial;
		// RelatedMaterials (SET OF IfcMaterial)
		private SetOf_IfcMaterial_1_n? relatedMaterials;
		// MaterialExpression
		private IfcLabel? materialExpression;     // OPTIONAL LABEL
		#endregion

		#region "DoDebug"
		protected void DoDebug4(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(relatingMaterial, ref ds.firstAttrib);
			// Separate flag for the separators between list members, so ds.firstAttrib only tracks
			// the separators between attributes.
			bool firstEmpty = true;
			if (IfcEntity.DebugListOpen(RelatedMaterials, ref ds.firstAttrib))
			{
				foreach (IfcId rel in RelatedMaterials)
					DebugIfcId(rel, ref firstEmpty);
				// Reached only when DebugListOpen returned true, and closes the list it started.
				Console.Write(")");
			}
			IfcType.DebugType(materialExpression, ref ds.firstAttrib);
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
			DebugIfcId(relatingMaterial, ref ds.firstAttrib);
			bool firstEmpty = true;
			if (IfcEntity.DebugListOpen(RelatedMaterials, ref ds.firstAttrib))
			{
				foreach (IfcId rel in RelatedMaterials)
					DebugIfcId(rel, ref firstEmpty);
				Console.Write(")");
			}
			IfcType.DebugType(materialExpression, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		#endregion

		#region "Properties"
		public override string TypeString() { return "IFCMATERIALRELATIONSHIP"; }
		public IfcId RelatingMaterial { get { return relatingMaterial; } }
		/// <summary>
		/// Returns null when no id was read, or when the entity stored under that DbId is not an
		/// IfcMaterial, because of the as cast.
		/// </summary>
		public IfcMaterial? GetRelatingMaterial() { return relatingMaterial != null ? ifcDB.GetEntity(relatingMaterial.DbId) as IfcMaterial : null; }
		public SetOf_IfcMaterial_1_n? RelatedMaterials { get { return relatedMaterials; } }
		public IfcLabel? MaterialExpression { get { return materialExpression; } }
		#endregion

		#region "Read and Write STEP"
		public void ReadStep4(IfcReadStruct rs)
		{
			//[0]IFCRESOURCELEVELRELATIONSHIP
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			//[0]IFCMATERIALRELATIONSHIP
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingMaterial);
			// The list must be present. Members are read with KommaParen until ReadIfcId sets
			// last, and a member for which ReadIfcId returns false is not added, so the set can
			// hold fewer entries than the list in the file. The list end then takes Komma because
			// MaterialExpression still follows.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
			{
				relatedMaterials = new SetOf_IfcMaterial_1_n();
				bool last = false;
				while (!last)
				{
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId? materialId, ref last))
						relatedMaterials.Add(materialId);
				}
				rs.reader.ReadListEnd(delim);
			}
			// MaterialExpression is the last attribute, so only here can the delimiter switch to
			// KommaParen. That happens when this class is the record itself; a subclass calling in
			// at nesting 1 keeps Komma.
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string? sbuf))
                materialExpression = new IfcLabel(sbuf);
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			if (rs.reader.IsIfcSchema4())
			{
				ReadStep4(rs);
				return;
			}

			//[0]IFCRESOURCELEVELRELATIONSHIP
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			//[0]IFCMATERIALRELATIONSHIP
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingMaterial);
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
			{
				relatedMaterials = new SetOf_IfcMaterial_1_n();
				bool last = false;
				while (!last)
				{
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId? materialId, ref last))
						relatedMaterials.Add(materialId);
				}
				rs.reader.ReadListEnd(delim);
			}
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string? sbuf))
                materialExpression = new IfcLabel(sbuf);
		}
		#endregion
	}
	#endregion
}
