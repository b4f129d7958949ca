using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	// <summary>
	//   <para>
	//     Definition from IAI: An IfcCompositeCurveOnSurface is a composite curve whose segments are each
	//     bounded curves and that exists within the two dimensional parameter space of a rectangular surface. It
	//     may be classified as a vector oriented curve on a surface by an associated vector value.
	//   </para>
	//   <para>
	//     HISTORY: New entity in IFC2x2.
	//   </para>
	// </summary>
	public class IfcCompositeCurveOnSurface : IfcCompositeCurve
	{
		#region debug output

		/***************************************************************************************************
		* Debug output
		****************************************************************************************************/
		public override void DoDebug(ref DebugStruct ds)
		{
			// Adds no attributes; raising nesting only keeps the parent open so that this class
			// ends the line.
			ds.nesting++;

			base.DoDebug(ref ds);         // optional call of Parent

			ds.nesting--;

			// Finish with ")" after the last Enum was given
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
			return "IFCCOMPOSITECURVEONSURFACE";
		}

		#endregion


		#region Read Step file

		/***************************************************************************************************
		* DOC READ for IfcCompositeCurveOnSurface
		****************************************************************************************************/
		public override void ReadStep(IfcReadStruct rs)
		{
			// Adds no attributes, so the parent reads the whole record including its closing
			// parenthesis.
			base.ReadStep(rs);         // optional call of Parent
		}

		#endregion


		#region constructor

		/***************************************************************************************************
		* Constructor
		****************************************************************************************************/
		public IfcCompositeCurveOnSurface()
		{
		}

		#endregion
	}
}
