/*
 * Adds an optional PredefinedType enum after the attributes of IfcFlowSegment when debugging,
 * reading STEP and transferring. Each method raises nesting around the base call, so ancestor
 * attributes are handled as inner levels and this class closes the entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
   public class IfcConveyorSegment : IfcFlowSegment
   {
      IfcConveyorSegmentTypeEnum predefinedType;

      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         IfcEntity.DebugEnum(predefinedType.ToString(), ref ds.firstAttrib);
         if (ds.nesting == 0)
         { System.Console.WriteLine(")"); }
      }


      public override string TypeString()
      {
         return "IFCCONVEYORSEGMENT";
      }
      public IfcConveyorSegmentTypeEnum PredefinedType { get { return predefinedType; } }
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         var del = RStepDelimiter.Komma;
         // For example, a direct read runs the ancestors at nesting 1 with Komma, and then this
         // enum at nesting 0 with KommaParen.
         if (rs.reader.nesting == 0)
            del = RStepDelimiter.KommaParen;


         if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, del, out var value))
         {
            // When Enum.TryParse fails, predefinedType becomes the enum's default value.
            Enum.TryParse(value, out predefinedType);
         }
      }
      public override void TransferData(IfcTransfer ts)
      {
         if (ts.nesting == 0)
         {
            // If EntityBegin returns false, the entity and its ancestor attributes are skipped.
            if (ts.EntityBegin(TypeString()) == false)
               return;
         }
         ts.nesting++;
         base.TransferData(ts);
         ts.nesting--;
         // The enum is left out only when unset enums are ignored and the value is not_set.
         if ((ts.IgnoreEnumsNotSet() == false) || (predefinedType != IfcConveyorSegmentTypeEnum.not_set))
            ts.AddEnum("PredefinedType", this.predefinedType.ToString());
         if (ts.nesting == 0)
         {
            TransferAttached(ts);
            ts.EntityEnd();
         }
      }
   }
}
