using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// <p>The IfcVector is represented by its direction (a direction ratio) and length in units (i.e. in magnitude). </p>
    /// <p>EXAMPLE   The IfcVector is used to define the direction of a line:
    /// #87=IFCDIRECTION((1.,0.));
    /// #88=IFCVECTOR(#87,1.);
    /// #89=IFCCARTESIANPOINT((0.,0.));
    /// #90=IFCLINE(#89,#88); </p>
    /// </summary>

    public class IfcVector : IfcGeometricRepresentationItem
    {
        
        private IfcId                                   orientation;
        private IfcLengthMeasure	                    magnitude;
 
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(orientation, ref ds.firstAttrib);
            IfcType.DebugType(magnitude, ref ds.firstAttrib);
            if (ds.nesting == 0)
    			Console.WriteLine(")");
        }

        public override String TypeString()  { return "IFCVECTOR"; }

        // SELECT list for attributes

        public IfcId Orientation {
            get { return orientation; }
        }
        /// <summary>
        /// Resolves the stored reference through the entity database; returns null when no
        /// reference is set or when the entity is not an IfcDirection.
        /// </summary>
        public IfcDirection GetOrientation() {
            if (orientation != null)
                return ifcDB.GetEntity(orientation.DbId) as IfcDirection;
            return null;
        }
        public IfcLengthMeasure Magnitude {
            get { return magnitude; }
        }
        /// <summary>
        /// The orientation reference always ends with a comma because magnitude follows it.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;        // last one
            ReadNextIfcId(rs, RStepOccurrence.Required, d, ref orientation);
            // Magnitude is the last attribute and closes the record only at the outermost level.
            if (rs.reader.nesting == 0)
    		    d = RStepDelimiter.KommaParen;
            String s;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out s))
		        magnitude = new IfcLengthMeasure(s);        // For SET, instead read List and call base.Add(value) for each simple or list item
        }
    }
}
