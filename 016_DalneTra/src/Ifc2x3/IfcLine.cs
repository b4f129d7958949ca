/*
 * Represents a straight line as two required references, read after the IfcCurve attributes: a
 * point id for an IfcCartesianPoint and a direction id for an IfcVector. GetPnt and GetDir resolve
 * them through ifcDB and return null when the id is missing or the entity has another type.
 */
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcLine : IfcCurve
	{
		private IfcId pnt;
		private IfcId dir;
		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			// Increase nesting
			ds.nesting++;
			base.DoDebug(ref ds);
			// Decrease nesting
			ds.nesting--;

			DebugIfcId( pnt, ref ds.firstAttrib);
			DebugIfcId( dir, ref ds.firstAttrib);
			if (ds.nesting == 0) { Console.WriteLine( ")");}
		}

		public override string TypeString()
		{
			return "IFCLINE";
		}

		// IfcCartesianPoint
		public IfcId Pnt
		{
			get { return pnt; }
		}
		public IfcCartesianPoint GetPnt()
		{
			if (pnt != null) { return ifcDB.GetEntity(pnt.DbId) as IfcCartesianPoint;}
			return null;
		}

		// IfcVector
		public IfcId Dir
		{
			get { return dir; }
		}
		public IfcVector GetDir()
		{
			if (dir != null) { return ifcDB.GetEntity(dir.DbId) as IfcVector;}
			return null;
		}

		public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			DalneTra.Step.RStepDelimiter delimiter = DalneTra.Step.RStepDelimiter.Komma;
			ReadNextIfcId( rs, DalneTra.Step.RStepOccurrence.Required, delimiter, ref pnt);
			// dir is the last attribute, so only it may take the closing parenthesis when this is
			// the outermost read.
			if (rs.reader.nesting == 0) { delimiter = DalneTra.Step.RStepDelimiter.KommaParen;}
			ReadNextIfcId( rs, DalneTra.Step.RStepOccurrence.Required, delimiter, ref dir);
		}
	}
}
