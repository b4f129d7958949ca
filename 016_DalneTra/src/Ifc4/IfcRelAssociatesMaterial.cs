/*
 * Parses and debug-prints a relationship whose only own attribute, a material select, follows the
 * IfcRelAssociates attributes. ReadStep and DoDebug both raise the shared nesting counter around
 * the base call, so only the outermost level finishes the entity.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
   public class IfcRelAssociatesMaterial : IfcRelAssociates
   {
      private IfcMaterialSelect relatingMaterial;
      
      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         // Raising nesting keeps the base from printing the closing paren; after the decrement,
         // nesting is zero only for the outermost caller, which prints it.
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         DebugSelect(relatingMaterial, ref ds.firstAttrib);

         if (ds.nesting == 0) Console.WriteLine(")"); 
      }
      public override string TypeString()
      {
         return "IFCRELASSOCIATESMATERIAL";
      }
                                                                        
      public IfcMaterialSelect RelatingMaterial
      {
         get { return relatingMaterial; }
      }
                                                       
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         RStepDelimiter delimiter = RStepDelimiter.Komma;
         if(rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
         IfcBase ni;
         if(ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out ni))
            relatingMaterial = new IfcMaterialSelect(ni);
      }
   }
}
