using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
   /// <summary>
   /// Predefined dimension symbol with no attributes of its own.
   /// </summary>
   public class IfcPreDefinedDimensionSymbol : IfcPreDefinedSymbol {
      public override void DoDebug(ref IfcEntity.DebugStruct ds) {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         if (ds.nesting == 0) {
            Console.WriteLine(")");
         }
      }

      public override string TypeString() {
         return "IFCPREDEFINEDDIMENSIONSYMBOL";
      }

      // Define Read method which is inherited from IfcBase (via IfcEntity) and must be implemented
      public override void ReadStep(IfcReadStruct rs) {
         // The chain of base reads ends at IfcPreDefinedItem, which closes the entity.
         base.ReadStep(rs);  // read base classes
               
      }
   }
}
