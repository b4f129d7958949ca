using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    /// IfcAxis2PlacementLinear

    /// <summary>
    /// Specification of a coordinate system through its origin and a directional vector.
    /// </summary>
    /// <remarks>  
    /// <para>
    /// The construction rules for the IfcAxis2PlacementLinear are as follows:
    /// The attribute IfcAxis2PlacementLinear.Location (inherited from the IfcPlacement supertype), which is of type IfcCartesianPoint, gives the 
    /// coordinates of the origin of the local coordinate system relative to the next higher coordinate system.
    /// The optional attribute Axis, which is of type IfcDirection, defines the direction of the x-axis of the local coordinate system. The values the 
    /// direction consists of are normalized to represent a normalized direction vector. If omitted, then the x-axis has the direction of the x-axis of 
    /// the next higher coordinate system.
    /// The optional attribute RefDirection, which is of type IfcDirection, defines the direction of the y-axis (indirectly through RefDirection * 
    /// XAxis = YAxis). The three values the direction consists of shall be normalized to represent a normalized directional vector. The normalized 
    /// RefDirection shall not be parallel to Axis (X axis). If that happens, then the RefAxis shall be normalized again so that it is orthogonal 
    /// to the XAxis, then it becomes the RefDirection. If omitted, and the attribute Axis is specified, then the XAxis defines the y-axis 
    /// (Y-axis = RefDirection * XAxis) and the following rule shall apply:
    /// a) Starting with the attributes Location and Axis the IfcDirection RefDirection shall be derived as follows: If the projection of Axis into the 
    /// XY plane is not parallel with the global Y-axis, then the direction of RefDirection is computed such that a plane defined by the z-axis of 
    /// the global coordinate system and RefDirection contains RefDirection, Axis, and the global X-axis.
    /// b) If the projection of Axis into the XY plane is parallel with the global Y-axis, then the RefDirection is parallel to it.
    /// </para>
    /// <para>
    /// Within the context outside of the geometry or geometric topology definition, the position of an object in 3D space is defined relative to the 
    /// global or an established local coordinate system, e.g. the storey coordinate system. The local coordinate system is understood to be the 
    /// next higher coordinate system when applied to geometry or geometric topology definition.
    /// </para>
    /// </remarks> 
    public class IfcAxis2PlacementLinear: IfcPlacement
    {
        /// <summary>
        /// Same layout as IfcAxis2Placement3D, but here Axis gives the local x-axis rather than z.
        /// Both references stay null when omitted.
        /// </summary>
        private IfcId? axis;             //          OPTIONAL IfcDirection;
        private IfcId? refDirection;     //          OPTIONAL IfcDirection;


        /// <summary>
        /// Only the outermost call, at nesting zero, writes the closing parenthesis. Nested calls
        /// from subclasses leave the line open for their own attributes.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(axis, ref ds.firstAttrib);
            DebugIfcId(refDirection, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCAXIS2PLACEMENTLINEAR";
        }

        public IfcId? Axis
        {
            get => axis;
        }

        /// <summary>
        /// Returns null when Axis is omitted or when the referenced entity is not an IfcDirection.
        /// </summary>
        public IfcDirection? GetAxis()
        {
            if (axis != null)
            {
                return ifcDB.GetEntity(axis.DbId) as IfcDirection;
            }
            else
            {
                return null;
            }
        }

        public IfcId? RefDirection
        {
            get => refDirection;
        }

        /// <summary>
        /// Returns null when RefDirection is omitted or when the referenced entity is not an
        /// IfcDirection.
        /// </summary>
        public IfcDirection? GetRefDirection()
        {
            if (refDirection != null)
            {
                return ifcDB.GetEntity(refDirection.DbId) as IfcDirection;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The read order must match the file: Location from the supertype, then Axis, then
        /// RefDirection.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            // Raising nesting tells the supertype that more attributes follow, so it expects a
            // comma after its last one.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            var delimiter = RStepDelimiter.Komma;
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref axis);

            // Only at the outermost level is RefDirection the final attribute, followed by ")".
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref refDirection);
        }
    }
}
