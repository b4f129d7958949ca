/*
 * Group entity with no attributes of its own. Reading, printing and transfer defer to the group
 * base, and only the outermost call closes output or the transferred entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
    public class IfcCondition : IfcGroup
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
            return "IFCCONDITION";
        }

		public override void ReadStep(IfcReadStruct rs)
		{
			// Nesting is left unchanged, so the base reads its last attribute with the entity's
			// closing delimiter.
			base.ReadStep(rs);
			}




		public override void TransferData(IfcTransfer ts)
		{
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
