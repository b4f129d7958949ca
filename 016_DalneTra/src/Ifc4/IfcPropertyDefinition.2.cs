/*
 * Property definition level that adds no attributes of its own and forwards reading, debugging and
 * transfer to IfcRoot, serving only as a link in its subtypes' call chains.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
using IfcLabel = DalneTra.Ifc4.IfcText;
using IfcTime = DalneTra.Ifc4.IfcText;
using IfcPositiveInteger = DalneTra.Ifc4.IfcText;
using IfcInteger = DalneTra.Ifc4.IfcText;
using IfcContextDependentMeasure = DalneTra.Ifc4.IfcMeasureValue;
using IfcDayInMonthNumber = DalneTra.Ifc4.IfcText;

namespace DalneTra.Ifc4
{
    public class IfcPropertyDefinition : IfcRoot
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Nesting is zero here only when an object of exactly this type is printed, so the
            // record is closed with an ellipsis instead of a parenthesis.
            if (ds.nesting == 0)
            {
                Console.WriteLine(" ... ");
            }
        }

        public override string TypeString()
        {
            return "IFCPROPERTYDEFINITION";
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                // this must be a sub-type
                return;
            }
            base.TransferData(ts);
        }
    };
}
