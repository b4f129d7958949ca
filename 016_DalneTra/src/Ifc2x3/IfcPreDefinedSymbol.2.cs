using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
   /// <summary>
   /// Intermediate predefined symbol with no attributes beyond the name.
   /// </summary>
   public class IfcPreDefinedSymbol : IfcPreDefinedItem {
      public override void DoDebug(ref IfcEntity.DebugStruct ds) {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         if (ds.nesting == 0) {
            Console.WriteLine(" ... ");
         }
      }

      public override string TypeString() {
         return "IFCPREDEFINEDSYMBOL";
      }

      // Define Read method which is inherited from IfcBase (via IfcEntity) and must be implemented
      public override void ReadStep(IfcReadStruct rs) {
         // The base read closes the entity when this class is outermost.
         base.ReadStep(rs);  // read base classes
               
      }
   }
}
