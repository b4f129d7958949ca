/*
 * Reads and prints a symbol made of a definition select and a 2D transformation reference. The
 * definition is wrapped from the reader's id or named type, while the target is kept as an id and
 * resolved on demand through the shared database by GetTarget.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //
    //ENTITY IfcDefinedSymbol
    //  SUBTYPE OF (IfcGeometricRepresentationItem);
    //    Definition : IfcDefinedSymbolSelect;
    //    Target : IfcCartesianTransformationOperator2D;
    //END_ENTITY; 	 
   public class IfcDefinedSymbol: IfcGeometricRepresentationItem
    {
        #region Attributes for Fields
        private IfcDefinedSymbolSelect definition;
        /// <summary>
        /// Only the id is kept; the transformation entity is looked up each time GetTarget is
        /// called.
        /// </summary>
        private IfcId target;
        #endregion
        #region Uii
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Definition prints through the select path and target as an id, in read order.
            DebugSelect(definition, ref ds.firstAttrib);
            DebugIfcId(target, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }
        #endregion
        #region Commands
        public override String TypeString()
        {
            return "IFCDEFINEDSYMBOL";
        }
        #endregion
        #region Ifc Attributes
        public IfcDefinedSymbolSelect Definition { get { return definition; } }
        public IfcId Target { get { return target; } }
        /// <summary>
        /// Resolves the attribute specified in this IFC entity.
        /// </summary>
        /// <returns>null or the resolved entity in the state of the Shared IFC database</returns>
        public IfcCartesianTransformationOperator2D GetTarget() 
        { 
            // Null when the id is missing or the stored entity is not an
            // IfcCartesianTransformationOperator2D.
            if (target != null) 
                return ifcDB.GetEntity(target.DbId) as IfcCartesianTransformationOperator2D;
            return null;
        }
        #endregion
        #region ReadStep
        public override void ReadStep(IfcReadStruct rs)
        {
            // Raising nesting keeps the base's last attribute on a comma stop.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            #region Attributes
            RStepDelimiter RStepStop = RStepDelimiter.Komma;
            IfcBase ifcType;
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, RStepStop, out ifcType))
            {
                this.definition = new IfcDefinedSymbolSelect(ifcType);
            }
            // Target is the last attribute, so only at nesting zero may its stop be a closing
            // parenthesis.
            if (rs.reader.nesting == 0)
            {
                RStepStop = RStepDelimiter.KommaParen;
            }
            ReadNextIfcId(rs, RStepOccurrence.Required, RStepStop, ref target);
            #endregion
            #region Inverses
            #endregion
        }
        #endregion
    }
}
