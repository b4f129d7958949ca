/*
 * Keeps the PredefinedType enum of a construction material resource type and adds it after the
 * attributes of IfcConstructionResourceType. Debugging, STEP reading and transfer each raise the
 * shared nesting counter around the base call. That way the ancestor classes know they are not the
 * outermost level, and this class handles the enum last.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
   public class IfcConstructionMaterialResourceType : IfcConstructionResourceType
   {
      IfcConstructionMaterialResourceTypeEnum predefinedType;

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
         return "IFCCONSTRUCTIONMATERIALRESOURCETYPE";
      }
      public IfcConstructionMaterialResourceTypeEnum PredefinedType { get { return predefinedType; } }
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         var del = RStepDelimiter.Komma;
         if (rs.reader.nesting == 0)
            del = RStepDelimiter.KommaParen;


         // The enum is read as Required. When Enum.TryParse gets text that matches no member,
         // predefinedType becomes the enum's default value rather than keeping its earlier value.
         if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out var value))
         {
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
         // The enum is left out only when the transfer ignores unset enums and the value is
         // not_set.
         if ((ts.IgnoreEnumsNotSet() == false) || (predefinedType != IfcConstructionMaterialResourceTypeEnum.not_set))
            ts.AddEnum("PredefinedType", this.predefinedType.ToString());
         if (ts.nesting == 0)
         {
            TransferAttached(ts);
            ts.EntityEnd();
         }
      }
   }
}
