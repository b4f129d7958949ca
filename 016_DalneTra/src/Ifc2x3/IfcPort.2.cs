using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
   /// <summary>
   /// Port product with no attributes of its own.
   /// </summary>
   public class IfcPort : IfcProduct {
      public override void DoDebug(ref IfcEntity.DebugStruct ds) {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         if (ds.nesting == 0) {
            Console.WriteLine(" ... ");
         }
      }

      public override string TypeString() {
         return "IFCPORT";
      }

      // Define Read method which is inherited from IfcBase (via IfcEntity) and must be implemented
      public override void ReadStep(IfcReadStruct rs) {
         base.ReadStep(rs);  // read base classes
               
      }

      public override void TransferData(IfcTransfer ts) {
         // An outermost port is never exported; only subclasses, which run with nesting above
         // zero, pass data through.
         if (ts.nesting == 0) { return; }
         base.TransferData(ts);  // read base classes
      }
   }
}
