using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{

    /// IfcAxis2Placement3D

    /// <summary>
    /// <para>
    /// An IfcAxis2Placement3D defines a coordinate system by specifying the location and orientation of the local origin relative to the next higher 
    /// coordinate system. The construction rules for the IfcAxis2Placement3D are as follows:
    /// The attribute Location, which is of type IfcCartesianPoint, gives the coordinates of the origin of the local coordinate system relative to 
    /// the next higher coordinate system.
    /// The optional attribute Axis, which is of type IfcDirection, defines the direction of the Z-axis. The three values the direction consists of 
    /// are normalized to represent a normalized direction vector. If omitted, then the Z-axis has its normal direction to the next higher 
    /// coordinate system.
    /// The optional attribute RefDirection, which is of type IfcDirection, defines the direction of the X-axis. The three values the direction 
    /// consists of are normalized to represent a normalized directional vector. The normalized RefAxis shall not be parallel to Axis. If this 
    /// even in part this happens, then the RefAxis shall be normalized again so that it is orthogonal to the Axis in order to become now the 
    /// RefDirection. If omitted and the attribute Axis is specified, then the Axis defines the local Z-axis, and the following rule shall apply: 
    /// a) If the Z-axis is not parallel to the Z-axis of next higher coordinate system, the local X-axis is calculated by computing the cross 
    /// product of the Z-axis with the Z-axis of the next higher coordinate system. The normalized cross product becomes the new X-axis. 
    /// b) If the Z-axis is parallel to the Z-axis of next higher coordinate system, the local X-axis is calculated by computing the cross product 
    /// of the Z-axis with the X-axis of the next higher coordinate system. The normalized cross product becomes the new X-axis. 
    /// The RefDirection defines the X and Y-axis by carrying out the following cross product: Y-axis = Z-axis * RefDirection. The normalized 
    /// RefDirection shall not be parallel to Axis. If this even in part happens, then the RefDirection shall be normalized again so that it is orthogonal 
    /// to the Axis. With the Axis being the Z-axis and the RefDirection being the X-axis, the Y-axis is given by their cross product, Y-axis = 
    /// Z-axis * X-axis. If both attributes are omitted, then the Z-axis has the direction of Z-axis of the next higher coordinate system, and the X-axis 
    /// has the direction of the X-axis of the next higher coordinate system as defined by the construction rules for a local 
    /// coordinate system. Thus IfcAxis2Placement3D defines a coordinate system to support its usage at the location of a coordinate system.
    /// </para>
    /// <para>
    /// Within the context outside of the geometry or geometric topology definition, the position of an object in 3D space is defined relative to the 
    /// global or an established local coordinate system, e.g. the storey coordinate system. The local coordinate system is understood to be the 
    /// next higher coordinate system when applied to geometry or geometric topology definition.
    /// </para>
    /// </summary>
    public class IfcAxis2Placement3D: IfcPlacement
    {
        /// <summary>
        /// Both references stay null when the attribute is written as "$"; the Get methods then
        /// return null instead of resolving.
        /// </summary>
        private IfcId? axis;             //          OPTIONAL IfcDirection;
        private IfcId? refDirection;     //          OPTIONAL IfcDirection;


        /// <summary>
        /// Prints this entity's attributes after those of its supertypes. Only the outermost call,
        /// at nesting zero, closes the parenthesis, so a subclass calling in here does not end the
        /// line early.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // Raising nesting around the base call keeps the supertype from closing the output
            // line before these two attributes are written.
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
            return "IFCAXIS2PLACEMENT3D";
        }

        public IfcId? Axis
        {
            get => axis;
        }

        /// <summary>
        /// Resolves the stored reference through the entity database. It returns null both when
        /// Axis is omitted and when the referenced entity is not an IfcDirection.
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
        /// Works like GetAxis: null when RefDirection is omitted or when the referenced entity is
        /// not an IfcDirection.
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
        /// Attributes are read in file order: Location through the supertype first, then Axis, then
        /// RefDirection. Reordering these calls would shift every value into the wrong field.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            // The base reader sees a nesting above zero, so it treats its own last attribute as
            // followed by a comma rather than the closing parenthesis.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            var delimiter = RStepDelimiter.Komma;
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref axis);

            // RefDirection is the last attribute only when this class is the outermost reader. In
            // that case it must be followed by the closing parenthesis, and a subclass calling in
            // here keeps the plain comma.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref refDirection);
        }
    }
}
