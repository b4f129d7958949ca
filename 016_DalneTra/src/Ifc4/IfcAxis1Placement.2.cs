using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	/// <summary>
	/// definition from IFC4 documentation
	/// An IfcAxis1Placement defines a 3D coordinate system, using a point and a vector. It is a placement where the location is defined using a IfcCartesianPoint basic geometry element and the orientation of the z-axis using an IfcDirection basic geometry element. 
	/// </summary>
	public class IfcAxis1Placement : IfcPlacement {
	    private IfcId axis;
	    
        // constructor
        public IfcAxis1Placement() {
	    }
	    
	    /// <summary>
	    /// Prints the inherited placement attributes followed by the axis reference.
	    /// </summary>
	    public override void DoDebug(ref IfcEntity.DebugStruct ds) {
	        ds.nesting++;
            base.DoDebug(ref ds); // fills ds.firstAttrib if any base data
            ds.nesting--;
            // start type specific attributes
            DebugIfcId(axis, ref ds.firstAttrib); // in Base class
            // finish entity, if required
            if (ds.nesting == 0) Console.WriteLine(")");
	    }
	    
	    public override string TypeString() {
	        return "IFCAXIS1PLACEMENT";
	    }
	    
	    // start accessors
	    ///<summary>
	    /// Normal vector, or rather the Z axis of the coordinate system (ref:Axis). If omitted, the local Z axis remains in the same direction as of the parent coordinate system, i.e. the coordinate system SELF is then an extract of the parent coordinate system. It defines the direction of the coordinate (z) axis of the local coordinate system. The z-axis represents also the direction on which extrusions are created.
	    /// </summary>
	    public IfcId Axis { get { return axis; } }
	    /// <summary>
	    /// Null when Axis is omitted or the referenced entity is not an IfcDirection.
	    /// </summary>
	    public IfcDirection GetAxis() { return Axis != null ?
				ifcDB.GetEntity(Axis.DbId) as IfcDirection : null; }

        // end accessors
        
        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // entity specific attributes
            var sticky = RStepDelimiter.Komma;
            // Axis is the only own attribute, so it takes the closing-paren delimiter when this
            // class is the outermost level.
            if (rs.reader.nesting == 0)
                sticky = RStepDelimiter.KommaParen;
	        ReadNextIfcId(rs, RStepOccurrence.Optional, sticky, ref axis); // read Id
        }
	    
	}
}
