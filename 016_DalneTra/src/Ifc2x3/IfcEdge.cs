using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Linq;

namespace DalneTra.Ifc2x3
{
	/// <summary>
	/// Edge bounded by a start vertex and an end vertex.
	/// </summary>
	public class IfcEdge : IfcTopologicalRepresentationItem
	{
		/// <summary>
		/// EdgeStart
		/// </summary>
		private IfcId edgeStart;

		/// <summary>
		/// EdgeEnd
		/// </summary>
		private IfcId edgeEnd;

		/// <summary>
		/// Direct view of all attributes in the entity instance.
		/// Polymorphic implementation in subclasses.
		/// </summary>
		/// <param name="ds">Recursion management structure.</param>
		public override void DoDebug(ref DebugStruct ds)
		{
			// Nesting keeps the base from closing the line before both vertex references are
			// printed.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(edgeStart, ref ds.firstAttrib);
			DebugIfcId(edgeEnd, ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		/// <summary>
		/// Needed to match string provided in STEP file with constant values defined for del DB
		/// </summary>
		/// <returns></returns>
		public override String TypeString()
		{
			return "IFCEDGE";
		}

		/// <summary>
		/// DB_ID identifier to the IfcVertex instance, set as <a href="#IfcEdge.EdgeStart">EdgeStart</a> (IfcEdge)
		/// </summary>
		public IfcId EdgeStart
		{
			get
			{
				return edgeStart;
			}
		}

		/// <summary>
		/// DB_ID access to defined instance <see>IFCEDGE.EdgeStart</see> (IfcEdge).
		/// </summary>
		/// <returns></returns>
		public IfcVertex GetEdgeStart()
		{
			// Null when the reference is absent or does not resolve to a vertex.
			return edgeStart == null ? null : ifcDB.GetEntity(edgeStart.DbId) as IfcVertex;
		}

		/// <summary>
		/// DB_ID identifier to the IfcVertex instance, set as <a href="#IfcEdge.EdgeEnd">EdgeEnd</a> (IfcEdge)
		/// </summary>
		public IfcId EdgeEnd
		{
			get
			{
				return edgeEnd;
			}
		}

		/// <summary>
		/// DB_ID access to defined instance <see>IFCEDGE.EdgeEnd</see> (IfcEdge).
		/// </summary>
		/// <returns></returns>
		public IfcVertex GetEdgeEnd()
		{
			return edgeEnd == null ? null : ifcDB.GetEntity(edgeEnd.DbId) as IfcVertex;
		}

		/// <summary>
		/// Populates class instance based on description line in the Part21 file.
		/// </summary>
		/// <param name="rs">Reads the line from the Part21 file using enumuerator like methods.</param>
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// EdgeStart always precedes EdgeEnd, so it is always followed by a comma.
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref edgeStart);
			// When a subtype such as an edge curve is reading, nesting is above zero and EdgeEnd
			// keeps a comma, because more attributes follow.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref edgeEnd);
		}
	};
}
