/*
 * Models a vector as a reference to a direction plus a length magnitude, both required and read in
 * that order after the inherited attributes. GetOrientation turns the stored reference into the
 * IfcDirection from the entity database.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
	public class IfcVector : IfcGeometricRepresentationItem
	{
		private IfcId orientation;
		private IfcLengthMeasure magnitude;

		#region Debug

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(orientation, ref ds.firstAttrib);
			DebugType(magnitude, ref ds.firstAttrib);
			if (ds.nesting == 0)
				System.Console.WriteLine(")");
		}
		#endregion

		public override string TypeString() { return "IFCVECTOR"; }


		public IfcId Orientation { get { return orientation; } }

		/// <summary>
		/// Returns null for an unset reference and for an entity that is not an IfcDirection,
		/// because of the as cast.
		/// </summary>
		public IfcDirection GetOrientation() { return orientation == null ? null : ifcDB.GetEntity(orientation.DbId) as IfcDirection; }

		public IfcLengthMeasure Magnitude { get { return magnitude; } }

		#region ReadStep
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, del, ref orientation);
			if (rs.reader.nesting == 0)
				del = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out string val))
				magnitude = new IfcLengthMeasure(val);
		}
		#endregion

	}
}
