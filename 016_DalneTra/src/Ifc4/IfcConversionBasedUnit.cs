/*
 * Adds a required name label and a required conversion factor reference after the attributes of
 * IfcNamedUnit. GetConversionFactor resolves the stored IfcId into an IfcMeasureWithUnit through
 * ifcDB.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
   public class IfcConversionBasedUnit : IfcNamedUnit
   {
      IfcLabel name;
      IfcId conversionFactor;

      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         IfcType.DebugType(name, ref ds.firstAttrib);
         DebugIfcId(conversionFactor, ref ds.firstAttrib);
         if (ds.nesting == 0)
         {
            System.Console.WriteLine(")");
         }
      }

      public override string TypeString()
      {
         return "IFCCONVERSIONBASEDUNIT";
      }
      public IfcLabel Name { get { return name; } }
      public IfcId ConversionFactor { get { return conversionFactor; } }
      /// <summary>
      /// Returns null when no id was read or when the entity found is not an IfcMeasureWithUnit.
      /// </summary>
      public IfcMeasureWithUnit GetConversionFactor()
      {
         if (conversionFactor == null)
            return null;
         return ifcDB.GetEntity(conversionFactor.DbId) as IfcMeasureWithUnit;
      }
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         var del = RStepDelimiter.Komma;

         // The name is never last, so it is always read with Komma.
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out var s))
         {
            name = new IfcLabel(s);
         }
         // conversionFactor is the last attribute here, so it alone can take KommaParen at top
         // level.
         if (rs.reader.nesting == 0)
            del = RStepDelimiter.KommaParen;
         IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, del, ref conversionFactor);
      }
   }
}
