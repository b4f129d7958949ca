/*
 * Represents a built element type with no attributes beyond IfcElementType; DoDebug and
 * TransferData wrap the base call with the nesting counter so only the outermost call finishes the
 * entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// IFC 4 Official Reference: http://www.buildingsmart-tech.org/ifc/IFC4/Final/html/link/ifcbuiltelementtype.htm
    /// </summary>
    public class IfcBuiltElementType : IfcElementType
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++; // Let children add own indent
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCBUILTELEMENTTYPE"; }

		public override void ReadStep(IfcReadStruct rs)
        {
            // Without a nesting increment the base decides the closing delimiter for its own final
            // attribute.
            base.ReadStep(rs);
        }

		public override void TransferData(IfcTransfer ts)
{
	if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
	ts.nesting++;
	base.TransferData(ts);
	ts.nesting--;

	if (ts.nesting == 0)
	{
		TransferAttached(ts);
		ts.EntityEnd();
	}
}
	}
}
