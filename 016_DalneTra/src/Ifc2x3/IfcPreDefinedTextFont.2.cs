using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
   /// <summary>
   /// Predefined text font with no attributes beyond the name.
   /// </summary>
   public class IfcPreDefinedTextFont : IfcPreDefinedItem {
      public override void DoDebug(ref IfcEntity.DebugStruct ds) {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         if (ds.nesting == 0) {
            Console.WriteLine(" ... ");
         }
      }

      public override string TypeString() {
         return "IFCPREDEFINEDTEXTFONT";
      }

      // Define Read method which is inherited from IfcBase (via IfcEntity) and must be implemented
      public override void ReadStep(IfcReadStruct rs) {
         // The base read closes the entity.
         base.ReadStep(rs);  // read base classes
               
      }
   }
}
