/*
 * Holds one required reference to an IfcVector after the geometric representation item data. The
 * reference is read as the entity's last attribute and resolved through the database on request.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcOneDirectionRepeatFactor : IfcGeometricRepresentationItem
	{
		IfcId repeatFactor;
		
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			DebugIfcId(repeatFactor, ref ds.firstAttrib);
			
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		
		public override string TypeString()
		{
			return "IFCONEDIRECTIONREPEATFACTOR";
		}

		public IfcId RepeatFactor
		{
			get { return repeatFactor; }
		}	
		
		public IfcVector GetRepeatFactor()
		{
			// Returns null if repeatFactor was not read or the referenced entity is not an
			// IfcVector.
			if (repeatFactor != null) return ifcDB.GetEntity(repeatFactor.DbId) as IfcVector;
			return null;
		}
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			
			RStepDelimiter del = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) del = RStepDelimiter.KommaParen;
				
			ReadNextIfcId(rs,
				RStepOccurrence.Required, 
				del,
				ref repeatFactor);
				
		}
	}
}
