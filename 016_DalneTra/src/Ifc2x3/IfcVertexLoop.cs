/*
 * Defines a loop made of one vertex, stored as a required reference. It is read after the loop's
 * inherited attributes and closes the record at the outermost level.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
	public class IfcVertexLoop : IfcLoop
	{
		private IfcId loopVertex;

		#region Debug

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(loopVertex, ref ds.firstAttrib);
			if (ds.nesting == 0)
				System.Console.WriteLine(")");
		}
		#endregion

		public override string TypeString() { return "IFCVERTEXLOOP"; }

		public IfcId LoopVertex { get { return loopVertex; } }

		/// <summary>
		/// Resolves the reference through the entity database, giving null if it is unset or if the
		/// entity is not an IfcVertex.
		/// </summary>
		public IfcVertex GetLoopVertex() { return loopVertex == null ? null : ifcDB.GetEntity(loopVertex.DbId) as IfcVertex; }

		#region ReadStep
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				del = RStepDelimiter.KommaParen;
			IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, del, ref loopVertex);
		}
		#endregion
	}
}
