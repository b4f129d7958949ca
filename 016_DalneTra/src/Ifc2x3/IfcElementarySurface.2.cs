/*
 * Holds a reference to a placement entity and reads it as the last attribute after the surface
 * attributes. The reference is resolved on demand through ifcDB.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	public class IfcElementarySurface : IfcSurface
	{
		IfcId position;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			DebugIfcId(position, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}

		public override string TypeString() 
		{
			return "IFCELEMENTARYSURFACE";
		} 

		public IfcId		 Position { get { return position; } }
		/// <summary>
		/// Returns null when no position was read, when the id is not found, or when the entity
		/// there is not an IfcAxis2Placement3D, because the as cast yields null.
		/// </summary>
		public IfcAxis2Placement3D GetPosition() { return position != null ? ifcDB.GetEntity(position.DbId) as IfcAxis2Placement3D : null; }
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
			{
				delim = RStepDelimiter.KommaParen;
			}
			// Required reference. ReadNextIfcId fills position by ref and leaves it unchanged if
			// nothing is read.
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref position);
		}
	}
}
