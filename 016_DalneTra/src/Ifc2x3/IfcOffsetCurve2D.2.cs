/*
 * Describes a 2D curve offset from a basis curve. It holds the basis reference, a length measure
 * for the distance and a logical self-intersect flag, all required and read in that order after
 * the curve attributes.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcOffsetCurve2D : IfcCurve
	{
		IfcId basisCurve;
		IfcLengthMeasure distance;
		IfcLogical selfIntersect;
		
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			DebugIfcId(basisCurve, ref ds.firstAttrib);
			
			IfcType.DebugType(distance, ref ds.firstAttrib);
			
			IfcType.DebugType(selfIntersect, ref ds.firstAttrib);
			
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		
		public override string TypeString()
		{
			return "IFCOFFSETCURVE2D";
		}

		public IfcId BasisCurve
		{
			get { return basisCurve; }
		}	
		
		public IfcCurve GetBasisCurve()
		{
			// Returns null when the basis id is unset or points to an entity that is not an
			// IfcCurve.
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
				
			string s;
			if ( rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out s))
			{
				distance = new IfcLengthMeasure(s);
			}

			// selfIntersect is the last attribute, so it alone gets the delimiter that allows the
			// closing parenthesis at top level.
			if (rs.reader.nesting == 0) del = RStepDelimiter.KommaParen;
				
			if ( rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out s))
			{
				selfIntersect = new IfcLogical(s);
			}
		}
	}
}
