/*
 * Adds the required PredefinedType enum of a controller type after the attributes of
 * IfcDistributionControlElementType. Debugging, STEP reading and transfer all raise nesting around
 * the base call, so this outermost level alone chooses the final delimiter, prints the closing
 * parenthesis and ends the entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
   public class IfcControllerType : IfcDistributionControlElementType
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
         return "IFCCONTROLLERTYPE";
      }
      public IfcControllerTypeEnum PredefinedType { get { return predefinedType; } }
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         var del = RStepDelimiter.Komma;
         // Ancestors read with nesting at least 1 and use Komma; only this last attribute may use
         // KommaParen.
         if (rs.reader.nesting == 0)
            del = RStepDelimiter.KommaParen;


         if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out var value))
         {
            // If the text matches no member, predefinedType ends up as the enum's default value.
            Enum.TryParse(value, out predefinedType);
         }
      }
      public override void TransferData(IfcTransfer ts)
      {
         if (ts.nesting == 0)
         {
            if (ts.EntityBegin(TypeString()) == false)
               return;
         }
         ts.nesting++;
         base.TransferData(ts);
         ts.nesting--;
         // When unset enums are not ignored, not_set is written too.
         if ((ts.IgnoreEnumsNotSet() == false) || (predefinedType != IfcControllerTypeEnum.not_set))
            ts.AddEnum("PredefinedType", this.predefinedType.ToString());
         if (ts.nesting == 0)
         {
            // Attached data follows only after all attribute levels, just before EntityEnd.
            TransferAttached(ts);
            ts.EntityEnd();
         }
      }
   }
}
