using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3 {
   /// <summary>
   /// Plate type that adds one required PredefinedType enum to the building element type.
   /// </summary>
   public class IfcPlateType : IfcBuildingElementType {
      public override void DoDebug(ref IfcEntity.DebugStruct ds) {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
         if (ds.nesting == 0) {
            Console.WriteLine(")");
         }
      }

      public override string TypeString() {
         return "IFCPLATETYPE";
      }

      private IfcPlateTypeEnum predefinedType; // IfcPlateTypeEnum
      public IfcPlateTypeEnum PredefinedType { get { return predefinedType; } } 


      // Define Read method which is inherited from IfcBase (via IfcEntity) and must be implemented
      public override void ReadStep(IfcReadStruct rs) {
         rs.reader.nesting++;
         base.ReadStep(rs);  // read base classes
         rs.reader.nesting--;

         RStepDelimiter rsd = RStepDelimiter.Komma;  // for all but the last attribute
         // PredefinedType is the only attribute here, so it is also the last one and takes
         // KommaParen when outermost.
         if (rs.reader.nesting == 0) { rsd = RStepDelimiter.KommaParen; }  // for the last attribute of this entity 

         String step_attrib;
         // Read next enum attribute
         if ( rs.reader.ReadNextEnum(RStepOccurrence.Required, rsd, out step_attrib) ) {
            // An unparsable value leaves predefinedType at its default, because TryParse writes
            // the default and its result is ignored.
            Enum.TryParse<IfcPlateTypeEnum>(step_attrib, out predefinedType);
         }
      }

      public override void TransferData(IfcTransfer ts) {
         if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) { return; }
         ts.nesting++;
         base.TransferData(ts);  // read base classes
         ts.nesting--;
         // When the export ignores unset enums, the default value is treated as unset and skipped.
         if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcPlateTypeEnum)) { ts.AddEnum("PredefinedType", predefinedType.ToString("G")); }
         if (ts.nesting == 0) {
            TransferAttached(ts);
            ts.EntityEnd();
         }
      }
   }
}
