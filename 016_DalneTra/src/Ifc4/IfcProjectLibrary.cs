using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// ENTITY IfcProjectLibrary
    /// The IfcProjectLibrary is the object that defines the general information associated with a project library. It is also the object that provides the context of auxiliary information to be be shared by all connected IFC live projects.
    /// </summary>
    public class IfcProjectLibrary : IfcContext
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
            return "IFCPROJECTLIBRARY";
        }

        // Public Methods

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

        /// <summary>
        /// Exported as its own entity only when EntityBegin at nesting 0 accepts the type name.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // The outermost call writes attached data and then closes the entity.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            };

        }


    } // cls

} // ns
