/*
 * Adds the required PredefinedType enum of a construction product resource type after the
 * attributes of IfcConstructionResourceType. The reading, debugging and transfer methods share one
 * pattern: raise nesting, let the base handle its attributes, lower nesting, then handle the enum
 * as the last attribute.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
   public class IfcConstructionProductResourceType : IfcConstructionResourceType
   {
      IfcConstructionProductResourceTypeEnum predefinedType;

      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         // Ancestors print first with nesting raised, so only this outermost call prints the
         // closing parenthesis after the enum.
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         IfcEntity.DebugEnum(predefinedType.ToString(), ref ds.firstAttrib);
         if (ds.nesting == 0)
         { System.Console.WriteLine(")"); }
      }


      public override string TypeString()
      {
         return "IFCCONSTRUCTIONPRODUCTRESOURCETYPE";
      }
      public IfcConstructionProductResourceTypeEnum PredefinedType { get { return predefinedType; } }
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         var del = RStepDelimiter.Komma;
         if (rs.reader.nesting == 0)
            del = RStepDelimiter.KommaParen;


         // When Enum.TryParse fails it sets predefinedType to the enum's default value.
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
         if ((ts.IgnoreEnumsNotSet() == false) || (predefinedType != IfcConstructionProductResourceTypeEnum.not_set))
            ts.AddEnum("PredefinedType", this.predefinedType.ToString());
         if (ts.nesting == 0)
         {
            // Attached data and EntityEnd come only after every attribute level has been added.
            TransferAttached(ts);
            ts.EntityEnd();
         }
      }
   }
}
