using DalneTra.Core;
using DalneTra.Ifc2x3.ValueTypes;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //===================================================================
    /// <summary>
    /// A specialization of dimension curve directed callout for a radius that is internal to a circle or an arc.
    /// </summary>
    ///
    /// <remarks>
    /// <para>
    /// Ref: IFC2x3 TC1
    /// </para>
    /// </remarks>
    public class IfcRadiusDimension : IfcDimensionCurveDirectedCallout
    {
        //===============================================================
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // This type adds no attributes. The nesting bump only keeps the base from ending the
            // line, so this level can print ")".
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
            return "IFCRADIUSDIMENSION";
        }

        //===============================================================
        public override void ReadStep(IfcReadStruct rs)
        {
            // There are no attributes of its own, so the base reads everything, including the
            // closing parenthesis, at this nesting level.
            base.ReadStep(rs);
        }

    }  // End class
}  // End namespace
