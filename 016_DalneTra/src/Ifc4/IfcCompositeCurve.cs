using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	// <summary>
	//   <para>
	//     An IfcCompositeCurve is a curve consisting of a contiguous sequence of curves (each being of type curve),
	//     whose iteratively connected start and end points are co-located and The sense of the sequence is the
	//     natural sense for the curve, i.e. from start parameter value to end parameter value;
	//   </para>
	//   <para>
	//     HISTORY: Entity in IFC2x2, changed in IFC2x3 to IfcBoundedCurve.
	//   </para>
	// </summary>
	public class IfcCompositeCurve : IfcBoundedCurve
	{
		#region private members

		private ListOf_IfcSegment_1_n segments;

		/// <summary>
		/// Logical value as given in the file.
		/// </summary>
		private IfcLogical selfIntersect; 

		#endregion


		#region debug output

		/***************************************************************************************************
		* Debug output
		****************************************************************************************************/
		public override void DoDebug(ref DebugStruct ds)
		{
			// Schema version
			if(ds.IsIfcSchema4()) { DoDebug4(ref ds); return; }

			// IFC2x3 Schema

			ds.nesting++;

			// Raising nesting lets this class append Segments and SelfIntersect after the parent
			// output.
			base.DoDebug(ref ds);         // optional call of Parent

			ds.nesting--;

			// Segments
			bool first = true;
			if(DebugListOpen(Segments, ref ds.firstAttrib))
			{
				// Segments are printed as ids only.
				foreach(IfcId item in Segments)
					DebugIfcId(item, ref first);
				Console.Write(")");
			}

			// SelfIntersect
			DebugType(selfIntersect, ref ds.firstAttrib);

			// finish with ")" after the last attribute was given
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
			return "IFCCOMPOSITECURVE";
		}


		// Attribute
		public ListOf_IfcSegment_1_n Segments
		{
			get { return segments; }
		}


		// Attribute
		public IfcLogical SelfIntersect
		{
			get { return selfIntersect; }
		}


		#endregion


		#region Read Step file


		// RS Read function for IFC4 schema
		public void ReadStep4(IfcReadStruct rs)
		{
			// The IFC4 read runs the same steps as the IFC2x3 path below; both are kept so each
			// schema has its own entry point.
			rs.reader.nesting++;

			base.ReadStep(rs);         // optional call of Parent

			rs.reader.nesting--;

			// get delimiter depending on nesting and schema
			RStepDelimiter delimiter = RStepDelimiter.Komma;

			// List of Segments (curves)
			if(rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				// A fresh list each time, so re-reading does not keep earlier segments.
				segments = new ListOf_IfcSegment_1_n();

				// List of
				bool bListEnd = false;
				while(bListEnd == false)
					if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId pId, ref bListEnd))
						segments.Add(pId);

				rs.reader.ReadListEnd(delimiter);
			}


			// get delimiter depending on nesting and schema
			if(rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;

			// IfcLogical
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string sAttribute))
				selfIntersect = new IfcLogical(sAttribute);
		}


		// DOC READ for IfcCompositeCurve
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

			// List of Segments (curves)
			if(rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				// Same sequence as in ReadStep4: the segment list first, then SelfIntersect.
				segments = new ListOf_IfcSegment_1_n();

				// List of
				bool bListEnd = false;
				while(bListEnd == false)
					if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId pId, ref bListEnd))
						segments.Add(pId);

				rs.reader.ReadListEnd(delimiter);
			}


			// get delimiter depending on nesting and schema
			if(rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;

			// IfcLogical
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string sAttribute))
				selfIntersect = new IfcLogical(sAttribute);
		}

		#endregion


		#region constructor

		/***************************************************************************************************
		* Constructor
		****************************************************************************************************/
		public IfcCompositeCurve()
		{
		}

		#endregion
	}
}
