/*
 * Adds an optional identification after the attributes of IfcObject for debug output, STEP reading
 * and transfer. TransferData works only when a subclass calls it with nesting raised; a top-level
 * call returns without writing.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
   public class IfcControl : IfcObject
   {
      IfcIdentifier identification;

      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         IfcType.DebugType(identification, ref ds.firstAttrib);
         // At top level the output ends with " ... " instead of a closing parenthesis.
         if (ds.nesting == 0)
         {
            System.Console.WriteLine(" ... ");
         }
      }

      public override string TypeString()
      {
         return "IFCCONTROL";
      }
      public IfcIdentifier Identification { get { return identification; } }
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         var del = RStepDelimiter.Komma;
         if (rs.reader.nesting == 0)
            del = RStepDelimiter.KommaParen;

         if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out var s))
         {
            identification = new IfcIdentifier(s);
         }
      }
      public override void TransferData(IfcTransfer ts)
      {
         if (ts.nesting == 0)
         {
            // A top-level call returns at once, so a subclass must begin and end the entity.
            return;
         }
         base.TransferData(ts);
         // Identification is added after every ancestor attribute.
         IfcBase.TypeTransferData(ts, identification, "Identification");
      }
   }
}
