/*
 * Describes a 3D offset curve with a basis curve reference, a distance and a self-intersect flag.
 * It also holds a reference direction, resolved to an IfcDirection on demand. All four are read as
 * required attributes after the curve's own.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcOffsetCurve3D : IfcCurve
	{
		IfcId basisCurve;
		IfcLengthMeasure distance;
		IfcLogical selfIntersect;
		IfcId refDirection;
		
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			DebugIfcId(basisCurve, ref ds.firstAttrib);
			
			IfcType.DebugType(distance, ref ds.firstAttrib);
			
			IfcType.DebugType(selfIntersect, ref ds.firstAttrib);
			
			DebugIfcId(refDirection, ref ds.firstAttrib);
			
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		
		public override string TypeString()
		{
			return "IFCOFFSETCURVE3D";
		}

		public IfcId BasisCurve
		{
			get { return basisCurve; }
		}	
		
		public IfcCurve GetBasisCurve()
		{
			if (basisCurve != null) return ifcDB.GetEntity(basisCurve.DbId) as IfcCurve;
			return null;
		}

		public IfcLengthMeasure Distance
		{
			get { return distance; }
		}

		public IfcLogical SelfIntersect
		{
			get { return selfIntersect; }
		}

		public IfcId RefDirection
		{
			get { return refDirection; }
		}	
		
		public IfcDirection GetRefDirection()
		{
			// Returns null for an unset refDirection or for a reference to an entity that is not
			// an IfcDirection.
			if (refDirection != null) return ifcDB.GetEntity(refDirection.DbId) as IfcDirection;
			return null;
		}
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			
			RStepDelimiter del = RStepDelimiter.Komma;
			ReadNextIfcId(rs,
				RStepOccurrence.Required, 
				del,
				ref basisCurve);
				
			// The string s is reused for distance and selfIntersect. Each value is built only when
			// its read succeeds, so a failed read leaves that field as it was.
			string s;
			if ( rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out s))
			{
				distance = new IfcLengthMeasure(s);
			}

			if ( rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out s))
			{
				selfIntersect = new IfcLogical(s);
			}

			// Here the reference direction, not selfIntersect, is the final attribute, so it takes
			// the top-level delimiter.
			if (rs.reader.nesting == 0) del = RStepDelimiter.KommaParen;
				
			ReadNextIfcId(rs,
				RStepOccurrence.Required, 
				del,
				ref refDirection);
				
		}
	}
}
