using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	/// <summary>
	/// definition from IFC4 documentation
	/// An IfcAxis2Placement2D defines a 2D coordinate system in terms of a location and the orientation of its x-axis using a point, constructed from two Cartesian coordinate values, and an x direction vector, constructed from three-direction ratios. Normally, the x axis is the direction perpendicular to the extrusion or revolution axis. It is a placement where the location of the origin is defined using an IfcCartesianPoint basic geometry element, the orientation of the x-axis using an IfcDirection basic geometry element and both together define the 'xy' plane.
	/// </summary>
	public class IfcAxis2Placement2D : IfcPlacement {
	    private IfcId refDirection;
	    
        // constructor
        public IfcAxis2Placement2D() {
	    }
	    
	    /// <summary>
	    /// Prints the inherited placement attributes followed by the reference direction.
	    /// </summary>
	    public override void DoDebug(ref IfcEntity.DebugStruct ds) {
	        ds.nesting++;
            base.DoDebug(ref ds); // fills ds.firstAttrib if any base data
            ds.nesting--;
            // start type specific attributes
            DebugIfcId(refDirection, ref ds.firstAttrib); // in Base class
            // finish entity, if required
            if (ds.nesting == 0) Console.WriteLine(")");
	    }
	    
	    public override string TypeString() {
	        return "IFCAXIS2PLACEMENT2D";
	    }
	    
	    // start accessors
	    ///<summary>
	    /// Direction of the placement local [X] axis (ref:RefDirection).
	    /// </summary>
	    public IfcId RefDirection { get { return refDirection; } }
	    /// <summary>
	    /// Null when RefDirection is omitted or the reference does not resolve to an IfcDirection.
	    /// </summary>
	    public IfcDirection GetRefDirection() { return RefDirection != null ?
				ifcDB.GetEntity(RefDirection.DbId) as IfcDirection : null; }

        // end accessors
        
        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // entity specific attributes
            var sticky = RStepDelimiter.Komma;
            // RefDirection is the single own attribute and so ends the record at the outermost
            // level.
            if (rs.reader.nesting == 0)
                sticky = RStepDelimiter.KommaParen;
	        ReadNextIfcId(rs, RStepOccurrence.Optional, sticky, ref refDirection); // read Id
        }
	    
	}
}
