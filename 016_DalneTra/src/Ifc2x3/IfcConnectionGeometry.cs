/*
 * Base for connection geometries with no attributes of its own. Reading consumes nothing, and a
 * direct debug print ends with " ... ".
 */
using System;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcConnectionGeometry : IfcEntity
    {
       public override void DoDebug(ref IfcEntity.DebugStruct ds)
       {
          ds.nesting++;
          base.DoDebug(ref ds);
          ds.nesting--;
          if(ds.nesting == 0) { Console.WriteLine(" ... ");}
       }





       public override string TypeString()
        {
            return "IFCCONNECTIONGEOMETRY";
        }

       public override void ReadStep(IfcReadStruct rs)
       {
          }




       }





}
