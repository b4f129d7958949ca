using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
   /// <summary>
   /// Root of predefined items, holding only a required name.
   /// </summary>
   public class IfcPreDefinedItem : IfcEntity {
      public override void DoDebug(ref IfcEntity.DebugStruct ds) {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         name.DebugType(ref ds.firstAttrib);
         if (ds.nesting == 0) {
            Console.WriteLine(" ... ");
         }
      }

      public override string TypeString() {
         return "IFCPREDEFINEDITEM";
      }

      private IfcLabel name;                           // IfcLabel
      public IfcLabel Name { get { return name; } } 


      // Define Read method which is inherited from IfcBase (via IfcEntity) and must be implemented
      public override void ReadStep(IfcReadStruct rs) {
         // No base read runs, so name is both the first and the last attribute and decides the
         // closing delimiter.
         RStepDelimiter rsd = RStepDelimiter.Komma;  // for all but the last attribute
         if (rs.reader.nesting == 0) { rsd = RStepDelimiter.KommaParen; }  // for the last attribute of this entity 

         String step_attrib;
         // Read next attribute of type: IfcLabel
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, rsd, out step_attrib)) {
            name = new IfcLabel(step_attrib);
         }
      }
   }
}
