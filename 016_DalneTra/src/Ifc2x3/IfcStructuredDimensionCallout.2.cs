/*
 * Represents a structured dimension callout with no attributes beyond the draughting callout base.
 * ReadStep delegates entirely, and DoDebug raises nesting so the base prints no ending, then adds
 * the closing parenthesis itself when called at top level.
 */
namespace DalneTra.Ifc2x3
{
    using Step = DalneTra.Step;
    using Core = DalneTra.Core;
    using Ifc2x3 = DalneTra.Ifc2x3;
    using Enums = DalneTra.Ifc2x3.Enums;

    public class IfcStructuredDimensionCallout : IfcDraughtingCallout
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
            return "IFCSTRUCTUREDDIMENSIONCALLOUT";
        }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

    }
}
