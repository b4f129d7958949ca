using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Linq;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Definition from IAI: 
    /// Edge curves are edges whose geometry is defined by a curve.
    /// </summary>
	public class IfcEdgeCurve : IfcEdge
	{
		/// <summary>
		/// EdgeGeometry
		/// </summary>
		private IfcId edgeGeometry;

		/// <summary>
		/// SameSense
		/// </summary>
		private IfcBoolean sameSense;

		/// <summary>
		/// Direct view of all attributes in the entity instance.
		/// Polymorphic implementation in subclasses.
		/// </summary>
		/// <param name="ds">Recursion management structure.</param>
		public override void DoDebug(ref DebugStruct ds)
		{
			// Nesting keeps the base from closing the line before the curve attributes are
			// printed.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugIfcId(edgeGeometry, ref ds.firstAttrib);
			DebugType(sameSense, ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		/// <summary>
		/// Needed to match string provided in STEP file with constant values defined for del DB
		/// </summary>
		/// <returns></returns>
		public override String TypeString()
		{
			return "IFCEDGECURVE";
		}

		/// <summary>
		/// DB_ID identifier to the IfcCurve instance, set as <a href="#IfcEdgeCurve.EdgeGeometry">EdgeGeometry</a> (IfcEdgeCurve)
		/// </summary>
		public IfcId EdgeGeometry
		{
			get
			{
				return edgeGeometry;
			}
		}

		/// <summary>
		/// DB_ID access to defined instance <see>IFCEDGECURVE.EdgeGeometry</see> (IfcEdgeCurve).
		/// </summary>
		/// <returns></returns>
		public IfcCurve GetEdgeGeometry()
		{
			// Null when no curve id was read or the id resolves to a non-curve.
			return edgeGeometry == null ? null : ifcDB.GetEntity(edgeGeometry.DbId) as IfcCurve;
		}

		/// <summary>
		/// <a href="http://www.buildingsmart-tech.org/ifc/IFC2x3/TC1/html/ifctopologyresource/lexical/ifcedgecurve.htm#IfcEdgeCurve-samesense" target="_blank">View definition <sup>IfcEdgeCurve.SameSense </sup>
		/// </a>
		/// </summary>

		public IfcBoolean SameSense
		{
			get
			{
				return sameSense;
			}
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
			// EdgeGeometry comes after the two inherited vertex references and is never last.
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref edgeGeometry);
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			String str;
			// SameSense closes the attribute list of this entity at the outermost level.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out str))
				sameSense = new IfcBoolean(str);
		}

	};
}
