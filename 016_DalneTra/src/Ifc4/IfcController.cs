/*
 * Adds an optional PredefinedType enum after the attributes of IfcDistributionControlElement when
 * debugging, reading STEP and transferring. Each override raises the nesting counter around the
 * base call, so the ancestors act as inner levels and only this class closes the entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
   public class IfcController : IfcDistributionControlElement
   {
      IfcControllerTypeEnum predefinedType;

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
         return "IFCCONTROLLER";
      }
      public IfcControllerTypeEnum PredefinedType { get { return predefinedType; } }
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         var del = RStepDelimiter.Komma;
         // For example, read directly, this method sees nesting 0 while the ancestors see 1, so
         // only the enum uses KommaParen.
         if (rs.reader.nesting == 0)
            del = RStepDelimiter.KommaParen;


         if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, del, out var value))
         {
            // When no enum member matches, Enum.TryParse sets predefinedType to the enum's default
            // value.
            Enum.TryParse(value, out predefinedType);
         }
      }
      public override void TransferData(IfcTransfer ts)
      {
         if (ts.nesting == 0)
         {
            // If EntityBegin returns false, nothing is transferred, including ancestor attributes
            // and attached data.
            if (ts.EntityBegin(TypeString()) == false)
               return;
         }
         ts.nesting++;
         base.TransferData(ts);
         ts.nesting--;
         // The enum is skipped only when unset enums are ignored and the value is not_set.
         if ((ts.IgnoreEnumsNotSet() == false) || (predefinedType != IfcControllerTypeEnum.not_set))
            ts.AddEnum("PredefinedType", this.predefinedType.ToString());
         if (ts.nesting == 0)
         {
            TransferAttached(ts);
            ts.EntityEnd();
         }
      }
   }
}
