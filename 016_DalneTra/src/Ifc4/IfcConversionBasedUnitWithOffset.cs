/*
 * Adds a required conversion offset after the name and conversion factor of IfcConversionBasedUnit
 * when printing debug output and reading STEP.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
   public class IfcConversionBasedUnitWithOffset : IfcConversionBasedUnit
   {
      IfcReal conversionOffset;

      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         IfcType.DebugType(conversionOffset, ref ds.firstAttrib);
         if (ds.nesting == 0)
         {
            System.Console.WriteLine(")");
         }
      }

      public override string TypeString()
      {
         return "IFCCONVERSIONBASEDUNITWITHOFFSET";
      }
      public IfcReal ConversionOffset { get { return conversionOffset; } }
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         // With nesting raised, the base reads conversionFactor with Komma, because the offset
         // follows it.
         base.ReadStep(rs);
         rs.reader.nesting--;
         var del = RStepDelimiter.Komma;
         if (rs.reader.nesting == 0)
            del = RStepDelimiter.KommaParen;

         // The offset text read here is handed to the IfcReal constructor.
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out var s))
         {
            conversionOffset = new IfcReal(s);
         }
      }
   }
}
