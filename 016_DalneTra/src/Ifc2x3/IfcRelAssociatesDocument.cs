/*
 * Reads an IFC2x3 document-association record and prints it back for debugging. Its one own
 * attribute is a select that can hold either an entity id or a named type value. Base attributes
 * are handled first, with nesting raised, so that only the outermost class ends the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;


namespace DalneTra.Ifc2x3
{
    public class IfcRelAssociatesDocument : IfcRelAssociates
    {
        private IfcDocumentSelect relatingDocument;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugSelect(relatingDocument, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCRELASSOCIATESDOCUMENT";
        }
        public IfcDocumentSelect RelatingDocument
        {
            get { return relatingDocument; }
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            IfcBase ifcBase;
            // When ReadNextIfcIdOrNamedType returns false, no select is built and relatingDocument
            // stays null.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out ifcBase))
                relatingDocument = new IfcDocumentSelect(ifcBase);
        }
    }
}
