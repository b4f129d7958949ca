/*
 * Column entity with no attributes of its own. Reading, debug output and transfer all defer to the
 * building element base, and only the outermost call closes output or the transferred entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
    public class IfcColumn : IfcBuildingElement
    {

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if(ds.nesting == 0) { Console.WriteLine(")");}
        }





        public override string TypeString()
        {
            return "IFCCOLUMN";
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting is not raised here, so the base reads its last attribute with the entity's
            // closing delimiter.
            base.ReadStep(rs);
            }




        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call opens the entity; if the transfer target declines it,
            // nothing is sent.
            if(ts.nesting == 0 && !ts.EntityBegin(TypeString())) { return;}
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            if(ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        }





}
