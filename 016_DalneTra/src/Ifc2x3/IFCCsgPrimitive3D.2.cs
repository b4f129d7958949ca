/*
 * Holds the placement reference shared by CSG primitive solids and reads, prints and resolves it
 * after the inherited attributes. ReadStep and DoDebug both handle the base first and then
 * position, so position always comes after the inherited attributes; when a caller has raised
 * nesting, position is read with a plain comma stop so that further attributes can follow.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //
    //ENTITY IfcCsgPrimitive3D
    //  ABSTRACT SUPERTYPE OF(ONEOF(IfcBlock, IfcRectangularPyramid,
    //    IfcRightCircularCone, IfcRightCircularCylinder, IfcSphere))
    //SUBTYPE OF (IfcGeometricRepresentationItem);
    //    Position : IfcAxis2Placement3D;
    //END_ENTITY; -- IfcCsgPrimitive3D 	 
   public class IfcCsgPrimitive3D: IfcGeometricRepresentationItem
    {
        #region Attributes for Fields
        /// <summary>
        /// Reference by id only; GetPosition resolves it through the shared database.
        /// </summary>
        private IfcId position;
        #endregion
        #region Uii
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(position, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                // The outermost call ends with " ... " rather than a closing parenthesis.
                Console.WriteLine(" ... ");
            }
        }
        #endregion
        #region Commands
        public override String TypeString()
        {
            return "IFCCSGPRIMITIVE3D";
        }
        #endregion
        #region Ifc Attributes
        public IfcId Position { get { return position; } }
        /// <summary>
        /// Resolves the attribute specified in this IFC entity.
        /// </summary>
        /// <returns>null or the resolved entity in the state of the Shared IFC database</returns>
        public IfcAxis2Placement3D GetPosition() 
        { 
            // Returns null when no id was read or when the stored entity is not an
            // IfcAxis2Placement3D, since as yields null on a type mismatch.
            if (position != null) 
                return ifcDB.GetEntity(position.DbId) as IfcAxis2Placement3D;
            return null;
        }
        #endregion
        #region ReadStep
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            #region Attributes
            // Position is this entity's last attribute only at nesting zero, so only then may a
            // closing parenthesis end it; when read through a subtype, nesting is one here and the
            // stop stays Komma.
            RStepDelimiter RStepStop = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
            {
                RStepStop = RStepDelimiter.KommaParen;
            }
            ReadNextIfcId(rs, RStepOccurrence.Required, RStepStop, ref position);
            #endregion
            #region Inverses
            #endregion
        }
        #endregion
    }
}
