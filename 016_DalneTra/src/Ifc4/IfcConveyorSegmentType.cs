/*
 * Adds the required PredefinedType enum of a conveyor segment type after the attributes of
 * IfcFlowSegmentType. Debugging, STEP reading and transfer raise the nesting counter around the
 * base call, so this outermost level alone picks the final delimiter, prints the closing
 * parenthesis and ends the entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
   public class IfcConveyorSegmentType : IfcFlowSegmentType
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
         return "IFCCONVEYORSEGMENTTYPE";
      }
      public IfcConveyorSegmentTypeEnum PredefinedType { get { return predefinedType; } }
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         var del = RStepDelimiter.Komma;
         // Ancestors run with nesting at least 1 and use Komma; only this last attribute may take
         // KommaParen.
         if (rs.reader.nesting == 0)
            del = RStepDelimiter.KommaParen;


         if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out var value))
         {
            // Text that matches no member leaves predefinedType at the enum's default value.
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
         // not_set is still written unless the transfer ignores unset enums.
         if ((ts.IgnoreEnumsNotSet() == false) || (predefinedType != IfcConveyorSegmentTypeEnum.not_set))
            ts.AddEnum("PredefinedType", this.predefinedType.ToString());
         if (ts.nesting == 0)
         {
            // Attached data is transferred after all attributes and before EntityEnd.
            TransferAttached(ts);
            ts.EntityEnd();
         }
      }
   }
}
