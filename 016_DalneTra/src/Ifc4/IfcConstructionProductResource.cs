/*
 * Adds an optional PredefinedType enum to the attributes of IfcConstructionResource for debug
 * output, STEP reading and transfer. Each override raises the nesting counter around the base
 * call, so only this outermost level closes the entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
   public class IfcConstructionProductResource : IfcConstructionResource
   {
      IfcConstructionProductResourceTypeEnum predefinedType;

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
         return "IFCCONSTRUCTIONPRODUCTRESOURCE";
      }
      public IfcConstructionProductResourceTypeEnum PredefinedType { get { return predefinedType; } }
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         // Only the outermost ReadStep sees nesting 0, so only the entity's final attribute is
         // read with KommaParen. For example, read directly, the ancestors run at nesting 1 and
         // use Komma, and then this enum uses KommaParen.
         var del = RStepDelimiter.Komma;
         if (rs.reader.nesting == 0)
            del = RStepDelimiter.KommaParen;


         if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, del, out var value))
         {
            Enum.TryParse(value, out predefinedType);
         }
      }
      public override void TransferData(IfcTransfer ts)
      {
         if (ts.nesting == 0)
         {
            // If EntityBegin returns false, the whole entity is skipped, including ancestor
            // attributes and attached data.
            if (ts.EntityBegin(TypeString()) == false)
               return;
         }
         ts.nesting++;
         base.TransferData(ts);
         ts.nesting--;
         if ((ts.IgnoreEnumsNotSet() == false) || (predefinedType != IfcConstructionProductResourceTypeEnum.not_set))
            ts.AddEnum("PredefinedType", this.predefinedType.ToString());
         if (ts.nesting == 0)
         {
            TransferAttached(ts);
            ts.EntityEnd();
         }
      }
   }
}
