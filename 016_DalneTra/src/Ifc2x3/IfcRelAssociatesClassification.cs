using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;


namespace DalneTra.Ifc2x3
{
    /// <remarks>
    /// Definition from IFC2x3: The objectified relationship between the IfcClassification and any object that is classified by this classification, e.g. IfcProduct, IfcMaterial.
    /// </remarks>
    public class IfcRelAssociatesClassification : IfcRelAssociates
    {
        /// <remarks>
        /// Definition from IFC2x3: Reference to the IfcClassification or IfcClassificationReference objects that classifies the associated object(s).
        /// </remarks>
        private IfcClassificationNotationSelect relatingClassification;

        /// <summary>
        /// Debug output prints this entity's attributes after all inherited ones, in STEP order.
        /// Raising nesting around the base call stops the base from closing the line, so only the
        /// outermost class prints the closing parenthesis.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugSelect(relatingClassification, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCRELASSOCIATESCLASSIFICATION";
        }
        public IfcClassificationNotationSelect RelatingClassification
        {
            get { return relatingClassification; }
        }
        /// <summary>
        /// Attributes must be read in the exact STEP order, inherited ones first. Nesting is raised
        /// during the base read so the base does not treat its last attribute as the end of the
        /// entity.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // Only the class that owns the final attribute expects the closing parenthesis after
            // it; a subclass reading further attributes keeps the plain comma.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            IfcBase ifcBase;
            // The select may be an entity reference or a typed value, so the generic reader is
            // used. If the read fails, the field stays null.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out ifcBase))
                relatingClassification = new IfcClassificationNotationSelect(ifcBase);
        }
    }
}
