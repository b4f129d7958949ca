using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	/// <summary>
	/// definition from IFC4 documentation
	/// The IfcBSplineCurveWithKnots is a form of curve that is determined by the base IfcBSplineCurveForm definition and a pair of lists: a list of vertex points and a list of knots.  The knots convey the knot value and knot multiplicities (how often the values occur).  The length of the list of vertex points is related to the degree (IfcInteger) as follows: n = degree + 1. The length of the knotValueList is derived from: r = sum of knotMultiplicities.  In this case we have: r - n - 1 - degree (i.e., the number of points in the point list).
	/// </summary>
	public class IfcBSplineCurveWithKnots : IfcBSplineCurve {
	    private ListOf_IfcInteger_2_n knotMultiplicities;
	    private ListOf_IfcParameterValue_2_n knots;
	    private IfcKnotType knotSpec;
	    
        // constructor
        public IfcBSplineCurveWithKnots() {
	    }
	    
	    /// <summary>
	    /// Prints the two knot lists, each opened and closed with its own parens, then the knot
	    /// spec.
	    /// </summary>
	    public override void DoDebug(ref IfcEntity.DebugStruct ds) {
	        ds.nesting++;
            base.DoDebug(ref ds); // fills ds.firstAttrib if any base data
            ds.nesting--;
            // start type specific attributes
            bool dummyFirst = true; // need dummy for list print
            if(DebugListOpen(KnotMultiplicities, ref ds.firstAttrib)) {
                foreach (IfcInteger it in KnotMultiplicities)
                    IfcType.DebugType(it, ref dummyFirst); // debug print to console
                Console.Write(")");
            }
            // The flag is reset so the first knot value is not preceded by a separator left over
            // from the multiplicities list.
            dummyFirst = true; // need dummy for list print
            if(DebugListOpen(Knots, ref ds.firstAttrib)) {
                foreach (IfcParameterValue it in Knots)
                    IfcType.DebugType(it, ref dummyFirst); // debug print to console
                Console.Write(")");
            }
            DebugEnum(knotSpec.ToString("G"), ref ds.firstAttrib); // debug print to console
            // finish entity, if required
            if (ds.nesting == 0) Console.WriteLine(")");
	    }
	    
	    public override string TypeString() {
	        return "IFCBSPLINECURVEWITHKNOTS";
	    }
	    
	    // start accessors
	    ///<summary>
	    /// The multiplicities (number of occurrences of the same value) of the knots in the Knots list.
	    /// </summary>
	    public ListOf_IfcInteger_2_n KnotMultiplicities { get { return knotMultiplicities; } }
	    ///<summary>
	    /// The list of distinct knot values defining the knot positions in the parametric space of the curve.
	    /// </summary>
	    public ListOf_IfcParameterValue_2_n Knots { get { return knots; } }
	    ///<summary>
	    /// The type specifies the knot distribution used in the definition of the B spline curve and is used to define additional properties (e.g. removal of knots in conversion).
	    /// </summary>
	    public IfcKnotType KnotSpec { get { return knotSpec; } }

        // end accessors
        
        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // entity specific attributes
            var comma = RStepDelimiter.Komma;
            // read IfcInteger's list:
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, comma)) {
                // Created only when the list opening is read; otherwise the field stays null.
                knotMultiplicities = new ListOf_IfcInteger_2_n();
                bool last = false;
                while (!last) {
                    // Reads items until the closing paren sets last; each raw string becomes an
                    // IfcInteger.
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string sl, ref last))
                        knotMultiplicities.Add(new IfcInteger(sl));
                }
                rs.reader.ReadListEnd(comma); // either comma or paren
            }
            // read IfcParameterValue's list:
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, comma)) {
                // Knot values are read the same way as the multiplicities; the two lists are
                // expected to be paired entry by entry.
                knots = new ListOf_IfcParameterValue_2_n();
                bool last = false;
                while (!last) {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string sl, ref last))
                        knots.Add(new IfcParameterValue(sl));
                }
                rs.reader.ReadListEnd(comma); // either comma or paren
            }
            // KnotSpec is the last attribute here, so only the outermost level expects the closing
            // paren after it.
            if (rs.reader.nesting == 0)
                comma = RStepDelimiter.KommaParen;
        // An unparsable spec leaves knotSpec at its enum default.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, comma, out string se))
                    Enum.TryParse(se, out knotSpec);
        }
	    
	}
}
