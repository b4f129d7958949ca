using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	/// <summary>
	/// definition from IFC4 documentation
	/// The IfcBSplineCurve is a form of curve that is determined by a set of control points and a degree (polynomial order)
	/// </summary>
	public class IfcBSplineCurve : IfcBoundedCurve {
	    private IfcInteger  degree;
	    private ListOf_IfcCartesianPoint_2_n controlPointsList;
	    private IfcBSplineCurveForm curveForm;
	    private IfcLogical closedCurve;
	    private IfcLogical selfIntersect;
	    
        // constructor
        public IfcBSplineCurve() {
	    }
	    
	    /// <summary>
	    /// Ends with " ... " instead of ")" at the outermost level.
	    /// </summary>
	    public override void DoDebug(ref IfcEntity.DebugStruct ds) {
	        ds.nesting++;
            base.DoDebug(ref ds); // fills ds.firstAttrib if any base data
            ds.nesting--;
            // start type specific attributes
            IfcType.DebugType(degree, ref ds.firstAttrib); // debug print to console
            // List items use their own first-item flag, so ds.firstAttrib stays reserved for
            // separators between attributes.
            bool dummyFirst = true; // need dummy for list print
            if(DebugListOpen(ControlPointsList, ref ds.firstAttrib)) {
                foreach (IfcId id in ControlPointsList)
                    DebugIfcId(id, ref dummyFirst); // debug print to console
                Console.Write(")");
            }
            DebugEnum(curveForm.ToString("G"), ref ds.firstAttrib); // debug print to console
            IfcType.DebugType(closedCurve, ref ds.firstAttrib); // debug print to console
            IfcType.DebugType(selfIntersect, ref ds.firstAttrib); // debug print to console
            // finish entity, if required
            if (ds.nesting == 0) Console.WriteLine(" ... ");
	    }
	    
	    public override string TypeString() {
	        return "IFCBSPLINECURVE";
	    }
	    
	    // start accessors
	    ///<summary>
	    /// Degree of the polynomial function defining the B spline curve.
	    /// </summary>
	    public IfcInteger  Degree { get { return degree; } }
	    ///<summary>
	    /// List of control points that influence the form of the B-spline curve.
	    /// </summary>
	    public ListOf_IfcCartesianPoint_2_n ControlPointsList { get { return controlPointsList; } }
	    ///<summary>
	    /// Form of the B spline curve (either polyline, circular arc, elliptic arc, parabolic arc, hyperbolic arc etc.). 
	    /// </summary>
	    public IfcBSplineCurveForm CurveForm { get { return curveForm; } }
	    ///<summary>
	    /// Provides information as to whether the curve is closed.
	    /// </summary>
	    public IfcLogical ClosedCurve { get { return closedCurve; } }
	    ///<summary>
	    /// Provides information relative to whether the curve is self intersecting.
	    /// </summary>
	    public IfcLogical SelfIntersect { get { return selfIntersect; } }

        // end accessors
        
        public override void ReadStep(IfcReadStruct rs) {
            // The base curve attributes are read with nesting raised so they keep plain comma
            // delimiters.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // entity specific attributes
            var comma = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, comma, out string sd))
            	degree = new IfcInteger(sd);
            // read IfcId's list:
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, comma)) {
                // The list is created only when its opening is read; otherwise controlPointsList
                // stays null.
                controlPointsList = new ListOf_IfcCartesianPoint_2_n();
                bool last = false;
                while (!last) {
                    // Each item may end with a comma or the list's closing paren; ReadIfcId sets
                    // last at the paren, ending the loop.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId ifI, ref last))
                        controlPointsList.Add(ifI);
                }
                // After the list closes, a comma is still expected because further attributes
                // follow.
                rs.reader.ReadListEnd(comma); // either comma or paren
            }
        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, comma, out string se))
                    Enum.TryParse(se, out curveForm);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, comma, out sd))
            	closedCurve = new IfcLogical(sd);
            // SelfIntersect is last, so only the outermost level takes the closing paren after it.
            if (rs.reader.nesting == 0)
                comma = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, comma, out sd))
            	selfIntersect = new IfcLogical(sd);
        }
	    
	}
}
