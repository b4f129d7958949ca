using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	// <summary>
	//   <para>
	//     A net composite curve segment is a segment within a composite curve, that's of a certain curve type, is bounded
	//     and has a dedicated transition type to its preceding segment.
	//   </para>
	//   <para>
	//     NOTE    Since a composite curve is defined as curve in IFC by three IfcBoundedCurve entities, the
	//     representation of the segments changed to the use of the subtype IfcBoundedCurve.
	//   </para>
	//   <para>
	//     The representation of IfcCompositeCurveSegment is as following:
	//   </para>
	//   <list type="bullet">
	//     <item>
	//       The attribute SameSense has the value true, if the sense of IfcBoundedCurve and IfcCompositeCurveSegment are
	//       equal, the value false if the sense of IfcBoundedCurve is opposite to the sense of IfcCompositeCurveSegment.
	//       The sense defines "the natural sense for the curve (i.e. from start parameter value to end parameter
	//       value)".
	//     </item>
	//     <item>
	//       There is no explicit attribute defining the transition between two IfcCompositeCurveSegments. To
	//       include a transition code within a IfcCompositeCurveSegment, a curve segment shall have a zero
	//       length IfcLine with a start parameter that has an evaluation to the end point of its preceding curve
	//       segment. This additional information can cause an ambiguity in how the data structure is
	//       interpreted, since one can not rely on the IfcLine to be always ignored. The following definition is
	//       proposed in the usual way, that that the end point of the segment is evaluated at the distance
	//       given by the Length attribute along the curve.
	//     </item>
	//   </list>
	//   <para>
	//     HISTORY: New entity in IFC2x2.
	//   </para>
	// </summary>
	public class IfcCompositeCurveSegment : IfcSegment
	{
		#region private members

		private IfcBoolean sameSense;

		/// <summary>
		/// Holds only a reference id; GetParentCurve resolves it through the database.
		/// </summary>
		private IfcId parentCurve;

		#endregion


		#region debug output

		/***************************************************************************************************
		* Debug output
		****************************************************************************************************/
		public override void DoDebug(ref DebugStruct ds)
		{
			// IFC4 files go to DoDebug4; the output below is the IFC2x3 form.
			if(ds.IsIfcSchema4()) { DoDebug4(ref ds); return; }

			ds.nesting++;

			// Raised nesting keeps the parent line open for SameSense and ParentCurve.
			base.DoDebug(ref ds);      // optional call of Parent

			ds.nesting--;

			// SameSense
			DebugType(sameSense, ref ds.firstAttrib);

			// ParentCurve
			DebugIfcId(parentCurve, ref ds.firstAttrib);

			if(ds.nesting == 0)
				Console.WriteLine(")");
		}

		#endregion


		#region properties

		/***************************************************************************************************
		* All properties
		****************************************************************************************************/
		public override string TypeString()
		{
			return "IFCCOMPOSITECURVESEGMENT";
		}

		public IfcBoolean SameSense { get { return sameSense; } }
		public IfcId ParentCurve { get { return parentCurve; } }



		// Returns the curve, if already set.
		public IfcCurve GetParentCurve()
		{
			// Returns null when no parent curve was read or when the entity is not an IfcCurve.
			if(parentCurve != null)
				return ifcDB.GetEntity(parentCurve.DbId) as IfcCurve;
			return null;
		}

		#endregion


		#region Read Step file

		// RS Read function for IFC4 schema
		public void ReadStep4(IfcReadStruct rs)
		{
			rs.reader.nesting++;

			base.ReadStep(rs);         // optional call of Parent

			rs.reader.nesting--;

			// get delimiter depending on nesting and schema
			RStepDelimiter delimiter = RStepDelimiter.Komma;

			// IfcBoolean
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string sAttribute))
				sameSense = new IfcBoolean(sAttribute);


			// get delimiter depending on nesting and schema
			if(rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;

			// IfcCurve, reference
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref parentCurve);
		}


		// DOC READ
		public override void ReadStep(IfcReadStruct rs)
		{
			// read functions for Ifc4
			if(rs.reader.IsIfcSchema4()) { ReadStep4(rs); return; }

			// IFC2x3 Schema

			rs.reader.nesting++;

			base.ReadStep(rs);         // optional call of Parent

			rs.reader.nesting--;

			// get delimiter depending on nesting and schema
			RStepDelimiter delimiter = RStepDelimiter.Komma;

			// IfcBoolean
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string sAttribute))
				sameSense = new IfcBoolean(sAttribute);


			// get delimiter depending on nesting and schema
			if(rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;

			// IfcCurve, reference
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref parentCurve);
		}

		#endregion


		#region constructor

		/***************************************************************************************************
		* Constructor
		****************************************************************************************************/
		public IfcCompositeCurveSegment()
		{
		}

		#endregion
	}
}
