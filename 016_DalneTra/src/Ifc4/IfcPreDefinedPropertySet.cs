/*
 * Adds no attributes of its own. Reading and debug printing pass straight to the property set
 * definition base, and the debug line end is written only by the outermost call.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// ENTITY IfcPreDefinedPropertySet
    /// </summary>
    public class IfcPreDefinedPropertySet : IfcPropertySetDefinition
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;


            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }

        public override string TypeString()
        {
            return "IFCPREDEFINEDPROPERTYSET";
        }

        // Public Methods

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // At nesting zero this class is the type being transferred, and it writes nothing. It
            // contributes base data only after a subclass has already raised the nesting counter.
            if (ts.nesting == 0)
                return;

            base.TransferData(ts);
        }


    } // cls

} // ns
