using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	/// <summary>
	/// definition from IFC4 documentation
	/// An IfcAxis2Placement3D defines a 3D coordinate system, using a point and two direction vectors. It is a placement where the location is defined using a IfcCartesianPoint basic geometry element, the orientation of the Z axis using an IfcDirection basic geometry element and the orientation of the X-axis using a IfcDirection basic geometry element. Both together define the 'xz' plane.
	/// </summary>
	public class IfcAxis2Placement3D : IfcPlacement {
	    private IfcId axis;
	    private IfcId refDirection;
	    
        // constructor
        public IfcAxis2Placement3D() {
	    }
	    
	    /// <summary>
	    /// Prints Axis before RefDirection, matching their order in the record.
	    /// </summary>
	    public override void DoDebug(ref IfcEntity.DebugStruct ds) {
	        ds.nesting++;
            base.DoDebug(ref ds); // fills ds.firstAttrib if any base data
            ds.nesting--;
            // start type specific attributes
            DebugIfcId(axis, ref ds.firstAttrib); // in Base class
            DebugIfcId(refDirection, ref ds.firstAttrib); // in Base class
            // finish entity, if required
            if (ds.nesting == 0) Console.WriteLine(")");
	    }
	    
	    public override string TypeString() {
	        return "IFCAXIS2PLACEMENT3D";
	    }
	    
	    // start accessors
	    ///<summary>
	    /// Normal vector, or rather the Z axis of the coordinate system (ref:Axis). If omitted, the local Z axis remains in the same direction as of the parent coordinate system, i.e. the coordinate system SELF is then an extract of the parent coordinate system. It defines the direction of the coordinate (z) axis of the local coordinate system. The z-axis is normally the extrusion path.
	    /// </summary>
	    public IfcId Axis { get { return axis; } }
	    /// <summary>
	    /// Null when Axis is omitted or the entity found is not an IfcDirection.
	    /// </summary>
	    public IfcDirection GetAxis() { return Axis != null ?
				ifcDB.GetEntity(Axis.DbId) as IfcDirection : null; }

	    ///<summary>
	    /// Direction of the [X] axis. If omitted, the direction of the [X] axis is by default arbitrarily determined. Shall not be specified, if the Axis attribute is omitted (ref:RefDirection).
	    /// </summary>
	    public IfcId RefDirection { get { return refDirection; } }
	    public IfcDirection GetRefDirection() { return RefDirection != null ?
				ifcDB.GetEntity(RefDirection.DbId) as IfcDirection : null; }

        // end accessors
        
        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // entity specific attributes
            var sticky = RStepDelimiter.Komma;
	        // Axis precedes RefDirection in the record, so it always takes a plain comma
	        // delimiter.
	        ReadNextIfcId(rs, RStepOccurrence.Optional, sticky, ref axis); // read Id
            // Only RefDirection, the last attribute, may be followed by the closing paren.
            if (rs.reader.nesting == 0)
                sticky = RStepDelimiter.KommaParen;
	        ReadNextIfcId(rs, RStepOccurrence.Optional, sticky, ref refDirection); // read Id
        }
	    
	}
}
