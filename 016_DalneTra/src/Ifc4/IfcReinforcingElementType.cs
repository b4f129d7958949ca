using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// <div xmlns="">
    /// <div class="definitionContent">
    /// 
    /// <p>
    /// The IfcReinforcingElement is an occurrence independent type of reinforcing element, thus the type of reinforcing bar or reinforcing mesh.
    /// </p><h3>History</h3>
    /// <p>
    /// IFC4 Release new in IFC4.
    /// </p><h3>Formal Propositions</h3>
    /// <table><tr><th>Name</th><th>Description</th></tr>
    /// </table>
    /// 
    /// </div>
    /// </div>
    /// </summary>
    public class IfcReinforcingElementType : IfcElementComponentType
    {
        // Methods and IFC functions

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting += 1;
            base.DoDebug(ref ds);
            ds.nesting -= 1;


            // This type adds no attributes of its own and only passes through the base output.
            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }
        public override string TypeString()
        {
            return "IFCREINFORCINGELEMENTTYPE";
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            // No nesting adjustment is needed because this class reads no attributes after the
            // base.
            base.ReadStep(rs);
    }

        public override void TransferData(IfcTransfer ts)
        {
            // Like IfcReinforcingElement, it exports only as part of a concrete subtype.
            if (ts.nesting == 0) return;
            base.TransferData(ts);
        }
    }
}
