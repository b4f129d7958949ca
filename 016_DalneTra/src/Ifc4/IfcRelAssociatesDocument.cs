/*
 * Parses and debug-prints a relationship whose only own attribute, a document select, comes after
 * the attributes of the IfcRelAssociates base. Both ReadStep and DoDebug raise the shared nesting
 * counter around the base call, so only the outermost level closes the entity.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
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

         if (ds.nesting == 0) Console.WriteLine(")"); 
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
         if(rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
         IfcBase ni;
         // The select is built only when a value was read; otherwise relatingDocument stays null.
         if(ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out ni))
            relatingDocument = new IfcDocumentSelect(ni);
      }
   }
}
