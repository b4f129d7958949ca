using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
   /// <summary>
   /// Plane surface that adds no attributes of its own; all reading and printing comes from the
   /// elementary surface base.
   /// </summary>
   public class IfcPlane : IfcElementarySurface {
      public override void DoDebug(ref IfcEntity.DebugStruct ds) {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         if (ds.nesting == 0) {
            Console.WriteLine(")");
         }
      }

      public override string TypeString() {
         return "IFCPLANE";
      }

      // Define Read method which is inherited from IfcBase (via IfcEntity) and must be implemented
      public override void ReadStep(IfcReadStruct rs) {
         // Nesting is left unchanged, so the base read finishes the entity when this is the
         // outermost class.
         base.ReadStep(rs);  // read base classes
               
      }
   }
}
