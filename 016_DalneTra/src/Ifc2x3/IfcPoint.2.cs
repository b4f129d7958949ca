using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
   /// <summary>
   /// Abstract-style point base with no attributes; printing ends with " ... " rather than a
   /// closing paren.
   /// </summary>
   public class IfcPoint : IfcGeometricRepresentationItem {
      public override void DoDebug(ref IfcEntity.DebugStruct ds) {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         if (ds.nesting == 0) {
            Console.WriteLine(" ... ");
         }
      }

      public override string TypeString() {
         return "IFCPOINT";
      }

      // Define Read method which is inherited from IfcBase (via IfcEntity) and must be implemented
      public override void ReadStep(IfcReadStruct rs) {
         // Reads nothing itself, so the base read reaches the entity end directly.
         base.ReadStep(rs);  // read base classes
               
      }
   }
}
