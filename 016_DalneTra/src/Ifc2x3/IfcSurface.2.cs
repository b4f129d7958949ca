/*
 * Represents a surface with no attributes of its own. ReadStep delegates to the base, and DoDebug,
 * after the base prints with nesting raised, ends top-level output with " ... " instead of a
 * parenthesis.
 */
namespace DalneTra.Ifc2x3
{
    using Ifc2x3 = DalneTra.Ifc2x3;
    using Enums = DalneTra.Ifc2x3.Enums;
    using Core = DalneTra.Core;
    using Step = DalneTra.Step;

    public class IfcSurface : IfcGeometricRepresentationItem
    {

        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0) System.Console.WriteLine(" ... ");
        }

        public override string TypeString()
        {
            return "IFCSURFACE";
        }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

    }
}
