/*
 * Represents a surface connection with no attributes of its own, so reading, debug printing and
 * transfer all delegate to the structural connection base. DoDebug and TransferData still raise
 * nesting around the base call, so only this level writes the closing parenthesis, the attached
 * data and the entity end.
 */
namespace DalneTra.Ifc2x3
{
    using Step = DalneTra.Step;
    using Core = DalneTra.Core;
    using Ifc2x3 = DalneTra.Ifc2x3;
    using Enums = DalneTra.Ifc2x3.Enums;

    public class IfcStructuralSurfaceConnection : IfcStructuralConnection
    {

        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSTRUCTURALSURFACECONNECTION";
        }

        /// <summary>
        /// No nesting change is needed: the base reads the last attribute at the caller's nesting
        /// and closes the record itself.
        /// </summary>
        public override void ReadStep(Core.IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(Core.IfcTransfer ts)
        {
            if ((ts.nesting == 0) && !ts.EntityBegin(TypeString())) return;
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
