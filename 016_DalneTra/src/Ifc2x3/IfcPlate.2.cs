using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
   /// <summary>
   /// Plate element with no attributes of its own beyond the building element base.
   /// </summary>
   public class IfcPlate : IfcBuildingElement {
      public override void DoDebug(ref IfcEntity.DebugStruct ds) {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         if (ds.nesting == 0) {
            Console.WriteLine(")");
         }
      }

      public override string TypeString() {
         return "IFCPLATE";
      }

      // Define Read method which is inherited from IfcBase (via IfcEntity) and must be implemented
      public override void ReadStep(IfcReadStruct rs) {
         base.ReadStep(rs);  // read base classes
               
      }

      public override void TransferData(IfcTransfer ts) {
         // Only the outermost call opens the export entity; if EntityBegin refuses it, nothing is
         // exported.
         if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) { return; }
         ts.nesting++;
         base.TransferData(ts);  // read base classes
         ts.nesting--;
         // Attached data and the entity end are written once, by the outermost level, after all
         // base attributes.
         if (ts.nesting == 0) {
            TransferAttached(ts);
            ts.EntityEnd();
         }
      }
   }
}
