/*
 * Represents a surface entity holding one placement reference. ReadStep reads it as the attribute
 * after all base-class attributes, and GetPosition resolves it through the shared entity database
 * to an IfcAxis2Placement3D.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcElementarySurface : IfcSurface
	{
		private IfcId position;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			// nesting is raised around the base call so base classes skip their own closing
			// output; only the outermost call prints the trailing text after the attributes.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(position, ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(" ... ");
		}

		public override string TypeString()
		{
			return "IFCELEMENTARYSURFACE";
		}

		public IfcId Position
		{
			get { return position; }
		}
		public IfcAxis2Placement3D GetPosition()
		{
			// The `as` cast returns null when the database object is not an IfcAxis2Placement3D,
			// so callers get null both for an unset reference and for a mismatched type.
			if (position != null)
				return ifcDB.GetEntity(position.DbId) as IfcAxis2Placement3D;
			return null;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			var delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref position);
		}
	}
	// public class IfcElementarySurface

}	// namespace DalneTra.Ifc4
