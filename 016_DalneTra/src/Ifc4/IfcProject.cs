using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// ENTITY IfcProject
    /// IfcProject is the object that defines the general information associated with a project. It is also the object that provides the context, such as geometric representation context, in which all other IFC objects are contained.
    /// There shall be only one instance of an IfcProject within a valid IFC file.
    /// </summary>
    public class IfcProject : IfcContext
    {
        /// <summary>
        /// Adds no attributes; the outermost call prints the closing parenthesis.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCPROJECT";
        }

        // Public Methods

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        /// <summary>
        /// At nesting 0 the project opens its own export entity; if EntityBegin refuses, nothing is
        /// exported.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Attached data is transferred and the entity ended once, after all context data.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            };

        }


    } // cls

} // ns
