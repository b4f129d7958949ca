using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
/// <summary>
/// The IfcThirdOrderPolynomialSpiral defines the 3rd order spiral curve, a transition (clothoid) curve definition that defines the horizontal alignment with the constant rate of curvature (3rd order polynomial function for the bearing angle). This definition is based on the specific usage with IfcAlignment2DHorizontalSegment, where the Local Placement of the segment defines the StartPoint and StartDirection of the clothoid curve. (NOTE  The clothoid has been used as a transition curve for horizontal alignment for centuries. The method of calculation of its characteristics is defined in detail in many publications, especially for the application in Germany, UK and Austria. The most complete overview is given by the ISO standards ISO 17450-3:2012 Geometrical product specifications (GPS) - General concepts - Part 3: Toleranced features, ISO 1101-2004 Geometrical Product Specifications (GPS) – Geometrical tolerancing, ISO 7459-2013 Shaft ends that are tapered and have an integral collar. NOTE 3D Spiral curves for vertical alignment or sloping are generally not used.
/// </summary>
public class IfcThirdOrderPolynomialSpiral : IfcSpiral
{
	/// <summary>
	/// The cubic term defines an increase in bearing per unit of distance squared (Curvature ρ). The distance in the formula is the distance along the curve (Arc-Length s) measured from the beginning of the alignment curve. If nothing else is specified, the value is zero (descriptor = 0). Note: The axial orientation defines the sign at implementation level.
	/// </summary>
	private IfcLengthMeasure cubicTerm;
	/// <summary>
	/// The quadratic term defines an increase in bearing per unit of distance. The distance in the formula is the distance along the curve (Arc-Length s) measured from the beginning of the alignment curve. If nothing else is specified, the value is zero (descriptor = 0). Note: The axial orientation defines the sign at implementation level.
	/// </summary>
	private IfcLengthMeasure quadraticTerm;
	/// <summary>
	/// The linear term is the main identifier for the clothoid curve and defines the curve independently of its location and direction. It defines the increase in bearing per unit of distance and identifies the scale of this specific clothoid. The distance in the formula is the distance along the curve (Arc-Length s) measured from the beginning of the alignment curve. Note: The axial orientation defines the sign at implementation level.
	/// </summary>
	private IfcLengthMeasure linearTerm;
	/// <summary>
	/// The constant term defines the bearing angle (the direction of the tangent line) at the beginning of the curve. If nothing else is specified, the value is zero (descriptor = 0). Note: The axial orientation also affects the sign of the Constant Term.
	/// </summary>
	private IfcLengthMeasure constantTerm;

	/// <summary>
	/// Debugging output using optional data store into debug structure.
	/// </summary>
	/// <param name="ds">Debug structure.</param>
	public override void DoDebug(ref DebugStruct ds)
	{
		// Spiral base attributes print first; only the top-level call closes the line.
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;

		// CubicTerm : IfcLengthMeasure;
		IfcType.DebugType(cubicTerm, ref ds.firstAttrib);
		// QuadraticTerm : OPTIONAL IfcLengthMeasure;
		IfcType.DebugType(quadraticTerm, ref ds.firstAttrib);
		// LinearTerm : OPTIONAL IfcLengthMeasure;
		IfcType.DebugType(linearTerm, ref ds.firstAttrib);
		// ConstantTerm : OPTIONAL IfcLengthMeasure;
		IfcType.DebugType(constantTerm, ref ds.firstAttrib);

		if (ds.nesting == 0) { Console.WriteLine(")"); }
	}
	public override string TypeString()
	{
		return "IFCTHIRDORDERPOLYNOMIALSPIRAL";
	}
	public IfcLengthMeasure CubicTerm { get { return cubicTerm; } }
	public IfcLengthMeasure QuadraticTerm { get { return quadraticTerm; } }
	public IfcLengthMeasure LinearTerm { get { return linearTerm; } }
	public IfcLengthMeasure ConstantTerm { get { return constantTerm; } }

	/// <summary>
	/// Read entity attributes from a step file and store the in the entity's attributes.
	/// </summary>
	/// <param name="rs">Reader for IFC entity data.</param>
	public override void ReadStep(IfcReadStruct rs)
	{
		// The base spiral attributes come first in the record; nesting keeps the base from closing
		// it.
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;

		// CubicTerm : IfcLengthMeasure;
		RStepDelimiter delim = RStepDelimiter.Komma;
		string uncStr;
		// A term stays null when it is absent or not read. No default of zero is filled in here,
		// so callers must handle null.
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out uncStr))
		{
			cubicTerm = new IfcLengthMeasure(uncStr);
		}

		// QuadraticTerm : OPTIONAL IfcLengthMeasure;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out uncStr))
		{
			quadraticTerm = new IfcLengthMeasure(uncStr);
		}

		// LinearTerm : OPTIONAL IfcLengthMeasure;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out uncStr))
		{
			linearTerm = new IfcLengthMeasure(uncStr);
		}

		// ConstantTerm is last, so at the top level its delimiter also consumes the record's
		// closing parenthesis.
		if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
		// ConstantTerm : OPTIONAL IfcLengthMeasure;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out uncStr))
		{
			constantTerm = new IfcLengthMeasure(uncStr);
		}
	}
}

}
