/*
 * Assignment relationships share one base that reads the list of assigned object ids and an
 * optional object type enum, and each subclass appends the entity the objects are assigned to.
 * Every ReadStep raises the reader's nesting around its base call, so only the outermost class's
 * last attribute expects the closing parenthesis; classes with a single own attribute choose that
 * delimiter before reading it. Referenced entities are kept as ids and resolved on request through
 * ifcDB. DoDebug follows the same nesting pattern, with the base printing " ... " and each
 * subclass ")" when outermost.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
using static DalneTra.Core.IfcType;

namespace DalneTra.Ifc4
{
	public class IfcRelAssigns : IfcRelationship
	{
		// Attributes

		private SetOf_IfcObjectDefinition_1_n relatedObjects;
		private IfcObjectTypeEnum       relatedObjectsType;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;

			base.DoDebug(ref ds);

			ds.nesting--;

			bool first = true;
			if (DebugListOpen(RelatedObjects, ref ds.firstAttrib))
			{
				foreach (IfcId e in RelatedObjects)
					DebugIfcId(e, ref first);
		        Console.Write(")");
			}

			DebugEnum( relatedObjectsType.ToString("G"), ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}

		public override string                  TypeString() {return "IFCRELASSIGNS";}

		public SetOf_IfcObjectDefinition_1_n    RelatedObjects {get {return relatedObjects;}}
		public IfcObjectTypeEnum          RelatedObjectsType {get {return relatedObjectsType;}}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;

			base.ReadStep(rs);

			rs.reader.nesting--;

			RStepDelimiter ed = RStepDelimiter.Komma;


			// The list is never the last attribute, so its end always uses a comma.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, ed))
			{
				relatedObjects = new SetOf_IfcObjectDefinition_1_n();
				bool stopLoop = false;
				while (!stopLoop)
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref stopLoop))
						relatedObjects.Add(id);
				rs.reader.ReadListEnd(ed);
			}

			// RelatedObjectsType closes the record only when IfcRelAssigns itself is read; under a
			// subclass, nesting stays above 0 and a comma follows.
			if (rs.reader.nesting == 0) ed = RStepDelimiter.KommaParen;

			// A missing value leaves the enum unchanged, but text that fails to parse sets it to
			// the enum's default.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, ed, out string v)) Enum.TryParse(v, out relatedObjectsType);

		}
	}

	public class IfcRelAssignsToActor : IfcRelAssigns
	{
		// Attributes

		private IfcId           relatingActor;
		private IfcId           actingRole;

		/// <summary>
		/// The actor and role print after the inherited list and enum, matching the order ReadStep
		/// consumes them.
		/// </summary>
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;

			base.DoDebug(ref ds);

			ds.nesting--;

			DebugIfcId(relatingActor, ref ds.firstAttrib);

			DebugIfcId(actingRole, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string                TypeString() {return "IFCRELASSIGNSTOACTOR";}

		public IfcId                          RelatingActor {get {return relatingActor;}}
		public IfcActor                       GetRelatingActor()
		{
			// Yields null for an absent id or for an entity that is not an IfcActor.
			return relatingActor== null ? null : ifcDB.GetEntity(relatingActor.DbId) as IfcActor;
		}
		public IfcId                          ActingRole {get {return actingRole;}}
		public IfcActorRole                   GetActingRole()
		{
			return actingRole== null ? null : ifcDB.GetEntity(actingRole.DbId) as IfcActorRole;
		}
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;

			base.ReadStep(rs);

			rs.reader.nesting--;

			RStepDelimiter ed = RStepDelimiter.Komma;

			// RelatingActor is required and always followed by ActingRole, so it keeps the comma.
			ReadNextIfcId(rs, RStepOccurrence.Required, ed, ref relatingActor);

			if (rs.reader.nesting == 0) ed = RStepDelimiter.KommaParen;

			ReadNextIfcId(rs, RStepOccurrence.Optional, ed, ref actingRole);

		}
	}

	public class IfcRelAssignsToControl : IfcRelAssigns
	{
		// Attributes

		private IfcId           relatingControl;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;

			base.DoDebug(ref ds);

			ds.nesting--;

			DebugIfcId(relatingControl, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string                TypeString() {return "IFCRELASSIGNSTOCONTROL";}

		public IfcId                          RelatingControl {get {return relatingControl;}}
		public IfcControl                     GetRelatingControl()
		{
			return relatingControl== null ? null : ifcDB.GetEntity(relatingControl.DbId) as IfcControl;
		}
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;

			base.ReadStep(rs);

			rs.reader.nesting--;

			RStepDelimiter ed = RStepDelimiter.Komma;

			// With RelatingControl as the only own attribute, the delimiter is settled before
			// reading it.
			if (rs.reader.nesting == 0) ed = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Required, ed, ref relatingControl);

		}
	}

	public class IfcRelAssignsToGroup : IfcRelAssigns
	{
		// Attributes

		private IfcId           relatingGroup;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;

			base.DoDebug(ref ds);

			ds.nesting--;

			DebugIfcId(relatingGroup, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string                TypeString() {return "IFCRELASSIGNSTOGROUP";}

		public IfcId                          RelatingGroup {get {return relatingGroup;}}
		public IfcGroup                       GetRelatingGroup()
		{
			// Null for an absent id or an entity that is not an IfcGroup.
			return relatingGroup== null ? null : ifcDB.GetEntity(relatingGroup.DbId) as IfcGroup;
		}
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;

			base.ReadStep(rs);

			rs.reader.nesting--;

			RStepDelimiter ed = RStepDelimiter.Komma;

			if (rs.reader.nesting == 0) ed = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Required, ed, ref relatingGroup);

		}
	}

	public class IfcRelAssignsToGroupByFactor : IfcRelAssignsToGroup
	{
		// Attributes

		private IfcRatioMeasure       factor;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;

			base.DoDebug(ref ds);

			ds.nesting--;

			DebugType(factor, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() {return "IFCRELASSIGNSTOGROUPBYFACTOR";}

		public IfcRatioMeasure       Factor {get {return factor;}}
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;

			base.ReadStep(rs);

			rs.reader.nesting--;

			RStepDelimiter ed = RStepDelimiter.Komma;

			// Example, with the count starting at 0: this ReadStep raises it to 1 and
			// IfcRelAssignsToGroup to 2 before IfcRelAssigns runs; back in IfcRelAssignsToGroup it
			// drops to 1, so RelatingGroup takes a comma, and here it drops to 0, so Factor takes
			// the closing parenthesis.
			if (rs.reader.nesting == 0) ed = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, ed, out string v)) factor = new IfcRatioMeasure(v);

		}
	}
	public class IfcRelAssignsToProcess : IfcRelAssigns
	{
		// Attributes

		private IfcProcessSelect relatingProcess;
		private IfcId           quantityInProcess;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;

			base.DoDebug(ref ds);

			ds.nesting--;

			DebugSelect(relatingProcess, ref ds.firstAttrib);
			DebugIfcId(quantityInProcess, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string                TypeString() {return "IFCRELASSIGNSTOPROCESS";}

		public IfcProcessSelect             RelatingProcess {get {return relatingProcess;}}
		public IfcId                          QuantityInProcess {get {return quantityInProcess;}}
		public IfcMeasureWithUnit             GetQuantityInProcess()
		{
			// Returns null when no quantity was read or the entity is not an IfcMeasureWithUnit.
			return quantityInProcess== null ? null : ifcDB.GetEntity(quantityInProcess.DbId) as IfcMeasureWithUnit;
		}
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;

			base.ReadStep(rs);

			rs.reader.nesting--;

			RStepDelimiter ed = RStepDelimiter.Komma;

			// The process may be an entity reference or a named type value; if the read fails,
			// relatingProcess is left as it was.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, ed, out IfcBase b))
				relatingProcess = new IfcProcessSelect(b);
			// Set after RelatingProcess, which is never last, and before QuantityInProcess, which
			// is.
			if (rs.reader.nesting == 0) ed = RStepDelimiter.KommaParen;

			ReadNextIfcId(rs, RStepOccurrence.Optional, ed, ref quantityInProcess);

		}
	}

	public class IfcRelAssignsToProduct : IfcRelAssigns
	{
		// Attributes

		private IfcProductSelect relatingProduct;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;

			base.DoDebug(ref ds);

			ds.nesting--;

			DebugSelect(relatingProduct, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string                TypeString() {return "IFCRELASSIGNSTOPRODUCT";}

		public IfcProductSelect             RelatingProduct {get {return relatingProduct;}}
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;

			base.ReadStep(rs);

			rs.reader.nesting--;

			RStepDelimiter ed = RStepDelimiter.Komma;

			if (rs.reader.nesting == 0) ed = RStepDelimiter.KommaParen;
			// The only own attribute, so the delimiter is chosen first; RelatingProduct stays
			// unset if the read fails.
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, ed, out IfcBase b))
				relatingProduct = new IfcProductSelect(b);
		}
	}
}
