/*
 * Defines two solid-geometry entities: a primitive that holds a placement reference, and a solid
 * that holds the root of its expression tree as a select value. Each class reads its single
 * attribute after the base class has read its own, using the closing delimiter only when it is the
 * outermost reader.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
	//ENTITY IfcCsgPrimitive3D
	public class IfcCsgPrimitive3D : IfcGeometricRepresentationItem
	{
		IfcId position;

		/* debug */

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			//IfcId
			DebugIfcId(position, ref ds.firstAttrib);
						
			// This class ends its outermost debug line with " ... " instead of the closing
			// parenthesis that most entities here print.
			if (ds.nesting == 0)
				Console.WriteLine(" ... ");
		}

		/* interface */
		
		//TypeString
		public override string TypeString()
		{
			return "IFCCSGPRIMITIVE3D";
		}
		
		
		public IfcId Position { get { return position; } }
		public IfcAxis2Placement3D GetPosition()
		{
			if (position == null) return null;
			// Returns null when position is unset or when the referenced entity is not an
			// IfcAxis2Placement3D.
			return ifcDB.GetEntity(position.DbId) as IfcAxis2Placement3D;
		}
		
		
		/* read support */
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			
			//position						: IfcId
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref position);
		}		
	}
	
	//ENTITY IfcCsgSolid
	public class IfcCsgSolid : IfcSolidModel
	{
		IfcCsgSelect treeRootExpression;

		/* debug */

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			//IfcCsgSelect
			DebugSelect(treeRootExpression, ref ds.firstAttrib);
						
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		/* interface */
		
		//TypeString
		public override string TypeString()
		{
			return "IFCCSGSOLID";
		}
		
		
		public IfcCsgSelect TreeRootExpression { get { return treeRootExpression; } }
		
		
		/* read support */
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			
			// The select wrapper is created only on a successful read; otherwise
			// treeRootExpression keeps its previous value, which is null on a new object.
			IfcBase selection;
			//treeRootExpression			= IfcCsgSelect
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out selection))
				this.treeRootExpression = new IfcCsgSelect(selection);
			
		}		
	}
}
