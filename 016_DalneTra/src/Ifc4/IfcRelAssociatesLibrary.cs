/*
 * Parses and debug-prints a relationship whose only own attribute, a library select, follows the
 * IfcRelAssociates attributes. ReadStep and DoDebug both raise the shared nesting counter around
 * the base call, so only the outermost level closes the entity.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
   public class IfcRelAssociatesLibrary : IfcRelAssociates
   {
      private IfcLibrarySelect relatingLibrary;
      
      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         DebugSelect(relatingLibrary, ref ds.firstAttrib);

         if (ds.nesting == 0) Console.WriteLine(")"); 
      }
      public override string TypeString()
      {
         return "IFCRELASSOCIATESLIBRARY";
      }
                                                                        
      public IfcLibrarySelect RelatingLibrary
      {
         get { return relatingLibrary; }
      }
                                                       
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         RStepDelimiter delimiter = RStepDelimiter.Komma;
         // At nesting zero this is the last attribute of the whole entity, so it expects
         // KommaParen instead of Komma.
         if(rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
         IfcBase ni;
         if(ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out ni))
            relatingLibrary = new IfcLibrarySelect(ni);
      }
   }
}
