/*
 * Marks the abstract curve level between geometric representation items and concrete curves; it
 * adds no attributes, so reading defers wholly to the base and only the type name is its own.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //ENTITY IfcCurve

    //  ABSTRACT SUPERTYPE OF(ONEOF(IfcBoundedCurve, IfcConic, IfcLine, IfcOffsetCurve2D, 
    //               IfcOffsetCurve3D, IfcPcurve))
    //SUBTYPE OF (IfcGeometricRepresentationItem);
    //END_ENTITY;


   public class IfcCurve: IfcGeometricRepresentationItem
    {
        #region Attributes for Fields
        #endregion
        #region Uii
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
            {
                // The outermost call ends with " ... " instead of a closing parenthesis.
                Console.WriteLine(" ... ");
            }
        }
        #endregion
        #region Commands
        public override String TypeString()
        {
            return "IFCCURVE";
        }
        #endregion
        #region Ifc Attributes
        #endregion
        #region ReadStep
        /// <summary>
        /// Nesting is left unchanged because no attribute follows the base's.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
            #region Attributes
            #endregion
            #region Inverses
            #endregion
        }
        #endregion
    }
}
