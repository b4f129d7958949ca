using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //
    //ENTITY IfcCurveBoundedPlane
    //  SUBTYPE OF (IfcBoundedSurface);
    //    BasisSurface : IfcPlane;
    //    OuterBoundary : IfcCurve;
    //    InnerBoundaries : SET [0:?] OF IfcCurve;
    //END_ENTITY; 	 
   public class IfcCurveBoundedPlane: IfcBoundedSurface
    {
        #region Attributes for Fields
        private IfcId basisSurface;
        private IfcId outerBoundary;
        private SetOf_IfcCurve_0_n innerBoundaries;
        #endregion
        #region Uii
        /// <summary>
        /// The inner boundaries print as a nested list with their own first-element flag, separate
        /// from the entity's attribute separator.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(basisSurface, ref ds.firstAttrib);
            DebugIfcId(outerBoundary, ref ds.firstAttrib);
            bool _first = true;
            // When the set was never read it stays null, and DebugListOpen decides whether
            // anything is printed for it.
            if (DebugListOpen(this.InnerBoundaries, ref ds.firstAttrib))
            {
                foreach (IfcId val in this.InnerBoundaries) 
                    DebugIfcId(val, ref _first);
                Console.Write(")");
            }
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }
        #endregion
        #region Commands
        public override String TypeString()
        {
            return "IFCCURVEBOUNDEDPLANE";
        }
        #endregion
        #region Ifc Attributes
        public IfcId BasisSurface { get { return basisSurface; } }
        /// <summary>
        /// Resolves the attribute specified in this IFC entity.
        /// </summary>
        /// <returns>null or the resolved entity in the state of the Shared IFC database</returns>
        public IfcPlane GetBasisSurface() 
        { 
            if (basisSurface != null) 
                return ifcDB.GetEntity(basisSurface.DbId) as IfcPlane;
            return null;
        }
        public IfcId OuterBoundary { get { return outerBoundary; } }
        /// <summary>
        /// Resolves the attribute specified in this IFC entity.
        /// </summary>
        /// <returns>null or the resolved entity in the state of the Shared IFC database</returns>
        public IfcCurve GetOuterBoundary() 
        { 
            if (outerBoundary != null) 
                return ifcDB.GetEntity(outerBoundary.DbId) as IfcCurve;
            return null;
        }
        /// <summary>
        /// Gets the inner boundaries.
        /// </summary>
        /// <value>
        /// The inner boundaries.
        /// </value>
        public SetOf_IfcCurve_0_n InnerBoundaries { get { return innerBoundaries; } }
        #endregion
        #region ReadStep
        /// <summary>
        /// The base read runs with nesting raised so that it keeps the comma delimiter for its last
        /// attribute.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            #region Attributes
            RStepDelimiter RStepStop = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, RStepStop, ref basisSurface);
            ReadNextIfcId(rs, RStepOccurrence.Required, RStepStop, ref outerBoundary);
            // The switch comes after the two single references, because only the set closes the
            // record.
            if (rs.reader.nesting == 0)
            {
                RStepStop = RStepDelimiter.KommaParen;
            }
            // A set with zero elements is allowed, so an empty list still creates an empty
            // collection; a missing list leaves the field null.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, RStepStop))
            {
                this.innerBoundaries = new SetOf_IfcCurve_0_n();
                bool _end = false;
                while (!_end)
                {
                    IfcId val;
                    // Elements always end at a comma or parenthesis, independent of RStepStop;
                    // _end is set when the list's closing parenthesis is reached.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out val, ref _end))
                        this.innerBoundaries.Add(val);
                }
                // After the list closes, the delimiter that follows the list itself is consumed,
                // which is the record's closing parenthesis at nesting zero.
                rs.reader.ReadListEnd(RStepStop);
            }
            #endregion
            #region Inverses
            #endregion
        }
        #endregion
    }
}
