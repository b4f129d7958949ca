/*
 * Reads and prints a CSG solid whose single own attribute, the tree root, is either an entity
 * reference or a named type wrapped in an IfcCsgSelect.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //
    //ENTITY IfcCsgSolid
    //  SUBTYPE OF(IfcSolidModel);
    //    TreeRootExpression : IfcCsgSelect;
    //END_ENTITY; 	 
   public class IfcCsgSolid: IfcSolidModel
    {
        #region Attributes for Fields
        /// <summary>
        /// Stays null if the required attribute could not be read, since it is assigned only when
        /// the reader returns true.
        /// </summary>
        private IfcCsgSelect treeRootExpression;
        #endregion
        #region Uii
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugSelect(treeRootExpression, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }
        #endregion
        #region Commands
        public override String TypeString()
        {
            return "IFCCSGSOLID";
        }
        #endregion
        #region Ifc Attributes
        public IfcCsgSelect TreeRootExpression { get { return treeRootExpression; } }
        #endregion
        #region ReadStep
        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting is raised so the base reads its last attribute with a comma stop, leaving
            // the tree root as the final attribute.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            #region Attributes
            RStepDelimiter RStepStop = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
            {
                RStepStop = RStepDelimiter.KommaParen;
            }
            IfcBase ifcType;
            // Whether the value was an id or a named type is left to IfcCsgSelect, which receives
            // the read IfcBase as is.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, RStepStop, out ifcType))
            {
                this.treeRootExpression = new IfcCsgSelect(ifcType);
            }
            #endregion
            #region Inverses
            #endregion
        }
        #endregion
    }
}
