/*
 * Intermediate level between IfcPropertyDefinition and concrete property sets; it adds no
 * attributes and forwards each pass to its base, closing a debug record with an ellipsis only when
 * printed as itself.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;


using IfcLabel = DalneTra.Ifc4.IfcText;
using IfcTime = DalneTra.Ifc4.IfcText;
using IfcPositiveInteger = DalneTra.Ifc4.IfcText;
using IfcInteger = DalneTra.Ifc4.IfcText;
using IfcContextDependentMeasure = DalneTra.Ifc4.IfcMeasureValue;
using IfcDayInMonthNumber = DalneTra.Ifc4.IfcText;

namespace DalneTra.Ifc4
{
    public class IfcPropertySetDefinition : IfcPropertyDefinition
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
            {
                Console.WriteLine(" ... ");
            }
        }

        public override string TypeString()
        {
            return "IFCPROPERTYSETDEFINITION";
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        /// <summary>
        /// Runs only inside a subtype's transfer, which has already raised ts.nesting and opened
        /// the entry, as IfcPropertySet does.
        /// </summary>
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
