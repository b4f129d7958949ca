/*
 * Adds a required name label after the attributes of IfcNamedUnit when printing debug output and
 * when reading STEP.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
   public class IfcContextDependentUnit : IfcNamedUnit
   {
      IfcLabel name;

      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         IfcType.DebugType(name, ref ds.firstAttrib);
         if (ds.nesting == 0)
         {
            System.Console.WriteLine(")");
         }
      }

      public override string TypeString()
      {
         return "IFCCONTEXTDEPENDENTUNIT";
      }
      public IfcLabel Name { get { return name; } }
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         var del = RStepDelimiter.Komma;
         // name is the only attribute of its own, so the delimiter is chosen before it is read; at
         // top level the name must be followed by the closing parenthesis.
         if (rs.reader.nesting == 0)
            del = RStepDelimiter.KommaParen;

         if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out var s))
         {
            name = new IfcLabel(s);
         }
      }
   }
}
