/*
 * Reads an IFC2x3 constraint-association record from the STEP reader, keeping its label and one
 * entity reference id, and prints it back for debugging. ReadStep and DoDebug let the base class
 * handle the inherited attributes first, with nesting raised around that call, so only the
 * outermost class (nesting 0) closes the record. The referenced entity is looked up only when
 * GetRelatingConstraint is called.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;


namespace DalneTra.Ifc2x3
{
    public class IfcRelAssociatesConstraint : IfcRelAssociates
    {
        private IfcLabel intent;
        private IfcId relatingConstraint; //#157(IfcConstraint)

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(intent, ref ds.firstAttrib);
            DebugIfcId(relatingConstraint, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCRELASSOCIATESCONSTRAINT";
        }
        public IfcLabel Intent
        {
            get { return intent; }
        }
        public IfcId RelatingConstraint
        {
            get { return relatingConstraint; }
        }
        /// <summary>
        /// Resolves the stored id through ifcDB on every call. Returns null when no id was read, or
        /// when the stored entity is not an IfcConstraint.
        /// </summary>
        public IfcConstraint GetRelatingConstraint()
        {
            if (relatingConstraint != null)
                return ifcDB.GetEntity(relatingConstraint.DbId) as IfcConstraint; //#157(IfcConstraint)
            return null;
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            string attrib;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrib))
                intent = new IfcLabel(attrib);
            // Intent always ends with a plain comma. Only the final attribute of the outermost
            // record takes KommaParen, so when a subclass is reading (nesting 1), both attributes
            // use Komma.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingConstraint);
        }
    }
}
