using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
   /// <summary>
   /// Predefined terminator symbol with no attributes of its own.
   /// </summary>
   public class IfcPreDefinedTerminatorSymbol : IfcPreDefinedSymbol {
      public override void DoDebug(ref IfcEntity.DebugStruct ds) {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         if (ds.nesting == 0) {
            Console.WriteLine(")");
         }
      }

      public override string TypeString() {
         return "IFCPREDEFINEDTERMINATORSYMBOL";
      }

      // Define Read method which is inherited from IfcBase (via IfcEntity) and must be implemented
      public override void ReadStep(IfcReadStruct rs) {
         // Only the name is read, by IfcPreDefinedItem.
         base.ReadStep(rs);  // read base classes
               
      }
   }
}
