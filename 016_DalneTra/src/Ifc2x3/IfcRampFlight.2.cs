using DalneTra.Core;
using DalneTra.Ifc2x3.ValueTypes;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //===================================================================
    /// <summary>
    /// A ramp flight is a flight within a series of flights of a ramp. A flight by IFC definition contains no
    /// extra landings or winders, but defines a part of a ramp that slopes in only one direction. If there are different
    /// slopes to adapt with a ramp then multiple flights are one way to support this.
    /// </summary>
    ///
    /// <remarks>
    /// <para>
    /// A ramp might be built with a single element or with multiple flights connected by landings. The ramp can be vertical or horizontal.
    /// </para>
    /// </remarks>
    public class IfcRampFlight : IfcBuildingElement
    {
        //===============================================================
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // There are no attributes of its own. The nesting bump only lets this level, not the
            // base, print ")".
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // Closing parenthesis
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        //===============================================================
        public override string TypeString()
        {
            return "IFCRAMPFLIGHT";
        }

        //===============================================================
        public override void ReadStep(IfcReadStruct rs)
        {
            // With no attributes of its own, the base reads all of them, including the closing
            // parenthesis, at the current nesting.
            base.ReadStep(rs);
        }

        //===============================================================
        public override void TransferData(IfcTransfer ts)
        {
            // Opening
            if (ts.nesting == 0) {
                // Only the outermost level opens the entity, and a refusal skips the transfer.
                if (!ts.EntityBegin(TypeString())) {
                    return;
                }
            }

            // The base is transferred one level deeper so it neither opens nor closes the entity.
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Closing
            if (ts.nesting == 0) {
                // Attached data is sent before closing, only at the outermost level.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }  // End class
}  // End namespace
