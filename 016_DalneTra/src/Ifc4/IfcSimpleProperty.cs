using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// IfcSimpleProperty is an abstract supertype of any property that represents a single value of any kind and optionally a unit.
    /// 
    /// </summary>
    public class IfcSimpleProperty : IfcProperty
    {
        // attributes none

        public override void DoDebug(ref DebugStruct ds)
        {
            // Nested call so the base does not close the debug record.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
            {
                // Prints an ellipsis rather than closing the record, as the shape model class
                // does.
                Console.WriteLine(" ... ");
            }

        }
          public override string TypeString()
        { return "IFCSIMPLEPROPERTY"; }

        /// <summary>
        /// No own attributes, so the base reads the whole record at the caller's nesting level.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Outside a property context nothing is exported, so a simple property transfers only
            // when nested inside one.
            if (ts.nestingProperty == 0)
            {
                return;
            }
            base.TransferData(ts);
        }
    }
}
