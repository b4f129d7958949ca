/*
 * Adds no attributes to IfcRelationship: ReadStep only delegates to the base, and DoDebug prints "
 * ... " rather than a closing paren when this class is the outermost level.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
   public class IfcRelConnects : IfcRelationship
   {
      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         if (ds.nesting == 0) Console.WriteLine(" ... "); 
      }
      public override string TypeString()
      {
         return "IFCRELCONNECTS";
      }
                                                       
      public override void ReadStep(IfcReadStruct rs)
      {
         base.ReadStep(rs);
      }
   }
}
